/*
 * Shift element whose two arguments are labelled as the value to shift and the number of shift
 * operations; it produces one FshlCmd.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MelbeDor.PlcInterpreter;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
	/// <summary>
	/// Summary description for Fshl.
	/// </summary>
	internal class Fshl : EvvinorShiftBase
	{
		public Fshl(LadderDiagramCtrl par) : base(par)
		{
			ArgumentNames.Clear();
            ArgumentNames.Add("Value to be shifted");
            ArgumentNames.Add("Nr. of shift op.");
            // Declares a differentiated form; RightHandDifu is later passed to FshlCmd as its diff
            // flag.
            fHasDifferentiatedForm = true;
		}

		protected override object CloneImpl(object clone)
		{
			// Leaf of the clone chain: must receive null, and creates the Fshl for the base
			// classes to fill.
			if(clone != null) throw new ApplicationException("clone != null");
			clone = new Fshl(ParentDiagram);
			return base.CloneImpl(clone);
		}

        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> cl = new List<PlcCommand>();
                cl.Add(new FshlCmd(Tail.Value, fName, arg1, LineNumber, RightHandDifu)); 
                return cl;
            }
        }
	}
}
