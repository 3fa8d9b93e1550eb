/*
 * Defines the MSG and MSGF commands. Both build on MsgBase4ArgCmd with an address and three
 * arguments, and both set fDeltaSp to zero. They differ only in the native code they emit, MESSAGE
 * or MESSAGEF, and in the mnemonic they report.
 */
namespace MelbeDor.Commands
{
	using MelbeDor;
	using MelbeDor.PlcInterpreter;

	public class MsgCmd : MsgBase4ArgCmd
	{
		public MsgCmd(bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2, PlcArg arg3, int nrLine)
			: base(iTail, addr, arg1, arg2, arg3, nrLine)
		{
			fDeltaSp = 0;
		}

		public override void InterpreterCode(CommandArg ca)
		{
			// CreateCode from the base class generates the code for this command using the given
			// native code.
			CreateCode(ca, NativeCode.MESSAGE);
		}

		public override string MnemonicCommandName
		{
			get { return "MSG"; }
		}

	}

	public class MsgFloatCmd : MsgBase4ArgCmd
	{
		public MsgFloatCmd(bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2, PlcArg arg3, int nrLine)
			: base(iTail, addr, arg1, arg2, arg3, nrLine)
		{
			fDeltaSp = 0;
		}
		
		public override void InterpreterCode(CommandArg ca)
		{
			CreateCode(ca, NativeCode.MESSAGEF);
		}

		public override string MnemonicCommandName
		{
			get { return "MSGF"; }
		}
	}
}
