/*
 * Ladder element that emits one FPCosCmd from its tail value, result address and operand. This
 * class sets only the argument labels; the allowed argument kinds are left as FloatValue sets
 * them.
 */
using System;
using System.Collections.Generic;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
    public sealed class FPCos : FloatValue
    {
        public FPCos(LadderDiagramCtrl par)
            : base(par)
        {
            ArgumentNames.Clear();
            ArgumentNames.Add("Address of result");
            ArgumentNames.Add("Operand");
        }

        /// <summary>
        /// Must be called with null; the fresh FPCos created here is passed to the base CloneImpl
        /// to be filled.
        /// </summary>
        protected override object CloneImpl(object clone)
        {
            if (clone != null)//#Debug
                throw new ApplicationException("clone != null");
            clone = new FPCos(ParentDiagram);
            return base.CloneImpl(clone);
        }
        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> plcList = new List<PlcCommand>();
                plcList.Add(new FPCosCmd(this.Tail.Value, this.fName, this.SV, LineNumber));
                return plcList;
            }
        }
    }
}
