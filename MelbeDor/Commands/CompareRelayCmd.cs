/*
 * Command for the CEQ mnemonic that emits interpreter code with the CPR opcode through CreateCode;
 * unlike NegCmd, it sets fDeltaSp to 1.
 */
using MelbeDor.PlcInterpreter;
using NCTlib;

namespace MelbeDor.Commands
{
    /// <summary>
    /// the Active member of a compare element is true when the comparison is verified.
    /// </summary>
    public class CompareRelayCmd : CompRelays
    {
        public CompareRelayCmd(bool iTail, PlcArg addr, PlcArg arg1, int nrLine) : 
            base(iTail, addr, arg1, nrLine)
        {
            fDeltaSp = 1;
        }

        public override void InterpreterCode(CommandArg ca)
        {
            int Byte1 = CPR;

            
            CreateCode(ca, Byte1);
        }

        public override string MnemonicCommandName 
        { 
            get 
            {
                return "CEQ";
            }
        }

    }
}
