/*
 * Wraps a set of remote parameter calls, each identified by a numeric method ID, behind static
 * methods that pack their arguments into a marshal-ready struct and pass it by reference to
 * BradeTro.Interface.TransferData. Each wrapper follows the same path. It creates the matching
 * private struct and calls its Init, which writes the method ID, a parameter count, and a
 * direction and byte length header for each field. It then copies the caller's arguments in,
 * transfers, and on success copies output fields back and returns the struct's return slot. A
 * failed transfer is reported as 0 by the byte-returning wrappers and as -1 by the int-returning
 * ones, while SetPlcFlag reports nothing at all.
 */
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Parameters
{
    /// <summary>
    /// Holds no instance state. The only shared data are the static method ID fields below, which
    /// each struct's Init reads to stamp its own ID into the buffer.
    /// </summary>
    internal class ParamsSerialize
    {
        /// <summary>GetPrmd()
		/// Parameters:
		/// - Index: int
		/// - Value: double
		/// Return value: byte</summary>
		public static byte GetPrmd(int Index, ref double Value)
        {
            // new() zeroes every field, including all headers, so nothing describes the buffer
            // until Init fills in the method ID, directions and lengths.
            s_20101 data = new();
            // Init has to run before TransferData, because the headers it writes are the only
            // description of the fields that follow them.
            data.Init();
            data.Index_Data = Index;
            data.Value_Data = Value;
            // On a failed transfer the method returns 0 at once and leaves the caller's Value
            // exactly as it was passed in.
            if (!BradeTro.Interface.TransferData(ref data)) { return 0; }
            // Value was sent in above and is now replaced with whatever Value_Data holds after the
            // transfer.
            Value = data.Value_Data;
            // Init presets Return_Data to 0, so both a failed transfer and a returned 0 reach the
            // caller as 0.
            return (byte)data.Return_Data;
        }

        /// <summary>SetPrmd()
        /// Parameters:
        /// - Index: int
        /// - Value: double
        /// Return value: byte</summary>
        public static byte SetPrmd(int Index, double Value)
        {
            s_20102 data = new();
            data.Init();
            data.Index_Data = Index;
            data.Value_Data = Value;
            // No field is read back for this call, so only the return code reaches the caller.
            if (!BradeTro.Interface.TransferData(ref data)) { return 0; }
            return (byte)data.Return_Data;
        }

        /// <summary>GetPrmi64()
        /// Parameters:
        /// - Index: int
        /// - Value: long
        /// Return value: byte</summary>
        public static byte GetPrmi64(int Index, ref long Value)
        {
            s_20103 data = new();
            data.Init();
            data.Index_Data = Index;
            data.Value_Data = Value;
            if (!BradeTro.Interface.TransferData(ref data)) { return 0; }
            // Same round trip as GetPrmd, but with a 64-bit integer value whose header length Init
            // sets to 8 bytes.
            Value = data.Value_Data;
            return (byte)data.Return_Data;
        }

        /// <summary>SetPrmi64()
        /// Parameters:
        /// - Index: int
        /// - Value: long
        /// Return value: byte</summary>
        public static byte SetPrmi64(int Index, long Value)
        {
            s_20104 data = new();
            data.Init();
            data.Index_Data = Index;
            data.Value_Data = Value;
            if (!BradeTro.Interface.TransferData(ref data)) { return 0; }
            return (byte)data.Return_Data;
        }

        /// <summary>GetPrmb()
        /// Parameters:
        /// - Index: int
        /// - Value: byte
        /// - ArrayIndex: int
        /// Return value: byte</summary>
        public static byte GetPrmb(int Index, ref byte Value, int ArrayIndex)
        {
            s_20105 data = new();
            data.Init();
            data.Index_Data = Index;
            data.Value_Data = Value;
            // ArrayIndex travels as its own headed field after Value, following the field order
            // declared in s_20105.
            data.ArrayIndex_Data = ArrayIndex;
            if (!BradeTro.Interface.TransferData(ref data)) { return 0; }
            // The byte in Value_Data after the transfer replaces the caller's Value, but only on
            // the success path.
            Value = data.Value_Data;
            return (byte)data.Return_Data;
        }

        /// <summary>SetPrmb()
        /// Parameters:
        /// - Index: int
        /// - Value: byte
        /// - ArrayIndex: int
        /// Return value: byte</summary>
        public static byte SetPrmb(int Index, byte Value, int ArrayIndex)
        {
            s_20106 data = new();
            data.Init();
            data.Index_Data = Index;
            data.Value_Data = Value;
            data.ArrayIndex_Data = ArrayIndex;
            // Sends the same three headed inputs as GetPrmb, but copies nothing back.
            if (!BradeTro.Interface.TransferData(ref data)) { return 0; }
            return (byte)data.Return_Data;
        }

        /// <summary>lSym()
        /// Parameters:
        /// - number: uint
        /// - idx: uint
        /// - nb: int
        /// Return value: byte</summary>
        public static byte lSym(ref uint number, ref uint idx, int nb)
        {
            s_20107 data = new();
            data.Init();
            data.number_Data = number;
            data.idx_Data = idx;
            data.nb_Data = nb;
            if (!BradeTro.Interface.TransferData(ref data)) { return 0; }
            // Both number and idx are written back to the caller after a successful transfer,
            // while nb is only sent.
            number = data.number_Data;
            idx = data.idx_Data;
            return (byte)data.Return_Data;
        }

        /// <summary>SetPlcFlag()
        /// Parameters:
        /// Return value: None</summary>
        public static void SetPlcFlag()
        {
            s_20108 data = new();
            data.Init();
            // The bool from TransferData and the struct's Return_Data are both discarded, so a
            // caller gets no sign of success or failure.
            BradeTro.Interface.TransferData(ref data);
        }

        /// <summary>GetHead()
        /// Parameters:
        /// - iNumber: uint
        /// - oData: Params.symbolNew
        /// - oParName: nint
        /// Return value: int</summary>
        public static int GetHead(uint iNumber, ref Params.symbolNew oData, ref nint oParName)
        {
            s_20110 data = new();
            data.Init();
            data.Number = iNumber;
            // Returns -1 on a failed transfer and leaves oData untouched.
            if (!BradeTro.Interface.TransferData(ref data)) { return -1; }
            // The whole Params.symbolNew struct is copied from the transfer buffer into the
            // caller's variable.
            oData = data.Data;
            return (int)data.Return_Data;
        }

        /// <summary>GetGroup()
        /// Parameters:
        /// - iNumber: uint
        /// - oNumbOfParsInGroup: int
        /// - oHelpTOCIdx: int
        /// - oGrName: nint
        /// - oSaved: int
        /// Return value: int</summary>
        public static int GetGroup(uint iNumber, ref int oNumbOfParsInGroup, ref int oHelpTOCIdx, ref nint oGrName, ref int oSaved)
        {
            s_20111 data = new();
            data.Init();
            data.Number = iNumber;
            // A failed transfer returns -1 before any output is assigned, so all out values keep
            // what the caller passed in.
            if (!BradeTro.Interface.TransferData(ref data)) { return -1; }
            // The three integer outputs are copied back one by one from their d_out fields.
            oNumbOfParsInGroup = data.NumbOfParsInGroup;
            oHelpTOCIdx = data.HelpTOCIdx;
            oSaved = data.Saved;
            return (int)data.Return_Data;
        }

        /// <summary>GetInt64()
        /// Parameters:
        /// - iPrmNum: uint
        /// - iIndex: uint
        /// - iSource: Params.ePrmSrc
        /// - oData: long
        /// - oType: System.TypeCode
        /// Return value: int</summary>
        public static int GetInt64(uint iPrmNum, uint iIndex, Params.ePrmSrc iSource, ref long oData, ref System.TypeCode oType)
        {
            s_20112 data = new();
            data.Init();
            data.PrmNum = iPrmNum;
            data.Index = iIndex;
            // Source is an input only, and it is sent with the one-byte length that s_20112's Init
            // declares for it.
            data.Source = iSource;
            if (!BradeTro.Interface.TransferData(ref data)) { return -1; }
            oData = data.Data;
            // The TypeCode read back tells the caller how the long in oData was typed.
            oType = data.Type;
            return (int)data.Return_Data;
        }

        /// <summary>GetDouble()
        /// Parameters:
        /// - iPrmNum: uint
        /// - iIndex: uint
        /// - iSource: Params.ePrmSrc
        /// - oData: double
        /// Return value: int</summary>
        public static int GetDouble(uint iPrmNum, uint iIndex, Params.ePrmSrc iSource, ref double oData)
        {
            s_20113 data = new();
            data.Init();
            data.PrmNum = iPrmNum;
            data.Index = iIndex;
            data.Source = iSource;
            if (!BradeTro.Interface.TransferData(ref data)) { return -1; }
            // Reads a double parameter by number, index and source, with the same -1 failure path
            // as GetInt64.
            oData = data.Data;
            return (int)data.Return_Data;
        }

        /// <summary>GetString()
        /// Parameters:
        /// - iPrmNum: uint
        /// - iIndex: uint
        /// - iSource: Params.ePrmSrc
        /// - oData: string
        /// Return value: int</summary>
        public static int GetString(uint iPrmNum, uint iIndex, Params.ePrmSrc iSource, ref string oData)
        {
            s_20114 data = new();
            data.Init();
            data.PrmNum = iPrmNum;
            data.Index = iIndex;
            data.Source = iSource;
            if (!BradeTro.Interface.TransferData(ref data)) { return -1; }
            // The string comes back from a ByValTStr field of 32 UTF-16 characters, read up to its
            // terminator.
            oData = data.Data;
            return (int)data.Return_Data;
        }

        /// <summary>SetInt64()
        /// Parameters:
        /// - iPrmNum: uint
        /// - iIndex: uint
        /// - iCaller: Params.ePrmCaller
        /// - iData: long
        /// - iType: System.TypeCode
        /// Return value: int</summary>
        public static int SetInt64(uint iPrmNum, uint iIndex, Params.ePrmCaller iCaller, long iData, System.TypeCode iType)
        {
            s_20115 data = new();
            data.Init();
            data.PrmNum = iPrmNum;
            data.Index = iIndex;
            // Type goes out as a 4-byte field next to the value. Here every header is an input,
            // unlike GetInt64, where Type is an output.
            data.Type = iType;
            data.Caller = iCaller;
            data.Data = iData;
            if (!BradeTro.Interface.TransferData(ref data)) { return -1; }
            return (int)data.Return_Data;
        }

        /// <summary>SetDouble()
        /// Parameters:
        /// - iPrmNum: uint
        /// - iIndex: uint
        /// - iCaller: Params.ePrmCaller
        /// - iData: double
        /// Return value: int</summary>
        public static int SetDouble(uint iPrmNum, uint iIndex, Params.ePrmCaller iCaller, double iData)
        {
            s_20116 data = new();
            data.Init();
            data.PrmNum = iPrmNum;
            data.Index = iIndex;
            data.Caller = iCaller;
            data.Data = iData;
            // A failed transfer returns -1. Otherwise the receiver's return code is passed
            // straight through.
            if (!BradeTro.Interface.TransferData(ref data)) { return -1; }
            return (int)data.Return_Data;
        }

        /// <summary>SetString()
        /// Parameters:
        /// - iPrmNum: uint
        /// - iIndex: uint
        /// - iData: string
        /// Return value: int</summary>
        public static int SetString(uint iPrmNum, uint iIndex, string iData)
        {
            s_20117 data = new();
            data.Init();
            data.PrmNum = iPrmNum;
            data.Index = iIndex;
            // When the struct is marshalled into its 32-character ByValTStr field, a string longer
            // than 31 characters is cut to 31 plus a terminator.
            data.Data = iData;
            if (!BradeTro.Interface.TransferData(ref data)) { return -1; }
            return (int)data.Return_Data;
        }

        /// <summary>SaveAll()
        /// Parameters:
        /// Return value: int</summary>
        public static int SaveAll()
        {
            s_20118 data = new();
            data.Init();
            // Sends only the method ID and a return header. The result is -1 on a failed transfer,
            // otherwise the returned code.
            if (!BradeTro.Interface.TransferData(ref data)) { return -1; }
            return (int)data.Return_Data;
        }

        //Transferred methods
        private static uint M_GetPrmd = 20101;
        /// <summary>
        /// These method IDs are read by each struct's Init. Every struct is named after the ID it
        /// sends, for example s_20113 carries M_GetDouble, 20113.
        /// </summary>
        private static uint M_SetPrmd = 20102;
        private static uint M_GetPrmi64 = 20103;
        private static uint M_SetPrmi64 = 20104;
        private static uint M_GetPrmb = 20105;
        private static uint M_SetPrmb = 20106;
        private static uint M_lSym = 20107;
        private static uint M_SetPlcFlag = 20108;
        private static uint M_GetHead = 20110;
        private static uint M_GetGroup = 20111;
        private static uint M_GetInt64 = 20112;
        private static uint M_GetDouble = 20113;
        private static uint M_GetString = 20114;
        private static uint M_SetInt64 = 20115;
        private static uint M_SetDouble = 20116;
        private static uint M_SetString = 20117;
        private static uint M_SaveAll = 20118;

        #region Structs
        /// <summary>
        /// Sequential layout keeps fields in declaration order. Reordering any header or value
        /// field therefore changes the buffer TransferData receives. Each parameter is a sParData
        /// header followed directly by its value.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_20101
        {
            /// <summary>
            /// The sBuffData header leads every struct and carries the method ID and the parameter
            /// count that Init fills in.
            /// </summary>
            public InterfaceConfig.sBuffData MethodID;
            //Parameters
            public InterfaceConfig.sParData Index_Head;
            public int Index_Data;
            public InterfaceConfig.sParData Value_Head;
            public double Value_Data;
            //Return value
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;

            public void Init()
            {
                // Three headed fields follow: Index and Value as inputs and the byte return, which
                // matches NumOfParams = 3.
                MethodID.MethodID = M_GetPrmd;
                MethodID.NumOfParams = 3;

                Index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // Marshal.SizeOf gives the unmanaged size of the boxed value: 4 for the int Index
                // and 8 for the double Value.
                Index_Head.Length = Marshal.SizeOf(Index_Data);
                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = Marshal.SizeOf(Value_Data);
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = Marshal.SizeOf(Return_Data);
                // Presetting the return slot to 0 means the wrapper reads 0 if nothing overwrites
                // it.
                Return_Data = 0;
            }
        }

        /// <summary>
        /// Has the same layout and directions as s_20101 and differs only in the method ID stamped
        /// by Init.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_20102
        {
            public InterfaceConfig.sBuffData MethodID;
            //Parameters
            public InterfaceConfig.sParData Index_Head;
            public int Index_Data;
            public InterfaceConfig.sParData Value_Head;
            public double Value_Data;
            //Return value
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_SetPrmd;
                MethodID.NumOfParams = 3;

                Index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Index_Head.Length = Marshal.SizeOf(Index_Data);
                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = Marshal.SizeOf(Value_Data);
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = Marshal.SizeOf(Return_Data);
                Return_Data = 0;
            }
        }

        /// <summary>
        /// Has the same shape as s_20101, but the value is a long, so Marshal.SizeOf gives 8 for
        /// its header.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_20103
        {
            public InterfaceConfig.sBuffData MethodID;
            //Parameters
            public InterfaceConfig.sParData Index_Head;
            public int Index_Data;
            public InterfaceConfig.sParData Value_Head;
            public long Value_Data;
            //Return value
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetPrmi64;
                MethodID.NumOfParams = 3;

                Index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Index_Head.Length = Marshal.SizeOf(Index_Data);
                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = Marshal.SizeOf(Value_Data);
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = Marshal.SizeOf(Return_Data);
                Return_Data = 0;
            }
        }

        /// <summary>
        /// Is the long counterpart used by SetPrmi64, with a layout identical to s_20103 apart from
        /// its method ID.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_20104
        {
            public InterfaceConfig.sBuffData MethodID;
            //Parameters
            public InterfaceConfig.sParData Index_Head;
            public int Index_Data;
            public InterfaceConfig.sParData Value_Head;
            public long Value_Data;
            //Return value
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_SetPrmi64;
                MethodID.NumOfParams = 3;

                Index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Index_Head.Length = Marshal.SizeOf(Index_Data);
                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = Marshal.SizeOf(Value_Data);
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = Marshal.SizeOf(Return_Data);
                Return_Data = 0;
            }
        }

        /// <summary>
        /// Adds an ArrayIndex header and value between Value and the return. That makes four headed
        /// fields, matching NumOfParams = 4.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_20105
        {
            public InterfaceConfig.sBuffData MethodID;
            //Parameters
            public InterfaceConfig.sParData Index_Head;
            public int Index_Data;
            public InterfaceConfig.sParData Value_Head;
            public byte Value_Data;
            public InterfaceConfig.sParData ArrayIndex_Head;
            public int ArrayIndex_Data;
            //Return value
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetPrmb;
                MethodID.NumOfParams = 4;

                Index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Index_Head.Length = Marshal.SizeOf(Index_Data);
                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = 8;
                ArrayIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ArrayIndex_Head.Length = Marshal.SizeOf(ArrayIndex_Data);
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = Marshal.SizeOf(Return_Data);
                Return_Data = 0;
            }
        }

        /// <summary>
        /// Mirrors s_20105 field for field and direction for direction, and is sent under the
        /// SetPrmb ID.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_20106
        {
            public InterfaceConfig.sBuffData MethodID;
            //Parameters
            public InterfaceConfig.sParData Index_Head;
            public int Index_Data;
            public InterfaceConfig.sParData Value_Head;
            public byte Value_Data;
            public InterfaceConfig.sParData ArrayIndex_Head;
            public int ArrayIndex_Data;
            //Return value
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_SetPrmb;
                MethodID.NumOfParams = 4;

                Index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Index_Head.Length = Marshal.SizeOf(Index_Data);
                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = 8;
                ArrayIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ArrayIndex_Head.Length = Marshal.SizeOf(ArrayIndex_Data);
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = Marshal.SizeOf(Return_Data);
                Return_Data = 0;
            }
        }

        /// <summary>
        /// Carries three inputs, two uint and one int, each 4 bytes by Marshal.SizeOf, followed by
        /// a byte return. That totals the four fields counted in NumOfParams.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_20107
        {
            public InterfaceConfig.sBuffData MethodID;
            //Parameters
            public InterfaceConfig.sParData number_Head;
            public uint number_Data;
            public InterfaceConfig.sParData idx_Head;
            public uint idx_Data;
            public InterfaceConfig.sParData nb_Head;
            public int nb_Data;
            //Return value
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_lSym;
                MethodID.NumOfParams = 4;

                number_Head.Dir = InterfaceConfig.eDataDir.d_in;
                number_Head.Length = Marshal.SizeOf(number_Data);
                idx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                idx_Head.Length = Marshal.SizeOf(idx_Data);
                nb_Head.Dir = InterfaceConfig.eDataDir.d_in;
                nb_Head.Length = Marshal.SizeOf(nb_Data);
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = Marshal.SizeOf(Return_Data);
                Return_Data = 0;
            }
        }

        /// <summary>
        /// Has no argument fields. The single counted parameter is the return slot, so NumOfParams
        /// is 1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_20108
        {
            public InterfaceConfig.sBuffData MethodID;
            //Parameters
            //Return value
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_SetPlcFlag;
                MethodID.NumOfParams = 1;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = Marshal.SizeOf(Return_Data);
                Return_Data = 0;
            }
        }

        /// <summary>
        /// Number is the only input. Data and ParName are d_out fields, and the int return is
        /// preset to -1 to match the wrapper's failure value.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_20110
        {
            public InterfaceConfig.sBuffData MethodID;
            //Parameters
            public InterfaceConfig.sParData Number_Head;
            public uint Number;
            public InterfaceConfig.sParData Data_Head;
            public Params.symbolNew Data;
            public InterfaceConfig.sParData ParName_Head;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 60)]
            public string ParName;
            //Return value
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetHead;
                MethodID.NumOfParams = 4;

                Number_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Number_Head.Length = Marshal.SizeOf(Number);
                Data_Head.Dir = InterfaceConfig.eDataDir.d_out;
                // The length is the unmanaged size of Params.symbolNew, so it follows any change
                // to that struct's layout.
                Data_Head.Length = Marshal.SizeOf(Data);
                ParName_Head.Dir = InterfaceConfig.eDataDir.d_out;
                // 120 bytes is 60 characters at 2 bytes each, because CharSet.Unicode marshals
                // this ByValTStr as UTF-16.
                ParName_Head.Length = 120;
                ParName = "";
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = Marshal.SizeOf(Return_Data);
                // Presetting -1 means an untouched return slot reads the same as the wrapper's own
                // failure result.
                Return_Data = -1;
            }
        }

        /// <summary>
        /// After the uint input come three int outputs and a 60-character group name, each behind a
        /// d_out header.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_20111
        {
            public InterfaceConfig.sBuffData MethodID;
            //Parameters
            public InterfaceConfig.sParData Number_Head;
            public uint Number;
            public InterfaceConfig.sParData NumbOfParsInGroup_Head;
            public int NumbOfParsInGroup;
            public InterfaceConfig.sParData Head_HelpTOCIdx;
            public int HelpTOCIdx;
            public InterfaceConfig.sParData GrName_Head;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 60)]
            public string GrName;
            public InterfaceConfig.sParData Head_Saved;
            public int Saved;
            //Return value
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetGroup;
                MethodID.NumOfParams = 4;

                Number_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Number_Head.Length = Marshal.SizeOf(Number);
                NumbOfParsInGroup_Head.Dir = InterfaceConfig.eDataDir.d_out;
                NumbOfParsInGroup_Head.Length = Marshal.SizeOf(NumbOfParsInGroup);
                Head_HelpTOCIdx.Dir = InterfaceConfig.eDataDir.d_out;
                Head_HelpTOCIdx.Length = Marshal.SizeOf(HelpTOCIdx);
                GrName_Head.Dir = InterfaceConfig.eDataDir.d_out;
                // 120 bytes again equals the 60 UTF-16 characters of the GrName field.
                GrName_Head.Length = 120;
                GrName = "";
                Head_Saved.Dir = InterfaceConfig.eDataDir.d_out;
                Head_Saved.Length = Marshal.SizeOf(Saved);
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = Marshal.SizeOf(Return_Data);
                Return_Data = -1;
            }
        }

        /// <summary>
        /// Declares Type before Source, so the buffer order is PrmNum, Index, Type, Source, Data
        /// and the return. Type and Data are outputs.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_20112
        {
            public InterfaceConfig.sBuffData MethodID;
            //Parameters
            public InterfaceConfig.sParData PrmNum_Head;
            public uint PrmNum;
            public InterfaceConfig.sParData Index_Head;
            public uint Index;
            public InterfaceConfig.sParData Type_Head;
            public System.TypeCode Type;
            public InterfaceConfig.sParData Source_Head;
            public Params.ePrmSrc Source;
            public InterfaceConfig.sParData Data_Head;
            public long Data;
            //Return value
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetInt64;
                MethodID.NumOfParams = 4;

                PrmNum_Head.Dir = InterfaceConfig.eDataDir.d_in;
                PrmNum_Head.Length = Marshal.SizeOf(PrmNum);
                Index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Index_Head.Length = Marshal.SizeOf(Index);
                Type_Head.Dir = InterfaceConfig.eDataDir.d_out;
                // TypeCode is an int-backed enum, so its field takes the 4 bytes given here.
                Type_Head.Length = 4;
                Source_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Source_Head.Length = 1;
                Data_Head.Dir = InterfaceConfig.eDataDir.d_out;
                Data_Head.Length = Marshal.SizeOf(Data);
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = Marshal.SizeOf(Return_Data);
                Return_Data = -1;
            }
        }

        /// <summary>
        /// Is like s_20112 without the Type field, with a double output whose header length is 8.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_20113
        {
            public InterfaceConfig.sBuffData MethodID;
            //Parameters
            public InterfaceConfig.sParData PrmNum_Head;
            public uint PrmNum;
            public InterfaceConfig.sParData Index_Head;
            public uint Index;
            public InterfaceConfig.sParData Source_Head;
            public Params.ePrmSrc Source;
            public InterfaceConfig.sParData Data_Head;
            public double Data;
            //Return value
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetDouble;
                MethodID.NumOfParams = 4;

                PrmNum_Head.Dir = InterfaceConfig.eDataDir.d_in;
                PrmNum_Head.Length = Marshal.SizeOf(PrmNum);
                Index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Index_Head.Length = Marshal.SizeOf(Index);
                Source_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Source_Head.Length = sizeof(Params.ePrmSrc);
                Data_Head.Dir = InterfaceConfig.eDataDir.d_out;
                Data_Head.Length = Marshal.SizeOf(Data);
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = Marshal.SizeOf(Return_Data);
                Return_Data = -1;
            }
        }

        /// <summary>
        /// Takes three inputs and returns the value through a 32-character string field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_20114
        {
            public InterfaceConfig.sBuffData MethodID;
            //Parameters
            public InterfaceConfig.sParData PrmNum_Head;
            public uint PrmNum;
            public InterfaceConfig.sParData Index_Head;
            public uint Index;
            public InterfaceConfig.sParData Source_Head;
            public Params.ePrmSrc Source;
            public InterfaceConfig.sParData Data_Head;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string Data;
            //Return value
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetString;
                MethodID.NumOfParams = 4;

                PrmNum_Head.Dir = InterfaceConfig.eDataDir.d_in;
                PrmNum_Head.Length = Marshal.SizeOf(PrmNum);
                Index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Index_Head.Length = Marshal.SizeOf(Index);
                Source_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Source_Head.Length = 1;
                Data_Head.Dir = InterfaceConfig.eDataDir.d_out;
                // 64 bytes is 32 UTF-16 characters, matching the field's SizeConst under
                // CharSet.Unicode.
                Data_Head.Length = 64;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = Marshal.SizeOf(Return_Data);
                Return_Data = -1;
            }
        }

        /// <summary>
        /// Every header here is d_in, including Type and Data, because this struct only sends a
        /// value and its TypeCode. Caller sits between Type and Data.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_20115
        {
            public InterfaceConfig.sBuffData MethodID;
            //Parameters
            public InterfaceConfig.sParData PrmNum_Head;
            public uint PrmNum;
            public InterfaceConfig.sParData Index_Head;
            public uint Index;
            public InterfaceConfig.sParData Type_Head;
            public System.TypeCode Type;
            public InterfaceConfig.sParData Caller_Head;
            public Params.ePrmCaller Caller;
            public InterfaceConfig.sParData Data_Head;
            public long Data;
            //Return value
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_SetInt64;
                MethodID.NumOfParams = 4;

                PrmNum_Head.Dir = InterfaceConfig.eDataDir.d_in;
                PrmNum_Head.Length = Marshal.SizeOf(PrmNum);
                Index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Index_Head.Length = Marshal.SizeOf(Index);
                Type_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // Uses the same 4 bytes for the int-backed TypeCode as in s_20112, but the field
                // now travels as an input.
                Type_Head.Length = 4;
                Caller_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Caller_Head.Length = sizeof(Params.ePrmCaller);
                Data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Data_Head.Length = Marshal.SizeOf(Data);
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = Marshal.SizeOf(Return_Data);
                Return_Data = -1;
            }
        }

        /// <summary>
        /// Is the double counterpart of s_20115, with no Type field. The Caller and the 8-byte
        /// value are both inputs.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_20116
        {
            public InterfaceConfig.sBuffData MethodID;
            //Parameters
            public InterfaceConfig.sParData PrmNum_Head;
            public uint PrmNum;
            public InterfaceConfig.sParData Index_Head;
            public uint Index;
            public InterfaceConfig.sParData Caller_Head;
            public Params.ePrmCaller Caller;
            public InterfaceConfig.sParData Data_Head;
            public double Data;
            //Return value
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_SetDouble;
                MethodID.NumOfParams = 4;

                PrmNum_Head.Dir = InterfaceConfig.eDataDir.d_in;
                PrmNum_Head.Length = Marshal.SizeOf(PrmNum);
                Index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Index_Head.Length = Marshal.SizeOf(Index);
                Caller_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Caller_Head.Length = sizeof(Params.ePrmCaller);
                Data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Data_Head.Length = Marshal.SizeOf(Data);
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = Marshal.SizeOf(Return_Data);
                Return_Data = -1;
            }
        }

        /// <summary>
        /// Carries number, index and a 32-character string, all as inputs, followed by the int
        /// return.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_20117
        {
            public InterfaceConfig.sBuffData MethodID;
            //Parameters
            public InterfaceConfig.sParData PrmNum_Head;
            public uint PrmNum;
            public InterfaceConfig.sParData Index_Head;
            public uint Index;
            public InterfaceConfig.sParData Data_Head;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string Data;
            //Return value
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_SetString;
                MethodID.NumOfParams = 4;

                PrmNum_Head.Dir = InterfaceConfig.eDataDir.d_in;
                PrmNum_Head.Length = Marshal.SizeOf(PrmNum);
                Index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Index_Head.Length = Marshal.SizeOf(Index);
                Data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // 64 bytes again covers 32 UTF-16 characters of the ByValTStr field.
                Data_Head.Length = 64;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = Marshal.SizeOf(Return_Data);
                Return_Data = -1;
            }
        }

        /// <summary>
        /// Carries no arguments. Only the method ID and the int return slot are sent, which matches
        /// NumOfParams = 1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_20118
        {
            public InterfaceConfig.sBuffData MethodID;
            //Parameters
            //Return value
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_SaveAll;
                MethodID.NumOfParams = 1;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = Marshal.SizeOf(Return_Data);
                // The -1 preset matches the value SaveAll returns when the transfer itself fails.
                Return_Data = -1;
            }
        }

        #endregion Structs
    }
}
