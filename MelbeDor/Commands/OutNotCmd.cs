/*
 * Produces interpreter code for a negated output, choosing the operation code from the address
 * form.
 */
namespace MelbeDor.Commands
{
  public class OutNotCmd : OutTypeCommands
  {
    public OutNotCmd(MelbeDor.PlcInterpreter.PlcArg addr, int nrLine) : base(false, addr, nrLine) { }

    public override void InterpreterCode(CommandArg ca)
    {
      int code = 0;
      // Bit-and-offset is tested first, so such an address gets 73 whatever its modifier. Any
      // modifier other than None or DirectQuery leaves the code at 0.
      if (fStringAddress.IsType(MelbeDor.PlcInterpreter.PlcArg.PlcArgTypeEnum.BitAndOffset))
        code = 73;
      else
        switch (fStringAddress.PlcArgModifier)
        {
          default:
          break;
          case MelbeDor.PlcInterpreter.PlcArg.PlcArgModifierEnum.None:
            code = 71;
            break;
          case MelbeDor.PlcInterpreter.PlcArg.PlcArgModifierEnum.DirectQuery:
            code = 72;
          break;
        }
        CreateCode(ca, code);
    }

    public override string MnemonicCommandName { get { return "OUT NOT"; } }
  }
} // namespace MelbeDor.Commands 
