/*
 * Ladder element for BCD conversion: the result address in fName must be a register, and the
 * operand in SV may be a register or a constant. The diagram's command list receives one BCDCmd
 * built from these two operands, the tail state and the line number.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Elements
{
    public sealed class BCD : InsertDrainF1A2
    {
        #region Constructor, destructor

        public BCD(LadderDiagramCtrl par)
            : base(par)
        {
            fName.TypeEnable.Register = true;

            SV.TypeEnable.Register = true;
            SV.TypeEnable.Constant = true;

            ArgumentNames.Clear();
            ArgumentNames.Add("Address of result"); // address
            ArgumentNames.Add("Operand");                         // PlcResult
        }

        protected override object CloneImpl(object clone)
        {
            // Cloning requires a null argument; a new BCD on the same diagram is created and
            // handed to base.CloneImpl to complete.
            if (clone != null) throw new System.ApplicationException("clone != null");

            clone = new BCD(ParentDiagram);
            return base.CloneImpl(clone);
        }

        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> commands = new List<PlcCommand>();
                commands.Add(new BCDCmd(
                    Tail.Value,
                    fName,
                    SV,
                    LineNumber
                    ));
                return commands;
            }
        }
        #endregion
    }
}
