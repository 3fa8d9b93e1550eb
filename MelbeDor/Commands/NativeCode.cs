/*
 * The opcode table under the name that MsgCmd and MacWCmd use (NativeCode.MESSAGE, ...). It holds
 * no values of its own: the constants are PlcCommand's, reached through this name.
 */
namespace MelbeDor.Commands
{
	public abstract class NativeCode : PlcCommand
	{
		private NativeCode()
			: base(0)
		{
		}
	}
}
