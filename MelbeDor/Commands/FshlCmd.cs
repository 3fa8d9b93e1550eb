/*
 * Command with mnemonic "FSHL" that takes a tail flag, a target, one argument, a line number and a
 * flag kept in fIsDifferentiated; it emits its code by passing FSHL to CreateCode.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
	/// <summary>
	/// Summary description for FshlCmd.
	/// </summary>
	public sealed class FshlCmd : MovTypeCommands
	{
        public FshlCmd(bool iTail, PlcArg addr, PlcArg arg1, int nrLine, bool diff)
            : base(iTail, addr, arg1, nrLine)
		{
            fIsDifferentiated = diff;
		}

        public override string MnemonicCommandName { get { return "FSHL"; } }
		public override void InterpreterCode(CommandArg ca)
		{
			CreateCode(ca, FSHL);
		}
	}
}
