/*
 * Ladder element for the RRNC rotate-right shift: it relabels the two operands of ShiftBase as
 * result address and operand. Its command list holds one ShRRNCCmd built from fName, arg1, the
 * tail state and the line number.
 */
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
    public sealed class ShRRNC : ShiftBase
    {
        public ShRRNC(LadderDiagramCtrl par)
            : base(par)
        {
            ArgumentNames.Clear();
            ArgumentNames.Add("Address of result"); // address
            ArgumentNames.Add("Operand");                         // PlcResult
        }

        protected override object CloneImpl(object clone)
        {
            // Cloning requires a null argument; the new ShRRNC on the same diagram is completed by
            // base.CloneImpl.
            if (clone != null) throw new System.ApplicationException("clone != null");

            clone = new ShRRNC(ParentDiagram);
            return base.CloneImpl(clone);
        }
        public override System.Collections.Generic.List<PlcCommand> CommandList
        {
            get
            {
                System.Collections.Generic.List<PlcCommand> commands = new System.Collections.Generic.List<PlcCommand>();
                commands.Add(new ShRRNCCmd(
                    Tail.Value,
                    fName,
                    arg1,
                    LineNumber
                    ));
                return commands;
            }
        }
    }
}
