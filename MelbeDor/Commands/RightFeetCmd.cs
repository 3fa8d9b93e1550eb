/*
 * Three-byte command base that adds no members of its own.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
	public abstract class RightFeetCmd:ThreeByteCommand
	{
		public RightFeetCmd(bool iTail, PlcArg addr,int nrLine):base(iTail,addr,nrLine) {}
	}
}
