/*
 * Defines the TIM ladder element from a timer address, a set value and a time basis. The
 * constructor sets every type flag explicitly, and CommandList emits one NewTimerCmd.
 */
using System;
using System.Collections.Generic;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
    public sealed class NewTimer : AddBase
    {
        public NewTimer(LadderDiagramCtrl par) : base(par)
        {
            // The timer address must be a register form, so constants are switched off here
            // whatever the base allows.
            fName.TypeEnable.Constant = false;
            fName.TypeEnable.Register = true;
            fName.TypeEnable.RegisterAndOffset = true;

            // The set value and the time basis may each be a constant, a register or a register
            // plus offset.
            arg1.TypeEnable.Constant = true;
            arg1.TypeEnable.Register = true;
            arg1.TypeEnable.RegisterAndOffset = true;

            arg2.TypeEnable.Constant = true;
            arg2.TypeEnable.Register = true;
            arg2.TypeEnable.RegisterAndOffset = true;

            ArgumentNames.Clear();
            ArgumentNames.Add("Address of Timer");
            ArgumentNames.Add("Set value");
            ArgumentNames.Add("Time Basis");
        }

        protected override object CloneImpl(object clone)
        {
            // A non-null clone throws; otherwise a new NewTimer is built here and passed to the
            // base.
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new NewTimer(ParentDiagram);
            return base.CloneImpl(clone);
        }

        public override List<PlcCommand> CommandList
        {
            get 
            {
                List<PlcCommand> lst = new List<PlcCommand>();
                lst.Add(new NewTimerCmd(Tail.Value, fName, arg1, arg2, LineNumber));
                return lst;
            }
        }

    }
}
