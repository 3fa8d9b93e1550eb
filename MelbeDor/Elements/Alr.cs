/*
 * Ladder element whose CommandList turns its tail value, name, SV, SV2, SV3 and line number into a
 * single AlrCmd. The constructor replaces the inherited argument labels with four labels and sets
 * NeighBourEnabled.
 */
using System;
using System.Collections.Generic;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
        public sealed class Alr : MessageBase
        {
            /// <summary>
            /// Must be called with null: this class creates the instance on the same diagram, and
            /// the base CloneImpl copies state into it. A non-null argument throws.
            /// </summary>
            protected override object CloneImpl(object clone)
            {
                if (clone != null)//#Debug
                    throw new ApplicationException("clone != null");
                clone = new Alr(ParentDiagram);
                return base.CloneImpl(clone);
            }
            public override List<PlcCommand> CommandList
            {
                get 
                {
                    List<PlcCommand> plcList = new List<PlcCommand>();
                    plcList.Add(new AlrCmd(Tail.Value, fName, SV, SV2,SV3,LineNumber));
                    return plcList;
                }
            }
            public Alr(LadderDiagramCtrl par)
                : base(par)
            {
                ArgumentNames.Clear();
                ArgumentNames.Add("Message Number");
                ArgumentNames.Add("Channel Index");
                ArgumentNames.Add("Arbitrary Index");
                ArgumentNames.Add("Optional Variable");
                // Four flags, in the same order as the four argument names above; only the second
                // and fourth are true.
                NeighBourEnabled = new bool[4] { false, true, false, true };            
            }
        }
}
