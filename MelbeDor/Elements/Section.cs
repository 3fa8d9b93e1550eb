using System;
using System.Collections.Generic;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
    public sealed class Section : JmpBase
    {
        public Section(LadderDiagramCtrl par): base(par)
        {
            ArgumentNames.Clear();
            ArgumentNames.Add("Section number");
            NeighBourEnabled = new bool[] { false, false, false, true };
        }

        protected override object CloneImpl(object clone)
        {
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new Section(ParentDiagram);
            return base.CloneImpl(clone);
        }


        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> lst = new List<PlcCommand>();
                lst.Add(new SectionCmd(Tail.Value, fName, LineNumber));
                return lst;
            }
        }
    }
}
