/*
 * Ladder element that compares fName, the first operand, with arg1. fName accepts a register or a
 * register with an offset, and arg1 additionally accepts a constant. CommandList emits one
 * CompareCmd, which picks its opcode from arg1's kind.
 */
using System;
using System.Collections.Generic;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
    public sealed class Compare : OneArgBase
    {
        public Compare(LadderDiagramCtrl par)
            : base(par)
        {
            this.arg1.TypeEnable.Constant = true;
            this.arg1.TypeEnable.Register = true;

            this.fName.TypeEnable.Register = true;
            this.fName.TypeEnable.RegisterAndOffset = true;
            this.arg1.TypeEnable.RegisterAndOffset = true;

            ArgumentNames.Clear();
            ArgumentNames.Add("1st operand");
            ArgumentNames.Add("2nd operand");
        }

        /// <summary>
        /// Must be called with null; a new Compare is built on the same diagram and then filled by
        /// the base CloneImpl.
        /// </summary>
        protected override object CloneImpl(object clone)
        {
            if (clone != null)//#Debug
                throw new ApplicationException("clone != null");
            clone = new Compare(ParentDiagram);
            return base.CloneImpl(clone);
        }
        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> plcList = new List<PlcCommand>();
                plcList.Add(new CompareCmd(this.Tail.Value, this.fName, this.arg1, LineNumber));
                return plcList;
            }
        }
    }
}
