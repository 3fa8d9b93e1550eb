/*
 * Defines the bitwise OR element. It allows register-plus-offset addressing for the result and
 * both operands and offers a differentiated form. It compiles to one ORWCmd that carries the tail
 * flag and RightHandDifu.
 */
using System;
using System.Collections.Generic;

namespace MelbeDor.Elements
{
	public sealed class ORW : IntegerAddBase
	{
		public ORW(LadderDiagramCtrl par):base(par)
		{
			fName.TypeEnable.RegisterAndOffset = true;
			arg1.TypeEnable.RegisterAndOffset = true;
			arg2.TypeEnable.RegisterAndOffset = true;
			this.ArgumentNames.Clear();
			this.ArgumentNames.Add("Address of result");
			this.ArgumentNames.Add("1st operand");
			this.ArgumentNames.Add("2nd operand");
			this.fHasDifferentiatedForm = true;
		}
		#region IElement Members

        protected override object CloneImpl(object clone)
		{
			// Only a fresh instance is accepted, because the clone is always created here as an
			// ORW.
			if (clone != null)
				throw new ApplicationException("clone != null");
			clone = new ORW(ParentDiagram);
			return base.CloneImpl(clone);
		}

		public override System.Collections.Generic.List<Commands.PlcCommand> CommandList
		{
			get
			{
				List<MelbeDor.Commands.PlcCommand> res = new List<MelbeDor.Commands.PlcCommand>();
				res.Add((MelbeDor.Commands.PlcCommand)new MelbeDor.Commands.ORWCmd(Tail.Value, fName, arg1, arg2, LineNumber, RightHandDifu));
				return res;
			}
		}
		#endregion
	}
}
