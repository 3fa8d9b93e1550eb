/*
 * Defines the ALRF ladder element, a floating-point message element. Its four arguments are given
 * editor labels, and it emits a single AlrfCmd when the diagram is turned into PLC commands.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;
using MelbeDor.Undo;

namespace MelbeDor.Elements
{
    public sealed class Alrf : MessageBaseFloat
    {
        /// <summary>
        /// Callers must pass null. This level creates the new Alrf and then lets the base classes
        /// copy their state into it, so passing an existing object raises an exception.
        /// </summary>
        protected override object CloneImpl(object clone) {
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new Alrf(ParentDiagram);
            return base.CloneImpl(clone);
        }
        /// <summary> הדפסת הפקודה של PLC
        /// </summary>
        public override List<PlcCommand> CommandList {
            get { 
	            List<PlcCommand> ret = new List<PlcCommand>();
				ret.Add(new AlrfCmd(Tail.Value,
					fName, SV, SV2, SV3, LineNumber));
	            return ret;
	        }
        }	
        public Alrf(LadderDiagramCtrl par) : base(par)
		{
			// set initial values:
			ArgumentNames.Clear();
			ArgumentNames.Add("Message Number");
			ArgumentNames.Add("Channel Index");
			ArgumentNames.Add("Arbitrary Index");
			ArgumentNames.Add("Optional Variable");
			NeighBourEnabled = new bool[] { false, true, false, true };
		}
    }
}
