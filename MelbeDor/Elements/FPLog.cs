/*
 * A ladder element whose CommandList yields one FPLogCmd, built from its Tail value, fName as the
 * result address, SV as the operand and its line number. The constructor replaces the inherited
 * argument labels with these two.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;

using MelbeDor.PlcInterpreter;
using MelbeDor.Commands;


namespace MelbeDor.Elements
{
    public sealed class FPLog : FloatValue
    {
        public FPLog(LadderDiagramCtrl par)
            : base(par)
        {
            ArgumentNames.Clear();
            ArgumentNames.Add("Address of result");
            ArgumentNames.Add("Operand");
        }

        protected override object CloneImpl(object clone)
        {
            // CloneImpl must be entered with null here. It creates the new FPLog itself and lets
            // the base copy the state into it.
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new FPLog(ParentDiagram);
            return base.CloneImpl(clone);
        }

        public override List<MelbeDor.Commands.PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> list = new List<PlcCommand>();
                list.Add(new FPLogCmd(Tail.Value, fName, SV, LineNumber));
                return list;
            }
        }
    }
}
