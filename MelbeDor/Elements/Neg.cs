/*
 * Ladder element for negation with two arguments: a result address and an operand. It always shows
 * as active and compiles to a single NegCmd carrying the tail flag, both arguments and its line
 * number.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MelbeDor.Commands;


namespace MelbeDor.Elements
{
    class Neg : InsertDrainF1A2
    {
        public override bool Active
        {
            get
            {
                return true;
            }

        }

        public Neg(LadderDiagramCtrl par)
            : base(par)
        {
            // The result must be a register or a register plus offset; the operand may also be a
            // constant.
            fName.TypeEnable.Register = true;
            fName.TypeEnable.RegisterAndOffset = true;

            SV.TypeEnable.Constant = true;
            SV.TypeEnable.Register = true;
            SV.TypeEnable.RegisterAndOffset = true;

            ArgumentNames.Clear();
            ArgumentNames.Add("Address of result");
            ArgumentNames.Add("Operand");
        }

        public override List<PlcCommand> CommandList
        {
            get
            {
                var cmds = new List<PlcCommand>();
                cmds.Add(new NegCmd(Tail.Value, fName, SV, LineNumber));
                return cmds;
            }
        }

        /// <summary>
        /// Callers must pass null; a fresh Neg on the same diagram is created here and handed to
        /// the base class to fill.
        /// </summary>
        protected override object CloneImpl(object clone)
        {
            if (clone != null)
                throw (new System.ApplicationException("clone != null"));
            clone = new Neg(ParentDiagram);

            return base.CloneImpl(clone);
        }
    }
}
