/*
 * Defines the MacW ladder element and the MacWCmd command it compiles into. The element's
 * constructor sets which operand kinds each of its three slots (SV, SV2, fName) accepts and names
 * three arguments. CommandList then turns the element into a single MacWCmd. That command receives
 * the tail value, the operands, the line number and RightHandDifu, keeps RightHandDifu as its
 * differentiated flag and emits NativeCode.MACW.
 */
namespace MelbeDor.Elements
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using CalraDor;
	using MelbeDor.Commands;



	public sealed class MacW : InsertDrainF1A3
	{
		public MacW(LadderDiagramCtrl par)
			: base(par)
		{
			SV.TypeEnable.Register = true;
			SV.TypeEnable.Constant = false;
			// SV accepts a double constant but not a plain constant, unlike SV2 and fName.
			SV.TypeEnable.DoubleConstant = true;
			SV.TypeEnable.RegisterAndOffset = true;
			SV.ModifierEnable.Indirect = true;

			SV2.TypeEnable.Register = true;
			SV2.TypeEnable.Constant = true;
			SV2.TypeEnable.RegisterAndOffset = true;
			SV2.ModifierEnable.Indirect = true;

			fName.TypeEnable.Register = true;
			fName.TypeEnable.RegisterAndOffset = true;
			fName.TypeEnable.Constant = true;
			fName.ModifierEnable.Indirect = true;

			ArgumentNames.Clear();
			ArgumentNames.Add("Number of macro variable");
			ArgumentNames.Add("Operand");
			ArgumentNames.Add("Channel");

			// With this set, RightHandDifu decides whether the generated MacWCmd is
			// differentiated.
			fHasDifferentiatedForm = true;
		}

		protected override object CloneImpl(object clone)
		{
			// Callers must pass null; the method builds the new MacW itself and hands it to the
			// base class to copy state into.
			if (clone != null)
				throw new System.ApplicationException("clone != null");
			clone = new MacW(ParentDiagram);
			return base.CloneImpl(clone);
		}

		public override List<PlcCommand> CommandList
		{
			get {
				List<PlcCommand> lst = new List<PlcCommand>();
				// fName becomes the command's address, with SV and SV2 as its two arguments.
				lst.Add(new MacWCmd(Tail.Value, fName, SV, SV2, LineNumber, RightHandDifu));
				return lst;
			}
		}

	}
		
}
namespace MelbeDor.Commands
{
	using System;
	using MelbeDor;
	using MelbeDor.Elements;
	using MelbeDor.PlcInterpreter;

	public class MacWCmd : AddTypeButNotRightHand, InsertDrainIfNoTailCmd
	{
		public MacWCmd(bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2, int nrLine, bool diff)
			: base(iTail, addr, arg1, arg2, nrLine)
		{
			fIsDifferentiated = diff;
			fDeltaSp = 0;
		}

		public override string MnemonicCommandName
		{
			get { return "MACW"; }
		}

		public override void InterpreterCode(CommandArg ca)
		{
			CreateCode(ca, NativeCode.MACW);
		}
		
	}

	
}
