using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Common
{
  //------------------------ INTERFACE --------------------
  internal class SwMachineKeybDLL
  {
    //------------------------------------------------------------ GetDispLed
    /// <summary>
    /// Returns key leds 
    /// </summary>
    /// <param name="index">0</param>
    /// <param name="keybLow">key leds from 0 to 31</param>
    /// <param name="keybHigh">key leds from 32 to 64</param>
    /// <param name="yaxley">leds for feed rate override switch</param>
    /// <param name="spindle">spindle speed led</param>
    [DllImport("NCTrtlib.dll", SetLastError = true)]
    public static extern Byte GetDispLed(int index, out int keybLow, out int keybHigh, out Int16 yaxley, out Int16 spindle);

    //------------------------------------------------------------ SetDispBtn
    /// <summary>
    /// displays key leds 
    /// </summary>
    /// <param name="index">0</param>
    /// <param name="keybLow">key leds from 0 to 31</param>
    /// <param name="keybHigh">key leds from 32 to 64</param>
    /// <param name="yaxley">leds for feed rate override switch</param>
    /// <param name="spindle">spindle speed led</param>
    [DllImport("NCTrtlib.dll", SetLastError = true)]
    public static extern Byte SetDispBtn(int index, int keybLow, int keybHigh, Int16 yaxley, Int16 spindle);

    //------------------------------------------------------------ SetEnableBtn
    /// <summary>
    /// Enables input of keyboard
    /// </summary>
    [DllImport("NCTrtlib.dll", SetLastError = true)]
    public static extern Byte SetEnableBtn(int index, Boolean enable);

    //------------------------------------------------------------ SetTouchBtn
    /// <summary>
    /// Sets m_channelBasicOprPanelOption.touch. ie: FwdYaxleyPiu allows mouse input
    /// </summary>
    [DllImport("NCTrtlib.dll", SetLastError = true)]
    public static extern Byte SetTouchBtn(int index, int tp);


    //------------------------------------------------------------ SetFeedAxleyMax
    /// <summary>
    /// FEED RATE OVERRIDE : THE MAXIMAL VALUE : MAXIMUM VALUE = 150.
    /// </summary>
    [DllImport("NCTrtlib.dll", SetLastError = true)]
    public static extern Byte SetFeedAxleyMax(Int16 yaxley);

    //------------------------------------------------------------ SetHandWheelValue
    /// <param name="index">0</param>
    /// <param name="wheel">[1-3]</param>
    /// <param name="yaxley">7..9</param>
    /// <param name="spindle">spindle speed led</param>
    [DllImport("NCTrtlib.dll", SetLastError = true)]
    public static extern Byte SetHandWheelValue(int index, int wheel, Int16 yaxley, Int16 spindle);
  }
}
