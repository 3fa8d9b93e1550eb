/*
 * Ladder element for a floating-point sine whose two arguments are labelled result address and
 * operand; its command list is one FPSinCmd built from Tail, fName, SV and LineNumber.
 */
using System;
using System.Collections.Generic;
using MelbeDor.Undo;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
	public sealed class FPSin : FloatValue
	{
		public FPSin(LadderDiagramCtrl par)
			: base(par)
		{
			ArgumentNames.Clear();
			ArgumentNames.Add("Address of result");
			ArgumentNames.Add("Operand");
		}

		/// <summary>
		/// Expects null and creates the new FPSin itself before the base copies state into it.
		/// </summary>
		protected override object CloneImpl(object clone)
		{
			if (clone != null)
			{
				throw new System.ApplicationException("clone != null");
			}
			clone = new FPSin(this.ParentDiagram);
			return base.CloneImpl(clone);
		}

		public override System.Collections.Generic.List<MelbeDor.Commands.PlcCommand> CommandList 
		{ 
			get 
			{
				List<PlcCommand> retVal = new List<PlcCommand>();
				retVal.Add(new FPSinCmd(Tail.Value, fName, SV, LineNumber));
				return retVal;
			}
		}
	}
}
