/*
 * Emits the fixed interpreter code 102 for AND LD, a command built from only a line number, with
 * no address argument.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public class AndLdCmd : OneByteCommand
	{
		public AndLdCmd(int nrLine): base(nrLine)
		{
		}

        public override string MnemonicCommandName { get { return "AND LD"; } }

        public override void InterpreterCode(CommandArg ca)
		{
			CreateCode(ca, 102);
		}
	}
}
