/*
 * Emits the FLLE interpreter code through CreateCode. The constructor passes the tail flag,
 * address and data to FloatingCompareRelayBaseCommand and sets fDeltaSp to 1.
 */
using MelbeDor.PlcInterpreter;
using General;

namespace MelbeDor.Commands
{
    public class FlleCmd : FloatingCompareRelayBaseCommand
    {
        public FlleCmd(bool iTail, PlcArg addr, PlcArg arg1, int nrLine)
            : base(iTail, addr, arg1, nrLine)
        {
            fDeltaSp = 1;
        }

        public override void InterpreterCode(CommandArg ca)
        {
            int plccode = FLLE;
            CreateCode(ca, plccode);
        }

        public override string MnemonicCommandName { get { return "FLLE"; } }
    }
}
