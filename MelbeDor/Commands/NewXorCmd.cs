/*
 * Defines the XOR command on a result address and two operands, built on AshrCmdBase. It zeroes
 * fDeltaSp and emits NEWXOR without checking the operand forms.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public class NewXorCmd : AshrCmdBase, InsertDrainIfNoTailCmd
    {
        public NewXorCmd(bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2, int nrLine)
            : base(iTail, addr, arg1, arg2, nrLine)
        {
            fDeltaSp = 0;
        }

        public override void InterpreterCode(CommandArg ca)
        {
            int code = NEWXOR;
            CreateCode(ca, code);
        }

        public override string MnemonicCommandName
        {
            get { return "XOR"; }
        }
    }
}
