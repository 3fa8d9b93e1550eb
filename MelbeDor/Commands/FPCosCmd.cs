/*
 * Produces the COS opcode from a result address and one operand, and sets fDeltaSp to 0 after the
 * base constructor so the base's value is overridden.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public sealed class FPCosCmd : MovTypeButNotRightHandCmd, InsertDrainIfNoTailCmd
    {
        public FPCosCmd(bool iTail, MelbeDor.PlcInterpreter.PlcArg addr, MelbeDor.PlcInterpreter.PlcArg arg1, int nrLine)
            : base(iTail, addr, arg1, nrLine) { fDeltaSp = 0;}
        public override string MnemonicCommandName
        {
            get
            {
                return  "COS";
            }
        }
        public override void InterpreterCode(CommandArg ca)
        {
            CreateCode(ca, COS);
        }
    }
}
