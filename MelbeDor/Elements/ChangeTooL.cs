/*
 * Ladder element with two register arguments, a source and a destination pocket structure. It
 * compiles to a single ChangeToolCmd built from its tail flag, both arguments and its line number.
 */
using System.Collections.Generic;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
	public sealed class ChangeTooL : OneArgBase
	{
		public ChangeTooL(LadderDiagramCtrl par) : base(par)
		{
			fName.TypeEnable.Register = true;
			arg1.TypeEnable.Register = true;
			ArgumentNames.Clear();
			ArgumentNames.Add("Src. pocket struct");
			ArgumentNames.Add("Dest. pocket struct");
		}

		protected override object CloneImpl(object clone)
		{
			// Must be called with null, because it creates the new instance itself before handing
			// it to the base.
			if (clone != null)
			{
				throw new System.ApplicationException("clone != null");
			}

			clone = new ChangeTooL(ParentDiagram);
			return base.CloneImpl(clone);
		}

		public override List<PlcCommand> CommandList
		{
			get
			{
				List<PlcCommand> li = new List<PlcCommand>();
				li.Add(new ChangeToolCmd(Tail.Value, fName, arg1, LineNumber));
				return li;
			}
		}
	}
} // namespace MelbeDor.Elements 
