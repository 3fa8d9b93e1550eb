/*
 * Wraps a set of remote calls, each tagged with a numeric method ID, behind static methods that
 * fill a fixed-layout struct and pass it by reference to BradeTro.Interface.TransferData. Each
 * region follows the same pattern: a private struct whose sequential fields mirror the exchanged
 * data, an Init that stamps the method ID and parameter count (most also set per-parameter
 * direction and length headers), and a public method that copies inputs in, calls TransferData and
 * copies outputs back out. When TransferData returns false, each method returns a fixed fallback
 * value without reading the struct, and the void methods discard the result. Calls share no state
 * beyond the static method-ID fields, since every call builds a fresh struct.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Common
{
    //Class for Serializer Object

    class StateSerialize
    {
        #region GetRtInfo

        /// <summary>
        /// Method ID written into the request header by s_10201.Init; it is what distinguishes this
        /// call from the others in the class.
        /// </summary>
        private static UInt32 M_GetRtInfo = 10201;
        /// <summary>
        /// Sequential layout keeps fields in declaration order, so each data field sits right after
        /// its header; reordering fields changes the memory block handed to TransferData.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_10201
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData p_Head;
            /// <summary>
            /// Filled from the caller before the transfer and read back after it, so the ref
            /// argument of GetRtInfo receives whatever this field holds afterward.
            /// </summary>
            public State.tRtInfo p_Data;

            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;


            public void Init()
            {
                MethodID.MethodID = M_GetRtInfo;
                // Two parameters: the input header plus the return slot.
                MethodID.NumOfParams = 2;

                p_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // The length is the marshalled size of tRtInfo rather than a constant, so it
                // tracks any change to that struct's fields.
                p_Head.Length = System.Runtime.InteropServices.Marshal.SizeOf(p_Data);
    
                Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                Return_Head.Length = 1;
                
                Return_Data = 0x00000000;

            }
        }
        /// <summary>
        /// Returns the result byte on success; on failure it returns 0 and leaves p unchanged,
        /// because the copy back is skipped.
        /// </summary>
        public static Byte GetRtInfo(ref State.tRtInfo p)
        {
            s_10201 pDat = new s_10201();//Initializing parameter
            pDat.Init();
            pDat.p_Data = p;
            
            // TransferData takes the struct by reference, and the fields read below are whatever
            // it leaves there.
            if (!BradeTro.Interface.TransferData(ref pDat)) return 0;

            p = pDat.p_Data;
            return pDat.Return_Data;
        }
        #endregion

        #region GetRtStatus
        private static UInt32 M_GetRtStatus = 10202;
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_10202
        {
            public InterfaceConfig.sBuffData MethodID;

            /// <summary>
            /// No parameter or return headers precede the data here, so the block is just the
            /// method header, the status struct and a one-byte flag.
            /// </summary>
            public State.tRtStatus rtStatus;

            /// <summary>
            /// U1 marshals the bool as a single byte instead of the default four-byte BOOL used for
            /// struct fields.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
            public bool Return_Data;


            public void Init()
            {
                MethodID.MethodID = M_GetRtStatus;
                MethodID.NumOfParams = 2;

                Return_Data = false;

            }
        }
        /// <summary>
        /// On failure returns false and leaves oStatus as passed; otherwise oStatus takes the
        /// struct's status and the flag is returned.
        /// </summary>
        public static bool GetRtStatus(ref State.tRtStatus oStatus)
        {
            s_10202 pDat = new s_10202();//Initializing parameter
            pDat.Init();
            pDat.rtStatus = oStatus;
            
            if (!BradeTro.Interface.TransferData(ref pDat)) return false;

            oStatus = pDat.rtStatus;
            return pDat.Return_Data;
        }
        #endregion

        #region HMIWatchdog
        private static UInt32 M_HMIWatchdog = 10203;
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_10203
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData HMIWDfeed_Head;
            public Int32 HMIWDfeed_Data;

            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;


            public void Init()
            {
                MethodID.MethodID = M_HMIWatchdog;
                MethodID.NumOfParams = 2;

                HMIWDfeed_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // 4 is the byte size of the Int32 feed value that follows.
                HMIWDfeed_Head.Length = 4;
    
                Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                Return_Head.Length = 1;
                
                Return_Data = 0x00000000;

            }
        }
        /// <summary>
        /// Sends the feed value only; the result byte is returned, or 0 when the transfer fails.
        /// </summary>
        public static Byte HMIWatchdog(int HMIWDfeed)
        {
            s_10203 pDat = new s_10203();//Initializing parameter
            pDat.Init();
            pDat.HMIWDfeed_Data = HMIWDfeed;
            
            if (!BradeTro.Interface.TransferData(ref pDat)) return 0;

            return pDat.Return_Data;
        }
        #endregion

        #region MaxTimeReset
        private static UInt32 M_MaxTimeReset = 10204;
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_10204
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;


            public void Init()
            {
                MethodID.MethodID = M_MaxTimeReset;
                // One parameter, the return slot alone, since this call carries no input.
                MethodID.NumOfParams = 1;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                Return_Head.Length = 1;
                
                Return_Data = 0x00000000;

            }
        }
        /// <summary>
        /// Both the TransferData result and the return byte are discarded, so a caller cannot tell
        /// whether the call went through.
        /// </summary>
        public static void MaxTimeReset()
        {
            s_10204 pDat = new s_10204();//Initializing parameter
            pDat.Init();
            
            BradeTro.Interface.TransferData(ref pDat);

        }
        #endregion

        #region SetConfigMOPlog
        private static UInt32 M_SetConfigMOPlog = 10205;
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_10205
        {
            public InterfaceConfig.sBuffData MethodID;

            /// <summary>
            /// Input flag copied from enable; this struct has no direction or length headers.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
            public bool oData;

            [MarshalAs(UnmanagedType.U1)]
            public bool Return_Data;


            public void Init()
            {
                MethodID.MethodID = M_SetConfigMOPlog;
                MethodID.NumOfParams = 1;

                Return_Data = false;

            }
        }
        /// <summary>
        /// Returns the struct's flag on success and false on failure, so a false from the remote
        /// side and a failed transfer look the same to the caller.
        /// </summary>
        public static bool SetConfigMOPlog(bool enable)
        {
            s_10205 pDat = new s_10205();//Initializing parameter
            pDat.Init();
            pDat.oData = enable;
            
            if (!BradeTro.Interface.TransferData(ref pDat)) return false;
            return pDat.Return_Data;
        }
        #endregion

        #region GetConfigMOPlog
        private static UInt32 M_GetConfigMOPlog = 10206;
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_10206
        {
            public InterfaceConfig.sBuffData MethodID;

            [MarshalAs(UnmanagedType.U1)]
            public bool oData;

            [MarshalAs(UnmanagedType.U1)]
            public bool Return_Data;


            public void Init()
            {
                MethodID.MethodID = M_GetConfigMOPlog;
                MethodID.NumOfParams = 1;

                Return_Data = false;

            }
        }
        /// <summary>
        /// enable is written only when the transfer succeeds; on failure it keeps the caller's
        /// value and false is returned.
        /// </summary>
        public static bool GetConfigMOPlog(ref bool enable)
        {
            s_10206 pDat = new s_10206();//Initializing parameter
            pDat.Init();
            
            if (!BradeTro.Interface.TransferData(ref pDat)) return false;
            enable = pDat.oData;
            return pDat.Return_Data;
        }
        #endregion

        #region SetGroundState
        private static UInt32 M_SetGroundState = 10207;
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_10207
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData value_Head;
            public Int32 value_Data;

            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;


            public void Init()
            {
                MethodID.MethodID = M_SetGroundState;
                MethodID.NumOfParams = 2;

                value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // 4 matches the size of the Int32 value that follows.
                value_Head.Length = 4;
    
                Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                Return_Head.Length = 1;
                
                Return_Data = 0x00000000;

            }
        }
        /// <summary>
        /// The result is discarded; as with MaxTimeReset, a failed transfer is silent.
        /// </summary>
        public static void SetGroundState(int value)
        {
            s_10207 pDat = new s_10207();//Initializing parameter
            pDat.Init();
            pDat.value_Data = value;
            
            BradeTro.Interface.TransferData(ref pDat);

        }
        #endregion

        #region GetGroundState
        private static UInt32 M_GetGroundState = 10208;
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_10208
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData Return_Head;
            [MarshalAs(UnmanagedType.U1)]
            public bool Return_Data;


            public void Init()
            {
                MethodID.MethodID = M_GetGroundState;
                MethodID.NumOfParams = 1;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
    
                Return_Data = false;

            }
        }
        /// <summary>
        /// The return attribute only matters if this method is marshalled to native code; managed
        /// callers get a plain bool, false on failure or when the result field is false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool GetGroundState()
        {
            s_10208 pDat = new s_10208();//Initializing parameter
            pDat.Init();
            
            if (!BradeTro.Interface.TransferData(ref pDat)) return false;
            return pDat.Return_Data;
        }
        #endregion

        #region SetBeepWave_API
        private static UInt32 M_SetBeepWave_API = 10210;
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_10210
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData iData_Head;
            /// <summary>
            /// ByValArray embeds 32000 bytes inline in the struct, matching the header length set
            /// in Init.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32000)]
            public Byte[] iData_Data;

            public InterfaceConfig.sParData iLength_Head;
            /// <summary>
            /// Count of meaningful bytes in the buffer; it also bounds the copy back after the
            /// transfer.
            /// </summary>
            public Int32 iLength_Data;

            public InterfaceConfig.sParData Return_Head;
            [MarshalAs(UnmanagedType.U1)]
            public bool Return_Data;


            public void Init()
            {
                MethodID.MethodID = M_SetBeepWave_API;
                MethodID.NumOfParams = 3;

                iData_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iData_Head.Length = 32000;

                iLength_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iLength_Head.Length = 4;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                
                Return_Data = false;

            }
        }
        public static bool SetBeepWave_API(byte[] iData, int iLength)
        {
            s_10210 pDat = new s_10210();//Initializing parameter
            pDat.Init();
            // Stores the caller's array reference in the struct field before the transfer.
            pDat.iData_Data = iData;
            pDat.iLength_Data = iLength;
            
            if (!BradeTro.Interface.TransferData(ref pDat)) return false;

            // Copies the first iLength bytes of the array the struct holds after the transfer back
            // into iData; with iLength 100, indices 0 through 99 are copied and the rest of iData
            // is untouched. iLength must not exceed the length of either array, or indexing
            // throws.
            for (int i = 0; i < iLength; i++) iData[i] = pDat.iData_Data[i];
            return pDat.Return_Data;
        }
        #endregion

        #region PlayBeep
        private static UInt32 M_PlayBeep = 10211;
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_10211
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;


            public void Init()
            {
                MethodID.MethodID = M_PlayBeep;
                MethodID.NumOfParams = 1;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                Return_Head.Length = 1;
                
                Return_Data = 0x00000000;

            }
        }
        /// <summary>
        /// The transfer result is ignored, as in the other void methods.
        /// </summary>
        public static void PlayBeep()
        {
            s_10211 pDat = new s_10211();//Initializing parameter
            pDat.Init();
            
            BradeTro.Interface.TransferData(ref pDat);

        }
        #endregion

        #region SetBeepEnable_API
        private static UInt32 M_SetBeepEnable_API = 10212;
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_10212
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData enable_Head;
            [MarshalAs(UnmanagedType.U1)]
            public bool enable_Data;

            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;


            public void Init()
            {
                MethodID.MethodID = M_SetBeepEnable_API;
                MethodID.NumOfParams = 2;

                enable_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // 1 matches the single byte the U1 bool marshals to.
                enable_Head.Length = 1;
    
                Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                Return_Head.Length = 1;
                
                Return_Data = 0x00000000;

            }
        }
        public static void SetBeepEnable_API(bool enable)
        {
            s_10212 pDat = new s_10212();//Initializing parameter
            pDat.Init();
            pDat.enable_Data = enable;
            
            BradeTro.Interface.TransferData(ref pDat);

        }
        #endregion

        #region GetHwTemperature
        private static UInt32 M_GetHwTemperature = 10213;
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_10213
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData cpuTemp_Head;
            /// <summary>
            /// Each temperature is one byte, matching its header length of 1.
            /// </summary>
            public byte cpuTemp_Data;

            public InterfaceConfig.sParData sysTemp_Head;
            public byte sysTemp_Data;

            public InterfaceConfig.sParData Return_Head;
            [MarshalAs(UnmanagedType.U1)]
            public bool Return_Data;


            public void Init()
            {
                MethodID.MethodID = M_GetHwTemperature;
                MethodID.NumOfParams = 3;

                cpuTemp_Head.Dir = InterfaceConfig.eDataDir.d_in;
                cpuTemp_Head.Length = 1;

                sysTemp_Head.Dir = InterfaceConfig.eDataDir.d_in;
                sysTemp_Head.Length = 1;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                
                Return_Data = false;

            }
        }
        /// <summary>
        /// The caller's values go in and, on success, are replaced by the struct's contents; on
        /// failure both refs keep their old values and false is returned.
        /// </summary>
        public static bool GetHwTemperature(ref byte cpuTemp, ref byte sysTemp)
        {
            s_10213 pDat = new s_10213();//Initializing parameter
            pDat.Init();
            pDat.cpuTemp_Data = cpuTemp;
            pDat.sysTemp_Data = sysTemp;
            
            if (!BradeTro.Interface.TransferData(ref pDat)) return false;
            cpuTemp = pDat.cpuTemp_Data;
            sysTemp = pDat.sysTemp_Data;
            return pDat.Return_Data;
        }
        #endregion

        #region SetDatHMI

        private static UInt32 M_SetDatHMI = 10250;
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_10250
        {
            public InterfaceConfig.sBuffData MethodID;

            /// <summary>
            /// No parameter headers: the command, file name and cancel flag follow the method
            /// header directly.
            /// </summary>
            public int iCmd;

            /// <summary>
            /// ByValTStr with a Unicode charset reserves 512 UTF-16 characters inline, so a longer
            /// file name is cut to 511 characters plus the terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string iFileName;

            [MarshalAs(UnmanagedType.U1)]
            public bool iCancel;

            public Int32 Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_SetDatHMI;
                MethodID.NumOfParams = 3;

                // -4 is both the preset result and the value SetDatHMI returns on failure, so a
                // successful transfer that leaves this field untouched yields the same number.
                Return_Data = -4;

            }
        }
        /// <summary>
        /// Returns the remote integer result, or -4 when the transfer fails.
        /// </summary>
        public static int SetDatHMI(int iCmd, string iFileName, bool iCancel)
        {
            s_10250 pDat = new s_10250();//Initializing parameter
            pDat.Init();
            pDat.iCmd = iCmd;
            pDat.iFileName = iFileName;
            pDat.iCancel = iCancel;

            if (!BradeTro.Interface.TransferData(ref pDat)) return -4;

            return pDat.Return_Data;
        }
        #endregion

        #region GetSt

        private static UInt32 M_GetSt = 10251;
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_10251
        {
            public InterfaceConfig.sBuffData MethodID;

            public int iCmd;

            public int oRes;

            public Int32 Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetSt;
                MethodID.NumOfParams = 2;

                // Preset to -1, the same value GetSt returns when the transfer fails.
                Return_Data = -1;

            }
        }
        /// <summary>
        /// oRes is written only after a successful transfer; the int result is returned, or -1 on
        /// failure.
        /// </summary>
        public static int GetSt(int iCmd, ref int oRes)
        {
            s_10251 pDat = new s_10251();//Initializing parameter
            pDat.Init();
            pDat.iCmd = iCmd;

            if (!BradeTro.Interface.TransferData(ref pDat)) return -1;

            oRes = pDat.oRes;
            return pDat.Return_Data;
        }
        #endregion

        private static UInt32 M_ExtGen = 10252;

        #region GetEData

        private static UInt32 M_GetEData = 10260;
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_10260
        {
            public InterfaceConfig.sBuffData MethodID;

            public uint oVer;

            public uint oSer;

            public int oType;

            public int oYear;

            public int oCh;

            public int oChTyp;

            public int oAx;

            public int oSp;

            public uint oDat;

            public Int64 oDate;

            public Int64 oOffs;

            public Int32 Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetEData;
                MethodID.NumOfParams = 10;

                Return_Data = -1;

            }
        }
        /// <summary>
        /// All eleven outputs are copied out only after a successful transfer; on failure every ref
        /// keeps its prior value and -1 is returned.
        /// </summary>
        public static int GetEData(ref uint oVer, ref uint oSer, ref int oType, ref int oYear, ref int oCh, ref int oChTyp, ref int oAx, ref int oSp, 
            ref uint oDat, ref Int64 oDate, ref Int64 oOffs)
        {
            s_10260 pDat = new s_10260();//Initializing parameter
            pDat.Init();
            
            if (!BradeTro.Interface.TransferData(ref pDat)) return -1;
            oVer = pDat.oVer;
            oSer = pDat.oSer;
            oType = pDat.oType;
            oYear = pDat.oYear;
            oCh = pDat.oCh;
            oChTyp = pDat.oChTyp;
            oAx = pDat.oAx;
            oSp = pDat.oSp;
            oDat = pDat.oDat;
            oDate = pDat.oDate;
            oOffs = pDat.oOffs;
            return pDat.Return_Data;
        }
        #endregion

        #region GetSer

        private static UInt32 M_GetSer = 10261;
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_10261
        {
            public InterfaceConfig.sBuffData MethodID;

            public uint oSer;

            public int oType;

            public int oYear;

            [MarshalAs(UnmanagedType.U1)]
            public bool Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetSer;
                MethodID.NumOfParams = 3;

                Return_Data = false;

            }
        }
        /// <summary>
        /// Same pattern as GetEData for the three fields it shares, with a bool result that is
        /// false on failure.
        /// </summary>
        public static bool GetSer(ref uint oSer, ref int oType, ref int oYear)
        {
            s_10261 pDat = new s_10261();//Initializing parameter
            pDat.Init();
            
            if (!BradeTro.Interface.TransferData(ref pDat)) return false;
            oSer = pDat.oSer;
            oType = pDat.oType;
            oYear = pDat.oYear;
            return pDat.Return_Data;
        }
        #endregion
        
        #region GetDistributor

        private static UInt32 M_GetDistributor = 10262;
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_10262
        {
            public InterfaceConfig.sBuffData MethodID;

            /// <summary>
            /// A 64-character inline UTF-16 buffer; the marshalled string holds at most 63
            /// characters plus the terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string oData;

            public int Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetDistributor;
                MethodID.NumOfParams = 1;

                Return_Data = -1;

            }
        }
        /// <summary>
        /// Returns the int result, or -1 when the transfer fails.
        /// </summary>
        public static int GetDistributor(string oData)
        {
            s_10262 pDat = new s_10262();//Initializing parameter
            pDat.Init();
            
            if (!BradeTro.Interface.TransferData(ref pDat)) return -1;
            oData = pDat.oData;
            return pDat.Return_Data;
        }
        #endregion

    }
}
