/*
 * Declares the ladder-diagram block RET on top of JmpBase, with one unused argument slot. Only the
 * fourth neighbour connection is enabled. Cloning follows the same pattern as the other blocks,
 * and the block compiles to a single RETCmd.
 */
using System;
using System.Collections.Generic;

using NCTlib;

using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;


namespace MelbeDor.Elements
{
	/// <summary>
	/// Funktionsblock RET
	/// </summary>
	public sealed class RET : JmpBase
		{
			#region construct / clone
		public RET(LadderDiagramCtrl par)
			: base(par)
			{
				ArgumentNames.Clear();
				ArgumentNames.Add("Not used");
				// Of the four neighbour flags, only the last one is enabled, which limits which
				// adjacent cells can connect to this block.
				NeighBourEnabled = new bool[4] { false, false, false, true };
			}
			protected override object CloneImpl(object clone)
			{
				// A non-null clone means a derived class already created the object; only this
				// level may create it.
				if (clone != null) throw new ApplicationException("clone != null");
				clone = new RET(ParentDiagram);
				return base.CloneImpl(clone);
		}
		#endregion
		#region Interpreter-Code
		public override List<PlcCommand> CommandList
		{
			get
			{
				List<PlcCommand> ret = new List<PlcCommand>();
						// No argument value is passed, which matches the single "Not used"
						// argument label.
						ret.Add(new RETCmd(Tail.Value, fName, LineNumber));
				return ret;
			}
		}
		#endregion
	}
}
