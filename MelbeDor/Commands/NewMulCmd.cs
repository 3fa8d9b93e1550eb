using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public class NewMulCmd : AshrCmdBase, InsertDrainIfNoTailCmd
    {
        public NewMulCmd(bool iTail, MelbeDor.PlcInterpreter.PlcArg addr, MelbeDor.PlcInterpreter.PlcArg SV, MelbeDor.PlcInterpreter.PlcArg SV2, int nrLine)
            : base(iTail, addr, SV, SV2, nrLine) { fDeltaSp = 0; }
        public override void InterpreterCode(CommandArg ca)
        {
            int opCode = NEWMUL;
            CreateCode(ca, opCode);
        }
        public override string MnemonicCommandName
        {
            get
            {
                return "MUL";
            }
        }
    }
}
