/*
 * Defines the MsgFloat ladder element. It names four arguments, sets which neighbour positions are
 * enabled and compiles into one MsgFloatCmd built from fName, SV, SV2 and SV3, which emits
 * MESSAGEF.
 */
namespace MelbeDor.Elements
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	using CalraDor;
	using MelbeDor;
	using MelbeDor.Commands;
	

	public sealed class MsgFloat : MessageBaseFloat
	{
		protected override object CloneImpl(object clone)
		{
			// A non-null clone throws; a new MsgFloat is created here and passed to the base for
			// copying.
			if (clone != null)
				throw new System.ApplicationException("clone != null");
			clone = new MsgFloat(ParentDiagram);
			return base.CloneImpl(clone);
		}

		public override List<PlcCommand> CommandList
		{
			get {
				List<PlcCommand> lst = new List<PlcCommand>();
				lst.Add(new MsgFloatCmd(Tail.Value, fName, SV, SV2, SV3, LineNumber));
				return lst;
			}
		}

		public MsgFloat(LadderDiagramCtrl par)
			: base(par)
		{
			this.ArgumentNames.Clear();
			this.ArgumentNames.Add("Message Number");
			this.ArgumentNames.Add("Channel Index");
			this.ArgumentNames.Add("Arbitrary Index");
			this.ArgumentNames.Add("Optional Variable");

			// One flag per argument position: only the second and fourth are enabled.
			NeighBourEnabled = new bool[4] { false, true, false, true };
		}
	}
}
