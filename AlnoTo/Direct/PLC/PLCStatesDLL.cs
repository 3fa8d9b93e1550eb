using System;
using System.Runtime.InteropServices;
using AlnoTo.Direct;
using AlnoTo.Direct.Common;




namespace AlnoTo.Direct.PLC
{
#if !InBPLC
    #region PLC
    class PLCStatesDLL
    {
        /// <summary>
        /// get I O R P
        /// </summary>
        [DllImport("VELRETORRtlib.dll", EntryPoint = "GetPlcSymb", SetLastError = true)]
        public static extern byte GetPlcSymb(uint i, ref IntPtr name, ref int index, ref int type, ref IntPtr comment);


        /// <summary>
        ///  get I O R P
        /// </summary>
        [DllImport("VELRETORRtlib.dll", EntryPoint = "GetNCSymbolTableSize", SetLastError = true)]
        public static extern int GetNCSymbolTableSize();

        /// <summary>
        /// Save of NVRam data to file
        /// </summary>
        [DllImport("NCTrtplc.dll", CharSet = CharSet.Unicode, EntryPoint = "PlcSaveNVRam", SetLastError = true)]
        public static extern int PlcSaveNVRam([MarshalAs(UnmanagedType.LPWStr)] string NVRamFileName);

        /// <summary>
        /// Load NVRam data from file and restart of plc
        /// </summary>
        [DllImport("NCTrtplc.dll",CharSet=CharSet.Unicode, EntryPoint = "PlcLoadNVRam", SetLastError = true)]
        public static extern int PlcLoadNVRam([MarshalAs(UnmanagedType.LPWStr)] string NVRamFileName);

        /// <summary>
        /// Start of plc
        /// </summary>
        [DllImport("NCTrtplc.dll", CharSet = CharSet.Unicode, EntryPoint = "PlcStart", SetLastError = true)]
        public static extern int StartPlc([MarshalAs(UnmanagedType.LPWStr)] string PlcName);

        /// <summary>
        /// Stop of plc
        /// </summary>
        [DllImport("NCTrtplc.dll", EntryPoint = "PlcStop", SetLastError = true)]
        public static extern int StopPlc();


        #region PLC-PCLC
        /// <summary>
        /// Get current plc state
        /// </summary>
        [DllImport("NCTrtplc.dll", EntryPoint = "PlcGetStatus", SetLastError = true)]
        public static extern PLCStates.PlcStates PlcGetStatus();
        #endregion

        /// <summary>
        /// get reaction of subroutine
        /// </summary>
        [DllImport("NCTrtplc.dll", EntryPoint = "GetCmdOut", SetLastError = true)]
        public static extern int GetCmdOut(int ch, int commandNumber);

        #region Callback registrations

        /// <summary>
        /// set callbacks
        /// </summary>
        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern bool regPLCOpenWindowCmd(PLCStates.PLCOpenWindow_Callback_type initOpenWindow);

        #endregion

    }
    #endregion

    #region PLC buttons
    class PLCButtonsDLL
    {
        #region PLC-PCLC
        /// <summary>
        /// Set value
        /// </summary>
        [DllImport("NCTrtplc.dll", EntryPoint = "PlcSetMsg", SetLastError = true)]
        public static extern int PlcSetMsg(uint val, uint index);

        /// <summary>
        /// Get value
        /// </summary>
        [DllImport("NCTrtplc.dll", EntryPoint = "PlcGetMsg", SetLastError = true)]

        public static extern int PlcGetMsg(ref uint val, uint index);
        #endregion
    }
    #endregion
#endif
}
