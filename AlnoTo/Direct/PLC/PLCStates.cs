using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.PLC
{
    /// <summary>
    /// Static interface-class containing all PLCStates related functions 
    /// </summary>
    public class PLCStates
    {
        /// <summary>
        /// Get symbol string and comment of PLC variable/symbol
        /// </summary>
        /// <param name="i">Symbol Nr (start incide 0)</param>
        /// <param name="name">Result symbol string</param>
        /// <param name="index">Index 0 PLC variable, other for operand index, e.g. M5000[3]</param>
        /// <param name="type">Index valid (&lt;&gt;0); Identifier type (64=symbol)</param>
        /// <param name="comment">Comment of this symbol</param>
        /// <returns>1 ok, 0 fail</returns>
        public static byte GetPlcSymb(uint i, ref IntPtr name, ref int index, ref int type, ref IntPtr comment)
        {
            if (Config.HMIClientMode)
                return AlnoTo.Direct.PLC.PLCStatesSerialize.GetPlcSymb(i, ref name, ref index, ref type, ref comment);

            return PLCStatesDLL.GetPlcSymb(i, ref name, ref index, ref type, ref comment);
        }

        /// <summary>
        /// Get symbol count of PLC variables/symbols (PlcSymb.dat)
        /// </summary>
        /// <returns>Symbol-Tabelle NCK</returns>
        public static int GetNCSymbolTableSize()
        {
            if (Config.HMIClientMode)
                return AlnoTo.Direct.PLC.PLCStatesSerialize.GetNCSymbolTableSize();

            return PLCStatesDLL.GetNCSymbolTableSize();
        }

        /// <summary>
        /// Save plc NVRam to file
        /// </summary>
        /// <param name="NVRamFileName">filename</param>
        /// <returns>1 ok, 0 fail</returns>
        public static int PlcSaveNVRam([MarshalAs(UnmanagedType.LPWStr)] string NVRamFileName)
        {
            if (Config.HMIClientMode)
                return AlnoTo.Direct.PLC.PLCStatesSerialize.PlcSaveNVRam(NVRamFileName);

            return PLCStatesDLL.PlcSaveNVRam(NVRamFileName);
        }

        /// <summary>
        /// Load plc NVRam from file
        /// </summary>
        /// <param name="NVRamFileName">filename</param>
        /// <returns>1 ok, 0 fail</returns>
        public static int PlcLoadNVRam([MarshalAs(UnmanagedType.LPWStr)] string NVRamFileName)
        {
            if (Config.HMIClientMode)
                return AlnoTo.Direct.PLC.PLCStatesSerialize.PlcLoadNVRam(NVRamFileName);

            return PLCStatesDLL.PlcLoadNVRam(NVRamFileName);
        }

        /// <summary>
        /// Start PLC (plc name must include the extension .elf)
        /// </summary>
        /// <param name="PlcName">PLC name (including extension .elf)</param>
        /// <returns>1 ok, 0 fail</returns>
        public static int StartPlc([MarshalAs(UnmanagedType.LPWStr)] string PlcName)
        {
            if (Config.HMIClientMode)
                return AlnoTo.Direct.PLC.PLCStatesSerialize.StartPlc(PlcName);

            return PLCStatesDLL.StartPlc(PlcName);
        }

        /// <summary>
        /// Stop PLC
        /// </summary>
        /// <returns>1 ok, 0 fail</returns>
        public static int StopPlc()
        {
            if (Config.HMIClientMode)
                return AlnoTo.Direct.PLC.PLCStatesSerialize.StopPlc();

            return PLCStatesDLL.StopPlc();
        }

        /// <summary>
        /// PLC state for NC handling
        /// </summary>
        /// <returns>Result (Stopped, Running, MutexError, LoadError or Timeout)</returns>
        public static PlcStates PlcGetStatus()
        {
            if (Config.HMIClientMode)
                return AlnoTo.Direct.PLC.PLCStatesSerialize.PlcGetStatus();

            return PLCStatesDLL.PlcGetStatus();
        }

        /// <summary>
        /// Get plc command output
        /// </summary>
        /// <param name="ch">Channel</param>
        /// <param name="commandNumber">Command number</param>
        public static int GetCmdOut(int ch, int commandNumber)
        {
            if (Config.HMIClientMode)
                return AlnoTo.Direct.PLC.PLCStatesSerialize.GetCmdOut(ch, commandNumber);

            return PLCStatesDLL.GetCmdOut(ch, commandNumber);
        }

        public enum PlcStates
        {
            MutexError = -3,
            LoadError = -2,
            Timeout = -1, // MEAS_TIMEOUT
            Stopped = 0,
            Running = 1
        }

        // Registers
        public delegate int PLCOpenWindow_Callback_type(int iWindowId, int iCh, int iParam1, int iParam2);
        static public bool regPLCOpenWindowCmd(PLCOpenWindow_Callback_type initOpenWindow)
        {
            if (Config.HMIClientMode)
                return false;

            return PLCStatesDLL.regPLCOpenWindowCmd(initOpenWindow);
        }

    }
}
