namespace AlnoTo.Direct.Common
{
    /// <summary>
    /// Static interface-class containing all hardware machine keyboard related functions 
    /// </summary>
    public class SwMachineKeyb
    {
        /// <summary>
        /// Get key leds.
        /// </summary>
        /// <param name="index">Command index.</param>
        /// <param name="keybLow">Bit field of the lower machine keys.</param>
        /// <param name="keybHigh">Bit field of the higher machine keys.</param>
        /// <param name="yaxley">Feedrate values -2,-1,0,1...122.</param>
        /// <param name="spindle">Spindle values -2,-1,0,1...150.</param>
        /// <returns>Return value of the command was queued successfully (true) or not (false).</returns>
        public static byte GetDispLed(int index, out int keybLow, out int keybHigh, out short yaxley, out short spindle)
        {
            if (Config.HMIClientMode)
                return AlnoTo.Direct.Common.SwMachineKeybSerialize.GetDispLed(index, out keybLow, out keybHigh, out yaxley, out spindle);

            return SwMachineKeybDLL.GetDispLed(index, out keybLow, out keybHigh, out yaxley, out spindle);
        }

        /// <summary>
        /// Set display button.
        /// </summary>
        /// <param name="index">Command index.</param>
        /// <param name="keybLow">Bit field of the lower machine keys.</param>
        /// <param name="keybHigh">Bit field of the higher machine keys.</param>
        /// <param name="yaxley">Feedrate values -2,-1,0,1...122.</param>
        /// <param name="spindle">Spindle values -2,-1,0,1...150.</param>
        /// <returns>Return value of the command was queued successfully (true) or not (false).</returns>
        public static byte SetDispBtn(int index, int keybLow, int keybHigh, short yaxley, short spindle)
        {
			if (Config.HMIClientMode)
				return AlnoTo.Direct.Common.SwMachineKeybSerialize.SetDispBtn(index, keybLow, keybHigh, yaxley, spindle);

			return SwMachineKeybDLL.SetDispBtn(index, keybLow, keybHigh, yaxley, spindle);
        }

        /// <summary>
        /// Enable/disable machine keyboard
        /// </summary>
        /// <param name="index">Command index.</param>
        /// <param name="enable">Enable (true) or disable (false) machine keyboard.</param>
        /// <returns>Return value of the command was queued successfully (true) or not (false).</returns>
        public static byte SetEnableBtn(int index, bool enable)
        {
			if (Config.HMIClientMode)
				return AlnoTo.Direct.Common.SwMachineKeybSerialize.SetEnableBtn(index, enable);

			return SwMachineKeybDLL.SetEnableBtn(index, enable);
        }

        /// <summary>
        /// Set touch button.
        /// </summary>
        /// <param name="index">Command index.</param>
        /// <param name="tp">Button ID (-1 not pressed).</param>
        /// <returns>Return value of the command was queued successfully (true) or not (false).</returns>
        public static byte SetTouchBtn(int index, int tp)
        {
			if (Config.HMIClientMode)
				return AlnoTo.Direct.Common.SwMachineKeybSerialize.SetTouchBtn(index, tp);

			return SwMachineKeybDLL.SetTouchBtn(index, tp);
        }

        /// <summary>
        /// Feedrate float to integer
        /// </summary>
        /// <param name="yaxley">Feedrate value.</param>
        /// <returns>Return value of the command was queued successfully (true) or not (false).</returns>
        public static byte SetFeedAxleyMax(short yaxley)
        {
			if (Config.HMIClientMode)
				return AlnoTo.Direct.Common.SwMachineKeybSerialize.SetFeedAxleyMax(yaxley);

			return SwMachineKeybDLL.SetFeedAxleyMax(yaxley);
        }

        /// <summary>
        /// Conversion of wheel counter to % override.
        /// </summary>
        /// <param name="index">Command index.</param>
        /// <param name="wheel">counter value difference (pulse).</param>
        /// <param name="yaxley">Feedrate values -2,-1,0,1...122.</param>
        /// <param name="spindle">Spindle values -2,-1,0,1...150.</param>
        /// <returns>Return value of the command was queued successfully (true) or not (false).</returns>
        public static byte SetHandWheelValue(int index, int wheel, short yaxley, short spindle)
        {
			if (Config.HMIClientMode)
				return AlnoTo.Direct.Common.SwMachineKeybSerialize.SetHandWheelValue(index, wheel, yaxley, spindle);

			return SwMachineKeybDLL.SetHandWheelValue(index, wheel, yaxley, spindle);
        }
    }
}
