/*
 * Command for MaxW that inherits add-type operand handling but is not a right-hand command; it
 * sets fDeltaSp to 0 and emits the MAXW opcode.
 */
using MelbeDor.Elements;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands {
  public class MaxWCmd : AddTypeButNotRightHand, InsertDrainIfNoTailCmd {
    public MaxWCmd(bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2, int nrLine) 
      : base(iTail, addr, arg1, arg2, nrLine) { fDeltaSp=0; }
    public override string MnemonicCommandName { get {return "MAXW";} }
    public override void InterpreterCode(CommandArg ca) { CreateCode(ca, MAXW); }
    }
  }
