/*
 * Floating-point "less than or equal" compare relay. In the editor it shows as active when the
 * first argument is at most the second. It compiles to a single FlleCmd. The constructor keeps the
 * address a register (plain or with offset, with no double constant) and lets the data be a
 * register or a double constant.
 */
using System;
using System.Collections.Generic;
using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;
using General;

namespace MelbeDor.Elements
{
    class Flle : CompareRelayBase
    {
        public override bool Active
        {
            get
            {
                double arg1;
                double arg2;
                // When the two values cannot be read as doubles, the relay reports inactive rather
                // than comparing.
                if (!this.ActiveArgumentsDouble(out arg1, out arg2))
                {
                    return false;
                }
                // Equal values count as active; for example, 2.5 and 2.5 give true, and 3.0
                // against 2.5 gives false.
                return arg1 <= arg2;
            }
        }

        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> cmdList = new List<PlcCommand>();

                cmdList.Add(new FlleCmd(Tail.Value, fName, SV, LineNumber));

                return cmdList;
            }
        }

        public Flle(LadderDiagramCtrl par)
            : base(par)
        {
            fName.TypeEnable.Register = true;
            fName.TypeEnable.DoubleConstant = false;
            fName.TypeEnable.RegisterAndOffset = true;

            SV.TypeEnable.Register = true;
            SV.TypeEnable.DoubleConstant = true;
            SV.TypeEnable.RegisterAndOffset = true;

            ArgumentNames.Clear();
            ArgumentNames.Add("Address of value");
            ArgumentNames.Add("Data");
        }

        protected override object CloneImpl(object clone)
        {
            // The clone must arrive null and a non-null one throws. This class creates the
            // instance, and base.CloneImpl then fills it.
            if (clone != null)
            {
                throw new System.ApplicationException("clone != null");
            }
            clone = new Flle(ParentDiagram);
            return base.CloneImpl(clone);
        }
    }
}
