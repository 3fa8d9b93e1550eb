/*
 * Defines the RET instruction, which takes one address and no other operands. InterpreterCode
 * writes it as a single record through CommandArg.Save.
 */
using MelbeDor.PlcInterpreter;
using MelbeDor.Commands;

using NCTlib;

namespace MelbeDor.Commands
{
	public class RETCmd : OutTypeCommands
	{
		/// <summary>Instruction RET (RET) N</summary>
		public RETCmd(bool iTail,
			PlcArg addr,
			int nrLine
			)
			: base(iTail,
			addr,
			nrLine
			)
					{
		}
			public override string MnemonicCommandName
			{
					get
					{
					return "RET";
					}
			}
					public override void InterpreterCode(CommandArg ca)
					{
							// Only the first operand slot is filled, from fStringAddress's binary
							// address, type, modifier and offset, together with fIsDifferentiated
							// and fTail. Every other slot is passed as None or zero.
							ca.Save(RET, fStringAddress.BinaryCodedAddress, 0, 0,
								fStringAddress.PlcArgType, fStringAddress.PlcArgModifier, 0, 0, 0,
								PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0, 0,
								PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0,
								fIsDifferentiated, fStringAddress.Offset, 0, 0, 0, 0, 0,
                                0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0, 0, 0, 0,
                                PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0, fTail);
					}
	}
}
