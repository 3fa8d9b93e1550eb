/*
 * Base for commands that carry an address and a set value: it folds the block-combining lines that
 * follow into itself, shows the set value under its mnemonic, and writes both operands into one
 * code record.
 */
using MelbeDor.PlcInterpreter;
using MelbeDor.Undo;

namespace MelbeDor.Commands
{
	public abstract class CounterTypeCommands : RightFeetCmd
	{
		protected PlcArg setvalue;
		/// <summary>
		/// Set by the first OR LD that is absorbed, so any later OR LD is declined.
		/// </summary>
		private bool merged = false;

		public CounterTypeCommands(bool iTail, PlcArg addr, PlcArg sv, int nrLine)
			:
			base(iTail, addr, nrLine)
		{
			setvalue = sv;
		}

		/// <summary>
		/// Returning this absorbs the line and null declines it. Any number of AND LD lines are
		/// absorbed, but only one OR LD.
		/// </summary>
		public override PlcCommand Merge(PlcCommand newLine)
		{
			if (newLine.MnemonicCommandName == @"AND LD") return this;
			if ((newLine.MnemonicCommandName == @"OR LD")&&(!merged)) 
			{
				merged=true;
				return this;
			}
			return null;
		}

		public override string Mnemonic
		{
			get
			{
				return base.Mnemonic + "\r\n" + setvalue.SymbolicName;
			}
		}

		/// <summary>
		/// Only the first two operand slots are filled: the address, then the set value, each with
		/// its own offset. Every other slot is zero or None.
		/// </summary>
		public void CreateCode(CommandArg ca, int code)
		{
			ca.Save(
					   code,
					   fStringAddress.BinaryCodedAddress,
					   fStringAddress.Mask,
					   0,
					   fStringAddress.PlcArgType,
					   fStringAddress.PlcArgModifier,
					   setvalue.BinaryCodedAddress,
					   setvalue.Mask,
					   0,
					   setvalue.PlcArgType,
					   setvalue.PlcArgModifier,
					   0,
					   0,
					   0,
						PlcArg.PlcArgTypeEnum.None,
					   PlcArg.PlcArgModifierEnum.None,
					   0,
					   fIsDifferentiated,
					   fStringAddress.Offset,
					   setvalue.Offset,
					   0,
					   0,
					   0,
					   0,
					   0,
					   0,
					   0,
						PlcArg.PlcArgTypeEnum.None,
						PlcArg.PlcArgModifierEnum.None,
					   0,
					   0,
					   0,
					   0,
					   0,
						PlcArg.PlcArgTypeEnum.None,
					   PlcArg.PlcArgModifierEnum.None,
					   0,
					   0,
					   fTail);
		}
	}
}
