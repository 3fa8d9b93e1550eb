using System.Linq;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
  {
  /// <summary>superclass for all 0b0000 0000 Fx commands</summary>
  abstract public class OutTypeCommands : ThreeByteCommand
    {
    /// <summary>constructor</summary>
    /// <param name="iTail">etc.</param>
    public OutTypeCommands(bool iTail, PlcArg addr, int nrLine)
      : base(iTail, addr, nrLine)
      {
      fDeltaSp = -1;
      } // OutTypeCommands
    /// <summary>These commands may be called from right hand elements.</summary>
    public override bool IsRightHandCommand { get { return true; } }
    /// <summary>↑</summary>
    /// <remarks>Always one-element lists.</remarks>
    public override PlcCommand Merge(PlcCommand newLine)
      {
      if (newLine.MnemonicCommandName == "AND LD")
        return this;
      else
        return null;
      } // Merge
    } // class OutTypeCommands

  /// <summary>END command</summary>
  public class ENDCmd : OutTypeCommands
    {
    /// <summary>cons</summary>
    public ENDCmd(bool iTail, PlcArg addr, int nrLine)
      : base(iTail, addr, nrLine)
      {
      fDeltaSp = 0;
      } // ENDCmd
    /// <summary>↑</summary>
    public override string MnemonicCommandName { get { return "END"; } }
    /// <summary>I.9f</summary>
    public override void InterpreterCode(CommandArg ca)
      {
      ca.Save(0, 0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, fIsDifferentiated, 0, 0, 0, 0, 0, 0, 0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0, 0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0, fTail);
      } // InterpreterCode
    } // class ENDCmd
  }
