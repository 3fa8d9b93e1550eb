using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public sealed class MReadCmd : MovTypeButNotRightHandCmd, InsertDrainIfNoTailCmd
    {
        public MReadCmd(bool iTail, PlcArg addr, PlcArg arg1, int nrLine, bool diff)
            : base(iTail, addr, arg1, nrLine)
        {
            fIsDifferentiated = diff;
            fDeltaSp = 0;
        }

        public override string MnemonicCommandName
        {
            get { return "MR"; }
        }

        public override void InterpreterCode(CommandArg ca)
        {
            CreateCode(ca, MR);
        }
    }
}
