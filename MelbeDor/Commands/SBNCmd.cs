/*
 * Emits the SBN instruction for an element whose address gives its number. InterpreterCode writes
 * the SBN code with the address's binary-coded value, type, modifier and offset, plus the
 * differentiated flag and the tail flag, and JumpNumber exposes that same binary-coded value.
 */
using MelbeDor.PlcInterpreter;


namespace MelbeDor.Commands
{
    public class SBNCmd : OutTypeCommands
    {
        public SBNCmd(bool iTail, PlcArg addr, int nrLine)
            : base(iTail, addr, nrLine)
        {
            fDeltaSp = 0;
        }

        public override string MnemonicCommandName
        {
            get
            {
                return "SBN";
            }
        }

        /// <summary>
        /// JumpNumber and the first operand written by InterpreterCode both come from
        /// BinaryCodedAddress, so they always agree.
        /// </summary>
        public override int JumpNumber
        {
            get
            {
                return fStringAddress.BinaryCodedAddress;
            }
        }

        public override void InterpreterCode(CommandArg ca)
        {
            ca.Save(SBN, fStringAddress.BinaryCodedAddress, 0, 0, fStringAddress.PlcArgType, fStringAddress.PlcArgModifier,

            0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None,

            0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None,

            0, fIsDifferentiated, fStringAddress.Offset, 0, 0,

            0, 0, 0, 0, 0,

            0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0,

            0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None,

            0, 0, fTail);
        }
    }
}
