using System;

namespace AlnoTo.Direct.PLC
{
    /// <summary>
    /// Buttons and messages of PLC
    /// </summary>
    public class PLCButtons
    {
        public static int PlcSetMsg(UInt32 val, UInt32 index)
        {
            if (Config.HMIClientMode)
                return PLCButtonsSerialize.PlcSetMsg(val, index);

            return PLCButtonsDLL.PlcSetMsg(val, index);
        }

        public static int PlcGetMsg(ref UInt32 val, UInt32 index)
        {
            if (Config.HMIClientMode)
                return PLCButtonsSerialize.PlcGetMsg(ref val, index);

            return PLCButtonsDLL.PlcGetMsg(ref val, index);
        }
    }
}
