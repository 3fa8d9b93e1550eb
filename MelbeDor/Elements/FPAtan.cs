using System;
using System.Collections.Generic;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
    public sealed class FPAtan : FloatValue
    {
        public FPAtan(LadderDiagramCtrl par) : base(par)
        {
            ArgumentNames.Clear();
            ArgumentNames.Add("Address of result");
            ArgumentNames.Add("Operand");
        } 

        protected override object CloneImpl(object clone)
        {
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new FPAtan(ParentDiagram);
            return base.CloneImpl(clone);
        }

        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> lst = new List<PlcCommand>();
                lst.Add(new FPAtanCmd(Tail.Value, fName, SV, LineNumber));
                return lst;
            }
        }
    }
}
