/*
 * Marks the commands after which LogicalSchema adds a DRAIN edge when they have no tail (the
 * element's output is not wired on), so the rung still ends in a right-hand command.
 */
namespace MelbeDor.Commands
{
	public interface InsertDrainIfNoTailCmd
	{
	}
}
