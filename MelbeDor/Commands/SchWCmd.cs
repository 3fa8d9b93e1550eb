/*
 * Command for SchW: a non-right-hand add-type command that sets fDeltaSp to 0, implements
 * InsertDrainIfNoTailCmd and emits the SCHW opcode through CreateCode.
 */
using MelbeDor.Elements;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands {
  public class SchWCmd : AddTypeButNotRightHand, InsertDrainIfNoTailCmd {
    public SchWCmd(bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2, int nrLine) 
      : base(iTail, addr, arg1, arg2, nrLine) { fDeltaSp=0; }
    public override string MnemonicCommandName { get {return "SCHW";} }
    public override void InterpreterCode(CommandArg ca) { CreateCode(ca, SCHW); }
    }
  }
