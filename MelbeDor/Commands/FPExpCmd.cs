/*
 * Command for the EXP element. It passes the result address and the single operand to
 * MovTypeButNotRightHandCmd, zeroes fDeltaSp and always writes the EXP interpreter code under the
 * mnemonic EXP.
 */
namespace MelbeDor.Commands
{
    using PlcInterpreter;

    public sealed class FPExpCmd : MovTypeButNotRightHandCmd, InsertDrainIfNoTailCmd
    {
        public FPExpCmd(bool iTail, PlcArg addr,
                     PlcArg arg1,
                     int nrLine)
          : base(iTail, addr, arg1, nrLine)
        {
            fDeltaSp = 0;
        }

        public override string MnemonicCommandName
        {
            get { return "EXP"; }
        }

        public override void InterpreterCode(CommandArg ca)
        {
            CreateCode(ca, EXP);
        }
    }
}
