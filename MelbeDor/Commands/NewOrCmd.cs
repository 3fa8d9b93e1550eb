using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
	/// <summary>
	/// Команда OR
	/// </summary>
	public class NewOrCmd : AshrCmdBase, InsertDrainIfNoTailCmd
	{
    public NewOrCmd(bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2, int nrLine)
      : base(iTail, addr, arg1, arg2, nrLine)
    {
      fDeltaSp = 0;
    }

    /// <summary>
    /// Генерирует код интерпретатора для команды
    /// </summary>
    public override void InterpreterCode(CommandArg ca)
    {
      var arg1 = NEWOR;
      CreateCode(ca, arg1);
    }

    public override string MnemonicCommandName => "OR";
  }
}
