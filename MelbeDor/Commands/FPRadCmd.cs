using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
	/// <summary>Befehlscodes fuer FP_RAD</summary>
	public sealed class FPRadCmd :
		MovTypeButNotRightHandCmd, InsertDrainIfNoTailCmd
	{
		public FPRadCmd(bool iTail,
			PlcArg addr,
			PlcArg arg1,
			int nrLine
			)
			: base(iTail,
			addr,
			arg1,
			nrLine
			)
		{
			fDeltaSp = 0;
		}
		public override string MnemonicCommandName
		{
			get
			{
				return "RAD";
			}
		}
		public override void InterpreterCode(CommandArg ca)
		{
			CreateCode(ca, RAD);
		}
	}//class
}//NameSpace
