using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
  /// <summary>Instruction JMP N: jumps forward to JME N while its condition is on.</summary>
  public class JmpCmd : OutTypeCommands
  {
    public JmpCmd(bool iTail, PlcArg addr, int nrLine, bool diff) : base(iTail, addr, nrLine)
    {
      fIsDifferentiated = diff;
    }

    public override string MnemonicCommandName => "JMP";

    public override int JumpNumber => fStringAddress.BinaryCodedAddress;

    public override void InterpreterCode(CommandArg ca)
    {
        ca.Save(JMP, fStringAddress.BinaryCodedAddress, 0, 0,
        fStringAddress.PlcArgType, fStringAddress.PlcArgModifier, 0,
        0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0,
        0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, fPairIndex, fIsDifferentiated,
        fStringAddress.Offset, 0, 0, 0, 0, 0,
        0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0, 0,
        0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0, fTail
        );
    }
  }
}
