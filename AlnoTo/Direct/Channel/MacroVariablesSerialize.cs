/*
 * Reads and writes global and local macro variables and global comments by packing each request
 * into a fixed-layout struct and passing it to BradeTro.Interface.TransferData. Every public
 * method follows the same path. It creates the struct for its request code and calls Init to fill
 * the method header and the per-parameter direction and length headers. It then copies its
 * arguments into the data fields, transfers the struct by reference, and copies out-direction
 * fields back to the caller's ref parameter. A failed transfer yields 0; otherwise the method
 * returns the byte the transfer left in Return_Data. No state is shared between calls, since each
 * call builds its own struct.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Channel
{
    class MacroVariablesSerialize
    {
        /// <summary>
        /// Request codes placed in MethodID.MethodID by the structs' Init methods; each nested
        /// struct s_&lt;n&gt; sends code n, for example s_71020 sends M_GetGlobalValue.
        /// </summary>
        private const uint M_GetLocalVar = 71010;
        private const uint M_SetLocalVar = 71011;
        private const uint M_GetSysByVal = 71012;
        private const uint M_GetSysByName = 71013;
        private const uint M_GetGlobalVar = 71014;
        private const uint M_SetGlobalVar = 71015;
        private const uint M_GetGlobalComment = 71016;
        private const uint M_SetGlobalComment = 71017;
        private const uint M_GetGlobalValue = 71020;
        private const uint M_SetGlobalValue = 71021;
        private const uint M_GetGlobalNull = 71022;
        private const uint M_SetGlobalNull = 71023;
        private const uint M_GetLocalValue = 71024;
        private const uint M_SetLocalValue = 71025;
        private const uint M_GetLocalNull = 71026;
        private const uint M_SetLocalNull = 71027;

        /// <summary>
        /// Fetches the comment text for global variable Index on channel ChIndex and hands it back
        /// in Value as a newly allocated BSTR, which the caller owns and must release with
        /// Marshal.FreeBSTR. When the transfer fails, Value is left as passed and nothing is
        /// allocated.
        /// </summary>
        public static byte GetGlobalComment
            (
            int Index,
            int ChIndex,
            ref System.IntPtr Value)
        {
            var data = new s_71016();
            data.Init();

            data.Index_Data = Index;
            data.ChIndex_Data = ChIndex;

            // A false result from the transfer short-circuits to 0, which is also the value Init
            // puts in Return_Data, so a caller sees the same 0 for a failed transfer and for a
            // zero reply.
            if (!BradeTro.Interface.TransferData(ref data))
                return (byte)0;

            // The comment arrives in the struct's inline 512-character buffer and is copied into
            // unmanaged memory here, only after the transfer has succeeded.
            Value = Marshal.StringToBSTR(data.Value_Data);

            return data.Return_Data;
        }

        /// <summary>
        /// Sends new comment text for global variable Index on channel ChIndex. The string travels
        /// inside the struct's 512-character Value_Data field rather than as a separate pointer, so
        /// its size is bounded by that field. The MarshalAs attribute on the parameter has no
        /// effect for managed callers.
        /// </summary>
        public static byte SetGlobalComment
            (
            int Index,
            int ChIndex,
            [MarshalAs(UnmanagedType.LPWStr)]
            string Value)
        {
            var data = new s_71017();
            data.Init();

            data.Index_Data = Index;
            data.ChIndex_Data = ChIndex;
            data.Value_Data = Value;

            if (!BradeTro.Interface.TransferData(ref data))
                return (byte)0;

            return data.Return_Data;
        }

        /// <summary>
        /// Reads the double held in global variable Index on channel ChIndex into Value and returns
        /// the reply byte from the transfer.
        /// </summary>
        public static byte GetGlobalValue
            (
            int Index,
            int ChIndex,
            ref double Value)
        {
            var data = new s_71020();
            data.Init();

            data.Index_Data = Index;
            data.ChIndex_Data = ChIndex;
            // The caller's current Value seeds the out-direction field, so if that field is not
            // overwritten, the same value is written back. On a failed transfer, Value is not
            // touched at all.
            data.Value_Data = Value;

            if (!BradeTro.Interface.TransferData(ref data))
                return (byte)0;

            Value = data.Value_Data;

            return data.Return_Data;
        }

        /// <summary>
        /// Writes Value into global variable Index on channel ChIndex, sent as an 8-byte
        /// in-direction field.
        /// </summary>
        public static byte SetGlobalValue
            (
            int Index,
            int ChIndex,
            double Value)
        {
            var data = new s_71021();
            data.Init();

            data.Index_Data = Index;
            data.ChIndex_Data = ChIndex;
            data.Value_Data = Value;

            if (!BradeTro.Interface.TransferData(ref data))
                return (byte)0;

            return data.Return_Data;
        }

        /// <summary>
        /// Reads the null flag byte of global variable Index on channel ChIndex into Null. As in
        /// GetGlobalValue, the incoming Null seeds the out field and is replaced only after a
        /// successful transfer.
        /// </summary>
        public static byte GetGlobalNull
            (
            int Index,
            int ChIndex,
            ref byte Null)
        {
            var data = new s_71022();
            data.Init();

            data.Index_Data = Index;
            data.ChIndex_Data = ChIndex;
            data.Null_Data = Null;

            if (!BradeTro.Interface.TransferData(ref data))
                return (byte)0;

            Null = data.Null_Data;

            return data.Return_Data;
        }

        /// <summary>
        /// Sets the null flag byte of global variable Index on channel ChIndex, sent as a 1-byte
        /// in-direction field.
        /// </summary>
        public static byte SetGlobalNull
            (
            int Index,
            int ChIndex,
            byte Null)
        {
            var data = new s_71023();
            data.Init();

            data.Index_Data = Index;
            data.ChIndex_Data = ChIndex;
            data.Null_Data = Null;

            if (!BradeTro.Interface.TransferData(ref data))
                return (byte)0;

            return data.Return_Data;
        }

        /// <summary>
        /// Local counterpart of GetGlobalValue. Level is added between Index and ChIndex, both in
        /// the argument list and in the struct layout, which raises the parameter count in Init
        /// from 4 to 5.
        /// </summary>
        public static byte GetLocalValue
            (
            int Index,
            int Level,
            int ChIndex,
            ref double Value)
        {
            var data = new s_71024();
            data.Init();

            data.Index_Data = Index;
            // Level_Data must be filled in as well as Index and ChIndex; without this line the
            // request would carry the zero the field got when the struct was constructed.
            data.Level_Data = Level;
            data.ChIndex_Data = ChIndex;
            data.Value_Data = Value;

            if (!BradeTro.Interface.TransferData(ref data))
                return (byte)0;

            Value = data.Value_Data;

            return data.Return_Data;
        }

        /// <summary>
        /// Writes a double into local variable Index at Level on channel ChIndex, using the same
        /// pack, transfer and return steps as SetGlobalValue.
        /// </summary>
        public static byte SetLocalValue
            (
            int Index,
            int Level,
            int ChIndex,
            double Value)
        {
            var data = new s_71025();
            data.Init();

            data.Index_Data = Index;
            data.Level_Data = Level;
            data.ChIndex_Data = ChIndex;
            data.Value_Data = Value;

            if (!BradeTro.Interface.TransferData(ref data))
                return (byte)0;

            return data.Return_Data;
        }

        /// <summary>
        /// Reads the null flag byte of local variable Index at Level on channel ChIndex; Null is
        /// written back only when the transfer succeeds.
        /// </summary>
        public static byte GetLocalNull
            (
            int Index,
            int Level,
            int ChIndex,
            ref byte Null)
        {
            var data = new s_71026();
            data.Init();

            data.Index_Data = Index;
            data.Level_Data = Level;
            data.ChIndex_Data = ChIndex;
            data.Null_Data = Null;

            if (!BradeTro.Interface.TransferData(ref data))
                return (byte)0;

            Null = data.Null_Data;

            return data.Return_Data;
        }

        /// <summary>
        /// Sets the null flag of local variable Index at Level on channel ChIndex, with the flag
        /// sent as a 1-byte in-direction field.
        /// </summary>
        public static byte SetLocalNull
            (
            int Index,
            int Level,
            int ChIndex,
            byte Null)
        {
            var data = new s_71027();
            data.Init();

            data.Index_Data = Index;
            data.Level_Data = Level;
            data.ChIndex_Data = ChIndex;
            data.Null_Data = Null;

            if (!BradeTro.Interface.TransferData(ref data))
                return (byte)0;

            return data.Return_Data;
        }

        /// <summary>
        /// Request and reply layout for the global comment read. Sequential layout keeps fields in
        /// declaration order, so each data field directly follows the sParData header that
        /// describes it. Reordering, adding or removing fields changes the layout handed to
        /// TransferData and must be mirrored in Init.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_71016
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Index_Head;
            public Int32 Index_Data;
            public InterfaceConfig.sParData ChIndex_Head;
            public Int32 ChIndex_Data;
            public InterfaceConfig.sParData Value_Head;
            /// <summary>
            /// ByValTStr with SizeConst 512 and the struct's Unicode CharSet embeds 512 UTF-16
            /// characters inline. That is 512 × 2 = 1024 bytes, the Length given to Value_Head in
            /// Init.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string Value_Data;
            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;

            /// <summary>
            /// Fills only the headers and Return_Data, so the caller must set the data fields
            /// afterwards. Init must run before TransferData, or every header keeps the zero from
            /// construction.
            /// </summary>
            public void Init()
            {
                MethodID.MethodID = MacroVariablesSerialize.M_GetGlobalComment;
                // Four parameters are counted: Index, ChIndex, Value and the return byte, each
                // with its own header below.
                MethodID.NumOfParams = 4;

                Index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Index_Head.Length = 4;

                ChIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ChIndex_Head.Length = 4;

                Value_Head.Dir = InterfaceConfig.eDataDir.d_out;
                // Out direction: the text is produced by the receiver and read back from
                // Value_Data after the transfer.
                Value_Head.Length = 1024;

                // The return byte is flagged d_ret rather than d_out and reset to 0, the same
                // value the public method returns when the transfer fails.
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }

        /// <summary>
        /// Same layout as s_71016 but for writing a comment; only the request code and the
        /// direction of Value_Head differ.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_71017
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Index_Head;
            public Int32 Index_Data;
            public InterfaceConfig.sParData ChIndex_Head;
            public Int32 ChIndex_Data;
            public InterfaceConfig.sParData Value_Head;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string Value_Data;
            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = MacroVariablesSerialize.M_SetGlobalComment;
                MethodID.NumOfParams = 4;

                Index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Index_Head.Length = 4;

                ChIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ChIndex_Head.Length = 4;

                // In direction here, since the text is supplied by SetGlobalComment; Length stays
                // 1024 bytes to match the 512-character buffer.
                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = 1024;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }

        /// <summary>
        /// Layout for reading a global double. Value_Data is a plain 8-byte double, so
        /// Value_Head.Length is 8 rather than the 1024 used for the comment text.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_71020
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Index_Head;
            public Int32 Index_Data;
            public InterfaceConfig.sParData ChIndex_Head;
            public Int32 ChIndex_Data;
            public InterfaceConfig.sParData Value_Head;
            public double Value_Data;
            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = MacroVariablesSerialize.M_GetGlobalValue;
                MethodID.NumOfParams = 4;

                Index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Index_Head.Length = 4;

                ChIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ChIndex_Head.Length = 4;

                Value_Head.Dir = InterfaceConfig.eDataDir.d_out;
                // 8 bytes matches sizeof(double); the d_out direction marks the field as filled by
                // the receiver.
                Value_Head.Length = 8;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }

        /// <summary>
        /// Layout for writing a global double; identical to s_71020 except for the request code and
        /// the d_in direction on Value_Head.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_71021
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Index_Head;
            public Int32 Index_Data;
            public InterfaceConfig.sParData ChIndex_Head;
            public Int32 ChIndex_Data;
            public InterfaceConfig.sParData Value_Head;
            public double Value_Data;
            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = MacroVariablesSerialize.M_SetGlobalValue;
                MethodID.NumOfParams = 4;

                Index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Index_Head.Length = 4;

                ChIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ChIndex_Head.Length = 4;

                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = 8;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }

        /// <summary>
        /// Layout for reading a global null flag. The flag is a single byte, so Null_Head.Length is
        /// 1, the same as the return byte's length.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_71022
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Index_Head;
            public Int32 Index_Data;
            public InterfaceConfig.sParData ChIndex_Head;
            public Int32 ChIndex_Data;
            public InterfaceConfig.sParData Null_Head;
            public Byte Null_Data;
            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = MacroVariablesSerialize.M_GetGlobalNull;
                MethodID.NumOfParams = 4;

                Index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Index_Head.Length = 4;

                ChIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ChIndex_Head.Length = 4;

                Null_Head.Dir = InterfaceConfig.eDataDir.d_out;
                Null_Head.Length = 1;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }

        /// <summary>
        /// Layout for writing a global null flag; differs from s_71022 only in its request code and
        /// the d_in direction of Null_Head.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_71023
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Index_Head;
            public Int32 Index_Data;
            public InterfaceConfig.sParData ChIndex_Head;
            public Int32 ChIndex_Data;
            public InterfaceConfig.sParData Null_Head;
            public Byte Null_Data;
            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = MacroVariablesSerialize.M_SetGlobalNull;
                MethodID.NumOfParams = 4;

                Index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Index_Head.Length = 4;

                ChIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ChIndex_Head.Length = 4;

                Null_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Null_Head.Length = 1;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }

        /// <summary>
        /// Layout for reading a local double. Level_Head and Level_Data sit between the Index and
        /// ChIndex pairs, matching the argument order of GetLocalValue.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_71024
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Index_Head;
            public Int32 Index_Data;
            public InterfaceConfig.sParData Level_Head;
            public Int32 Level_Data;
            public InterfaceConfig.sParData ChIndex_Head;
            public Int32 ChIndex_Data;
            public InterfaceConfig.sParData Value_Head;
            public double Value_Data;
            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = MacroVariablesSerialize.M_GetLocalValue;
                // Five parameters are counted: Index, Level, ChIndex, Value and the return byte.
                MethodID.NumOfParams = 5;

                Index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Index_Head.Length = 4;

                Level_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Level_Head.Length = 4;

                ChIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ChIndex_Head.Length = 4;

                Value_Head.Dir = InterfaceConfig.eDataDir.d_out;
                Value_Head.Length = 8;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }

        /// <summary>
        /// Layout for writing a local double; it has the same fields as s_71024, with Value_Head
        /// set to d_in.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_71025
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Index_Head;
            public Int32 Index_Data;
            public InterfaceConfig.sParData Level_Head;
            public Int32 Level_Data;
            public InterfaceConfig.sParData ChIndex_Head;
            public Int32 ChIndex_Data;
            public InterfaceConfig.sParData Value_Head;
            public double Value_Data;
            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = MacroVariablesSerialize.M_SetLocalValue;
                MethodID.NumOfParams = 5;

                Index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Index_Head.Length = 4;

                Level_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Level_Head.Length = 4;

                ChIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ChIndex_Head.Length = 4;

                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = 8;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }

        /// <summary>
        /// Layout for reading a local null flag. It has the same five-parameter shape as s_71024,
        /// but with a 1-byte Null field in place of the double.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_71026
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Index_Head;
            public Int32 Index_Data;
            public InterfaceConfig.sParData Level_Head;
            public Int32 Level_Data;
            public InterfaceConfig.sParData ChIndex_Head;
            public Int32 ChIndex_Data;
            public InterfaceConfig.sParData Null_Head;
            public Byte Null_Data;
            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = MacroVariablesSerialize.M_GetLocalNull;
                MethodID.NumOfParams = 5;

                Index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Index_Head.Length = 4;

                Level_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Level_Head.Length = 4;

                ChIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ChIndex_Head.Length = 4;

                Null_Head.Dir = InterfaceConfig.eDataDir.d_out;
                Null_Head.Length = 1;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }

        /// <summary>
        /// Layout for writing a local null flag; matches s_71026 except for the request code and
        /// the d_in direction of Null_Head.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_71027
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Index_Head;
            public Int32 Index_Data;
            public InterfaceConfig.sParData Level_Head;
            public Int32 Level_Data;
            public InterfaceConfig.sParData ChIndex_Head;
            public Int32 ChIndex_Data;
            public InterfaceConfig.sParData Null_Head;
            public Byte Null_Data;
            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = MacroVariablesSerialize.M_SetLocalNull;
                MethodID.NumOfParams = 5;

                Index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Index_Head.Length = 4;

                Level_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Level_Head.Length = 4;

                ChIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ChIndex_Head.Length = 4;

                Null_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Null_Head.Length = 1;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }
    }
}
