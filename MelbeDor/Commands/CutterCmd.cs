/*
 * Turns counter up and counter down instructions into interpreter code. Each picks an operation
 * code from how its set value is given, checking indirect addressing first and then whether it is
 * a constant or a register, and hands that code to CreateCode.
 */
namespace MelbeDor.Commands
{

	public class CtUpCmd : CounterCmd
	{
		public CtUpCmd(bool iTail, MelbeDor.PlcInterpreter.PlcArg addr, MelbeDor.PlcInterpreter.PlcArg sv, int nrLine) : base(iTail, addr, sv, nrLine)
		{
		}

		public override string MnemonicCommandName => "CTUP";

		public override void InterpreterCode(CommandArg ca)
		{
			// Stays 0 when the set value is direct but neither a constant nor a register, and that
			// 0 is what reaches CreateCode.
			int arA = 0;
			// Indirect addressing is tested before the type, so an indirect register yields 117,
			// not 116.
			if (setvalue.PlcArgModifier == MelbeDor.PlcInterpreter.PlcArg.PlcArgModifierEnum.IndirectAddress)
			{
				arA = 117;
			}
			else
			{
				switch (setvalue.PlcArgType)
				{
				default:
					break;
				case MelbeDor.PlcInterpreter.PlcArg.PlcArgTypeEnum.Constant:
					arA = 115;
					break;
				case MelbeDor.PlcInterpreter.PlcArg.PlcArgTypeEnum.Register:
					arA = 116;
					break;
				}
			}

			CreateCode(ca, arA);
		}
	}

	public class CtDnCmd : CounterCmd
	{
		public CtDnCmd(bool iTail, MelbeDor.PlcInterpreter.PlcArg addr, MelbeDor.PlcInterpreter.PlcArg sv, int nrLine) : base(iTail, addr, sv, nrLine)
		{
		}

		public override string MnemonicCommandName => "CTDN";

		public override void InterpreterCode(CommandArg ca)
		{
			int arA = 0;
			if (setvalue.PlcArgModifier == MelbeDor.PlcInterpreter.PlcArg.PlcArgModifierEnum.IndirectAddress)
			{
				arA = 120;
			}
			else
			{
				switch (setvalue.PlcArgType)
				{
				default:
					break;
				case MelbeDor.PlcInterpreter.PlcArg.PlcArgTypeEnum.Constant:
					arA = 118;
					break;
				case MelbeDor.PlcInterpreter.PlcArg.PlcArgTypeEnum.Register:
					arA = 119;
					break;
				}
			}

			CreateCode(ca, arA);
		}
	}
} // namespace MelbeDor.Commands 
