/*
 * Produces the BIN opcode from a result address and one operand, and sets fDeltaSp to 0 after the
 * base constructor runs, replacing any value the base assigned.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public class BINCmd : MovTypeButNotRightHandCmd, InsertDrainIfNoTailCmd
    {
        public BINCmd(bool iTail, MelbeDor.PlcInterpreter.PlcArg addr, MelbeDor.PlcInterpreter.PlcArg arg1, int nrLine)
            : base(iTail, addr, arg1, nrLine) { fDeltaSp = 0;}
        public override string MnemonicCommandName
        {
            get
            {
                return  "BIN";
            }
        }
        public override void InterpreterCode(CommandArg ca)
        {
            int opCode = BIN;
            CreateCode(ca, opCode);
        }
    }
}
