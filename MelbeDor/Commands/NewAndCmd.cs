/*
 * Command emitted for the AND element. It reuses the argument handling of AshrCmdBase but always
 * writes the NEWAND interpreter code under the mnemonic AND.
 */
namespace MelbeDor.Commands
{
    using PlcInterpreter;

    public class NewAndCmd : AshrCmdBase, InsertDrainIfNoTailCmd
    {
        public NewAndCmd(bool iTail, PlcArg addr,
          PlcArg arg1, PlcArg arg2,
          int nrLine)
          : base(iTail, addr, arg1, arg2, nrLine)
        {
			fDeltaSp			= 0;
		}

      	public override void InterpreterCode(CommandArg ca)
		{
			int code = NEWAND;
			CreateCode(ca, code);
		}
        public override string MnemonicCommandName
        {
            get
            {
                return "AND";
            }
        }
   }
}
