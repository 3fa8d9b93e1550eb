/*
 * Defines the add-type command base that is not a right-hand command, and the divide command built
 * on it. DivideCmd picks one DVB opcode from the kinds of its operands and result address, then
 * passes it to CreateCode.
 */
using MelbeDor.Elements;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands {
  /// <summary>
  /// Its constructor already sets fDeltaSp to 0, so subclasses that set it again repeat the same
  /// value.
  /// </summary>
  public class AddTypeButNotRightHand : AddTypeCommands {
    public AddTypeButNotRightHand(bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2, int nrLine) : base(iTail, addr, arg1, arg2, nrLine) { fDeltaSp=0; }
    public override bool IsRightHandCommand { get { return false; } } 
    }
  public class DivideCmd : AddTypeButNotRightHand , InsertDrainIfNoTailCmd {
    public DivideCmd(bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2, int nrLine, bool iIsDifferentiated) : base(iTail, addr, arg1, arg2, nrLine) {
      fIsDifferentiated = iIsDifferentiated;
      fDeltaSp=0; 
      }
    public override string MnemonicCommandName { get {return "DVB";} }
    /// <summary>
    /// Checks run in order. Any indirect argument, including the result address, forces DVB_OTHER
    /// before the type checks. Otherwise each constant/register pair gets its own opcode: for
    /// example, Arg1 register with Arg2 constant gives DVB_NON_REG_CON. Every other type pair falls
    /// back to DVB_OTHER.
    /// </summary>
    public override void InterpreterCode(CommandArg ca) { 
      int command=0;
      if(Arg1.PlcArgModifier == PlcArg.PlcArgModifierEnum.IndirectAddress
        || Arg2.PlcArgModifier == PlcArg.PlcArgModifierEnum.IndirectAddress
         || fStringAddress.PlcArgModifier == PlcArg.PlcArgModifierEnum.IndirectAddress){
        command=DVB_OTHER;
        }
      else if(Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.Constant 
                && Arg2.PlcArgType == PlcArg.PlcArgTypeEnum.Constant) {
        command=DVB_NON_CON_CON;
        }
      else if(Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.Constant 
              && Arg2.PlcArgType == PlcArg.PlcArgTypeEnum.Register) {
       command=DVB_NON_CON_REG;
        }
      else if(Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.Register 
              && Arg2.PlcArgType == PlcArg.PlcArgTypeEnum.Constant) {
        command=DVB_NON_REG_CON;
        }
      else if(Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.Register 
              && Arg2.PlcArgType == PlcArg.PlcArgTypeEnum.Register) {
        command=DVB_NON_REG_REG;
        }
      else {
        command=DVB_OTHER;
        }
      
      CreateCode(ca, command); 
      }
    }
  }
