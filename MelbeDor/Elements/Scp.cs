/*
 * Element for SCP with a result address, an id and two parameters. It compiles to one ScpCmd and
 * enables two of its four neighbour flags.
 */
using System;
using System.Collections.Generic;

using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Elements
{
    /// <summary>
    /// Summary description for SCP.
    /// </summary>
    public sealed class Scp : InsertDrainF1A4Scp
    {
        protected override object CloneImpl(object clone)
        {
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new Scp(ParentDiagram);
            return base.CloneImpl(clone);
        }
        /// <summary>
        /// Each read returns a new list holding one ScpCmd, so changing the list does not touch the
        /// element.
        /// </summary>
        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> c = new List<PlcCommand>();
                c.Add(new ScpCmd(Tail.Value,
                        fName, SV, SV2, SV3, LineNumber));
                return c;
            }
        }
        public Scp(LadderDiagramCtrl par)
            : base(par)
        {
            ArgumentNames.Clear();
            ArgumentNames.Add("Address of result");
            ArgumentNames.Add("Id");
            ArgumentNames.Add("Param1");
            ArgumentNames.Add("Param2");

            // The second and fourth neighbour flags are on, while MesDbl turns on only the fourth.
            NeighBourEnabled = new bool[4] { false, true, false, true };
        }
    }
}
