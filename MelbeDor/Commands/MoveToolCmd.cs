/*
 * Defines the MTL command for the MoveTooL element, which takes two arguments and emits the MTL
 * code whatever their form.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public class MoveToolCmd : MovTypeCommands
    {
        public MoveToolCmd(bool iTail, PlcArg addr, PlcArg arg1, int nrLine) 
            : base(iTail, addr, arg1, nrLine)
        { }
        
        public override string MnemonicCommandName
        {
            get { return "MTL"; }
        }

        public override void InterpreterCode(CommandArg ca)
        {
            int code = MTL;
            CreateCode(ca, code);
        }
    }
}
