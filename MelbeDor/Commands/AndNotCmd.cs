/*
 * Maps an AND NOT contact to one interpreter opcode, chosen from the argument's type and modifier,
 * and passes it to CreateCode. A BitAndOffset argument always gets 59. Otherwise a plain Bit gets
 * 51 to 54 and a Register gets 55 to 58, in the order None, DirectQuery, Difu, Difd.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public class AndNotCmd : ThreeByteCommand
    {
        public AndNotCmd(PlcArg addr, int nrLine)
            : base(true, addr, nrLine)
        {
            fTail = true;
        }

        public override string MnemonicCommandName { get { return "AND NOT"; } }

        public override void InterpreterCode(CommandArg ca)
        {
            // 59 is also the result for any type or modifier that no branch below matches, so such
            // an argument is coded the same as BitAndOffset.
            int plccode = 59;
            // BitAndOffset is tested before the switch, so its modifier never changes the code.
            if (fStringAddress.IsType(PlcArg.PlcArgTypeEnum.BitAndOffset))
            {
                plccode = 59;
            }
            else
            {
                // The modifier picks the case and the type picks the code inside it. For example,
                // a Register with None gives 55, and a Bit with Difu gives 53.
                switch (fStringAddress.PlcArgModifier)
                {
                    case PlcArg.PlcArgModifierEnum.None:
                        {
                            if ((fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Bit))
                            {
                                plccode = 51;
                            }
                            else if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
                            {
                                plccode = 55;
                            }
                            break;
                        }
                    case PlcArg.PlcArgModifierEnum.DirectQuery:
                        {
                            if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Bit)
                            {
                                plccode = 52;
                            }
                            else if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
                            {
                                plccode = 56;
                            }
                            break;
                        }
                    case PlcArg.PlcArgModifierEnum.Difu:
                        {
                            if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Bit)
                            {
                                plccode = 53;
                            }
                            else if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
                            {
                                plccode = 57;
                            }
                            break;
                        }
                    case PlcArg.PlcArgModifierEnum.Difd:
                        {
                            if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Bit)
                            {
                                plccode = 54;
                            }
                            else if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
                            {
                                plccode = 58;
                            }
                            break;
                        }
                }
            }
            // Only the opcode differs between contact commands; CreateCode receives the code
            // together with ca.
            CreateCode(ca, plccode);
        }
    }
}
