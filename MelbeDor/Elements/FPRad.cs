using System;
using System.Collections.Generic;

using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Elements
{
	/// <summary>
	/// Funktionsblock FPRad
	/// </summary>
	public sealed class FPRad : InsertDrainF1A2
	{
		#region construct / clone
		public FPRad(LadderDiagramCtrl par)
			: base(par)
		{
			ArgumentNames.Clear();
			ArgumentNames.Add("Address of result");
			ArgumentNames.Add("Operand");
		}
		protected override object CloneImpl(object clone)
		{
			if (clone != null) throw new ApplicationException("clone != null");
			clone = new FPRad(ParentDiagram);
			return base.CloneImpl(clone);
		}
		#endregion
		#region Interpreter-Code
		public override List<PlcCommand> CommandList
		{
			get
			{
				List<PlcCommand> ret = new List<PlcCommand>();
				ret.Add(new FPRadCmd(Tail.Value, fName, SV, LineNumber));
				return ret;
			}
		}
		#endregion
	}//class
}//NameSpace
