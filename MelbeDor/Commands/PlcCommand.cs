/*
 * Root of every mnemonic command the ladder compiler produces. An element's CommandList yields
 * PlcCommands; LogicalSchema joins them into rungs (Merge, Tail, IsRightHandCommand,
 * DrainAndRightHand), LadderDiagramCtrl checks the stack with DeltaSp and drops the IsKamu ones,
 * and ConvertMnemonicToBin pairs jumps with their labels (JumpNumber, SetPairIndex) before each command
 * writes its record through InterpreterCode(CommandArg). CommandNumber is the index of that record
 * in the .pl0/.pl1 file, read back by the online view.
 *
 * The opcode constants below are the codes written as the first field of a record for the
 * commands that name them. The literal codes that the commands write themselves (1..255: LD, AND,
 * OR, OUT, SET, RST, DIFU, DIFD, counters, MOV/shift/ADD/SBB/MULT families) stay as they are; the
 * named codes start at 0x100 so that the two never collide. End of program is code 0.
 * NativeCode.X and Machine.MelbeDorCodes.X reach the same constants.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
	public abstract class PlcCommand
	{
		#region Opcodes
		// program flow and system
		public const int DRAIN = 0x100;
		public const int ALWAYSON = 0x101;
		public const int SET_DIRECTQUERY = 0x102;
		public const int RESET_DIRECTQUERY = 0x103;
		public const int SBS = 0x104;
		public const int SBN = 0x105;
		public const int RET = 0x106;
		public const int JMP = 0x107;
		public const int JME = 0x108;
		public const int SEC = 0x109;
		public const int CUSTOM = 0x10A;
		public const int SCP = 0x10B;
		public const int REMARK = 0x10C;
		public const int REMARKF = 0x10D;
		public const int MESSAGE = 0x10E;
		public const int MESSAGEF = 0x10F;
		public const int ALR = 0x110;
		public const int ALRF = 0x111;

		// compare relays
		public const int CPR = 0x120;
		public const int CGT = 0x121;
		public const int CLT = 0x122;
		public const int CNE = 0x123;
		public const int CGE = 0x124;
		public const int CLE = 0x125;
		public const int CMPX = 0x126;
		public const int FCMP = 0x127;
		public const int FLEQ = 0x128;
		public const int FLGT = 0x129;
		public const int FLLE = 0x12A;
		public const int FLNE = 0x12B;
		public const int FLLT = 0x12C;
		public const int FLGE = 0x12D;

		// timers, counters, shift register
		public const int TOND = 0x140;
		public const int TOFFD = 0x141;
		public const int TPULSE = 0x142;
		public const int NEWTIMER = 0x143;
		public const int NEWCNT = 0x144;
		public const int NEWCNTREV = 0x145;
		public const int COUNTER_REVERSIBLE = 0x146;
		public const int COUNTER_MOD_REVERS = 0x147;
		public const int COUNTER_RV_REVERS = 0x148;
		public const int DCT = 0x149;
		public const int SHTR = 0x14A;
		public const int ROT = 0x14B;

		// integer arithmetic and logic
		public const int NEWADD = 0x160;
		public const int NEWSUB = 0x161;
		public const int NEWMUL = 0x162;
		public const int NEWDIV = 0x163;
		public const int NEWNEG = 0x164;
		public const int NEWAND = 0x165;
		public const int NEWOR = 0x166;
		public const int NEWXOR = 0x167;
		public const int DVB_NON_CON_CON = 0x168;
		public const int DVB_NON_CON_REG = 0x169;
		public const int DVB_NON_REG_CON = 0x16A;
		public const int DVB_NON_REG_REG = 0x16B;
		public const int DVB_OTHER = 0x16C;
		public const int ORW_NON_CON_CON = 0x16D;
		public const int ORW_NON_CON_REG = 0x16E;
		public const int ORW_NON_REG_CON = 0x16F;
		public const int ORW_NON_REG_REG = 0x170;
		public const int ORW_OTHER = 0x171;
		public const int BCD = 0x172;
		public const int BIN = 0x173;

		// register arrays: rotate and shift
		public const int ARTL = 0x180;
		public const int ARTR = 0x181;
		public const int ASHL = 0x182;
		public const int ASHR = 0x183;
		public const int FSHL = 0x184;
		public const int FSHR = 0x185;

		// moves and machine data
		public const int MOVE_COMMAND = 0x1A0;
		public const int MOVF = 0x1A1;
		public const int MACR = 0x1A2;
		public const int MACW = 0x1A3;
		public const int MAXW = 0x1A4;
		public const int REGW = 0x1A5;
		public const int SCHW = 0x1A6;
		public const int MR = 0x1A7;
		public const int MW = 0x1A8;
		public const int CTL = 0x1A9;
		public const int MTL = 0x1AA;

		// floating point
		public const int FADD = 0x1C0;
		public const int FSUB = 0x1C1;
		public const int FMUL = 0x1C2;
		public const int FDIV = 0x1C3;
		public const int PWR = 0x1C4;
		public const int SQRT = 0x1C5;
		public const int SIN = 0x1C6;
		public const int COS = 0x1C7;
		public const int TAN = 0x1C8;
		public const int ASIN = 0x1C9;
		public const int ACOS = 0x1CA;
		public const int ATAN = 0x1CB;
		public const int EXP = 0x1CC;
		public const int LOG = 0x1CD;
		public const int DEG = 0x1CE;
		public const int RAD = 0x1CF;
		public const int FLT = 0x1D0;
		public const int FIX = 0x1D1;
		#endregion

		/// <summary>Stack change of this command: +1 loads a condition, -1 consumes one.</summary>
		protected int fDeltaSp = 0;
		/// <summary>The command acts only on a rising edge of its condition.</summary>
		protected bool fIsDifferentiated = false;
		/// <summary>Index of the paired label command (JMP with JME), -1 while unpaired.</summary>
		protected int fPairIndex = -1;

		private int fLineNumber;
		private int fCommandNumber = -1;

		protected PlcCommand(int nrLine)
		{
			fLineNumber = nrLine;
		}

		/// <summary>Diagram line the command was compiled from.</summary>
		public int LineNumber
		{
			get { return fLineNumber; }
		}

		public int DeltaSp
		{
			get { return fDeltaSp; }
		}

		/// <summary>Index of the command's record in the compiled file, -1 before conversion.</summary>
		public int CommandNumber
		{
			get { return fCommandNumber; }
			set { fCommandNumber = value; }
		}

		public virtual bool Tail
		{
			get { return false; }
		}

		public virtual string MnemonicCommandName
		{
			get { return ""; }
		}

		public virtual string Mnemonic
		{
			get { return MnemonicCommandName; }
		}

		/// <summary>The command closes a rung (outputs, moves, jumps).</summary>
		public virtual bool IsRightHandCommand
		{
			get { return false; }
		}

		/// <summary>Placeholder edge of a multi-pin element's extra foot; removed before conversion.</summary>
		public virtual bool IsKamu
		{
			get { return false; }
		}

		/// <summary>Label number of a jump or label command.</summary>
		public virtual int JumpNumber
		{
			get { return -1; }
		}

		public virtual void InterpreterCode(CommandArg ca)
		{
		}

		/// <summary>Joins the following command into this one; null when they cannot be joined.</summary>
		public virtual PlcCommand Merge(PlcCommand newLine)
		{
			return null;
		}

		public virtual void SetPairIndex(int w)
		{
			fPairIndex = w;
		}

		/// <summary>
		/// True when the edge carrying this command ends a rung: a right-hand command, or a command
		/// that gets a drain after it because it has no tail. The rung numbering starts from these
		/// edges.
		/// </summary>
		public bool DrainAndRightHand(Edge e)
		{
			return IsRightHandCommand || (this is InsertDrainIfNoTailCmd && !Tail);
		}
	}
}
