/*
 * Command for the FSHR shift. The constructor passes the value and count arguments to
 * MovTypeCommands and records whether it is differentiated; InterpreterCode always writes the FSHR
 * code.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
  public sealed class FshrCmd : MovTypeCommands
  {
    public FshrCmd(bool iTail, PlcArg addr, PlcArg arg1,
                   int nrLine, bool diff)
                   : base(iTail, addr, arg1, nrLine)
    {
        fIsDifferentiated = diff;
    }

    public override string MnemonicCommandName
    {
        get
        {
            return "FSHR";
        }
    }

    public override void InterpreterCode(CommandArg ca)
    {
        CreateCode(ca, FSHR);
    }
  }
}
