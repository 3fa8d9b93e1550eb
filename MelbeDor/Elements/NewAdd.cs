/*
 * Ladder element for addition whose CommandList always yields a single NewAddCmd. That command is
 * built from the tail state, the result address fName, the operands SV and SV2, and the line
 * number. The constructor sets which argument kinds the editor accepts and replaces the inherited
 * argument labels with three of its own.
 */
using System;
using System.Collections.Generic;
using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Elements
{
    class NewAdd : InsertDrainF1A3
    {
        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> cmdList = new List<PlcCommand>();

                cmdList.Add(new NewAddCmd(Tail.Value, fName, SV, SV2, LineNumber));

                return cmdList;
            }
        }

        public NewAdd(LadderDiagramCtrl par)
            : base(par)
        {
            fName.TypeEnable.Register = true;
            fName.TypeEnable.RegisterAndOffset = true;

            // The first operand explicitly rejects constants, while the second operand below
            // accepts them as well as registers.
            SV.TypeEnable.Constant = false;
            SV.TypeEnable.Register = true;
            SV.TypeEnable.RegisterAndOffset = true;

            SV2.TypeEnable.Constant = true;
            SV2.TypeEnable.Register = true;
            SV2.TypeEnable.RegisterAndOffset = true;

            // The labels are cleared first so that only these three remain, in the order result,
            // first operand, second operand.
            ArgumentNames.Clear();
            ArgumentNames.Add("Address of result");
            ArgumentNames.Add("1st operand");
            ArgumentNames.Add("2nd operand");
        }

        protected override object CloneImpl(object clone)
        {
            // The clone must arrive null and a non-null one throws. This class creates the
            // instance, and base.CloneImpl then fills it.
            if (clone != null)
            {
                throw new System.ApplicationException("clone != null");
            }
            clone = new NewAdd(ParentDiagram);
            return base.CloneImpl(clone);
        }
    }
}
