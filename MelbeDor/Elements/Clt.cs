/*
 * Ladder element for a less-than compare relay. Active reads two integer operands through
 * ActiveArguments and is true only when the first is below the second. CommandList compiles the
 * element into a single CltCmd built from the tail flag, the name operand, SV and the line number.
 */
using System;
using System.Collections.Generic;
using RaldeRex;
using Machine;
using MelbeDor.PlcInterpreter;
using MelbeDor.Commands;
using MelbeDor.Elements;

namespace MelbeDor.Elements
{
    class Clt:CompareRelayBase
    {
        #region Private Methods
        public override bool Active
        {
            get
            {
                int value1 = 0;
                int value2 = 0;
                // When the operands cannot be read, the relay reports inactive instead of
                // comparing defaults.
                if (!ActiveArguments(out value1, out value2))
                    return false;
                // Strict comparison: 3 and 5 give true, while 5 and 5 give false.
                return (value1 < value2);
            }
        }
        #endregion
        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> Commands = new List<PlcCommand>();
                Commands.Add(new CltCmd(Tail.Value, fName, SV, LineNumber));
                return Commands;
            }
        }

        public Clt(LadderDiagramCtrl par)
            : base(par)
        {
            ArgumentNames.Clear();
            ArgumentNames.Add("Address of Value");
            ArgumentNames.Add("Data");
        }

        #region Clone
        /// <summary>
        /// Must be entered with null at this level; it creates a fresh Clt on the same diagram and
        /// passes it down to the base for the rest of the copy.
        /// </summary>
        protected override object CloneImpl(object clone)
        {
            if (clone != null)
                throw new System.ApplicationException("clone != null");
            clone = new Clt(ParentDiagram);

            return base.CloneImpl(clone);
        }
        #endregion
    }
}
