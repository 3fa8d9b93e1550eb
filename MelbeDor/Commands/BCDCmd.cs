/*
 * Interpreter command behind the BCD element, shown as mnemonic BCD; code generation hands the
 * inherited BCD value to CreateCode, and the class also implements InsertDrainIfNoTailCmd.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public class BCDCmd : MovTypeButNotRightHandCmd, InsertDrainIfNoTailCmd
    {
        public BCDCmd(bool iTail, PlcArg addr, PlcArg arg1, int nrLine)
            : base(iTail, addr, arg1, nrLine)
        {
            fDeltaSp = 0;
        }

        public override string MnemonicCommandName
        {
            get
            {
                return "BCD";
            }
        }

        public override void InterpreterCode(CommandArg ca)
        {
            int BCDFunc;
            BCDFunc = BCD;
            CreateCode(ca, BCDFunc);
        }
    }
}
