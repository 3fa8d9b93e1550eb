using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public sealed class FPAtanCmd : MovTypeButNotRightHandCmd, InsertDrainIfNoTailCmd
	{
        public FPAtanCmd(bool iTail, PlcArg addr, PlcArg arg1, int nrLine) : 
            base(iTail, addr, arg1, nrLine)
        { 
            fDeltaSp = 0;
        }

        public override string MnemonicCommandName
        {
            get { return "ATAN"; }
        }

        public override void InterpreterCode(CommandArg ca)
        {
            CreateCode(ca, ATAN);
        }
	}
}
