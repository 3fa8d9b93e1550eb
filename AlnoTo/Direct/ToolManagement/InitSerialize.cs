/*
 * Calls seven tool-management operations by two routes. InitSerialize packs each call into a
 * sequential struct whose first field carries a numeric method id and parameter count. It hands
 * that struct to BradeTro.Interface.TransferData by reference and reads the results back out of
 * the same struct. InitDLL calls functions of the same names directly in NCTrtTool.dll. Every
 * InitSerialize wrapper keeps one order: create the struct, call Init, fill inputs, transfer, then
 * read outputs; skipping Init would leave MethodID unset.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.ToolManagement
{
    /// <summary>
    /// Each M_ field holds the id that one struct's Init writes into MethodID. Sequential layout
    /// puts fields in declaration order, so reordering or retyping a field changes the transferred
    /// bytes.
    /// </summary>
    class InitSerialize
    {
        private static uint M_setToolTblSave = 80001;
        /// <summary>
        /// Returns Return_Data after a successful transfer, but a failed transfer also yields 0, so
        /// a zero result alone does not tell the two apart. Example: Init sets MethodID 80001, one
        /// parameter, and a return header of direction d_ret and length 4, matching the Int32
        /// Return_Data.
        /// </summary>
        public static int setToolTblSave()
        {
            s_80001 SD = new s_80001();
            SD.Init();
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80001
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setToolTblSave;
                MethodID.NumOfParams = 1;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_clrToolTblSave = 80002;
        /// <summary>
        /// Same shape as setToolTblSave, differing only in the id 80002 that Init writes.
        /// </summary>
        public static int clrToolTblSave()
        {
            s_80002 SD = new s_80002();
            SD.Init();
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80002
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_clrToolTblSave;
                MethodID.NumOfParams = 1;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_initTools = 80003;
        /// <summary>
        /// Each file name first goes through Config.Conv_ClientToServer; when that returns false,
        /// the name is copied into the struct unchanged. Returns 0 if the transfer fails.
        /// </summary>
        public static UInt32 initTools(string iToolFileName, string iCartFileName)
        {
            s_80003 SD = new s_80003();
            SD.Init();
            if (!Config.Conv_ClientToServer(iToolFileName, ref SD.iToolFileName))
            {
                SD.iToolFileName = iToolFileName;
            }
            if (!Config.Conv_ClientToServer(iCartFileName, ref SD.iCartFileName))
            {
                SD.iCartFileName = iCartFileName;
            }
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        /// <summary>
        /// Unlike s_80001, this struct has no sParData headers: the two names and the result follow
        /// MethodID directly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80003
        {
            public InterfaceConfig.sBuffData MethodID;
            /// <summary>
            /// ByValTStr embeds a fixed 512-character UTF-16 buffer (CharSet.Unicode) in the
            /// struct, and a longer name is cut to fit.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string iToolFileName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string iCartFileName;
            public UInt32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_initTools;
                MethodID.NumOfParams = 2;
                Return_Data = 0;
            }
        }

        private static uint M_GetLoadErrors = 80004;
        /// <summary>
        /// Only the three lengths are sent as inputs; the arrays passed in are never sent. After a
        /// successful transfer, each ref array is replaced by the array marshalled back in the
        /// struct, so its size is the struct's fixed size, not the length requested. On failure the
        /// caller's arrays stay untouched and 0 is returned.
        /// </summary>
        public static UInt32 GetLoadErrors(UInt32 iToolsErrLen, ref UInt64[] oToolReadErr, ref UInt64[] oToolWriteErr
                                         , UInt32 iPatternsErrLen, ref UInt16[] oPatternLoadErr
                                         , UInt32 iCartErrLen, ref byte[] oCartLoadErr)
        {
            s_80004 SD = new s_80004();
            SD.Init();
            SD.iToolsErrLen = iToolsErrLen;
            SD.iPatternsErrLen = iPatternsErrLen;
            SD.iCartErrLen = iCartErrLen;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            oToolReadErr = SD.oToolReadErr;
            oToolWriteErr = SD.oToolWriteErr;
            oPatternLoadErr = SD.oPatternLoadErr;
            oCartLoadErr = SD.oCartLoadErr;
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80004
        {
            public InterfaceConfig.sBuffData MethodID;
            public UInt32 iToolsErrLen;
            /// <summary>
            /// These SizeConst values fix the element counts at 1001, 1001, 21 and 1033 regardless
            /// of the iToolsErrLen, iPatternsErrLen and iCartErrLen values sent.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1001)]
            public UInt64[] oToolReadErr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1001)]
            public UInt64[] oToolWriteErr;
            public UInt32 iPatternsErrLen;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
            public UInt16[] oPatternLoadErr;
            public UInt32 iCartErrLen;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1033)]
            public byte[] oCartLoadErr;
            public UInt32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_GetLoadErrors;
                MethodID.NumOfParams = 5;
                Return_Data = 0;
            }
        }

        private static uint M_SaveLifeCntData = 80005;
        /// <summary>
        /// Sends only the method id, with a parameter count of 0, and returns Return_Data, or 0 if
        /// the transfer fails.
        /// </summary>
        public static UInt32 SaveLifeCntData()
        {
            s_80005 SD = new s_80005();
            SD.Init();
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80005
        {
            public InterfaceConfig.sBuffData MethodID;
            public UInt32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_SaveLifeCntData;
                MethodID.NumOfParams = 0;
                Return_Data = 0;
            }
        }

        private static uint M_setToolRow_ClearTable = 80006;

        public static int setToolRow_ClearTable()
        {
            s_80006 SD = new s_80006();
            SD.Init();
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80006
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setToolRow_ClearTable;
                MethodID.NumOfParams = 1;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }
        private static uint M_getToolManagement_TMU = 80007;

        /// <summary>
        /// The result is a single byte, so Init sets the return header length to 1 instead of 4.
        /// </summary>
        public static byte getToolManagement_TMU()
        {
            s_80007 SD = new s_80007();
            SD.Init();
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80007
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getToolManagement_TMU;
                MethodID.NumOfParams = 1;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }
    }

    /// <summary>
    /// Direct P/Invoke counterparts bound to NCTrtTool.dll. These return the native result as is,
    /// with no transfer step that could fail and substitute 0.
    /// </summary>
    class InitDLL
    {
        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 setToolTblSave();

        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 clrToolTblSave();

        /// <summary>
        /// Both names go as null-terminated UTF-16 pointers without the 512-character buffers or
        /// the Conv_ClientToServer step of the serialized route.
        /// </summary>
        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern UInt32 initTools([MarshalAs(UnmanagedType.LPWStr)] string iToolFileName
                                            , [MarshalAs(UnmanagedType.LPWStr)] string iCartFileName);

        /// <summary>
        /// Keeps the ref signature of InitSerialize.GetLoadErrors but fills the caller's arrays in
        /// place. They are passed by pointer as In/Out, so the caller must allocate them
        /// beforehand, and the references themselves are never replaced.
        /// </summary>
        public static UInt32 GetLoadErrors(UInt32 iToolsErrLen, ref UInt64[] oToolReadErr, ref UInt64[] oToolWriteErr
                                         , UInt32 iPatternsErrLen, ref UInt16[] oPatternLoadErr
                                         , UInt32 iCartErrLen, ref byte[] oCartLoadErr)
        {
            return GetLoadErrorsNative(iToolsErrLen, oToolReadErr, oToolWriteErr, iPatternsErrLen, oPatternLoadErr, iCartErrLen, oCartLoadErr);
        }

        [DllImport("NCTrtTool.dll", EntryPoint = "GetLoadErrors", SetLastError = true)]
        private static extern UInt32 GetLoadErrorsNative(UInt32 iToolsErrLen, [In, Out, MarshalAs(UnmanagedType.LPArray)] UInt64[] oToolReadErr, [In, Out, MarshalAs(UnmanagedType.LPArray)] UInt64[] oToolWriteErr
                                                , UInt32 iPatternsErrLen, [In, Out, MarshalAs(UnmanagedType.LPArray)] UInt16[] oPatternLoadErr
                                                , UInt32 iCartErrLen, [In, Out, MarshalAs(UnmanagedType.LPArray)] byte[] oCartLoadErr);

        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern UInt32 SaveLifeCntData();

        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 setToolRow_ClearTable();

        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern byte getToolManagement_TMU();
    }
}
