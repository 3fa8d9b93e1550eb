using System;
using System.Collections.Generic; 

using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Elements
{
    internal class Cge
		: CompareRelayBase
	{

        public override bool Active
		{
			get
			{
				int v1, v2;
				if (ActiveArguments (out v1, out v2) == false)
					return false;
				return v1 >= v2;

			}
		}

        public override List<PlcCommand> CommandList
		{
			get
			{
				List<PlcCommand> c = new List<PlcCommand> ();
				c.Add (new CgeCmd (Tail.Value, 
					fName, SV, LineNumber));
				return c;

			}
		}
        public Cge(LadderDiagramCtrl par)
            : base(par)
		{

			ArgumentNames.Clear ();
			ArgumentNames.Add ("Address of Value");
			ArgumentNames.Add ("Data");
		}
        protected override object CloneImpl(object clone)
        {
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new Cge(ParentDiagram);
            return base.CloneImpl(clone);
        }

    }
}
