/*
 * Defines the reversible counter element, with three left feet named II, DI and R and two
 * arguments, the current value and the set value. It compiles to a single ReversibleCmd built from
 * the tail flag, fName, SV and the line number.
 */
using System.Collections.Generic;

using MelbeDor.PlcInterpreter;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
	public class Reversible : Feet3Arg2
	{
		public Reversible(LadderDiagramCtrl par)
			: base(par)
		{
			LeftFootName.Clear();
			LeftFootName.Add("II");
			LeftFootName.Add("DI");
			LeftFootName.Add("R");
			ArgumentNames.Clear();
			ArgumentNames.Add("Current Value");
			ArgumentNames.Add("Set Value");
		}

		#region IElement Members

        protected override object CloneImpl(object clone)
		{
			if (clone == null)
				clone = new Reversible(ParentDiagram);
			return base.CloneImpl(clone);
		}

		public override List<PlcCommand> CommandList
		{
			get
			{
				List<PlcCommand> res = new List<PlcCommand>();
				res.Add((PlcCommand)new ReversibleCmd(Tail.Value, fName, SV, LineNumber));
				return res;
			}
		}
		#endregion
	}
}
