/*
 * The opcode table under the name that CltCmd, CneCmd, FlgtCmd and MWriteCmd use
 * (Machine.MelbeDorCodes.CLT, ...). It holds no values of its own: the constants are
 * PlcCommand's, reached through this name.
 */
namespace Machine
{
	public abstract class MelbeDorCodes : MelbeDor.Commands.PlcCommand
	{
		private MelbeDorCodes()
			: base(0)
		{
		}
	}
}
