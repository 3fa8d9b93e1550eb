/*
 * Ladder element for an equality compare between the value at an address and a data argument. It
 * shows as active when both values can be read and are equal, and compiles to one CompareRelayCmd.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MelbeDor.Commands;


namespace MelbeDor.Elements
{
    internal class CompareRelay : CompareRelayBase
    {
        public override bool Active
        {
            get
            {
                int a, b;
                // When ActiveArguments cannot supply both values, the element is inactive. With a
                // = 7 and b = 7 it is active; with 7 and 8 it is not.
                if (!ActiveArguments(out a, out b))
                    return false;
                return (a == b);
            }

        }

        public CompareRelay(LadderDiagramCtrl par)
            : base(par)
        {
            ArgumentNames.Clear();
            ArgumentNames.Add("Address of Value");
            ArgumentNames.Add("Data");
        }

        public override List<PlcCommand> CommandList
        {
            get
            {
                var cmds = new List<PlcCommand>();
                cmds.Add(new CompareRelayCmd(Tail.Value, fName, SV, LineNumber));
                return cmds;
            }
        }

        /// <summary>
        /// Callers must pass null; a new CompareRelay on the same diagram is created and filled by
        /// the base class.
        /// </summary>
        protected override object CloneImpl(object clone)
        {
            if (clone != null)
                throw (new System.ApplicationException("clone != null"));
            clone = new CompareRelay(ParentDiagram);

            return base.CloneImpl(clone);
        }

    }
}
