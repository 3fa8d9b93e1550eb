/*
 * A ladder-diagram counter element with two left pins, CP and R, and two operands, Current Value
 * and Set Value. Each read of its command list turns it into a single CounterCmd.
 */
using System;
using System.Collections.Generic;
using MelbeDor.PlcInterpreter;
using MelbeDor.Commands;
using NCTlib;

namespace MelbeDor.Elements
{
    /// <summary>
    /// Counter
    /// </summary>
    [Serializable]
    public class Counter : CounterBase
    {
        public Counter(LadderDiagramCtrl par) : base(par)
        {
            // Clearing first replaces whatever CounterBase put in these lists, so they hold
            // exactly these entries in pin order.
            LeftFootName.Clear();
            LeftFootName.Add("CP");
            LeftFootName.Add("R");
            NumberOfPins = 2;		// 2 constant/symbol/pseudo operands
            ArgumentNames.Clear();
            ArgumentNames.Add("Current Value");
            ArgumentNames.Add("Set Value");
        }

        protected override object CloneImpl(object clone)
        {
            // A null clone means a plain Counter is being cloned, so a new one is created here
            // before the base implementation continues with it.
            if (clone == null) clone = new Counter(ParentDiagram);
            return base.CloneImpl(clone);
        }

        /// <summary>
        /// Command list that are built by one element
        /// </summary>
        public override System.Collections.Generic.List<MelbeDor.Commands.PlcCommand> CommandList
        {
            get
            {
                // A fresh list is built on every read. It holds one CounterCmd made from the tail
                // flag, name, set value and the element's row (myIndex.Y) as its line number.
                List<PlcCommand> tmpCmds = new List<PlcCommand>();
                tmpCmds.Add (new CounterCmd(Tail.Value, fName, SV, myIndex.Y));
                return tmpCmds;
            }
        }
    }
}
