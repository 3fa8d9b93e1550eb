/*
 * Command form of the FPCmp element with two operands; the constructor leaves fDeltaSp at the base
 * value, and code goes out with the FCMP spec byte.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
	public sealed class FPCmpCmd : MovTypeCommands
	{
        public FPCmpCmd(bool iTail,
            PlcArg addr, PlcArg arg1, int nrLine)
            : base(iTail, addr, arg1, nrLine)
		{
		}

        public override string MnemonicCommandName
        {
            get { return "FCMP"; }
        }

        public override void InterpreterCode(CommandArg ca)
        {
            CreateCode(ca, FCMP);
        }

    }
}
