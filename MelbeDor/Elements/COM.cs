/*
 * Defines the COM ladder element, which has a result address and one operand that both also accept
 * register-plus-offset addresses. CommandList emits one COMCmd with fName as the result and arg1
 * as the operand.
 */
using System;
using System.Collections.Generic;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
    public sealed class COM : ShiftBase
    {
        public COM(LadderDiagramCtrl par) : base(par)
        {
            fName.TypeEnable.RegisterAndOffset = true;
            arg1.TypeEnable.RegisterAndOffset = true;
            ArgumentNames.Clear();
            ArgumentNames.Add("Address of result");
            ArgumentNames.Add("Operand");
        }

        protected override object CloneImpl(object clone)
        {
            // A non-null clone is rejected, and a new COM is created here and passed to the base.
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new COM(ParentDiagram);
            return base.CloneImpl(clone);
        }

        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> lst = new List<PlcCommand>();
                lst.Add(new COMCmd(Tail.Value, fName, arg1, LineNumber));
                return lst;
            }
        }
    }
}
