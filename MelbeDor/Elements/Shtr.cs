/*
 * Defines the SHTR ladder element, which has one shift-register address and three left-side inputs
 * labelled CK, L/R and D. Its command list holds one ShtrCmd.
 */
using System;
using System.Collections.Generic;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
    public sealed class Shtr : AbstractFeet3
    {
        public Shtr(LadderDiagramCtrl par) : base(par)
        {
            fName.TypeEnable.RegisterAndOffset = true;

            ArgumentNames.Clear();
            ArgumentNames.Add("Address of Shift Reg");

            // The inherited foot labels are cleared first so that only these three remain.
            LeftFootName.Clear();
            LeftFootName.Add("CK");
            LeftFootName.Add("L/R");
            LeftFootName.Add("D");
        } 

        protected override object CloneImpl(object clone)
        {
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new Shtr(ParentDiagram);
            return base.CloneImpl(clone);
        }

        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> lst = new List<PlcCommand>();
                // Only the address is passed to the command; the foot inputs are not among its
                // arguments.
                lst.Add(new ShtrCmd(Tail.Value, fName, LineNumber));
                return lst;
            }
        }
    }
}
