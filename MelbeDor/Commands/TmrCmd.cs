/*
 * Command for the Tmr element, built on AshrCmdBase: it hands the timer address, set value and
 * time basis to the base, sets fDeltaSp to 0 and emits TOND.
 */
using MelbeDor.Elements;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands {
  public class TmrCmd : AshrCmdBase {
    public TmrCmd(bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2, int nrLine) 
      : base(iTail, addr, arg1, arg2, nrLine) { fDeltaSp=0; }
    public override void InterpreterCode(CommandArg ca) { int command = TOND; CreateCode(ca, command); }
    public override string MnemonicCommandName { get {return "TOND";} }
    }
  }
