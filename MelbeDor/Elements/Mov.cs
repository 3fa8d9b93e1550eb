/*
 * Defines the MOV element, which copies an operand into a result address. The operand in SV
 * accepts a register, a constant, register-plus-offset or indirect; the result accepts only
 * register-based forms. It compiles to one MovCmd that carries the tail flag and RightHandDifu.
 */
using System;
using System.Collections.Generic;
using MelbeDor.PlcInterpreter;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
    public sealed class Mov : InsertDrainF1A2
	{
		public Mov(LadderDiagramCtrl par)
			: base(par)
		{
			SV.TypeEnable.Register = true;
			SV.TypeEnable.Constant = true;
			SV.TypeEnable.RegisterAndOffset = true;
			SV.ModifierEnable.Indirect = true;
			fName.TypeEnable.Register = true;
			fName.TypeEnable.RegisterAndOffset = true;
			fName.ModifierEnable.Indirect = true;
			fHasDifferentiatedForm = true;
			ArgumentNames.Clear();
			ArgumentNames.Add("Address of result");
			ArgumentNames.Add("Operand");
		}

        protected override object CloneImpl(object clone)
		{
			if (clone != null)
				throw new ApplicationException("clone != null");
			clone = new Mov(ParentDiagram);
			return base.CloneImpl(clone);
		}
		#region IElement Members

		public override List<PlcCommand> CommandList
		{
			get
			{
				List<MelbeDor.Commands.PlcCommand> res = new List<MelbeDor.Commands.PlcCommand>();
				// RightHandDifu decides whether the command is built in its differentiated form.
				res.Add((MelbeDor.Commands.PlcCommand)new MovCmd(this.Tail.Value, fName, SV, LineNumber, RightHandDifu));
				return res;
			}
        }
		#endregion
	}
}
