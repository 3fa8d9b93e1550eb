using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands {
  public class FlneCmd : FloatingCompareRelayBaseCommand {
    public FlneCmd(bool iTail, PlcArg addr, PlcArg arg1, int nrLine) 
      : base(iTail, addr, arg1, nrLine) { fDeltaSp=1; }
    public override void InterpreterCode(CommandArg ca) { int command = FLNE; CreateCode(ca, command); }
    public override string MnemonicCommandName { get {return "FLNE";} }
    }
  }
