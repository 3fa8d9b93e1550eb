/*
 * Command emitted by the FPMultiply element for a result address and two operands; its mnemonic is
 * "*F" and InterpreterCode passes the FMUL spec byte to CreateCode.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
	public class FPMultiplyCmd : AddTypeButNotRightHand, InsertDrainIfNoTailCmd
	{
        public FPMultiplyCmd(
			bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2,  int nrLine) : 
			base (iTail, addr, arg1, arg2, nrLine) 
		{
            fDeltaSp = 0;
		}

        public override string MnemonicCommandName
        {
            get { return "*F"; }
        }


        public override void InterpreterCode(CommandArg ca)
        {
            int SpecByte = FMUL;
            CreateCode(ca, SpecByte);
        }
    }
}
