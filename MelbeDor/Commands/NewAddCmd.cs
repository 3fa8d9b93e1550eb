/*
 * Emits the NEWADD interpreter code through CreateCode. The constructor passes the tail flag,
 * result and both operands to AshrCmdBase and sets fDeltaSp to 0.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public class NewAddCmd : AshrCmdBase, InsertDrainIfNoTailCmd
	{
        public NewAddCmd(bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2, int nrLine)
            : base(iTail, addr, arg1, arg2, nrLine)
        {
            fDeltaSp = 0;
        }

		public override void InterpreterCode(CommandArg ca)
		{
			int plccode = NEWADD;
			CreateCode(ca, plccode);
		}
        public override string MnemonicCommandName { get { return "ADD"; } }
    }
}
