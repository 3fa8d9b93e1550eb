/*
 * Interpreter command for the move element: it passes its address and three arguments to the
 * four-argument message base, emits code through CreateCode with the MOVE_COMMAND value, and is
 * listed under the mnemonic MOVCMD.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public class MoveCommandCmd : MsgBase4ArgCmd
    {
        public MoveCommandCmd(bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2, PlcArg arg3, int nrLine)
            : base(iTail, addr, arg1, arg2, arg3, nrLine)
        {
            fDeltaSp = 0;
        }
        public override void InterpreterCode(CommandArg ca)
        {
            CreateCode(ca, MOVE_COMMAND);
        }

        public override string MnemonicCommandName
        {
            get
            {
                return "MOVCMD";
            }
        }
    }
}
