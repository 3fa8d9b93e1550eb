/*
 * Emits a reset instruction: the direct-query opcode when the address carries the DirectQuery
 * modifier, and opcode 122 for every other modifier.
 */
using MelbeDor.PlcInterpreter;  // semantic

namespace MelbeDor.Commands
{
    public class ResetCmd : OutTypeCommands
    {
        public ResetCmd(bool iTail, PlcArg addr, int nrLine) : base(iTail, addr, nrLine)
        {
        }

        public override string MnemonicCommandName
        {
            get { return "RST"; }
        }
        
        public override void InterpreterCode(CommandArg ca)
        {
            if (fStringAddress.PlcArgModifier == PlcArg.PlcArgModifierEnum.DirectQuery)
            {
                CreateCode(ca, RESET_DIRECTQUERY);
            }
            else
            {
                CreateCode(ca, 122);
            }
        }
    }
}
