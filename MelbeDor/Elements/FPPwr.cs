/*
 * Element labelled with a result address, a base and an exponent that produces one FPPwrCmd.
 * Unlike FPAdd, it keeps the argument types of FPAddBase and does not enable register with offset.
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
	/// Summary description for FPPwr.
	/// </summary>
    public sealed class FPPwr : FPAddBase
	{
		public FPPwr(LadderDiagramCtrl par) : base(par)
		{
			ArgumentNames.Clear();

            ArgumentNames.Add("Address of result");
            ArgumentNames.Add("Base");
            ArgumentNames.Add("Exponent");
        }


		protected override object CloneImpl(object clone)
		{
			// Must receive null; it makes the FPPwr instance that the base CloneImpl calls then
			// fill in.
			if(clone != null) throw new ApplicationException("clone != null");
			clone = new FPPwr(ParentDiagram);
			return base.CloneImpl(clone);
		}

        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> cl = new List<PlcCommand>();
				// Tail.Value is read each time the list is built.
				cl.Add(new FPPwrCmd(Tail.Value, fName, SV, SV2, LineNumber)); 
                return cl;
            }
        }
	}
}
