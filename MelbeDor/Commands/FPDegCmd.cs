/*
 * Defines the DEG command. The constructor forwards its arguments to the base class, and
 * InterpreterCode emits code via the inherited CreateCode with DEG.
 */
using NCTlib;

using MelbeDor.PlcInterpreter;
using MelbeDor.Commands;

namespace MelbeDor.Commands
{
	/// <summary>Befehlscodes fuer FP_DEG</summary>
	public sealed class FPDegCmd :
		MovTypeButNotRightHandCmd, InsertDrainIfNoTailCmd
	{
		public FPDegCmd(bool iTail,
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
			// Zeroes the inherited fDeltaSp after the base constructor has run.
			fDeltaSp = 0;
		}
		public override string MnemonicCommandName
		{
			get
			{
				return "DEG";
			}
		}
		public override void InterpreterCode(CommandArg ca)
		{
			CreateCode(ca, DEG);
		}
	}//class
}//NameSpace
