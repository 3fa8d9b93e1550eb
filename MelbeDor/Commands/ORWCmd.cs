/*
 * Defines the ORW command, which picks an interpreter code variant from the kinds of its operands
 * and passes it to CreateCode.
 */
using MelbeDor.PlcInterpreter;
using MelbeDor.Elements;

namespace MelbeDor.Commands
{
	public sealed class ORWCmd : AddTypeCommands
	{
		public ORWCmd(bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2, int nrLine, bool diff)
			: base(iTail, addr, arg1, arg2, nrLine)
		{
			fIsDifferentiated = diff;
		}
		public override string MnemonicCommandName
		{
			get { return "ORW"; }
		}
		public override void InterpreterCode(CommandArg ca)
		{
			int idx = 0;
			// Indirect addressing on either operand or on the result forces ORW_OTHER. Otherwise
			// each constant/register pairing gets its own index, for example a register first and
			// a constant second selects ORW_NON_REG_CON. Any other kind, such as
			// register-plus-offset, falls to ORW_OTHER.
			if (Arg1.PlcArgModifier == PlcArg.PlcArgModifierEnum.IndirectAddress ||
				Arg2.PlcArgModifier == PlcArg.PlcArgModifierEnum.IndirectAddress ||
				fStringAddress.PlcArgModifier == PlcArg.PlcArgModifierEnum.IndirectAddress)
				idx = ORW_OTHER;
			else if (Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.Constant &&
				Arg2.PlcArgType == PlcArg.PlcArgTypeEnum.Constant)
				idx = ORW_NON_CON_CON;
			else if (Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.Constant &&
				Arg2.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
				idx = ORW_NON_CON_REG;
			else if (Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.Register &&
				Arg2.PlcArgType == PlcArg.PlcArgTypeEnum.Constant)
				idx = ORW_NON_REG_CON;
			else if (Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.Register &&
				Arg2.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
				idx = ORW_NON_REG_REG;
			else
				idx = ORW_OTHER;
			CreateCode(ca, idx);
		}
	}
}
