using System;
using System.Collections.Generic; 

using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Elements
{
    /// <summary>
	/// Summary description for ASHR.
	/// </summary>
	internal class Ashr		: InsertDrainF1A3
	{
		public override List<PlcCommand> CommandList
		{ 
			get
			{
				List<PlcCommand> c = new List<PlcCommand> ();
				c.Add (new AshrCmd (Tail.Value, 
					fName, SV, SV2, LineNumber));
				return c;
			}
		}
        protected override object CloneImpl(object clone)
        {
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new Ashr(ParentDiagram);
            return base.CloneImpl(clone);
        }
        public Ashr (LadderDiagramCtrl par) : base (par) 
		{ 
            fName.TypeEnable.Constant = false;
            fName.TypeEnable.Register = true;
            fName.TypeEnable.RegisterAndOffset = true;

            SV.TypeEnable.Constant = false;
            SV.TypeEnable.Register = true;
            SV.TypeEnable.RegisterAndOffset = true;

            SV2.TypeEnable.Constant = true;
            SV2.TypeEnable.Register = true;
            SV2.TypeEnable.RegisterAndOffset = true;

			ArgumentNames.Clear();
			ArgumentNames.Add("Starting Address");
			ArgumentNames.Add("Ending Address");
			ArgumentNames.Add("Shift Value");


		}
       
    }
}
