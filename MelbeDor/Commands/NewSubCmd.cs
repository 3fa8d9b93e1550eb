/*
 * Emits the NEWSUB interpreter code through CreateCode. The constructor passes the tail flag,
 * result and both operands to AshrCmdBase and sets fDeltaSp to 0.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public class NewSubCmd : AshrCmdBase, InsertDrainIfNoTailCmd
	{
        public NewSubCmd(bool iTail, PlcArg addr, PlcArg SV, PlcArg SV2, int nrLine)
            : base(iTail, addr, SV, SV2, nrLine)
        {
            fDeltaSp = 0;
        }

		public override void InterpreterCode(CommandArg ca)
		{
			int plccode = NEWSUB;
			CreateCode(ca, plccode);
		}
        public override string MnemonicCommandName { get { return "SUB"; } }
    }
}
