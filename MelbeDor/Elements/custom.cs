/*
 * Five-pin element with four set values, whose label and per-pin input names are set from outside;
 * it compiles to one CustomCmd built from them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelbeDor.Commands;
using NCTlib;
using MelbeDor.PlcInterpreter;

using MelbeDor.Undo;

namespace MelbeDor.Elements
{
	public class Custom : Feet5Arg5
	{

		public string CustomName;


		public Custom(LadderDiagramCtrl par)
			: base(par)
		{
		}
		public void AddWire(string newWire)
		{
			LeftFootName.Add(newWire);
		}

		public override string IconName
		{
			get
			{
				return CustomName;
			}
		}

		/// <summary>
		/// Must be called with null. It creates the Custom itself, copies the name, then lets the
		/// base chain fill in the rest.
		/// </summary>
		protected override object CloneImpl(object clone)
		{
			if (clone != null) throw new ApplicationException(@"clone != null");
			clone = new Custom(ParentDiagram);
			((Custom)clone).CustomName = CustomName;
			return base.CloneImpl(clone);
		}

		public override List<PlcCommand> CommandList
		{
			get
			{
				// A new single-command list is built on each read.
				List<PlcCommand> comList = new List<PlcCommand>();
				comList.Add(new CustomCmd(Tail.Value,  fName, SV, SV2, SV3, SV4, LineNumber));
				return comList;
			}
		}
	}
}
