/*
 * Maps a contact of this kind to one interpreter opcode, chosen from the argument's type and
 * modifier, and passes it to CreateCode. A BitAndOffset argument always gets 49. Otherwise a plain
 * Bit gets 41 to 44 and a Register gets 45 to 48, in the order None, DirectQuery, Difu, Difd.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public class AndCmd : ThreeByteCommand
    {
        public AndCmd(PlcArg addr, int nrLine)
            : base(true, addr, nrLine)
        {
            fTail = true;
        }

        public override string MnemonicCommandName { get { return "OAND"; } }

        public override void InterpreterCode(CommandArg ca)
        {
            // 49 is also the result for any type or modifier that no branch below matches, so such
            // an argument is coded the same as BitAndOffset.
            int plccode = 49;

            // BitAndOffset is tested before the switch, so its modifier never changes the code.
            if (fStringAddress.IsType(PlcArg.PlcArgTypeEnum.BitAndOffset))
            {
                plccode = 49;
            }
            else
            {
                // The modifier picks the case and the type picks the code inside it. For example,
                // a Register with Difd gives 48, and a Bit with None gives 41.
                switch (fStringAddress.PlcArgModifier)
                {
                    case PlcArg.PlcArgModifierEnum.None:
                        {
                            if ((fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Bit))
                            {
                                plccode = 41;
                            }
                            else if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
                            {
                                plccode = 45;
                            }
                            break;
                        }
                    case PlcArg.PlcArgModifierEnum.DirectQuery:
                        {
                            if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Bit)
                            {
                                plccode = 42;
                            }
                            else if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
                            {
                                plccode = 46;
                            }
                            break;
                        }
                    case PlcArg.PlcArgModifierEnum.Difu:
                        {
                            if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Bit)
                            {
                                plccode = 43;
                            }
                            else if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
                            {
                                plccode = 47;
                            }
                            break;
                        }
                    case PlcArg.PlcArgModifierEnum.Difd:
                        {
                            if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Bit)
                            {
                                plccode = 44;
                            }
                            else if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
                            {
                                plccode = 48;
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
