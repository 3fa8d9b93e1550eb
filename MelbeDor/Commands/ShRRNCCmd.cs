/*
 * Interpreter command with mnemonic RRNC; it has no state of its own and generates code by passing
 * a fixed set of seven code values to the inherited MovInterpreterCode.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public sealed class ShRRNCCmd : MovTypeCommands
    {
        public ShRRNCCmd(bool iTail, PlcArg addr, PlcArg arg1, int nrLine)
            : base(iTail, addr, arg1, nrLine)
        {
        }

        public override string MnemonicCommandName
        {
            get
            {
                return "RRNC";
            }
        }

        public override void InterpreterCode(CommandArg ca)
        {
            int temp;

            temp = 224;
            MovInterpreterCode(ca, temp, 221, 228, 227, 226, 223, 0);//e0 dd e4 e3 e2 df 00
        }

    }

}
