/*
 * Command for the ASR mnemonic. It keeps the element's differentiated flag in fIsDifferentiated
 * and produces its code through the shared MovInterpreterCode, passing a fixed set of opcode
 * values.
 */
using MelbeDor.PlcInterpreter;
using NCTlib;

namespace MelbeDor.Commands
{
    public sealed class ShASRCmd : MovTypeCommands
    {
		public ShASRCmd(bool iTail, PlcArg addr, PlcArg arg1, int nrLine, bool diff) : 
            base(iTail, addr, arg1, nrLine)
        {
            fIsDifferentiated = diff;
        }

        public override string MnemonicCommandName 
        { 
            get 
            {
                return "ASR";
            }
        }

        public override void InterpreterCode(CommandArg ca)
        {
            MovInterpreterCode(ca, 0xAE, 0xAB, 0xB2, 0xB1, 0xB0, 0xAD, 0);
        }
    }
}
