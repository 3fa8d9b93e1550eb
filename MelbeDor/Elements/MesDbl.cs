/*
 * Output-type element that compiles to one MesDblCmd carrying only its address and line number.
 * Its constructor lets the address be a register and sets its own neighbour flags.
 */
using System;
using System.Collections.Generic;

using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;


namespace MelbeDor.Elements
{
    public sealed class MesDbl : Outs
    {
        protected override object CloneImpl(object clone)
        {
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new MesDbl(ParentDiagram);
            return base.CloneImpl(clone);
        }

        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> c = new List<PlcCommand>();
                c.Add(new MesDblCmd(Tail.Value, fName, LineNumber));
                return c;
            }
        }
        public MesDbl(LadderDiagramCtrl par)
            : base(par)
        {
            // Of the four neighbour flags, only the last is enabled; Scp enables the second and
            // the fourth.
            NeighBourEnabled = new bool[4] { false, false, false, true };
            fName.TypeEnable.Register = true;
        }
        
    }
}
