/*
 * Emits the CMPX opcode through the inherited CreateCode, keeping the name argument, both operands
 * and the differentiated flag that the Cmpx element passes in.
 */
using MelbeDor.Elements;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands {
  public class CmpxCmd : AddTypeCommands {
    public CmpxCmd(bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2, int nrLine, bool iIsDifferentiated) 
      : base(iTail, addr, arg1, arg2, nrLine) { fIsDifferentiated = iIsDifferentiated; }
    public override string MnemonicCommandName { get {return "CMPX";} }
    public override void InterpreterCode(CommandArg ca) { CreateCode(ca, CMPX); }
    }
  }
