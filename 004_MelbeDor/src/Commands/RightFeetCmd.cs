using MelbeDor.PlcInterpreter;
using MelbeDor.MatrixControls;

namespace MelbeDor.Commands
{
	public abstract class RightFeetCmd:ThreeByteCommand
	{
		public RightFeetCmd(bool iTail, PlcArg addr,int nrLine):base(iTail,addr,nrLine) {}
	}
}
