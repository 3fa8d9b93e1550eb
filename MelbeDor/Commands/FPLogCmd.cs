/*
 * Defines the LOG command: the constructor passes the tail flag, two arguments and source line to
 * its base and sets fDeltaSp to zero, and InterpreterCode emits code through CreateCode with LOG.
 */
namespace MelbeDor.Commands
{
    public sealed class FPLogCmd : MovTypeButNotRightHandCmd, InsertDrainIfNoTailCmd
    {
        public FPLogCmd(bool iTail, MelbeDor.PlcInterpreter.PlcArg addr, MelbeDor.PlcInterpreter.PlcArg arg1, int nrLine)
            : base(iTail, addr, arg1, nrLine)
        {
			this.fDeltaSp = 0;
        }
        public override string MnemonicCommandName
        {
            get
            {
                return "LOG";
            }
        }
        public override void InterpreterCode(CommandArg ca)
        {
            CreateCode(ca, LOG);
        }
    }
}
