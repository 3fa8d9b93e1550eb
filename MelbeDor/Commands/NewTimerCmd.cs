/*
 * Defines the TIM command from a timer address, a set value and a time basis. It reuses the
 * add-type base for the three arguments and always emits NEWTIMER.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public class NewTimerCmd : AddTypeCommands
    {
        public NewTimerCmd(bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2, int nrLine) 
            : base(iTail, addr, arg1, arg2, nrLine)
        { }
        
        public override string MnemonicCommandName 
        {
            get { return "TIM"; }
        }

        public override void InterpreterCode(CommandArg ca)
        {
            int code = NEWTIMER;
            CreateCode(ca, code);
        }
    }
}
