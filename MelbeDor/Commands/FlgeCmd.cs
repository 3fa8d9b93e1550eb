using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands {
  public class FlgeCmd : FloatingCompareRelayBaseCommand {
    public FlgeCmd(bool iTail, PlcArg addr, PlcArg arg1, int nrLine) 
      : base(iTail, addr, arg1, nrLine) { fDeltaSp=1; }
    public override void InterpreterCode(CommandArg ca) { int command = FLGE; CreateCode(ca, command); }
    public override string MnemonicCommandName { get {return "FLGE";} }
    }
  }
