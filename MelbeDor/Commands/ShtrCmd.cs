/*
 * Defines the SHTR command on a single shift-register address. It takes no operands and emits the
 * SHTR code whatever the argument form.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public class ShtrCmd : ShtrCmdBase
    {
        public ShtrCmd(bool iTail, PlcArg addr, int nrLine)
            : base(iTail, addr, nrLine)
        { }

        public override string MnemonicCommandName
        {
            get { return "SHTR"; }
        }

        public override void InterpreterCode(CommandArg ca)
        {
            int code = SHTR;
            CreateCode(ca, code);
        }
    }
}
