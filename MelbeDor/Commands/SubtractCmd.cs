/*
 * Subtraction command, mnemonic SBB, whose interpreter code depends on the kinds of its arguments.
 */
namespace MelbeDor.Commands
{
    using PlcInterpreter;

    public class SubtractCmd : AddTypeButNotRightHand, InsertDrainIfNoTailCmd
    {
        public SubtractCmd(bool iTail, PlcArg addr,
          PlcArg arg1, PlcArg arg2,
          int nrLine, bool diff)
          : base(iTail, addr, arg1, arg2, nrLine)
        {
			fIsDifferentiated = diff;
			fDeltaSp = 0;
		}

		public override string MnemonicCommandName
		{
			get {return "SBB";}
		}

		public override void InterpreterCode(CommandArg ca)
		{
			int code;
			// Any indirect address among the operands or the result gives 245. Otherwise the two
			// operand kinds decide: constant-constant gives 241, constant-register 242,
			// register-constant 243 and register-register 244. Any other mix, such as a register
			// with offset, falls back to 245. For example, a register minus the constant 5 gives
			// 243.
			if (Arg1.PlcArgModifier == PlcArg.PlcArgModifierEnum.IndirectAddress
				|| Arg2.PlcArgModifier == PlcArg.PlcArgModifierEnum.IndirectAddress
				|| fStringAddress.PlcArgModifier == PlcArg.PlcArgModifierEnum.IndirectAddress)
				code = 245;
			else if (Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.Constant
				&& Arg2.PlcArgType == PlcArg.PlcArgTypeEnum.Constant)
				code = 241;
			else if (Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.Constant
				&& Arg2.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
				code = 242;
			else if (Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.Register
				&& Arg2.PlcArgType == PlcArg.PlcArgTypeEnum.Constant)
				code = 243;
			else if (Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.Register
				&& Arg2.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
				code = 244;
			else
				code = 245;
			CreateCode(ca, code);
		}
   }
}
