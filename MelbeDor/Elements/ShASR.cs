/*
 * Ladder element for an arithmetic right shift with a result address and an operand. It allows a
 * differentiated form and compiles to one ShASRCmd that carries RightHandDifu as its
 * differentiated flag.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MelbeDor.Commands;
using System;
using MelbeDor.PlcInterpreter;
using NCTlib;

namespace MelbeDor.Elements
{
    public sealed class ShASR : ShiftBase
    {
        public ShASR(LadderDiagramCtrl par) : base(par)
        {
            ArgumentNames.Clear();
            ArgumentNames.Add("Address of result");
            ArgumentNames.Add("Operand");
            fHasDifferentiatedForm = true;
        }


        /// <summary>
        /// Callers must pass null; a new ShASR on the same diagram is created and filled by the
        /// base class.
        /// </summary>
        protected override object CloneImpl(object clone)
        {
            if (clone != null)
                throw(new ApplicationException("clone != null"));
            clone = new ShASR(ParentDiagram);

            return base.CloneImpl(clone);
        }

        public override List<PlcCommand> CommandList
        {
            get
            {
                var cmds = new List<PlcCommand>();

                cmds.Add(new ShASRCmd(Tail.Value, fName, arg1, LineNumber, RightHandDifu));

                return cmds;
            }
        }
    }
}
