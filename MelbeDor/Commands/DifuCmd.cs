/*
 * Picks the interpreter opcode for a DIFU command from the modifier of its address and passes it
 * to the inherited CreateCode. Construction and merging come from OutTypeCommands.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
  {
  /// <summary>07 44 07 M44</summary>
  public class DifuCmd : OutTypeCommands
    {
    /// <summary>constructor</summary>
    /// <param name="iTail">etc.</param>
    public DifuCmd(bool iTail, PlcArg addr, int nrLine)
      : base(iTail, addr, nrLine)
      {
      } // DifuCmd
    /// <summary>↑</summary>
    public override string MnemonicCommandName { get { return "DIFU"; } }
    /// <summary>I.5</summary>
    public override void InterpreterCode(CommandArg ca)
      {
      int commandCode = 0; // ERROR
      // A plain address gives 0x51 and a DirectQuery address gives 0x52. Any other modifier
      // matches no case and leaves 0.
      switch (fStringAddress.PlcArgModifier)
        {
        case PlcArg.PlcArgModifierEnum.None:
          commandCode = 0x51;
          break;
        case PlcArg.PlcArgModifierEnum.DirectQuery:
          commandCode = 0x52;
          break;
        } // switch
      CreateCode(ca, commandCode);
      } // InterpreterCode
    } // class DifuCmd
  }
