/*
 * Maps an OR NOT contact to one interpreter opcode, chosen from the argument's type and modifier,
 * and passes it to CreateCode. A BitAndOffset argument always gets 39. Otherwise a plain Bit gets
 * 31 to 34 and a Register gets 35 to 38, in the order None, DirectQuery, Difu, Difd.
 */
using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
	public class OrNotCmd : ThreeByteCommand
	{
        public OrNotCmd(PlcArg addr, int nrLine)
            : base(true, addr, nrLine)
		{
            fTail = true;
		}

        public override string MnemonicCommandName { get { return "OR NOT"; } }

        public override void InterpreterCode(CommandArg ca)
		{
            // 39 is also the result for any type or modifier that no branch below matches, so such
            // an argument is coded the same as BitAndOffset.
            int plccode = 39;

            // BitAndOffset is tested before the switch, so its modifier never changes the code.
            if (fStringAddress.IsType(PlcArg.PlcArgTypeEnum.BitAndOffset))
            {
                plccode = 39;
            }
            else
            {
                // The modifier picks the case and the type picks the code inside it. For example,
                // a Register with Difu gives 37, and a Bit with DirectQuery gives 32.
                switch (fStringAddress.PlcArgModifier)
                {
                    case PlcArg.PlcArgModifierEnum.None:
                        {
                            if ((fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Bit))
                            {
                                plccode = 31;
                            }
                            else if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
                            {
                                plccode = 35;
                            }
                            break;
                        }
                    case PlcArg.PlcArgModifierEnum.DirectQuery:
                        {
                            if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Bit)
                            {
                                plccode = 32;
                            }
                            else if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
                            {
                                plccode = 36;
                            }
                            break;
                        }
                    case PlcArg.PlcArgModifierEnum.Difu:
                        {
                            if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Bit)
                            {
                                plccode = 33;
                            }
                            else if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
                            {
                                plccode = 37;
                            }
                            break;
                        }
                    case PlcArg.PlcArgModifierEnum.Difd:
                        {
                            if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Bit)
                            {
                                plccode = 34;
                            }
                            else if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
                            {
                                plccode = 38;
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
