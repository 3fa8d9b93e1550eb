/*
 * Ladder element that emits one RotCmd from five arguments: the position to go to, the current
 * position, the goal position, and starting and ending values. The first three accept a register
 * or a register with an offset. The last two accept a constant or a register but no offset. Its
 * five left feet are relabelled, and it is marked as having a differentiated form.
 */
using System;
using System.Collections.Generic;
using MelbeDor;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
    public sealed class Rot : Feet5Arg5
    {
        public Rot(LadderDiagramCtrl par)
            : base(par)
        {
            fName.TypeEnable.Register = true;
            fName.TypeEnable.RegisterAndOffset = true;

            SV.TypeEnable.Register = true;
            SV.TypeEnable.RegisterAndOffset = true;

            SV2.TypeEnable.Register = true;
            SV2.TypeEnable.RegisterAndOffset = true;

            SV3.TypeEnable.Constant = true;
            SV3.TypeEnable.Register = true;

            SV4.TypeEnable.Constant = true;
            SV4.TypeEnable.Register = true;

            // Five left-foot labels replace whatever the base provided; their order is the order
            // in which they are shown.
            LeftFootName.Clear();
            LeftFootName.Add("EN");
            LeftFootName.Add("BID");
            LeftFootName.Add("DIR");
            LeftFootName.Add("INC");
            LeftFootName.Add("PRE");
            ArgumentNames.Clear();
            ArgumentNames.Add("Position to Go");
            ArgumentNames.Add("Current Position");
            ArgumentNames.Add("Goal Position");
            ArgumentNames.Add("Starting Value");
            ArgumentNames.Add("Ending Value");
            // theElementIsConvertibleInDifferentiated
            fHasDifferentiatedForm = true;
        }

        /// <summary>
        /// Must be called with null; a new Rot on the same diagram is created and the base
        /// CloneImpl copies the arguments into it.
        /// </summary>
        protected override object CloneImpl(object clone)
        {
            if (clone != null)//#Debug
                throw new ApplicationException("clone != null");
            clone = new Rot(ParentDiagram);
            return base.CloneImpl(clone);
        }
        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> plcList = new List<PlcCommand>();
                plcList.Add(new RotCmd(this.Tail.Value, fName, SV, SV2, SV3, SV4, LineNumber));
                return plcList;
            }
        }
    }
}
