/*
 * Defines the TAN ladder element on a FloatValue base, relabelling its arguments as a result
 * address and one operand. CommandList emits one FPTanCmd built from fName and SV.
 */
using System;
using System.Collections.Generic;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
    public sealed class FPTan : FloatValue
    {
        public FPTan(LadderDiagramCtrl par) : base(par)
        {
            ArgumentNames.Clear();
            ArgumentNames.Add("Address of result");
            ArgumentNames.Add("Operand");
        } 

        protected override object CloneImpl(object clone)
        {
            // A caller-supplied clone throws; otherwise a new FPTan is created here and passed to
            // the base.
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new FPTan(ParentDiagram);
            return base.CloneImpl(clone);
        }

        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> lst = new List<PlcCommand>();
                lst.Add(new FPTanCmd(Tail.Value, fName, SV, LineNumber));
                return lst;
            }
        }
    }
}
