/*
 * Produces the CMP command for two operands, choosing the opcode from the kind of the second
 * operand when code is interpreted.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public class CompareCmd : MovTypeCommands
    {
        public CompareCmd(bool iTail, MelbeDor.PlcInterpreter.PlcArg addr, MelbeDor.PlcInterpreter.PlcArg arg1, int nrLine)
            : base(iTail, addr, arg1, nrLine) {}

        public override string MnemonicCommandName
        {
            get
            {
                return "CMP";
            }
        }

        public override void InterpreterCode(CommandArg ca)
        {
            int opCode = 0;
            // A constant second operand selects 141; any other kind, such as a register or a
            // register with an offset, selects 142.
            if (Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.Constant)
            {
                opCode = 141; // const
            }
            else
            {
                opCode = 142; // register
            }
            CreateCode(ca, opCode);
        }
    }
}
