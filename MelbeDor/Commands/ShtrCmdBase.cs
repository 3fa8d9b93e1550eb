/*
 * Base for commands that lower the stack pointer by two, or by three without a tail, and absorb a
 * following AND LD line.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{

	public abstract class ShtrCmdBase : RightFeetCmd
	{
		public ShtrCmdBase(bool iTail, MelbeDor.PlcInterpreter.PlcArg addr, int nrLine)
			: base(iTail, addr, nrLine)
		{
			if (fTail)
			{
				fDeltaSp = -2;
			}
			else
			{
				fDeltaSp = -3;
			}
		}

		public override PlcCommand Merge(PlcCommand newLine)
		{
			// Returning this folds the AND LD into this command, while null means no merge.
			if (newLine.MnemonicCommandName == "AND LD")
			{
				return this;
			}

			return null;
		}
	}
} // namespace MelbeDor.Commands 
