/*
 * Defines the SCP instruction as a four-argument message command that emits its code by passing
 * the SCP selector to the shared base CreateCode.
 */
using MelbeDor.PlcInterpreter;


namespace MelbeDor.Commands
{
    public class ScpCmd : MsgBase4ArgCmd
    {
        public ScpCmd(bool iTail,
                        PlcArg addr, PlcArg arg1, PlcArg arg2, PlcArg arg3, int nrLine)
            : base(iTail, addr, arg1, arg2,  arg3, nrLine)
        {
            // This runs after the base constructor, so zero is the value each new instance starts
            // with.
            fDeltaSp = 0;
        }
        public override void InterpreterCode(CommandArg ca)
        {
            CreateCode(ca, SCP);
        }
        public override string MnemonicCommandName
        {
            get { return "SCP"; }
        }
    }
}
