/*
 * Defines the TAN command, which has a result address and one operand. It sets fDeltaSp to zero
 * and emits the TAN code.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public sealed class FPTanCmd : MovTypeButNotRightHandCmd, InsertDrainIfNoTailCmd
	{
        public FPTanCmd(bool iTail, PlcArg addr, PlcArg arg1, int nrLine) : 
            base(iTail, addr, arg1, nrLine)
        { 
            fDeltaSp = 0;
        }

        public override string MnemonicCommandName
        {
            get { return "TAN"; }
        }

        public override void InterpreterCode(CommandArg ca)
        {
            // No choice is made by operand form, so every argument type gets the same code.
            CreateCode(ca, TAN);
        }
	}
}
