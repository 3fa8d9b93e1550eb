using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands {
  public class FlltCmd : FloatingCompareRelayBaseCommand {
    public FlltCmd(bool iTail, PlcArg addr, PlcArg arg1, int nrLine) 
      : base(iTail, addr, arg1, nrLine) { fDeltaSp=1; }
    public override void InterpreterCode(CommandArg ca) { int command = FLLT; CreateCode(ca, command); }
    public override string MnemonicCommandName { get {return "FLLT";} }
    }
  }
