/*
 * Produces the ALWAYSON opcode for a ladder element, passing true as the first base-constructor
 * argument together with the address and the source line.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public sealed class AlwaysOnCmd : ThreeByteCommand
    {
        public AlwaysOnCmd(MelbeDor.PlcInterpreter.PlcArg addr, int nrLine)
            : base(true, addr, nrLine)
        {}

        public override string MnemonicCommandName
        {
            get
            {
                return "ALWAYSON";
            }
        }

        public override void InterpreterCode(CommandArg ca)
        {
            CreateCode(ca, ALWAYSON);
        }
    }
}
