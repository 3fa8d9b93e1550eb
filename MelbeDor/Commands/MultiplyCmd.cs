/*
 * Command for the Multiply element that holds a result address, two operands and a differentiated
 * flag, and picks its spec byte from the operands' kinds before calling CreateCode.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public class MultiplyCmd : AddTypeButNotRightHand, InsertDrainIfNoTailCmd
    {
        public MultiplyCmd(
            bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2, int nrLine,
            bool diff)
            : base(iTail, addr, arg1, arg2, nrLine)
        {
            // diff is the element's RightHandDifu, so the form chosen on the element's right-hand
            // side is carried into the command.
            fIsDifferentiated = diff;
            fDeltaSp = 0;
        }

        public override string MnemonicCommandName
        {
            get { return "MLB"; }
        }


        public override void InterpreterCode(CommandArg ca)
        {
            // The four constant/register pairings map in order to 251, 252, 253 and 254; for
            // example, a constant Arg1 with a register Arg2 gives 252. Any other pairing, such as
            // one with RegisterAndOffset, gets 255.
            int SpecByte;
            // Indirect addressing on either operand or on fStringAddress is tested before any type
            // check and always selects 255.
            if (Arg1.PlcArgModifier == PlcArg.PlcArgModifierEnum.IndirectAddress ||
                Arg2.PlcArgModifier == PlcArg.PlcArgModifierEnum.IndirectAddress ||
                fStringAddress.PlcArgModifier == PlcArg.PlcArgModifierEnum.IndirectAddress)
                SpecByte = 255;
            else if (
                     Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.Constant &&
                     Arg2.PlcArgType == PlcArg.PlcArgTypeEnum.Constant
                    )
                SpecByte = 251;
            else if (
                        Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.Constant &&
                        Arg2.PlcArgType == PlcArg.PlcArgTypeEnum.Register
                    )
                SpecByte = 252;
            else if (
                        Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.Register &&
                        Arg2.PlcArgType == PlcArg.PlcArgTypeEnum.Constant
                    )
                SpecByte = 253;
            else if (
                        Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.Register &&
                        Arg2.PlcArgType == PlcArg.PlcArgTypeEnum.Register
                    )
                SpecByte = 254;
            else
                SpecByte = 255;

            CreateCode(ca, SpecByte);
        }
    }
}
