/*
 * Defines the RLNC command on MovTypeCommands, adding only its mnemonic and the fixed values it
 * passes to the shared move code generator.
 */
using System.Windows.Forms;

using NCTlib;
using RalbeNix;

using MelbeDor.PlcInterpreter;
using MelbeDor.Elements;

namespace MelbeDor.Commands
{
	// ########################################################################################################################################
    public sealed class ShRLNCCmd : MovTypeCommands
    {
		public ShRLNCCmd(bool iTail,PlcArg addr,PlcArg arg1,int nrLine) : 
								base(iTail,addr,arg1,nrLine)
		{
		}
		// -----------------------------------
		public override string MnemonicCommandName { get {return "RLNC"; }}
		// -----------------------------------
		public override void InterpreterCode(CommandArg ca)
		{
			// Beyond ca, these seven fixed values are the only input this command gives the
			// inherited MovInterpreterCode.
			MovInterpreterCode(ca,214,211,218,217,216,213,0);
		}
    }
}
