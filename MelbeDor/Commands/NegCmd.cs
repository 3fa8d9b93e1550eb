/*
 * Command for the NEG mnemonic. It emits interpreter code with the NEWNEG opcode through the base
 * class CreateCode and sets fDeltaSp to 0, whereas the equality compare command sets it to 1.
 */
using MelbeDor.PlcInterpreter;
using NCTlib;

namespace MelbeDor.Commands
{
    public class NegCmd : MovTypeButNotRightHandCmd, InsertDrainIfNoTailCmd
    {
		public NegCmd(bool iTail, PlcArg addr, PlcArg arg1, int nrLine) : 
            base(iTail, addr, arg1, nrLine)
        {
            fDeltaSp= 0;
        }

        public override void InterpreterCode(CommandArg ca)
        {
            int Byte1 = NEWNEG;
         
            CreateCode(ca, Byte1);
        }

        public override string MnemonicCommandName 
        { 
            get 
            {
                return "NEG";
            }
        }

    }
}
