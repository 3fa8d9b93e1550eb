/*
 * Generates the interpreter code for the ADB ladder command, which has a result address and two
 * operands. The constructor records whether the differentiated form was requested. InterpreterCode
 * picks one numeric command code from the operands' forms and passes it to CreateCode.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public class AddCmd : AddTypeButNotRightHand, InsertDrainIfNoTailCmd
	{
        public AddCmd(bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2, int nrLine, bool diff) 
            : base(iTail, addr, arg1, arg2, nrLine)        
        {
            // Comes from the Add element's RightHandDifu flag when the element builds this
            // command.
            fIsDifferentiated = diff;
            fDeltaSp = 0;
        }

        public override string MnemonicCommandName
        {
            get { return "ADB"; }
        }

        public override void InterpreterCode(CommandArg ca)
        {
            int cmdCode = 0;
            // An indirect result address or operand is checked first and overrides the type
            // checks. For example, a constant 1st operand with an indirect 2nd operand still gives
            // 235, while a direct constant with a direct register gives 232.
            if (Arg1.PlcArgModifier == PlcArg.PlcArgModifierEnum.IndirectAddress ||
                Arg2.PlcArgModifier == PlcArg.PlcArgModifierEnum.IndirectAddress ||
                fStringAddress.PlcArgModifier == PlcArg.PlcArgModifierEnum.IndirectAddress)
            {
                cmdCode = 235;
            }
            else if (Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.Constant &&
                Arg2.PlcArgType == PlcArg.PlcArgTypeEnum.Constant)
            {
                cmdCode = 231;
            }
            else if (Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.Constant &&
                Arg2.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
            {
                cmdCode = 232;
            }
            else if (Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.Register &&
                Arg2.PlcArgType == PlcArg.PlcArgTypeEnum.Constant)
            {
                cmdCode = 233;
            }
            else if (Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.Register &&
                Arg2.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
            {
                cmdCode = 234;
            }
            else
            {
                // Any type pairing not matched above gets the same code as the indirect case.
                cmdCode = 235;
            }

            CreateCode(ca, cmdCode);
        }
	}
}
