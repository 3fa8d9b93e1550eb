/*
 * Defines the SET command on a single address, whose code depends only on that address's modifier.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public class SetCmd : OutTypeCommands
    {
        public SetCmd(bool iTail, PlcArg addr, int nrLine)
            : base(iTail, addr, nrLine)
        {}       

        public override string MnemonicCommandName 
        {
            get { return "SET"; }
        }

        public override void InterpreterCode(CommandArg ca)
        {
            // Only the modifier is tested: a DirectQuery address gets SET_DIRECTQUERY, and every
            // other modifier, whatever the address type, gets 121.
            if (fStringAddress.PlcArgModifier == PlcArg.PlcArgModifierEnum.DirectQuery)
                CreateCode(ca, SET_DIRECTQUERY);
            else
                CreateCode(ca, 121);
        }
    }
}
