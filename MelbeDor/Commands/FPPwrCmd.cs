/*
 * Command with mnemonic "PWR", built like FPAddCmd from a tail flag, a result address, two
 * operands and a line number; it zeroes fDeltaSp and emits its code by passing PWR to CreateCode.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
	/// <summary>
	/// Summary description for FPPwrCmd.
	/// </summary>
	public class FPPwrCmd: AddTypeButNotRightHand, InsertDrainIfNoTailCmd
	{
        public FPPwrCmd(bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2, int nrLine)
            : base(iTail, addr, arg1, arg2, nrLine)
		{
			fDeltaSp = 0;
		}

        public override string MnemonicCommandName { get { return "PWR"; } }
		public override void InterpreterCode(CommandArg ca)
		{
			CreateCode(ca, PWR);
		}
	}

}
