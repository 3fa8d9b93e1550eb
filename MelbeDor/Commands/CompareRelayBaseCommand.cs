/*
 * Extends the single-address command with a first argument and a stack delta of one. Its
 * CreateCode fills the address and first-argument slots of the CommandArg record and leaves the
 * second-argument slot as zero and None.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
  public class CompareRelayBaseCommand : ThreeByteCommand
  {
    protected PlcArg fArg1;

    public CompareRelayBaseCommand(bool iTail, PlcArg addr, PlcArg arg1, int nrLine) : base(iTail, addr, nrLine)
    {
      // AshrCmdBase sets this back to zero after this constructor runs.
      fDeltaSp = 1;
      fArg1 = arg1;
    }

    public override void CreateCode(CommandArg ca, int code)
    {
      ca.Save(
        code, fStringAddress.BinaryCodedAddress, fStringAddress.Mask, 0, fStringAddress.PlcArgType, fStringAddress.PlcArgModifier, 
        fArg1.BinaryCodedAddress, fArg1.Mask, 0, fArg1.PlcArgType, fArg1.PlcArgModifier, 0, 0, 0, PlcArg.PlcArgTypeEnum.None, 
        PlcArg.PlcArgModifierEnum.None, 0, fIsDifferentiated, fStringAddress.Offset, fArg1.Offset, 0, 0, 0, 0, 0, 0, 0, PlcArg.PlcArgTypeEnum.None,
        PlcArg.PlcArgModifierEnum.None, 0, 0, 0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0, fTail);
    }
  }
}
