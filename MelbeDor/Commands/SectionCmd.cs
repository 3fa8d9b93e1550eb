using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    /// <summary>Instruction SEC N: marks the start of section N of the program.</summary>
    public class SectionCmd : OutTypeCommands
    {
        public SectionCmd(bool iTail, PlcArg addr, int nrLine)
            : base(iTail, addr, nrLine)
        {
            fDeltaSp = 0;
        }

        public override string MnemonicCommandName
        {
            get
            {
                return "SEC";
            }
        }

        public override void InterpreterCode(CommandArg ca)
        {
            ca.Save(SEC, fStringAddress.BinaryCodedAddress, 0, 0, fStringAddress.PlcArgType, fStringAddress.PlcArgModifier,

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
