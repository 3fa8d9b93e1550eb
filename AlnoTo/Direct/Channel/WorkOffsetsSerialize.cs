/*
 * Turns each work-offset call into a fixed-layout message and sends it through
 * BradeTro.Interface.TransferData, with no direct native call. Every public method follows the
 * same order. It builds the private struct for its method ID, calls Init to stamp the ID and the
 * direction and byte length of each parameter, copies the arguments in, and transfers the struct
 * by reference. It then reads the outputs and Return_Data back out of the struct. Sequential
 * layout keeps fields in declaration order, so moving a field changes the message. A failed
 * transfer returns -1 from the offset, rotate and comment calls, and 0 from the load-error and
 * init-table calls.
 */
using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Channel
{
    class WorkOffsetsSerialize
    {
        #region MethodIDs
        //GetWorkOffset_Offset 71101

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71101
        {
            
            /// <summary>
            /// NumOfParams is 4 here, counting the three data heads (offset index, axis index,
            /// value) plus the return head.
            /// </summary>
            public InterfaceConfig.sBuffData MethodID;
            /// <summary>
            /// Each parameter is a header followed by its data. The header Length is the byte size
            /// of that data: 4 for an Int32 and 8 for a double.
            /// </summary>
            public InterfaceConfig.sParData offsetIndex_Head;
            public Int32 offsetIndex_Data;
            
            public InterfaceConfig.sParData AxIndex_Head;
            public Int32 AxIndex_Data;
            
            public InterfaceConfig.sParData Value_Head;
            public double Value_Data;
            
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = ( UInt32)M_GetWorkOffset_Offset;
                this.MethodID.NumOfParams = 4;

                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;

                AxIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                AxIndex_Head.Length = 4;

                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = 8;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                // Preset to -1, which is also the value the wrapper returns when the transfer
                // itself fails.
                Return_Data = (Int32)(-1);
            }
        }

        //SetWorkOffset_Offset 71102

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71102
        {
            
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData offsetIndex_Head;
            public Int32 offsetIndex_Data;
            
            public InterfaceConfig.sParData AxIndex_Head;
            public Int32 AxIndex_Data;
            
            public InterfaceConfig.sParData Value_Head;
            public double Value_Data;
            
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = ( UInt32)M_SetWorkOffset_Offset;
                this.MethodID.NumOfParams = 4;

                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;

                AxIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                AxIndex_Head.Length = 4;

                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = 8;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = (Int32)(-1);
            }
        }

        //GetWorkOffset_Rotate 71103

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71103
        {
            
            /// <summary>
            /// Rotate messages carry a channel index as well as the offset index and a plane index,
            /// so NumOfParams rises to 5: four data heads plus the return head.
            /// </summary>
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData offsetIndex_Head;
            public Int32 offsetIndex_Data;
            
            public InterfaceConfig.sParData PlaneIndex_Head;
            public Int32 PlaneIndex_Data;
            
            public InterfaceConfig.sParData ChIndex_Head;
            public Int32 ChIndex_Data;
            
            public InterfaceConfig.sParData Value_Head;
            public double Value_Data;
            
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = ( UInt32)M_GetWorkOffset_Rotate;
                this.MethodID.NumOfParams = 5;

                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;

                PlaneIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                PlaneIndex_Head.Length = 4;

                ChIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ChIndex_Head.Length = 4;

                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = 8;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = (Int32)(-1);
            }
        }

        //SetWorkOffset_Rotate 71104

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71104
        {
            
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData offsetIndex_Head;
            public Int32 offsetIndex_Data;
            
            public InterfaceConfig.sParData PlaneIndex_Head;
            public Int32 PlaneIndex_Data;
            
            public InterfaceConfig.sParData ChIndex_Head;
            public Int32 ChIndex_Data;
            
            public InterfaceConfig.sParData Value_Head;
            public double Value_Data;
            
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = ( UInt32)M_SetWorkOffset_Rotate;
                this.MethodID.NumOfParams = 5;

                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;

                PlaneIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                PlaneIndex_Head.Length = 4;

                ChIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ChIndex_Head.Length = 4;

                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = 8;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = (Int32)(-1);
            }
        }

        //GetWorkOffset_Comment 71105

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71105
        {
            
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData offsetIndex_Head;
            public Int32 offsetIndex_Data;
            
            public InterfaceConfig.sParData ChIndex_Head;
            public Int32 ChIndex_Data;
            
            /// <summary>
            /// For comments the value field is a fixed text buffer, not a number.
            /// </summary>
            public InterfaceConfig.sParData Value_Head;

            /// <summary>
            /// With CharSet.Unicode this holds 512 UTF-16 characters, which is 1024 bytes. Longer
            /// text is truncated by the marshaler.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string Value_Data;
            
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = ( UInt32)M_GetWorkOffset_Comment;
                this.MethodID.NumOfParams = 4;

                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;

                ChIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ChIndex_Head.Length = 4;

                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // 1024 = 512 characters × 2 bytes, matching the Value_Data buffer.
                Value_Head.Length = 1024;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = (Int32)(-1);
            }
        }

        //SetWorkOffset_Comment 71106

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71106
        {

            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData offsetIndex_Head;
            public Int32 offsetIndex_Data;

            public InterfaceConfig.sParData ChIndex_Head;
            public Int32 ChIndex_Data;

            public InterfaceConfig.sParData Value_Head;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string Value_Data;

            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = (UInt32)M_SetWorkOffset_Comment;
                this.MethodID.NumOfParams = 4;

                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;

                ChIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ChIndex_Head.Length = 4;

                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = 1024;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = (Int32)(-1);
            }
        }
        //GetWorkOffsetData_LoadErrors 71107
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71107
        {
            /// <summary>
            /// This message has no per-parameter headers. Init sets only the method ID and a zero
            /// return.
            /// </summary>
            public InterfaceConfig.sBuffData MethodID;

            /// <summary>
            /// Each of the four buffers holds 106 UInt64 entries, 848 bytes apiece.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 106)]
            public UInt64[] oReadErrAx;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 106)]
            public UInt64[] oWriteErrAx;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 106)]
            public UInt64[] oReadErrRC;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 106)]
            public UInt64[] oWriteErrRC;

            /// <summary>
            /// Copied from the caller's argument. The marshaled arrays stay 106 entries long
            /// whatever value it holds.
            /// </summary>
            public Int32 iArrayLen;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = (UInt32)M_GetWorkOffset_LoadErrors;
                this.Return_Data = 0;
            }
        }

        //SetWorkOffsets_InitTable 71108
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71108
        {
            public InterfaceConfig.sBuffData MethodID;

            /// <summary>
            /// Each file name field is a 512-character UTF-16 buffer, and this message also has no
            /// parameter headers.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string iDataFileName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string iCommentFileName;

            public UInt32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = (UInt32)M_SetWorkOffset_InitTable;
                this.Return_Data = 0;
            }
        }

        /// <summary>
        /// Init reads these IDs, and each struct name and struct comment repeats the same number.
        /// </summary>
        static UInt32 M_GetWorkOffset_Offset = 71101;
        static UInt32 M_SetWorkOffset_Offset = 71102;
        static UInt32 M_GetWorkOffset_Rotate = 71103;
        static UInt32 M_SetWorkOffset_Rotate = 71104;
        static UInt32 M_GetWorkOffset_Comment = 71105;
        static UInt32 M_SetWorkOffset_Comment = 71106;
        static UInt32 M_GetWorkOffset_LoadErrors = 71107;
        static UInt32 M_SetWorkOffset_InitTable = 71108;
        #endregion

        /// <summary>
        /// The current Value is copied into the message, and on success Value_Data replaces it.
        /// When the transfer fails, Value is left unchanged and -1 is returned.
        /// </summary>
        public static int GetWorkOffset_Offset(Int32 offsetIndex, Int32 AxIndex, ref double Value)
        {
            s_71101 s_71101 = new s_71101();
            s_71101.Init();
            s_71101.offsetIndex_Data = offsetIndex;
            s_71101.AxIndex_Data = AxIndex;
            s_71101.Value_Data = Value;

            if ( !BradeTro.Interface.TransferData<s_71101>(ref s_71101) )
                return -1;

            Value = s_71101.Value_Data;
            return s_71101.Return_Data;
        }

        /// <summary>
        /// Returns -1 when TransferData reports failure. Otherwise it returns the Return_Data left
        /// in the struct after the transfer.
        /// </summary>
        public static int SetWorkOffset_Offset(Int32 offsetIndex, Int32 AxIndex, double Value)
        {
            s_71102 s_71102 = new s_71102();
            s_71102.Init();
            s_71102.offsetIndex_Data = offsetIndex;
            s_71102.AxIndex_Data = AxIndex;
            s_71102.Value_Data = Value;

            if (!BradeTro.Interface.TransferData<s_71102>(ref s_71102))
                return -1;

            return s_71102.Return_Data;
        }

        /// <summary>
        /// Works like GetWorkOffset_Offset, but the value is addressed by offset, plane and channel
        /// index.
        /// </summary>
        public static int GetWorkOffset_Rotate(Int32 offsetIndex, Int32 PlaneIndex, Int32 ChIndex, ref double Value)
        {
            s_71103 s_71103 = new s_71103();
            s_71103.Init();
            s_71103.offsetIndex_Data = offsetIndex;
            s_71103.PlaneIndex_Data = PlaneIndex;
            s_71103.ChIndex_Data = ChIndex;
            s_71103.Value_Data = Value;

            if (!BradeTro.Interface.TransferData<s_71103>(ref s_71103))
                return -1;

            Value = s_71103.Value_Data;
            return s_71103.Return_Data;
        }

        public static int SetWorkOffset_Rotate(Int32 offsetIndex, Int32 PlaneIndex, Int32 ChIndex, double Value)
        {
            s_71104 s_71104 = new s_71104();
            s_71104.Init();
            s_71104.offsetIndex_Data = offsetIndex;
            s_71104.PlaneIndex_Data = PlaneIndex;
            s_71104.ChIndex_Data = ChIndex;
            s_71104.Value_Data = Value;

            if (!BradeTro.Interface.TransferData<s_71104>(ref s_71104))
                return -1;

            return s_71104.Return_Data;
        }

        /// <summary>
        /// The incoming Value is not sent. After a successful transfer, the received text is copied
        /// into a new BSTR with Marshal.StringToBSTR, and the caller must release it with
        /// Marshal.FreeBSTR. On failure, Value is untouched.
        /// </summary>
        public static int GetWorkOffset_Comment(Int32 offsetIndex, Int32 ChIndex, ref IntPtr Value)
        {
            s_71105 s_71105 = new s_71105();
            s_71105.Init();
            s_71105.offsetIndex_Data = offsetIndex;
            s_71105.ChIndex_Data = ChIndex;

            if (!BradeTro.Interface.TransferData<s_71105>(ref s_71105))
                return -1;

            Value = Marshal.StringToBSTR(s_71105.Value_Data);
            return s_71105.Return_Data;
        }

        /// <summary>
        /// The string is copied into the 512-character buffer of s_71106, so longer text is
        /// truncated when the struct is marshaled.
        /// </summary>
        public static int SetWorkOffset_Comment(Int32 offsetIndex, Int32 ChIndex, [MarshalAs(UnmanagedType.LPWStr)] string Value)
        {
            s_71106 s_71106 = new s_71106();
            s_71106.Init();
            s_71106.offsetIndex_Data = offsetIndex;
            s_71106.ChIndex_Data = ChIndex;
            s_71106.Value_Data = Value;

            if (!BradeTro.Interface.TransferData<s_71106>(ref s_71106))
                return -1;

            return s_71106.Return_Data;
        }

        /// <summary>
        /// The ref arrays are replaced, not filled. After a successful transfer, each one points at
        /// the 106-entry array from the message, whatever arrays the caller passed. A failed
        /// transfer returns 0 and leaves all four references as they were.
        /// </summary>
        public static int GetWorkOffset_LoadErrors(ref UInt64[] oReadErrAx, ref UInt64[] oWriteErrAx, ref UInt64[] oReadErrRC, ref UInt64[] oWriteErrRC, int iArrayLen)
        {
            s_71107 s_71107 = new s_71107();
            s_71107.Init();
            s_71107.iArrayLen = iArrayLen;

            if (!BradeTro.Interface.TransferData<s_71107>(ref s_71107))
                return 0;

            oReadErrAx = s_71107.oReadErrAx;
            oWriteErrAx = s_71107.oWriteErrAx;
            oReadErrRC = s_71107.oReadErrRC;
            oWriteErrRC = s_71107.oWriteErrRC;

            return s_71107.Return_Data;
        }
        /// <summary>
        /// Returns 0 if the transfer fails, and otherwise the UInt32 result from the message.
        /// </summary>
        public static UInt32 SetWorkOffset_InitTable(string iDataFileName, string iCommentFileName)
        {
            s_71108 s_71108 = new s_71108();
            s_71108.Init();

            // When Config.Conv_ClientToServer returns false, the name is sent exactly as the
            // caller gave it.
            if( ! Config.Conv_ClientToServer(iDataFileName, ref s_71108.iDataFileName))
                s_71108.iDataFileName = iDataFileName;

            if( ! Config.Conv_ClientToServer(iCommentFileName, ref s_71108.iCommentFileName))
                s_71108.iCommentFileName = iCommentFileName;

            if (!BradeTro.Interface.TransferData<s_71108>(ref s_71108))
                return 0;

            return s_71108.Return_Data;
        }
    }
}
