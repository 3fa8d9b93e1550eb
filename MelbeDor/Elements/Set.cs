/*
 * Defines the SET coil element on a FlipFlop base. It accepts a bit taken from a register with the
 * direct modifier, and emits one SetCmd.
 */
using System;
using System.Collections.Generic;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
    public sealed class Set : FlipFlop
    {
        public Set(LadderDiagramCtrl par) : base(par)
        {
            fName.TypeEnable.BitFromRegister = true;
            fName.ModifierEnable.Direct = true;
            // Of the four neighbour connections, only the fourth stays enabled.
            NeighBourEnabled = new bool[] { false, false, false, true };
        }
        protected override object CloneImpl(object clone)
        {
            // A non-null clone throws; otherwise a new Set is created here and passed to the base.
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new Set(ParentDiagram);
            return base.CloneImpl(clone);
        }

		public override List<PlcCommand> CommandList
		{
			get
            {
                List<PlcCommand> lst = new List<PlcCommand>();
                lst.Add(new SetCmd(Tail.Value, fName, this.LineNumber));
                return lst;
            }
		}
	}
}
