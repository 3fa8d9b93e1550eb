/*
 * Floating-point move command: it reports the mnemonic MOVF, sets fDeltaSp to zero, and produces
 * its interpreter code by passing the MOVF code to the inherited CreateCode.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public sealed class FPMovCmd : MovTypeButNotRightHandCmd, InsertDrainIfNoTailCmd
    {
        /// <summary>
        /// constructor
        /// </summary>
        public FPMovCmd(bool iTail, PlcArg addr, PlcArg arg1, int nrLine)
            : base(iTail, addr, arg1, nrLine)
        {
            fDeltaSp = 0;
        }

        public override string MnemonicCommandName
        {
            get { return "MOVF"; }
        }
        public override void InterpreterCode(CommandArg ca)
        {
            CreateCode(ca, MOVF);
        }
    }
}
