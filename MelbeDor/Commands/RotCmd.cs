/*
 * Produces the ROT opcode from a result address and four further arguments. fDeltaSp is set to -4
 * after the base constructor, unlike the single-operand commands, which use 0.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public class RotCmd : NewCntBase5ArgCmd
    {
        public RotCmd(bool iTail, MelbeDor.PlcInterpreter.PlcArg addr, MelbeDor.PlcInterpreter.PlcArg sv, MelbeDor.PlcInterpreter.PlcArg sv2,
            MelbeDor.PlcInterpreter.PlcArg sv3, MelbeDor.PlcInterpreter.PlcArg sv4, int nrLine)
            : base(iTail, addr, sv, sv2, sv3, sv4, nrLine) { fDeltaSp = -4; }
        public override string MnemonicCommandName
        {
            get
            {
                return "ROT";
            }
        }
        public override void InterpreterCode(CommandArg ca)
        {
            int opCode = ROT;
            CreateCode(ca, opCode);
        }
    }
}
