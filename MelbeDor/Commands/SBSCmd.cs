/*
 * Defines the SBS output command, which records whether it is differentiated and an optional pair
 * index. It emits one interpreter record through CommandArg.Save, built from fStringAddress, whose
 * binary-coded address also serves as the jump number.
 */
namespace MelbeDor.Commands
{
  public class SBSCmd : OutTypeCommands
  {
    public SBSCmd(bool iTail, MelbeDor.PlcInterpreter.PlcArg addr, int nrLine, bool diff) : base(iTail, addr, nrLine) 
    {
      fIsDifferentiated = diff;
    }

    /// <summary>
    /// Stays -1 until SetPairIndex is called, and Save receives that value as it is.
    /// </summary>
    int fPairIndex = -1;
    public override void SetPairIndex(int w)
    {
      fPairIndex = w;
    }
    public override string MnemonicCommandName => "SBS";

    public override int JumpNumber  => fStringAddress.BinaryCodedAddress; 

    public override void InterpreterCode(CommandArg ca)
    {      
        // Only the fStringAddress fields, fPairIndex, fIsDifferentiated and fTail carry data;
        // every other operand slot is passed as zero or None.
        ca.Save(SBS, fStringAddress.BinaryCodedAddress, 0, 0,
        fStringAddress.PlcArgType, fStringAddress.PlcArgModifier, 0,
        0, 0, MelbeDor.PlcInterpreter.PlcArg.PlcArgTypeEnum.None, MelbeDor.PlcInterpreter.PlcArg.PlcArgModifierEnum.None, 0,
        0, 0, MelbeDor.PlcInterpreter.PlcArg.PlcArgTypeEnum.None, MelbeDor.PlcInterpreter.PlcArg.PlcArgModifierEnum.None, fPairIndex, fIsDifferentiated, 
        fStringAddress.Offset, 0, 0, 0, 0, 0,
        0, 0, 0, MelbeDor.PlcInterpreter.PlcArg.PlcArgTypeEnum.None, MelbeDor.PlcInterpreter.PlcArg.PlcArgModifierEnum.None, 0, 0, 0, 
        0, 0, MelbeDor.PlcInterpreter.PlcArg.PlcArgTypeEnum.None, MelbeDor.PlcInterpreter.PlcArg.PlcArgModifierEnum.None, 0, 0, fTail
        );

    }
  }
} // namespace MelbeDor.Commands 
