/*
 * Emits the CTL operation code through the shared move-type CreateCode, passing the address and
 * one extra argument.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
	public class ChangeToolCmd : MovTypeCommands
	{
		public ChangeToolCmd(bool iTail, MelbeDor.PlcInterpreter.PlcArg addr, PlcArg arg1, int nrLine) : base(iTail, addr, arg1, nrLine)
		{
		}

		public override string MnemonicCommandName => "CTL";

		public override void InterpreterCode(CommandArg ca)
		{
			int op = CTL;
			CreateCode(ca, op);
		}
	}
} // namespace MelbeDor.Commands 
