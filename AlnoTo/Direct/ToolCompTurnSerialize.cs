/*
 * Reads and writes turning tool-offset entries and fetches offset load-error arrays. It does this
 * by exchanging fixed-layout packets with the main process through
 * BradeTro.Interface.TransferData. Each public method is paired with one private sequential struct
 * and one method ID. The method creates the struct, calls Init to set the ID, the parameter count
 * and the per-parameter headers, copies its arguments in, and transfers the struct by reference.
 * It then copies any out values and Return_Data from the updated struct. A failed transfer returns
 * -1 from the offset methods and 0 from the load-error method, and in that case no ref argument is
 * touched.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct
{
    class ToolCompTurnSerialize
    {
        /// <summary>
        /// Each get ID is odd and its set ID is the next even number; 71309 is used by the
        /// load-error packet alone. Each struct's Init picks exactly one of these IDs.
        /// </summary>
        private static UInt32 M_GetToolOffsetTurn_Len = 71301;
        private static UInt32 M_SetToolOffsetTurn_Len = 71302;
        private static UInt32 M_GetToolOffsetTurn_Rad = 71303;
        private static UInt32 M_SetToolOffsetTurn_Rad = 71304;
        private static UInt32 M_GetToolOffsetTurn_QValue = 71305;
        private static UInt32 M_SetToolOffsetTurn_QValue = 71306;
        private static UInt32 M_GetToolOffsetTurn_Comment = 71307;
        private static UInt32 M_SetToolOffsetTurn_Comment = 71308;
        private static UInt32 M_GetToolOffset_LoadErrors = 71309;

        //.............................................................................
        //returns: 0=OK; 1=GeneralError; 254=Value not initialized; 255=General Error;
        //.............................................................................
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71301
        {
            /// <summary>
            /// Fields alternate between a header and its data in the order the receiver reads them;
            /// Sequential layout keeps this order, so inserting or reordering fields changes the
            /// packet.
            /// </summary>
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData chIndex_Head;
            public int chIndex_Data;

            public InterfaceConfig.sParData offsetIndex_Head;
            public int offsetIndex_Data;

            public InterfaceConfig.sParData AxIndex_Head;
            public int AxIndex_Data;

            public InterfaceConfig.sParData Value_Head;
            public double Value_Data;

            public InterfaceConfig.sParData iWear_Head;
            /// <summary>
            /// Under default struct marshaling a bool field takes 4 bytes as a Win32 BOOL, which is
            /// why the iWear and iSecondTbl headers declare a length of 4.
            /// </summary>
            public bool iWear_Data;

            public InterfaceConfig.sParData iSecondTbl_Head;
            public bool iSecondTbl_Data;

            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetToolOffsetTurn_Len;
                // The count of 7 is six inputs (channel, offset index, axis, value, wear flag,
                // second-table flag) plus the return value.
                MethodID.NumOfParams = 7;

                chIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                chIndex_Head.Length = 4;
                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;
                AxIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                AxIndex_Head.Length = 4;
                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // The length of 8 is the size of a double.
                Value_Head.Length = 8;
                iWear_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iWear_Head.Length = 4;
                iWear_Data = false;
                iSecondTbl_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iSecondTbl_Head.Length = 4;
                iSecondTbl_Data = false;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                // Starting at -1 means a packet whose return field is never written still reads
                // -1, the same code the method uses for a failed transfer.
                Return_Data = -1;
            }
        }

        public static int GetToolOffsetTurn_Len(int chIndex,
                                               int offsetIndex,
                                               int AxIndex,
                                               ref double Value,
                                               bool iWear,
                                               bool iSecondTbl)
        {
            s_71301 PackData = new s_71301();
            PackData.Init();
            PackData.chIndex_Data = chIndex;
            PackData.offsetIndex_Data = offsetIndex;
            PackData.AxIndex_Data = AxIndex;
            // The caller's current Value is sent as well; after a successful transfer it is
            // replaced by whatever TransferData left in Value_Data.
            PackData.Value_Data = Value;
            PackData.iWear_Data = iWear;
            PackData.iSecondTbl_Data = iSecondTbl;

            if (!BradeTro.Interface.TransferData(ref PackData))
            {
                // -1 lies outside the codes 0, 1, 254 and 255 listed above, so callers can tell a
                // transport failure from an answer given by the receiver.
                return -1;
            }

            Value = PackData.Value_Data;       //reffn = value out

            return PackData.Return_Data;       // value return 
        }

        //.............................................................................
        //returns: 0=OK; 1=GeneralError; 254=Value not initialized; 255=General Error;
        //.............................................................................
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71302
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData chIndex_Head;
            public int chIndex_Data;

            public InterfaceConfig.sParData offsetIndex_Head;
            public int offsetIndex_Data;

            public InterfaceConfig.sParData AxIndex_Head;
            public int AxIndex_Data;

            public InterfaceConfig.sParData Value_Head;
            public double Value_Data;

            public InterfaceConfig.sParData iWear_Head;
            public bool iWear_Data;

            public InterfaceConfig.sParData iSecondTbl_Head;
            public bool iSecondTbl_Data;

            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_SetToolOffsetTurn_Len;
                // The packet has the same seven-field layout as the length getter; only the method
                // ID differs, so both structs must change together.
                MethodID.NumOfParams = 7;

                chIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                chIndex_Head.Length = 4;
                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;
                AxIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                AxIndex_Head.Length = 4;
                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = 8;
                iWear_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iWear_Head.Length = 4;
                iWear_Data = false;
                iSecondTbl_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iSecondTbl_Head.Length = 4;
                iSecondTbl_Data = false;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = -1;
            }
        }

        /// <summary>
        /// Value is only sent and nothing is copied back; the caller receives just the return code,
        /// or -1 if the transfer fails.
        /// </summary>
        public static int SetToolOffsetTurn_Len(int chIndex,
                                               int offsetIndex,
                                               int AxIndex,
                                               double Value,
                                               bool iWear,
                                               bool iSecondTbl)
        {
            s_71302 PackData = new s_71302();
            PackData.Init();
            PackData.chIndex_Data = chIndex;
            PackData.offsetIndex_Data = offsetIndex;
            PackData.AxIndex_Data = AxIndex;
            PackData.Value_Data = Value;
            PackData.iWear_Data = iWear;
            PackData.iSecondTbl_Data = iSecondTbl;

            // This uses the same success check as the getter, with no change to the caller's
            // arguments on either outcome.
            if (!BradeTro.Interface.TransferData(ref PackData))
            {
                return -1;
            }

            return PackData.Return_Data;       // value return 
        }

        //.............................................................................
        //returns: 0=OK; 1=GeneralError; 254=Value not initialized; 255=General Error;
        //.............................................................................
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71303
        {
            /// <summary>
            /// This packet has no axis and no second-table field, so a radius is addressed only by
            /// channel, offset index and wear flag.
            /// </summary>
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData chIndex_Head;
            public int chIndex_Data;

            public InterfaceConfig.sParData offsetIndex_Head;
            public int offsetIndex_Data;

            public InterfaceConfig.sParData Value_Head;
            public double Value_Data;

            public InterfaceConfig.sParData iWear_Head;
            public bool iWear_Data;

            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetToolOffsetTurn_Rad;
                // The count of 5 is four inputs (channel, offset index, value, wear flag) plus the
                // return value.
                MethodID.NumOfParams = 5;

                chIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                chIndex_Head.Length = 4;
                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;
                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = 8;
                iWear_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iWear_Head.Length = 4;
                iWear_Data = false;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = -1;
            }
        }

        /// <summary>
        /// The caller's Value is sent and then overwritten from the packet only when the transfer
        /// succeeds; on failure it keeps its old value and -1 is returned.
        /// </summary>
        public static int GetToolOffsetTurn_Rad(int chIndex,
                                               int offsetIndex,
                                               ref double Value,
                                               bool iWear)
        {
            s_71303 PackData = new s_71303();
            PackData.Init();
            PackData.chIndex_Data = chIndex;
            PackData.offsetIndex_Data = offsetIndex;
            PackData.Value_Data = Value;
            PackData.iWear_Data = iWear;

            if (!BradeTro.Interface.TransferData(ref PackData))
            {
                return -1;
            }

            Value = PackData.Value_Data;       //reffn = value out

            return PackData.Return_Data;       // value return 
        }

        //.............................................................................
        //returns: 0=OK; 1=GeneralError; 254=Value not initialized; 255=General Error;
        //.............................................................................
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71304
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData chIndex_Head;
            public int chIndex_Data;

            public InterfaceConfig.sParData offsetIndex_Head;
            public int offsetIndex_Data;

            public InterfaceConfig.sParData Value_Head;
            public double Value_Data;

            public InterfaceConfig.sParData iWear_Head;
            public bool iWear_Data;

            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_SetToolOffsetTurn_Rad;
                // This setter shares the five-field layout of the radius getter and differs only
                // in the method ID.
                MethodID.NumOfParams = 5;

                chIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                chIndex_Head.Length = 4;
                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;
                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = 8;
                iWear_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iWear_Head.Length = 4;
                iWear_Data = false;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = -1;
            }
        }

        /// <summary>
        /// The value is only sent, and the method returns the receiver's code or -1.
        /// </summary>
        public static int SetToolOffsetTurn_Rad(int chIndex,
                                               int offsetIndex,
                                               double Value,
                                               bool iWear)
        {
            s_71304 PackData = new s_71304();
            PackData.Init();
            PackData.chIndex_Data = chIndex;
            PackData.offsetIndex_Data = offsetIndex;
            PackData.Value_Data = Value;
            PackData.iWear_Data = iWear;

            if (!BradeTro.Interface.TransferData(ref PackData))
            {
                return -1;
            }

            return PackData.Return_Data;       // value return 
        }

        //.............................................................................
        //returns: 0=OK; 1=GeneralError; 254=Value not initialized; 255=General Error;
        //.............................................................................
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71305
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData chIndex_Head;
            public int chIndex_Data;

            public InterfaceConfig.sParData offsetIndex_Head;
            public int offsetIndex_Data;


            public InterfaceConfig.sParData Value_Head;
            /// <summary>
            /// In this get packet the Q value is a 4-byte int, matching Value_Head.Length = 4 and
            /// the method's ref int parameter.
            /// </summary>
            public int Value_Data;

            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetToolOffsetTurn_QValue;
                // The count of 4 is three inputs (channel, offset index, value) plus the return
                // value.
                MethodID.NumOfParams = 4;

                chIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                chIndex_Head.Length = 4;
                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;
                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = -1;
            }
        }

        /// <summary>
        /// The caller's int is sent, then replaced from Value_Data only after a successful
        /// transfer.
        /// </summary>
        public static int GetToolOffsetTurn_QValue(int chIndex,
                                               int offsetIndex,
                                               ref int Value)
        {
            s_71305 PackData = new s_71305();
            PackData.Init();
            PackData.chIndex_Data = chIndex;
            PackData.offsetIndex_Data = offsetIndex;
            PackData.Value_Data = Value;

            if (!BradeTro.Interface.TransferData(ref PackData))
            {
                return -1;
            }

            Value = PackData.Value_Data;       //reffn = value out

            return PackData.Return_Data;       // value return 
        }

        //.............................................................................
        //returns: 0=OK; 1=GeneralError; 254=Value not initialized; 255=General Error;
        //.............................................................................
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71306
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData chIndex_Head;
            public int chIndex_Data;

            public InterfaceConfig.sParData offsetIndex_Head;
            public int offsetIndex_Data;


            public InterfaceConfig.sParData Value_Head;
            /// <summary>
            /// In the set packet the Q value is an 8-byte double, matching Value_Head.Length = 8
            /// and the setter's double parameter.
            /// </summary>
            public double Value_Data;

            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_SetToolOffsetTurn_QValue;
                MethodID.NumOfParams = 4;

                chIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                chIndex_Head.Length = 4;
                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;
                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = 8;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = -1;
            }
        }

        /// <summary>
        /// The value is only sent, and the method returns the receiver's code or -1.
        /// </summary>
        public static int SetToolOffsetTurn_QValue(int chIndex,
                                               int offsetIndex,
                                               double Value)
        {
            s_71306 PackData = new s_71306();
            PackData.Init();
            PackData.chIndex_Data = chIndex;
            PackData.offsetIndex_Data = offsetIndex;
            PackData.Value_Data = Value;

            if (!BradeTro.Interface.TransferData(ref PackData))
            {
                return -1;
            }

            return PackData.Return_Data;       // value return 
        }


        //.............................................................................
        //returns: 0=OK; 1=GeneralError; 254=Value not initialized; 255=General Error;
        //.............................................................................
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71307
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData chIndex_Head;
            public int chIndex_Data;

            public InterfaceConfig.sParData offsetIndex_Head;
            public int offsetIndex_Data;

            public InterfaceConfig.sParData Value_Head;
            /// <summary>
            /// With CharSet.Unicode, ByValTStr embeds 512 UTF-16 characters inline, which is 1024
            /// bytes and equals the 512 * 2 header length. One slot holds the terminator, so at
            /// most 511 characters get through.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string Value_Data;

            public InterfaceConfig.sParData iSecondTbl_Head;
            public bool iSecondTbl_Data;

            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetToolOffsetTurn_Comment;
                // The count of 5 is four inputs (channel, offset index, comment buffer,
                // second-table flag) plus the return value.
                MethodID.NumOfParams = 5;

                chIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                chIndex_Head.Length = 4;
                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;
                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // 512 characters at 2 bytes each gives 1024 bytes, the size of the inline buffer
                // declared above.
                Value_Head.Length = 512 * 2;
                iSecondTbl_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iSecondTbl_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = -1;
            }
        }

        /// <summary>
        /// No comment text is sent; Value_Data starts as null, and the text is read from it after
        /// the transfer.
        /// </summary>
        public static int GetToolOffsetTurn_Comment(int chIndex,
                                               int offsetIndex,
                                               ref IntPtr Value,
                                               bool iSecondTbl)
        {
            s_71307 PackData = new s_71307();
            PackData.Init();
            PackData.chIndex_Data = chIndex;
            PackData.offsetIndex_Data = offsetIndex;
            PackData.iSecondTbl_Data = iSecondTbl;

            if (!BradeTro.Interface.TransferData(ref PackData))
            {
                return -1;
            }

            // Marshal.StringToBSTR allocates an unmanaged BSTR, so the caller owns the returned
            // pointer and must release it with Marshal.FreeBSTR. Nothing is allocated when the
            // transfer fails.
            Value = Marshal.StringToBSTR(PackData.Value_Data);//reffn = value out

            return PackData.Return_Data;       // value return 
        }

        //.............................................................................
        //returns: 0=OK; 1=GeneralError; 254=Value not initialized; 255=General Error;
        //.............................................................................
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71308
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData chIndex_Head;
            public int chIndex_Data;

            public InterfaceConfig.sParData offsetIndex_Head;
            public int offsetIndex_Data;

            public InterfaceConfig.sParData Value_Head;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]

            public string Value_Data;

            public InterfaceConfig.sParData iSecondTbl_Head;
            public bool iSecondTbl_Data;

            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_SetToolOffsetTurn_Comment;
                MethodID.NumOfParams = 5;

                chIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                chIndex_Head.Length = 4;
                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;
                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = 512 * 2;
                iSecondTbl_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iSecondTbl_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = -1;
            }
        }

        /// <summary>
        /// The MarshalAs attribute has no effect on a managed call; the string is simply copied
        /// into the fixed 512-character field, so text longer than 511 characters is cut to fit.
        /// </summary>
        public static int SetToolOffsetTurn_Comment(int chIndex,
                                               int offsetIndex,
                                               [MarshalAs(UnmanagedType.LPWStr)] string Value,
                                               bool iSecondTbl)
        {
            s_71308 PackData = new s_71308();
            PackData.Init();
            PackData.chIndex_Data = chIndex;
            PackData.offsetIndex_Data = offsetIndex;
            // This packet uses the same 1024-byte layout as the comment getter, with the text
            // supplied by the caller.
            PackData.Value_Data = Value;
            PackData.iSecondTbl_Data = iSecondTbl;

            if (!BradeTro.Interface.TransferData(ref PackData))
            {
                return -1;
            }

            return PackData.Return_Data;       // value return 
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71309
        {
            /// <summary>
            /// This packet contains no per-parameter headers, and Init sets no parameter count, so
            /// its layout is only the method ID followed by the data fields in declaration order.
            /// </summary>
            public InterfaceConfig.sBuffData MethodID;

            public int iOffsetType_Data;

            /// <summary>
            /// Each error array is a fixed 1000-byte block inside the packet, independent of
            /// iArrayLen.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1000)]
            public Byte[] oReadError_Data;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1000)]
            public Byte[] oWriteError_Data;

            public int iArrayLen_Data;

            public int Return_Data;
            
            public void Init()
            {
                MethodID.MethodID = M_GetToolOffset_LoadErrors;
                // Here the initial return value is 0 rather than -1, and the failure path below
                // also returns 0.
                Return_Data = 0;
            }                
        }

        /// <summary>
        /// On success, oReadError and oWriteError are replaced with the packet's arrays; the
        /// caller's own arrays are not filled in place.
        /// </summary>
        public static int GetToolOffset_LoadErrors(int iOffsetType,
                                                   ref byte[] oReadError,
                                                   ref byte[] oWriteError,
                                                   int iArrayLen)                                                   
        {
            s_71309 PacketData = new s_71309();
            PacketData.Init();
            PacketData.iOffsetType_Data = iOffsetType;
            // iArrayLen is passed through to the receiver as is; it does not resize the two
            // 1000-byte blocks.
            PacketData.iArrayLen_Data = iArrayLen;

            //transfer data to / from main process                
            if (!BradeTro.Interface.TransferData(ref PacketData))
            {
                // On failure both ref arrays keep their previous references, and 0 is returned.
                return 0;
            }

            //out
            oReadError = PacketData.oReadError_Data;
            // Both references are assigned only after a successful transfer, so the two arrays
            // always come from the same packet.
            oWriteError = PacketData.oWriteError_Data;

            // This is whatever the receiver left in Return_Data, or the initial 0 if it wrote
            // nothing.
            return PacketData.Return_Data;           
        }
    }
}
