/*
 * Wraps channel-state queries as fixed-layout structs that are sent through
 * BradeTro.Interface.TransferData. Each public method creates a struct and calls its Init to stamp
 * a method ID and the direction and length header of each parameter. It then copies its arguments
 * in, transfers the struct and copies the output fields back into the ref parameter. A failed
 * transfer returns 0 and leaves the ref argument untouched; otherwise the method returns the Byte
 * found in Return_Data. GetChState is the only method that uses separate structs, passing the
 * input one by value and receiving the output one by ref.
 */
using System;
using System.Runtime.InteropServices;


namespace AlnoTo.Direct.Channel
{
    internal class StateSerialize
    {
        /// <summary>
        /// Init writes these IDs into the MethodID header of each struct so the transfer can tell
        /// which operation the buffer describes.
        /// </summary>
        static private UInt32 M_GetChState = 70301;
        static private UInt32 M_GetGCode = 70302;
        static private UInt32 M_GetAllGCode = 70303;
        static private UInt32 M_GetMCodes = 70304;
        static private UInt32 M_GetChCounters = 70310;
        static private UInt32 M_SetTodayPartsNrm = 70311;

        /// <summary>
        /// Returns 0 both when the transfer fails and when the call reports 0, so callers cannot
        /// tell the two apart from the return value alone.
        /// </summary>
        static	public	Byte	GetChState(int ChNr, ref  State.tChState p)
        {
		    s_70301i	iData = new s_70301i();
            s_70301o    oData = new s_70301o();
		    iData.Init();
            oData.Init();
		    iData.ChNr_Data = ChNr;
		    // The input struct goes by value and only oData is filled in by reference.
		    if (!BradeTro.Interface.TransferData( iData, ref oData )){
			    return	0;
            }
		    // p is assigned only after a successful transfer, so on failure the caller keeps
		    // whatever it passed in.
		    p	=	oData.p_Data;
		    return	oData.Return_Data;
	    }

        static public Byte GetGCode(int ch, int gr, ref int gcode)
        {
            s_70302 Data = new s_70302();
            Data.Init();
            Data.ch_Data = ch;
            Data.gr_Data = gr;
            // The caller's gcode is copied in even though its header is marked d_out, and it is
            // read back only if the transfer succeeds.
            Data.gcode_Data = gcode;
            if (!BradeTro.Interface.TransferData(ref Data))
            {
                return 0;
            }
            gcode = Data.gcode_Data;
            return Data.Return_Data;
        }
        /// <summary>
        /// The whole G-code block is replaced on success; on failure gcode keeps its previous
        /// contents.
        /// </summary>
        static public Byte GetAllGCode(int ch, ref State.ChGCode gcode)
        {
            s_70303 Data = new s_70303();
            Data.Init();
            Data.ch_Data = ch;
            if (!BradeTro.Interface.TransferData(ref Data))
            {
                return 0;
            }
            gcode = Data.gcode_Data;
            return Data.Return_Data;
        }
        static public Byte GetMCodes(int ChNr, ref State.tMCode p)
        {
            s_70304 Data = new s_70304();
            Data.Init();
            Data.ChNr_Data = ChNr;
            // Unlike GetAllGCode, the caller's current p is placed in the buffer before the
            // transfer.
            Data.p_Data = p;
            if (!BradeTro.Interface.TransferData(ref Data))
            {
                return 0;
            }
            p = Data.p_Data;
            return Data.Return_Data;
        }
        #region Struct
        /// <summary>
        /// Sequential layout makes field order the buffer order, with each header directly before
        /// its data, so inserting or moving a field shifts every field after it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70301i
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData ChNr_Head;
            public Int32 ChNr_Data;
            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;

            /// <summary>
            /// Init must run before any transfer because a default struct has a zero method ID and
            /// empty headers; a Length of 4 matches the Int32 channel and 1 matches the Byte
            /// return.
            /// </summary>
            public void Init()
            {
                MethodID.MethodID = M_GetChState;
                MethodID.NumOfParams = 3;
                ChNr_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ChNr_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }

        }
        /// <summary>
        /// Repeats the input layout field for field, then appends the state block after the return
        /// field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private	struct	s_70301o
        {
            public	InterfaceConfig.sBuffData MethodID;
            public	InterfaceConfig.sParData ChNr_Head;
            public	Int32 ChNr_Data;
            public	InterfaceConfig.sParData Return_Head;
            public	Byte Return_Data;

            /// <summary>
            /// The state block is declared as 131 bytes long.
            /// </summary>
            public	InterfaceConfig.sParData p_Head;
            public	State.tChState p_Data;

            public	void Init()
		    {
                MethodID.MethodID		    =	M_GetChState;
                MethodID.NumOfParams		=	3;
                ChNr_Head.Dir				=	InterfaceConfig.eDataDir.d_in;
                ChNr_Head.Length			=	4;
                p_Head.Dir				=	InterfaceConfig.eDataDir.d_in;
                p_Head.Length			=	131;
                Return_Head.Dir				=	InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length			=	1;
                Return_Data					=	0;
        }

        }
        /// <summary>
        /// Its four headers cover ch, gr, gcode and the return value, matching NumOfParams of 4.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private	struct	s_70302
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData ch_Head;
            public Int32 ch_Data;
            public InterfaceConfig.sParData gr_Head;
            public Int32 gr_Data;
            public InterfaceConfig.sParData gcode_Head;
            public Int32 gcode_Data;
            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetGCode;
                MethodID.NumOfParams = 4;
                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = 4;
                gr_Head.Dir = InterfaceConfig.eDataDir.d_in;
                gr_Head.Length = 4;
                gcode_Head.Dir = InterfaceConfig.eDataDir.d_out;
                gcode_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }

        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70303
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData ch_Head;
            public Int32 ch_Data;
            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;

            public InterfaceConfig.sParData gcode_Head;
            public State.ChGCode gcode_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetAllGCode;
                MethodID.NumOfParams = 3;
                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = 4;
                gcode_Head.Dir = InterfaceConfig.eDataDir.d_out;
                // 144 bytes equals the 36 four-byte entries that GGroup is given below.
                gcode_Head.Length = 144;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
                // GGroup is a managed array, so it is null in a default struct until Init
                // allocates its 36 entries.
                gcode_Data.GGroup = new int[36];
                gcode_Data.GGroup14_P = 0;
            }
        }
        /// <summary>
        /// Unlike s_70301o, the data block comes before the return field here, so the order of
        /// headers differs between these structs.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private	struct	s_70304
        {
            public	InterfaceConfig.sBuffData MethodID;
            public	InterfaceConfig.sParData ChNr_Head;
            public	Int32 ChNr_Data;
            public	InterfaceConfig.sParData p_Head;
            public	State.tMCode p_Data;
            public	InterfaceConfig.sParData Return_Head;
            public	Byte Return_Data;

            public	void Init()
		    {
                MethodID.MethodID		    =	M_GetMCodes;
                MethodID.NumOfParams		=	3;
                ChNr_Head.Dir				=	InterfaceConfig.eDataDir.d_in;
                ChNr_Head.Length			=	4;
                p_Head.Dir				=	InterfaceConfig.eDataDir.d_out;
                // The M-code block is declared as 64 bytes long and is marked as output.
                p_Head.Length			=	64;
                Return_Head.Dir				=	InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length			=	1;
                Return_Data					=	0;
		    }

        }
        #endregion
    }
}
