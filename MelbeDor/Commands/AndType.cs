/*
 * Marks the commands that LogicalSchema joins to the condition in front of them without an
 * AND LD (like the counter and MOV-type commands).
 */
namespace MelbeDor.Commands
{
	public interface AndType
	{
	}
}
