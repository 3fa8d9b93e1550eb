/*
 * Ladder diagram element whose name argument is limited to bit-from-register types with the direct
 * modifier. Each read of CommandList builds a new list holding one ResetCmd for that name, the
 * tail value and the line number.
 */
using System;
using System.Collections.Generic;
using MelbeDor.PlcInterpreter;  // code compile
using MelbeDor.Commands;    // code compile

namespace MelbeDor.Elements
{
    public sealed class Reset : FlipFlop
    {
        public Reset(LadderDiagramCtrl par)
            : base(par)
        {
            fName.TypeEnable.BitFromRegister = true;
            fName.ModifierEnable.Direct = true;

            NeighBourEnabled = new bool[] { false, false, false, true };
        }

        protected override object CloneImpl(object clone)
        {
            // CloneImpl must be entered with null; it creates the new Reset itself and hands it to
            // the base implementation to complete.
            if (clone != null)
            {
                throw new ApplicationException("clone != null");
            }
            clone = new Reset(ParentDiagram);
            return base.CloneImpl(clone);
        }

        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> cmds = new List<PlcCommand>();

                ResetCmd rc = new ResetCmd(Tail.Value, fName, LineNumber);
                cmds.Add(rc);

                return cmds;
            }
        }
    }
}
