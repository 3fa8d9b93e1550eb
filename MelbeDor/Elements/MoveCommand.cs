/*
 * Ladder element that issues a move command to an axis with four operands: axis address, command
 * code, speed and distance. The constructor limits which operand kinds each one accepts. When the
 * diagram asks for its command list, the operands are packed into a single MoveCommandCmd together
 * with the tail state and line number. Cloning follows the base CloneImpl pattern.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelbeDor.Commands;

#endregion

namespace MelbeDor.Elements
{
    public sealed class MoveCommand : MessageBase
    {
        #region Constructor, destructor

        protected override object CloneImpl(object clone)
        {
            // Callers must pass null; this override creates the new instance on the same diagram
            // and base.CloneImpl completes it.
            if (clone != null) throw new System.ApplicationException("clone != null");

            clone = new MoveCommand(ParentDiagram);
            return base.CloneImpl(clone);
        }
        #endregion

        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> commands = new List<PlcCommand>();
                commands.Add(new MoveCommandCmd(
                    Tail.Value,
                    fName,
                    SV, SV2, SV3,
                    LineNumber
                    ));
                return commands;
            }
        }

        public MoveCommand(LadderDiagramCtrl par)
            : base(par)
        {
            // fName and SV accept single constants, registers and register-plus-offset but not
            // double constants, while SV2 and SV3 accept double constants but not single ones.
            fName.TypeEnable.Constant = true;
            fName.TypeEnable.DoubleConstant = false;
            fName.TypeEnable.Register = true;
            fName.TypeEnable.RegisterAndOffset = true;

            SV.TypeEnable.Constant = true;
            SV.TypeEnable.DoubleConstant = false;
            SV.TypeEnable.Register = true;
            SV.TypeEnable.RegisterAndOffset = true;

            SV2.TypeEnable.Constant = false;
            SV2.TypeEnable.DoubleConstant = true;
            SV2.TypeEnable.Register = true;
            SV2.TypeEnable.RegisterAndOffset = true;

            SV3.TypeEnable.Constant = false;
            SV3.TypeEnable.DoubleConstant = true;
            SV3.TypeEnable.Register = true;
            SV3.TypeEnable.RegisterAndOffset = true;

            NeighBourEnabled = new bool[] { false, true, false, true };

            // The labels follow the operand order used in CommandList: fName, SV, SV2, SV3.
            ArgumentNames.Clear();
            ArgumentNames.Add("Axis Address"); // address
            ArgumentNames.Add("Command Code");
            ArgumentNames.Add("Speed");
            ArgumentNames.Add("Distance");
        }
    }
}
