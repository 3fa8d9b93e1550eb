/*
 * Defines the MOV command. It passes seven fixed numeric values to the inherited
 * MovInterpreterCode and is marked InsertDrainIfNoTailCmd, so the compiler adds a drain edge after
 * it when it has no tail.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public sealed class MovCmd :
        MovTypeButNotRightHandCmd, InsertDrainIfNoTailCmd
    {
        public MovCmd(bool iTail, PlcArg addr, PlcArg arg1, int nrLine, bool diff)
			: base(iTail, addr, arg1, nrLine)
		{
			this.fIsDifferentiated = diff;
			this.fDeltaSp = 0;
		}
		public override string MnemonicCommandName
		{
			get { return "MOV"; }
		}
		public override void InterpreterCode(CommandArg ca)
		{
			MovInterpreterCode(ca,
				134,
				131,
				139,
				138,
				136,
				133,
				132);
		}
	}
}
