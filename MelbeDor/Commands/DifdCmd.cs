/*
 * Picks the interpreter opcode for a DIFD command from the modifier of its address and passes it
 * to the inherited CreateCode. Construction and merging come from OutTypeCommands.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
  {
  /// <summary>xx DIFD xx M51</summary>
  public class DifdCmd : OutTypeCommands
    {
    /// <summary>constructor</summary>
    /// <param name="iTail">etc.</param>
    public DifdCmd(bool iTail, PlcArg addr, int nrLine)
      : base(iTail, addr, nrLine)
      {
      } // DifdCmd
    /// <summary>↑</summary>
    public override string MnemonicCommandName { get { return "DIFD"; } }
    /// <summary>I.5</summary>
    public override void InterpreterCode(CommandArg ca)
      {
      int commandCode = 0; // ERROR
      // A plain address gives 0x5b and a DirectQuery address gives 0x5c. Any other modifier
      // matches no case and leaves 0.
      switch (fStringAddress.PlcArgModifier)
        {
        case PlcArg.PlcArgModifierEnum.None:
          commandCode = 0x5b;
          break;
        case PlcArg.PlcArgModifierEnum.DirectQuery:
          commandCode = 0x5c;
          break;
        } // switch
      CreateCode(ca, commandCode);
      } // InterpreterCode
    } // class DifdCmd
  }
