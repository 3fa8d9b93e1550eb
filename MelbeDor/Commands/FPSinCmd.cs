/*
 * Emits the SIN interpreter code for a sine instruction built on MovTypeButNotRightHandCmd, with
 * fDeltaSp set to 0.
 */
namespace MelbeDor.Commands
{
	public sealed class FPSinCmd : MovTypeButNotRightHandCmd, InsertDrainIfNoTailCmd
	{
		public FPSinCmd(bool iTail, PlcInterpreter.PlcArg addr, PlcInterpreter.PlcArg arg1, int nrLine)
			: base(iTail, addr, arg1, nrLine)
		{
			fDeltaSp = 0;
		}

		public override string MnemonicCommandName
		{
			get
			{
				return "SIN";
			}
		}

		public override void InterpreterCode(CommandArg ca)
		{
			CreateCode(ca, SIN);
		}

	}
}
