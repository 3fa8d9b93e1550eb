/*
 * Builds the MW instruction for a write element. It keeps the element's differentiated flag, sets
 * fDeltaSp to 0 where the compare commands use 1, and encodes through the inherited CreateCode.
 */
using MelbeDor;
using MelbeDor.Elements;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public sealed class MWriteCmd : MovTypeButNotRightHandCmd, InsertDrainIfNoTailCmd
    {
        public MWriteCmd(bool iTail, PlcArg addr, PlcArg arg1, int nrLine, bool diff)
            : base(iTail, addr, arg1, nrLine)
        {
            fIsDifferentiated = diff;
            fDeltaSp = 0;
        }

        public override string MnemonicCommandName
        {
            get { return "MW"; }
        }

        public override void InterpreterCode(CommandArg ca)
        {
            CreateCode(ca, Machine.MelbeDorCodes.MW);
        }
    }
}
