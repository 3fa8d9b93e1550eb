/*
 * Command with mnemonic "+F" that takes a tail flag, a result address, two operands and a line
 * number; it zeroes the inherited fDeltaSp and emits its code by passing FADD to CreateCode.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
	/// <summary>
	/// Summary description for FPAddCmd.
	/// </summary>
	public class FPAddCmd: AddTypeButNotRightHand, InsertDrainIfNoTailCmd
	{
		public FPAddCmd(bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2, int nrLine) 
            : base(iTail, addr, arg1, arg2, nrLine)
		{
			fDeltaSp = 0;

		}
        public override string MnemonicCommandName { get { return "+F"; } }
		public override void InterpreterCode(CommandArg ca)
		{
			CreateCode(ca, FADD);
		}
	}
}
