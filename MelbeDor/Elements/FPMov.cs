/*
 * Floating-point move ladder element. It extends FloatingPointFunction, lets both arguments use
 * register-plus-offset addressing, labels them as the result address and the operand, and supplies
 * one FPMovCmd built from the tail flag, both arguments and the line number.
 */
using System;
using System.Collections.Generic;
using MelbeDor;
using MelbeDor.PlcInterpreter;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
    public sealed class FPMov : FloatingPointFunction
    {
        public FPMov(LadderDiagramCtrl par)
            : base(par)
        {
            fName.TypeEnable.RegisterAndOffset = true;
            SV.TypeEnable.RegisterAndOffset = true;
            ArgumentNames.Clear();
            ArgumentNames.Add("Address of result");
            ArgumentNames.Add("Operand");
        }

        protected override object CloneImpl(object clone)
        {
            // The caller must pass null. A fresh FPMov on the same diagram is then handed to
            // base.CloneImpl.
            if (clone != null) throw new ApplicationException("clone != null");
            clone = new FPMov(ParentDiagram);
            return base.CloneImpl(clone);
        }
        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> result = new List<PlcCommand>();
                // A new one-command list is built on every access.
                result.Add((PlcCommand)(new FPMovCmd(Tail.Value, fName, SV, LineNumber)));
                return result;
            }
        }
    }
}
