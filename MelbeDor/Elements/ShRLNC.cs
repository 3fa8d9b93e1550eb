/*
 * ShiftBase element that relabels its two arguments, clones by creating a ShRLNC for the base to
 * fill, and emits one ShRLNCCmd built from tail value, name, arg1 and line number, with arg1
 * taking the place that SV holds in the float elements.
 */
using System;
using MelbeDor;
using MelbeDor.Commands;
using System.Collections.Generic;

namespace MelbeDor.Elements
{
	// ########################################################################################################################################
    public sealed class ShRLNC : ShiftBase 
    {
        // -----------------------------------------------
        public ShRLNC(LadderDiagramCtrl par) : base(par)
        {
			// Drops inherited labels so only result address and operand remain.
			ArgumentNames.Clear();
	        ArgumentNames.Add("Address of result");
	        ArgumentNames.Add("Operand");
        }
        // --------------------------------------
        protected override object CloneImpl(object clone) 
        {
			// Non-null input throws; the instance is always created here.
			if (clone != null) throw new ApplicationException("clone != null");
			clone = new ShRLNC(ParentDiagram);
	        return base.CloneImpl(clone);
        }
		// --------------------------------------
		public override List<PlcCommand> CommandList 
		{
			get
			{
				List<PlcCommand> retList = new List<PlcCommand>();
				// Built from arg1, not SV.
				retList.Add(new ShRLNCCmd(Tail.Value,fName,arg1,LineNumber));
				return retList;
			}
		}
    }
}
