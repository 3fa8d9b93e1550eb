/*
 * Marks the elements whose command gets a DRAIN after it when the element has no tail; the editor
 * treats such an element without tail like a right-hand element.
 */
namespace MelbeDor.Elements
{
	public interface InsertDrainIfNoTail
	{
	}
}
