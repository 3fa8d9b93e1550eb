/*
 * Ladder element that turns its result address and one operand into a BINCmd. The result must be a
 * register, while the operand may be a register or a constant.
 */
using System;
using System.Collections.Generic;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
    public sealed class BIN : InsertDrainF1A2
    {
        public BIN(LadderDiagramCtrl par)
            : base(par)
        {
            fName.TypeEnable.Register = true;
            // guiConstWord & Reg, guiOffset

            SV.TypeEnable.Register = true;
            SV.TypeEnable.Constant = true;

            ArgumentNames.Clear();
            ArgumentNames.Add("Address of result");
            ArgumentNames.Add("Operand");
        }

        /// <summary>
        /// Must be called with null; a new BIN on the same diagram is created here and filled by
        /// the base CloneImpl.
        /// </summary>
        protected override object CloneImpl(object clone)
        {
            if (clone != null)//#Debug
                throw new ApplicationException("clone != null");
            clone = new BIN(ParentDiagram);
            return base.CloneImpl(clone);
        }
        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> plcList = new List<PlcCommand>();
                plcList.Add(new BINCmd(this.Tail.Value, fName, SV, LineNumber));
                return plcList;
            }
        }
    }
}
