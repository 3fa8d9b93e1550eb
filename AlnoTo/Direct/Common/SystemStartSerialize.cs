/*
 * Wraps system-level commands as fixed request blocks sent through
 * BradeTro.Interface.TransferData. These cover hardware reset, runtime start/stop, config loading,
 * directory names, ping-pong, the server run flag, macros and the default program path. Each
 * public method creates its struct and calls Init to fill the method ID and the direction and
 * length headers. It then copies its arguments into the data fields, transfers the struct by ref,
 * and reads outputs and Return_Data back from the same struct. When TransferData returns false,
 * each method falls back to its own sentinel (-1, 0, false or 255), and the void methods drop the
 * result entirely.
 */
using System.Runtime.InteropServices;
using AlnoTo.Direct;
using AlnoTo.Channel;

namespace AlnoTo.Direct.Common
{
    internal class SystemStartSerialize
    {
        #region consts
        /// <summary>
        /// Method IDs written into sBuffData.MethodID by each struct's Init. Each struct is named
        /// after the ID it carries, for example s_10101 carries M_HardwareReset = 10101.
        /// </summary>
        static uint M_HardwareReset = 10101;
        static uint M_GetConfigRtParam = 10102;
        static uint M_GetDirName = 10103;
        static uint M_PingPongOn = 10110;
        static uint M_PingPongOff = 10111;
        static uint M_StartRt = 10112;
        static uint M_StopRt = 10113;
        static uint M_LoadConfig = 10114;
        static uint M_GetServerIsRun = 10115;
        static uint M_SetServerIsRun = 10116;
        static uint M_SetDirName = 10117;
        static uint M_SetSystemMacros = 10118;
        static uint M_SetDefaultProgPath = 10119;
        #endregion

        #region think
        /// <summary>
        /// Request block for HardwareReset, holding only the method header and a return slot.
        /// NumOfParams counts that return slot, which is why a command with no arguments still
        /// sends 1. The slot is marked d_void, yet its length of 1 matches the byte field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_10101
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;

            public void Init()
            {
                this.MethodID.MethodID = M_HardwareReset;
                this.MethodID.NumOfParams = 1;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                this.Return_Head.Length = 1;

                this.Return_Data = 0;
            }
        }
        /// <summary>
        /// Request for GetConfigRtParam: one d_in int plus an int return, so NumOfParams is 2. Both
        /// headers give Length 4, the size of an int.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_10102
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData index_Head;
            public int index_Data;

            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                this.MethodID.MethodID = M_GetConfigRtParam;
                this.MethodID.NumOfParams = 2;

                this.index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.index_Head.Length = 4;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 4;

                this.Return_Data = 0;
            }
        }

        /// <summary>
        /// Request for GetDirName: two d_out path fields followed by a bool return, three slots in
        /// all. The path fields' contents after the transfer are what GetDirName hands back.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_10103
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData oServerPath_Head;
            /// <summary>
            /// ByValTStr with the struct's Unicode CharSet makes each path an inline array of
            /// MAX_PATH UTF-16 characters when the struct is marshalled. A longer string is
            /// truncated to fit, with room kept for the terminating null.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Configuration.MAX_PATH)]
            public string oServerPath_Data;

            public InterfaceConfig.sParData oClientPath_Head;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Configuration.MAX_PATH)]
            public string oClientPath_Data;

            public InterfaceConfig.sParData Return_Head;
            /// <summary>
            /// U1 marshals the bool as one byte, matching Return_Head.Length = 1. Without it, the
            /// default struct bool marshalling uses four bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
            public bool Return_Data;

            public void Init()
            {
                this.MethodID.MethodID = M_GetDirName;
                this.MethodID.NumOfParams = 3;

                this.oServerPath_Head.Dir = InterfaceConfig.eDataDir.d_out;
                this.oClientPath_Head.Dir = InterfaceConfig.eDataDir.d_out;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;

                this.Return_Data = false;
            }
        }

        /// <summary>
        /// Same shape as s_10101 with only the method ID changed. PingPongOn sends it and discards
        /// both the reply and the transfer result.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_10110
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;

            public void Init()
            {
                this.MethodID.MethodID = M_PingPongOn;
                this.MethodID.NumOfParams = 1;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                this.Return_Head.Length = 1;

                this.Return_Data = 0;
            }
        }

        /// <summary>
        /// Same shape as s_10110, carrying M_PingPongOff instead.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_10111
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;

            public void Init()
            {
                this.MethodID.MethodID = M_PingPongOff;
                this.MethodID.NumOfParams = 1;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                this.Return_Head.Length = 1;

                this.Return_Data = 0;
            }
        }

         /// <summary>
         /// Used by StartRt. The int return slot is 4 bytes long and preset to -1, but it is marked
         /// d_void and StartRt never reads it.
         /// </summary>
         [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_10112
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                this.MethodID.MethodID = M_StartRt;
                this.MethodID.NumOfParams = 1;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                this.Return_Head.Length = 4;

                this.Return_Data = -1;
            }
        }

        /// <summary>
        /// Mirror of s_10112 for StopRt, differing only in the method ID.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_10113
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                this.MethodID.MethodID = M_StopRt;
                this.MethodID.NumOfParams = 1;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                this.Return_Head.Length = 4;

                this.Return_Data = -1;
            }
        }

        /// <summary>
        /// Used by LoadConfig. Unlike the start/stop blocks, its int return slot is d_ret, and
        /// LoadConfig returns the value read from it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_10114
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                this.MethodID.MethodID = M_LoadConfig;
                this.MethodID.NumOfParams = 1;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 4;

                this.Return_Data = -1;
            }
        }

        /// <summary>
        /// Used by GetServerIsRun: a one-byte d_out bool followed by a one-byte bool return. Init
        /// presets Return_Data to true.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_10115
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData oValue_Head;
            [MarshalAs(UnmanagedType.U1)]
            public bool oValue_Data;

            public InterfaceConfig.sParData Return_Head;
            [MarshalAs(UnmanagedType.U1)]
            public bool Return_Data;

            public void Init()
            {
                this.MethodID.MethodID = M_GetServerIsRun;
                this.MethodID.NumOfParams = 2;

                this.oValue_Head.Dir = InterfaceConfig.eDataDir.d_out;
                this.oValue_Head.Length = 1;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;

                this.oValue_Data = false;
                this.Return_Data = true;
            }
        }

        /// <summary>
        /// Used by SetServerIsRun: one d_in bool and a one-byte bool return, with Return_Data
        /// preset to true before the transfer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_10116
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData iNewVal_Head;
            [MarshalAs(UnmanagedType.U1)]
            public bool iNewVal_Data;

            public InterfaceConfig.sParData Return_Head;
            [MarshalAs(UnmanagedType.U1)]
            public bool Return_Data;

            public void Init()
            {
                this.MethodID.MethodID = M_SetServerIsRun;
                this.MethodID.NumOfParams = 2;

                this.iNewVal_Head.Dir = InterfaceConfig.eDataDir.d_in;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;

                this.Return_Data = true;
            }
        }

        /// <summary>
        /// Same layout as s_10103, but both path slots are d_in. SetDirName sends the strings and
        /// copies nothing back from them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_10117
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData iServerPath_Head;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Configuration.MAX_PATH)]
            public string iServerPath_Data;

            public InterfaceConfig.sParData iClientPath_Head;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Configuration.MAX_PATH)]
            public string iClientPath_Data;

            public InterfaceConfig.sParData Return_Head;
            [MarshalAs(UnmanagedType.U1)]
            public bool Return_Data;

            public void Init()
            {
                this.MethodID.MethodID = M_SetDirName;
                this.MethodID.NumOfParams = 3;

                this.iServerPath_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.iClientPath_Head.Dir = InterfaceConfig.eDataDir.d_in;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;

                this.Return_Data = false;
            }
        }

        /// <summary>
        /// Used by SetSystemMacros: an int channel slot of Length 4, a path slot whose header
        /// states 1024, and a byte return, three slots in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_10118
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData ch_Head;
            public int ch_Data;

            public InterfaceConfig.sParData path_Head;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Configuration.MAX_PATH)]
            public string path_Data;

            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;

            public void Init()
            {
                this.MethodID.MethodID = M_SetSystemMacros;
                this.MethodID.NumOfParams = 3;

                this.ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.ch_Head.Length = 4;

                this.path_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.path_Head.Length = 1024;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;

                this.Return_Data = 0;
            }
        }
        /// <summary>
        /// s_10118 without the channel slot, so NumOfParams drops from 3 to 2.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_10119
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData path_Head;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Configuration.MAX_PATH)]
            public string path_Data;

            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;

            public void Init()
            {
                this.MethodID.MethodID = M_SetDefaultProgPath;
                this.MethodID.NumOfParams = 2;

                this.path_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.path_Head.Length = 1024;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;

                this.Return_Data = 0;
            }
        }
        #endregion

        /// <summary>
        /// The bool from TransferData is dropped, so a failed transfer goes unnoticed by the
        /// caller. PingPongOn, PingPongOff, StartRt and StopRt behave the same way.
        /// </summary>
        public static void HardwareReset()
        {
            s_10101 data = new s_10101();

            data.Init();

            BradeTro.Interface.TransferData<s_10101>(ref data);
        }

        /// <summary>
        /// Returns -1 when the transfer fails. Because the reply is a plain int, a reply of -1
        /// looks the same to the caller. Example: for index 3, index_Data becomes 3, the block is
        /// sent, and Return_Data is returned.
        /// </summary>
        public static int GetConfigRtParam(int index)
        {
            s_10102 data = new s_10102();

            data.Init();

            data.index_Data = index;

            if (!BradeTro.Interface.TransferData<s_10102>(ref data))
                return -1;

            return data.Return_Data;
        }

        /// <summary>
        /// Gets the serverPath and clientPath data.
        /// </summary>
        /// <param name="oServerPath">Returns server path to PLCopen programs.</param>
        /// <param name="oClientPath">Returns client path to PLCopen programs.</param>
        /// <returns>Returns true, if the paths were received.
        /// 	<list type="table">
			///		<listheader>
			///			<term> Return values: </term>
			///			<description> All values returned by function(retVal):</description>
			///		</listheader>
        ///			<item>
        ///				<term>true (succes)</term>
        ///				<description></description>
        ///			</item>
        ///			<item>
        ///				<term>false</term>
        ///				<description>otherwise</description>
        ///			</item>
        ///		</list>
        /// </returns>
        public static bool GetDirName(ref string oServerPath, ref string oClientPath)
        {
            // The caller's current strings go into the d_out fields before sending. On a failed
            // transfer, false is returned and both ref strings keep their old values. Otherwise
            // both are replaced from the reply and its bool is returned.
            s_10103 data = new s_10103();

            data.Init();

            data.oServerPath_Data = oServerPath;
            data.oClientPath_Data = oClientPath;

            if (!BradeTro.Interface.TransferData<s_10103>(ref data))
                return false;

            oServerPath = data.oServerPath_Data;
            oClientPath = data.oClientPath_Data;

            return data.Return_Data;
        }

        public static void PingPongOn()
        {
            s_10110 data = new s_10110();

            data.Init();

            BradeTro.Interface.TransferData<s_10110>(ref data);
        }

        public static void PingPongOff()
        {
            s_10111 data = new s_10111();

            data.Init();

            BradeTro.Interface.TransferData<s_10111>(ref data);
        }

        /// <summary>
        /// Start run time for computer with configuration (...)
        /// </summary>
        public static void StartRt()
        {
            s_10112 data = new s_10112();

            data.Init();

            BradeTro.Interface.TransferData<s_10112>(ref data);
        }

        public static void StopRt()
        {
            s_10113 data = new s_10113();

            data.Init();

            BradeTro.Interface.TransferData<s_10113>(ref data);
        }

        /// <summary>
        /// Returns 0 on a failed transfer rather than the -1 that Init places in Return_Data. On
        /// success it returns whatever int the reply carries.
        /// </summary>
        public static int LoadConfig()
        {
            s_10114 data = new s_10114();

            data.Init();

            if (!BradeTro.Interface.TransferData<s_10114>(ref data))
                return 0;

            return data.Return_Data;
        }

        /// <summary>
        /// The reply arrives in two places: oValue_Data is copied back into oData, and Return_Data
        /// becomes the method's result. On transfer failure, false is returned and oData keeps the
        /// value passed in.
        /// </summary>
        public static bool GetServerIsRun(ref bool oData)
        {
            s_10115 data = new s_10115();
            data.Init();

            // Assigned after Init, so the caller's value replaces the false that Init set.
            data.oValue_Data = oData;

            if (!BradeTro.Interface.TransferData<s_10115>(ref data))
                return false;

            oData = data.oValue_Data;

            return data.Return_Data;
        }

        /// <summary>
        /// A false result means either that the transfer failed or that the reply carried false.
        /// The caller cannot tell which from the return value.
        /// </summary>
        public static bool SetServerIsRun(bool iNewVal)
        {
            s_10116 data = new s_10116();

            data.Init();

            data.iNewVal_Data = iNewVal;

            if (!BradeTro.Interface.TransferData<s_10116>(ref data))
                return false;

            return data.Return_Data;
        }

        /// <summary>
        /// Returns false on a failed transfer, otherwise the reply's bool. Paths longer than
        /// MAX_PATH are cut when the struct is marshalled.
        /// </summary>
        public static bool SetDirName(string iServerPath, string iClientPath)
        {
            s_10117 data = new s_10117();

            data.Init();

            data.iServerPath_Data = iServerPath;
            data.iClientPath_Data = iClientPath;

            if (!BradeTro.Interface.TransferData<s_10117>(ref data))
                return false;

            return data.Return_Data;
        }

        /// <summary>
        /// Returns 0 when the transfer fails. Since Init also presets Return_Data to 0, a result of
        /// 0 does not by itself show whether the request went through.
        /// </summary>
        public static byte SetSystemMacros(int ch, [MarshalAs(UnmanagedType.LPWStr)] string path)
        {
            s_10118 data = new s_10118();

            data.Init();

            data.ch_Data = ch;
            data.path_Data = path;

            if (!BradeTro.Interface.TransferData<s_10118>(ref data))
                return 0;

            return data.Return_Data;
        }

        /// <summary>
        /// Changes the path for reading the PLCopen programs from HD
        /// </summary>
        /// <param name="path">New path for reading the PLCopen programs from HD.</param>
        /// <returns>0 if ok
        /// 	<list type="table">
			///		<listheader>
			///			<term> Return value: </term>
			///			<description> Value returned by function(retVal):</description>
			///		</listheader>
        ///			<item>
        ///				<term> 0 </term>
        ///				<description> Success</description>
        ///			</item>
        ///			<item>
        ///				<term> 0x40 </term>
        ///				<description> Incorect path given- to long...</description>
        ///			</item>
        ///		</list>
        /// </returns>
        public static byte SetDefaultProgPath(string path)
        {
            // Uses 255 for a failed transfer so that it cannot be confused with the 0 success or
            // 0x40 path-too-long codes listed above.
            s_10119 data = new s_10119();

            data.Init();

            data.path_Data = path;

            if (!BradeTro.Interface.TransferData<s_10119>(ref data))
                return 255;

            return data.Return_Data;
        }
    }
}
