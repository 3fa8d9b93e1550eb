/*
 * Defines the ladder Add element, a box with a result address, two operands and a differentiated
 * form. Its CommandList turns the element into a single AddCmd.
 */
using System;
using System.Collections.Generic;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
    public sealed class Add : InsertDrainF1A3
    {
        public Add(LadderDiagramCtrl par) : base (par)
        {
            fHasDifferentiatedForm = true;
            // On top of the inherited type flags, all three arguments also accept
            // register-plus-offset addresses.
            fName.TypeEnable.RegisterAndOffset = true;
            SV.TypeEnable.RegisterAndOffset = true;
            SV2.TypeEnable.RegisterAndOffset = true;

       
            // Replaces the inherited labels so that they line up with fName, SV and SV2 in that
            // order.
            ArgumentNames.Clear();
            ArgumentNames.Add("Address of result");
            ArgumentNames.Add("1st operand");
            ArgumentNames.Add("2nd operand");
        }

        protected override object CloneImpl(object clone)
        {
            // The clone must be built here: a non-null argument throws, and a fresh Add is handed
            // to the base.
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new Add(ParentDiagram);
            return base.CloneImpl(clone);
        }

        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> lst = new List<PlcCommand>();
                // RightHandDifu becomes AddCmd's diff flag and selects the differentiated form.
                lst.Add(new AddCmd(Tail.Value, fName, SV, SV2, LineNumber, RightHandDifu));
                return lst;
            }
        }
    }
}
