/*
 * Produces the NEWDIV opcode, shown with the mnemonic DIV, from a result address and two operands;
 * fDeltaSp is forced to 0 after the base constructor.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public class NewDivCmd : AshrCmdBase, InsertDrainIfNoTailCmd
    {
        public NewDivCmd(bool iTail, MelbeDor.PlcInterpreter.PlcArg addr, MelbeDor.PlcInterpreter.PlcArg SV, MelbeDor.PlcInterpreter.PlcArg SV2, int nrLine)
            : base(iTail, addr, SV, SV2, nrLine) { fDeltaSp = 0; }
        public override void InterpreterCode(CommandArg ca)
        {
            int opCode = NEWDIV;
            CreateCode(ca, opCode);
        }
        public override string MnemonicCommandName
        {
            get
            {
                return "DIV";
            }
        }
    }
}
