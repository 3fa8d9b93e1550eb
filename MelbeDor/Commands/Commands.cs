/*
 * Turns instruction-list commands into numeric interpreter codes by passing a code and argument
 * slots to CommandArg.Save. Operand commands choose their code from the operand's type and
 * modifier in blocks of ten. Bit gives base+1 to base+4 for None, DirectQuery, Difu and Difd,
 * Register gives base+5 to base+8, and any other case, including BitAndOffset, keeps base+9. The
 * bases are 0 for LD, 10 for LD NOT and 20 for OOR, and LD has a separate Auto case.
 * OneByteCommand covers commands without operands, such as OR LD with code 101. LD and LD NOT can
 * fold a following AND LD or OR LD into one command through Merge.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
	public abstract class OneByteCommand : PlcCommand
	{
		public OneByteCommand(int nrLine)
			: base(nrLine)
		{
			// Every one-byte command starts with fDeltaSp of -1; subclass constructors may
			// overwrite it after this runs.
			fDeltaSp = -1;
		}

		public override string Mnemonic
		{
			get
			{
				return this.MnemonicCommandName + " ";
			}
		}

		/// <summary>
		/// Only code and fIsDifferentiated carry information; every argument slot is zeroed, with
		/// type and modifier set to None.
		/// </summary>
		public void CreateCode(CommandArg ca, int code)
		{
			ca.Save(
				code, 
				0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None,
				0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None,
				0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None,
				0, this.fIsDifferentiated, 0, 0, 0,
				0, 0, 0,
				0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None,
				0,
				0,
				0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None,
				0,
				0, false);
		}
	}

	public class LdCmd : ThreeByteCommand
	{
		public LdCmd(PlcInterpreter.PlcArg addr, int nrLine)
			: base(true, addr, nrLine)
		{
			fDeltaSp = 1;
			fTail = true;
		}

		public override void InterpreterCode(CommandArg ca)
		{
			// This value is kept when the modifier matches no case or the operand is neither Bit
			// nor Register.
			int code = 9;

			// Auto operands bypass CreateCode: code 10 carries AutoArg in the second slot, and the
			// differentiation flag is passed as false.
			if (fStringAddress.IsType(PlcArg.PlcArgTypeEnum.Auto))
			{
				ca.Save(10, fStringAddress.AutoArg, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None,
					0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None,
					0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None,
					0, false, 0, 0, 0,
					0, 0, 0,
					0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None,
					0,
					0,
					0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None,
					0,
					0, false);
				return;
			}
			else if (fStringAddress.IsType(PlcArg.PlcArgTypeEnum.BitAndOffset))
			{
				code = 9;
			}
			else
			{
				// Example: a Register operand with modifier Difu selects code 7.
				switch (fStringAddress.PlcArgModifier)
				{
					case PlcArg.PlcArgModifierEnum.None:
						if (fStringAddress.IsType(PlcArg.PlcArgTypeEnum.Bit))
						{
							code = 1;
						}
						else if (fStringAddress.IsType(PlcArg.PlcArgTypeEnum.Register))
						{
							code = 5;
						}
						break;
					case PlcArg.PlcArgModifierEnum.DirectQuery:
						if (fStringAddress.IsType(PlcArg.PlcArgTypeEnum.Bit))
						{
							code = 2;
						}
						else if (fStringAddress.IsType(PlcArg.PlcArgTypeEnum.Register))
						{
							code = 6;
						}
						break;
					case PlcArg.PlcArgModifierEnum.Difu:
						if (fStringAddress.IsType(PlcArg.PlcArgTypeEnum.Bit))
						{
							code = 3;
						}
						else if (fStringAddress.IsType(PlcArg.PlcArgTypeEnum.Register))
						{
							code = 7;
						}
						break;
					case PlcArg.PlcArgModifierEnum.Difd:
						if (fStringAddress.IsType(PlcArg.PlcArgTypeEnum.Bit))
						{
							code = 4;
						}
						else if (fStringAddress.IsType(PlcArg.PlcArgTypeEnum.Register))
						{
							code = 8;
						}
						break;
				}
			}
			CreateCode(ca, code);
		}
		public override string MnemonicCommandName
		{
			get
			{
				return "LD";
			}
		}
		/// <summary>
		/// Returns the replacement command, built from this LD's address and the following
		/// command's line number. For example, LD followed by AND LD becomes one AND on the AND
		/// LD's line. Null means no merge.
		/// </summary>
		public override PlcCommand Merge(PlcCommand newLine)
		{
			if (newLine.MnemonicCommandName == "AND LD")
			{
				return new AndCmd(StringAddress, newLine.LineNumber);
			}
			else if (newLine.MnemonicCommandName == "OR LD")
			{
				return new OrCmd(StringAddress, newLine.LineNumber);
			}
			return null;
		}
	}
	
	public class LdNotCmd : ThreeByteCommand
	{
		public LdNotCmd(PlcInterpreter.PlcArg addr, int nrLine)
			: base(true, addr, nrLine)
		{
			fDeltaSp = 1;
			fTail = true;
		}

		public override string MnemonicCommandName
		{
			get
			{
				return "LD NOT";
			}
		}
		/// <summary>
		/// Same layout as LD shifted by 10 (Bit with DirectQuery gives 12), with no separate Auto
		/// case, so such operands go through the modifier switch.
		/// </summary>
		public override void InterpreterCode(CommandArg ca)
		{
			int code = 19;
			if (fStringAddress.IsType(PlcArg.PlcArgTypeEnum.BitAndOffset))
			{
				code = 19;
			}
			else
			{
				switch (fStringAddress.PlcArgModifier)
				{
					case PlcArg.PlcArgModifierEnum.None:
						if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Bit)
						{
							code = 11;
						}
						else if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
						{
							code = 15;
						}
						break;
					case PlcArg.PlcArgModifierEnum.DirectQuery:
						if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Bit)
						{
							code = 12;
						}
						else if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
						{
							code = 16;
						}
						break;
					case PlcArg.PlcArgModifierEnum.Difu:
						if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Bit)
						{
							code = 13;
						}
						else if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
						{
							code = 17;
						}
						break;
					case PlcArg.PlcArgModifierEnum.Difd:
						if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Bit)
						{
							code = 14;
						}
						else if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
						{
							code = 18;
						}
						break;
				}
			}
			CreateCode(ca, code);
		}

		/// <summary>
		/// Inverted counterpart of LdCmd.Merge, producing AND NOT or OR NOT commands with this
		/// command's address.
		/// </summary>
		public override PlcCommand Merge(PlcCommand newLine)
		{
			if (newLine.MnemonicCommandName == "AND LD")
			{
				return new AndNotCmd(StringAddress, newLine.LineNumber);
			}
			else if (newLine.MnemonicCommandName == "OR LD")
			{
				return new OrNotCmd(StringAddress, newLine.LineNumber);
			}
			return null;
		}
	}

	public class OrCmd : ThreeByteCommand
	{
		/// <summary>
		/// Sets fTail but leaves fDeltaSp at whatever the base constructor set.
		/// </summary>
		public OrCmd(PlcInterpreter.PlcArg addr, int nrLine)
			: base(true, addr, nrLine)
		{
			fTail = true;
		}

		public override string MnemonicCommandName
		{
			get
			{
				return "OOR";
			}
		}
		/// <summary>
		/// Codes 21 to 29, laid out like LD's codes shifted by 20.
		/// </summary>
		public override void InterpreterCode(CommandArg ca)
		{
			int code = 29;
			if (fStringAddress.IsType(PlcArg.PlcArgTypeEnum.BitAndOffset))
			{
				code = 29;
			}
			else
			{
				switch (fStringAddress.PlcArgModifier)
				{
					case PlcArg.PlcArgModifierEnum.None:
						if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Bit)
						{
							code = 21;
						}
						else if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
						{
							code = 25;
						}
						break;
					case PlcArg.PlcArgModifierEnum.DirectQuery:
						if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Bit)
						{
							code = 22;
						}
						else if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
						{
							code = 26;
						}
						break;
					case PlcArg.PlcArgModifierEnum.Difu:
						if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Bit)
						{
							code = 23;
						}
						else if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
						{
							code = 27;
						}
						break;
					case PlcArg.PlcArgModifierEnum.Difd:
						if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Bit)
						{
							code = 24;
						}
						else if (fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
						{
							code = 28;
						}
						break;
				}
			}
			CreateCode(ca, code);
		}

	}
	
	public class OrLdCmd : OneByteCommand
	{
		public OrLdCmd(int nrLine)
			: base(nrLine)
		{
		}

		public override string MnemonicCommandName
		{
			get
			{
				return "OR LD";
			}
		}
		public override void InterpreterCode(CommandArg ca)
		{
			CreateCode(ca, 101);
		}
	}
}
