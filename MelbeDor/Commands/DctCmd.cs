/*
 * Defines the DCT counter command, which passes its arguments to the counter command base, sets
 * fDeltaSp to -1, and emits its code through CreateCode with the DCT opcode.
 */
using System.Windows.Forms;
using NCTlib;
using MelbeDor.PlcInterpreter;
using MelbeDor.Elements;

namespace MelbeDor.Commands
{
	public class DctCmd:CounterTypeCommands
	{
		public DctCmd(bool iTail, PlcArg addr, PlcArg sv, int nrLine):
			base(iTail, addr, sv, nrLine)
		{
			fDeltaSp = -1;
		}

		public override string MnemonicCommandName
		{
			get
			{
				return "DCT" ;
			}
		}
		public override void InterpreterCode(CommandArg ca)
		{
			int cmd = DCT;
			CreateCode(ca,cmd);
		}
	}

}
