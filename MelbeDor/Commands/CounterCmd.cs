/*
 * Emits interpreter code for a counter instruction with mnemonic CTO. It picks one of three
 * opcodes from how the set value is addressed, then passes that opcode to the inherited
 * CreateCode.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public class CounterCmd : CounterTypeCommands
    {
        public CounterCmd(bool iTail, PlcArg addr, PlcArg sv, int nrLine)
            : base(iTail, addr, sv, nrLine)
        {
            fDeltaSp = -1;
        }

        public override string MnemonicCommandName
        {
            get
            {
                return "CTO";
            }
        }

        public override void InterpreterCode(CommandArg ca)
        {
            int cmd = 0;
            // Indirect addressing is checked first, so an indirect constant or register always
            // gets 0x72. Otherwise the argument type decides, and any type other than Constant or
            // Register leaves cmd at 0.
            switch (setvalue.PlcArgModifier)
            {
                case PlcArg.PlcArgModifierEnum.IndirectAddress:
                    cmd = 0x72;
                    break;
                default:
                    switch (setvalue.PlcArgType)
                    {
                        case PlcArg.PlcArgTypeEnum.Constant:
                            cmd = 0x70;
                            break;
                        case PlcArg.PlcArgTypeEnum.Register:
                            cmd = 0x71;
                            break;
                    }
                    break;
            }
            CreateCode(ca, cmd);
        }
    }
}
