/*
 * Produces interpreter code for MVN, a move-type command. It records whether the command is
 * differentiated and passes a fixed set of seven codes to the shared move code generator.
 */
using System;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
	public class MvnCmd : MovTypeButNotRightHandCmd, InsertDrainIfNoTailCmd
    {

		public MvnCmd(bool iTail, PlcArg addr, PlcArg arg1, 
			int nrLine, bool diff)		 
			: base(iTail, addr, arg1, nrLine)
        { 
            fIsDifferentiated = diff;
			// Delta SP equals 1, but Ovp and OverOvp does not set SP
			fDeltaSp = 0;
        }
		public override String MnemonicCommandName {
			get { return "MVN"; }
		}

        public override void InterpreterCode(CommandArg ca)
        {
			MovInterpreterCode(ca, 204, 201, 208, 207, 206, 203, 202); 
        }
    }
}
