/*
 * Command for the macro-variable element, listed as MACR. It records the differentiated flag,
 * zeroes fDeltaSp and always writes the MACR interpreter code.
 */
namespace MelbeDor.Commands
{
    using PlcInterpreter;

    public class MacRCmd : AddTypeButNotRightHand, InsertDrainIfNoTailCmd
    {
        public MacRCmd(bool iTail, PlcArg addr,
          PlcArg arg1, PlcArg arg2,
          int nrLine, bool diff)
          : base(iTail, addr, arg1, arg2, nrLine)
        {
			fIsDifferentiated = diff;
			fDeltaSp = 0;
		}

		public override string MnemonicCommandName
		{
			get {return "MACR";}
		}

		public override void InterpreterCode(CommandArg ca)
		{
			CreateCode(ca, MACR);
		}
   }
}
