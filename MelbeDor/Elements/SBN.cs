/*
 * Ladder element whose single argument is labelled "Subroutine number". It emits one SBNCmd built
 * from its tail flag, name and line number, and enables only the last neighbour slot.
 */
using System;
using System.Collections.Generic;
using MelbeDor.PlcInterpreter;
using MelbeDor.Commands;
using System.Windows.Forms;

namespace MelbeDor.Elements
{
    public sealed class SBN : JmpBase
    {
        public SBN(LadderDiagramCtrl par): base(par)
        {
            // Replaces whatever argument labels the base constructor set, leaving exactly this
            // one.
            ArgumentNames.Clear();
            ArgumentNames.Add("Subroutine number");
            NeighBourEnabled = new bool[] { false, false, false, true };
        }

        protected override object CloneImpl(object clone)
        {
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new SBN(ParentDiagram);
            return base.CloneImpl(clone);
        }


        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> lst = new List<PlcCommand>();
                lst.Add(new SBNCmd(Tail.Value, fName, LineNumber));
                return lst;
            }
        }
    }
}
