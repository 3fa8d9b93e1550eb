/*
 * Command with mnemonic "CNTR" that hands its tail flag, counter address, three further arguments
 * and line number to the base class, and emits its code with NEWCNTREV.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
	public class NewCntRCmd : NewCntBase4ArgCmd
    {
        public NewCntRCmd(bool iTail, PlcArg addr, PlcArg sv, PlcArg sv2, PlcArg sv3, int nrLine)
            : base(iTail, addr, sv, sv2, sv3, nrLine)
        {
        }

        public override string MnemonicCommandName { get { return "CNTR"; } }
		public override void InterpreterCode(CommandArg ca)
		{
            int InterpCode = NEWCNTREV;
			CreateCode(ca, InterpCode);
		}
	}
}
