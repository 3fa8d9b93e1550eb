/*
 * Holds the address operand and tail flag shared by every command derived here, and gives the
 * default encoding: only the address slot is filled, and all argument slots are zero or None.
 * Mnemonic joins the subclass's MnemonicCommandName with the address's symbolic name, separated by
 * a space.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
  public abstract class ThreeByteCommand : PlcCommand
  {
    protected bool fTail = false;
    public override bool Tail
    {
      get { return fTail; }
    }

    /// <summary>
    /// The constructor overwrites this default PlcArg with the caller's address.
    /// </summary>
    protected PlcArg fStringAddress = new PlcArg();
    public ThreeByteCommand(bool iTail, PlcArg addr, int nrLine) : base(nrLine)
    {
      fStringAddress = addr;
      fTail = iTail;
    }

    public virtual void CreateCode(CommandArg ca, int code)
    {
      ca.Save(
        code, fStringAddress.BinaryCodedAddress, fStringAddress.Mask, 0, fStringAddress.PlcArgType, fStringAddress.PlcArgModifier, 
        0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None,
        0, fIsDifferentiated, fStringAddress.Offset, 0, 0, 0, 0, 0,
        0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0, 0, 0, 0, PlcArg.PlcArgTypeEnum.None,
        PlcArg.PlcArgModifierEnum.None, 0, 0, fTail);
    }

    protected PlcArg StringAddress
    {
      get { return fStringAddress; }
    }

    protected uint Mask
    {
      get { return fStringAddress.Mask; }
    }

    public override string Mnemonic
    {
      get { return MnemonicCommandName + " " + StringAddress.SymbolicName; }
    }

  }
}
