/*
 * Floating-point division command shown as /F. It passes the address and both operands to its
 * base, zeroes fDeltaSp and always writes the FDIV code.
 */
namespace MelbeDor.Commands
{
    using PlcInterpreter;

    public class FPDivideCmd : AddTypeButNotRightHand, InsertDrainIfNoTailCmd
    {
        public FPDivideCmd(bool iTail, PlcArg addr,
          PlcArg arg1, PlcArg arg2,
          int nrLine)
          : base(iTail, addr, arg1, arg2, nrLine)
        {
			fDeltaSp = 0;
		}

		public override string MnemonicCommandName
		{
			get {return "/F";}
		}

		public override void InterpreterCode(CommandArg ca)
		{
			CreateCode(ca, FDIV);
		}
   }
}
