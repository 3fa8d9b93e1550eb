/*
 * Defines the COM command, a one-operand move-type command whose code is chosen by the base
 * class's shared MovInterpreterCode.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public sealed class COMCmd : MovTypeCommands
    {
        public COMCmd(bool iTail, PlcArg addr, PlcArg arg1, int nrLine)
            : base(iTail, addr, arg1, nrLine)
        { }

        public override string MnemonicCommandName
        {
            get { return "COM"; }
        }

        public override void InterpreterCode(CommandArg ca)
        {
            // Supplies seven candidate command codes, and the base helper chooses among them.
            MovInterpreterCode(ca, 194, 191, 198, 197, 196, 193, 199);
        }
    }
}
