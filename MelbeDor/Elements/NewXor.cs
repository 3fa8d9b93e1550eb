/*
 * Defines the XOR ladder element, an internal class with a result address and two operands. Its
 * CommandList emits one NewXorCmd from fName, SV and SV2.
 */
using System;
using System.Collections.Generic;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
    class NewXor : InsertDrainF1A3
    {
        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> lst = new List<PlcCommand>();
                lst.Add(new NewXorCmd(Tail.Value, fName, SV, SV2, LineNumber));
                return lst;
            }
        }

        public NewXor(LadderDiagramCtrl par)
            : base(par)
        {
            // The result can be a register or a register plus offset.
            fName.TypeEnable.Register = true;
            fName.TypeEnable.RegisterAndOffset = true;
            // The 1st operand cannot be a constant while the 2nd can, so two constants can never
            // be combined.
            SV.TypeEnable.Constant = false;
            SV.TypeEnable.Register = true;
            SV.TypeEnable.RegisterAndOffset = true;
            SV2.TypeEnable.Constant = true;
            SV2.TypeEnable.Register = true;
            SV2.TypeEnable.RegisterAndOffset = true;

            ArgumentNames.Clear();
            ArgumentNames.Add("Address of result");
            ArgumentNames.Add("1st operand");
            ArgumentNames.Add("2nd operand");
        }

        protected override object CloneImpl(object clone)
        {
            // A non-null clone throws; otherwise a fresh NewXor is created and passed to the base.
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new NewXor(ParentDiagram);
            return base.CloneImpl(clone);
        }
    }
}
