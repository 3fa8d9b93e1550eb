/*
 * Element with a result address and two operands that produces one FPAddCmd. On top of the
 * register and double-constant types set by FPAddBase, it lets all three arguments take a register
 * with offset, and it relabels them.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MelbeDor.Undo;
using MelbeDor.PlcInterpreter;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
	/// <summary>
	/// Summary description for FPAdd.
	/// </summary>
    public sealed class FPAdd : FPAddBase
	{
		public FPAdd(LadderDiagramCtrl par) : base(par)
		{
			fName.TypeEnable.RegisterAndOffset = true;
			SV.TypeEnable.RegisterAndOffset = true;
			SV2.TypeEnable.RegisterAndOffset = true;

			ArgumentNames.Clear();
			ArgumentNames.Add("Address of result");
			ArgumentNames.Add("1st operand");
			ArgumentNames.Add("2nd operand");
		}


		protected override object CloneImpl(object clone)
		{
			// This is the leaf end of the clone chain: it expects null, creates the new FPAdd and
			// hands it to the base classes to fill in.
			if(clone != null) throw new ApplicationException("clone != null");
			clone = new FPAdd(ParentDiagram);
			return base.CloneImpl(clone);
		}

        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> cl = new List<PlcCommand>();
                cl.Add(new FPAddCmd(Tail.Value, fName, SV, SV2, LineNumber)); 
                return cl;
            }
        }
	}
}
