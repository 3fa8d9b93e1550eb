/*
 * Declares the ladder-diagram function block FPDeg, which takes two arguments: a result address
 * and an operand. Cloning creates a fresh FPDeg on the same diagram and passes it to the base
 * class to copy the state. CommandList turns the block into a single FPDegCmd for the PLC
 * interpreter.
 */
using System;
using System.Collections.Generic;

using NCTlib;

using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Elements
{
	/// <summary>
	/// Funktionsblock FPDeg
	/// </summary>
	public sealed class FPDeg : InsertDrainF1A2
	{
		#region construct / clone
		public FPDeg(LadderDiagramCtrl par)
			: base(par)
		{
			// Replaces any argument labels the base constructor set, so exactly these two labels
			// remain, in this order.
			ArgumentNames.Clear();
			ArgumentNames.Add("Address of result");
			ArgumentNames.Add("Operand");
		}
		protected override object CloneImpl(object clone)
		{
			// Only the outermost CloneImpl may create the object, so a non-null clone from a
			// subclass is rejected.
			if (clone != null) throw new ApplicationException("clone != null");
			clone = new FPDeg(ParentDiagram);
			return base.CloneImpl(clone);
		}
		#endregion
		#region Interpreter-Code
		public override List<PlcCommand> CommandList
		{
			get
			{
				List<PlcCommand> ret = new List<PlcCommand>();
				// Tail.Value, fName, SV and the line number are read at the moment the list is
				// built, so each call reflects the block's current settings.
				ret.Add(new FPDegCmd(Tail.Value, fName, SV, LineNumber));
				return ret;
			}
		}
		#endregion
	}//class
}//NameSpace
