/*
 * Defines the ACOS command: construction is delegated to the base class, and code generation
 * passes the inherited ACOS value to the shared CreateCode routine.
 */
using System.Windows.Forms;

using NCTlib;
using RalbeNix;

using MelbeDor.PlcInterpreter;
using MelbeDor.Elements;

namespace MelbeDor.Commands
{
	// ########################################################################################################################################
    public sealed class FPAcosCmd : MovTypeButNotRightHandCmd, InsertDrainIfNoTailCmd
    {
		public FPAcosCmd(bool iTail,PlcArg addr,PlcArg arg1,int nrLine) : 
								base(iTail,addr,arg1,nrLine)
		{
			// Assigned after the base constructor has run, so zero overrides any value the base
			// set.
			fDeltaSp = 0;
		}
		// -----------------------------------
		public override string MnemonicCommandName { get {return "ACOS"; }}
		// -----------------------------------
		public override void InterpreterCode(CommandArg ca)
		{
			CreateCode(ca,ACOS);
		}
    }
}
