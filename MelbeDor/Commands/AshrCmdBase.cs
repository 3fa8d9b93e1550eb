/*
 * Defines the base for three-operand commands that encode a destination address plus two
 * arguments, and TpulseCmd, which emits the TPULSE opcode through it. The constructor resets the
 * inherited stack delta to zero and stores the second argument. CreateCode then writes each
 * operand's address, mask, type, modifier and offset into one CommandArg record.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
  public abstract class AshrCmdBase : CompareRelayBaseCommand, AndType
  {
    protected PlcArg fArg2;

    public AshrCmdBase(bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2, int nrLine) : base(iTail, addr, arg1, nrLine)
    {
      fDeltaSp = 0;
      fArg2 = arg2;
    }


    /// <summary>
    /// Declared without override, so it hides rather than replaces the inherited two-operand
    /// CreateCode; the subclasses call it directly.
    /// </summary>
    public void CreateCode(CommandArg ca, int code)
    {
      ca.Save(
        code, fStringAddress.BinaryCodedAddress, fStringAddress.Mask, 0, fStringAddress.PlcArgType, fStringAddress.PlcArgModifier, 
        fArg1.BinaryCodedAddress, fArg1.Mask, 0, fArg1.PlcArgType, fArg1.PlcArgModifier, fArg2.BinaryCodedAddress, fArg2.Mask, 0, 
        fArg2.PlcArgType, fArg2.PlcArgModifier, 0, fIsDifferentiated, fStringAddress.Offset, fArg1.Offset, fArg2.Offset, 0, 0, 0, 0, 0, 0, 
        PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0, 0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0, fTail);
    }
  }

  public class TpulseCmd : AshrCmdBase
  {
    public TpulseCmd(bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2, int nrLine) : base(iTail, addr, arg1, arg2, nrLine)
    {
      fDeltaSp = 0;
    }

    public override void InterpreterCode(CommandArg ca)
    {
      int code = TPULSE;
      CreateCode(ca, code);
    }

    public override string MnemonicCommandName
    {
      get { return "TPULSE"; }
    }
  }
}
