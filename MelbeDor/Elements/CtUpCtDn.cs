/*
 * Up and down counter elements for the ladder diagram. Each one names its left pins CK and R and
 * its arguments Current Value and Set Value. It clones by creating a new instance that the base
 * then fills. It compiles to a single command built from the tail flag, fName, SV and the
 * element's row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NCTlib;
using MelbeDor.PlcInterpreter;
using MelbeDor.Commands;


namespace MelbeDor.Elements
{


	public sealed class CtUp: Counter
	{
		public CtUp ( LadderDiagramCtrl par ):base(par) 
		{
			LeftFootName.Clear();
			LeftFootName.Add("CK");
			LeftFootName.Add("R");
			ArgumentNames.Clear();
			ArgumentNames.Add("Current Value");
			ArgumentNames.Add("Set Value");
		}


		/// <summary>
		/// Throws on a non-null clone, because this class creates the copy itself and passes it to
		/// the base to fill.
		/// </summary>
		protected override  object CloneImpl(object clone)
		{
			if (clone!=null)
				throw new System.ApplicationException("clone != null");
			clone = new CtUp(ParentDiagram);
			return base.CloneImpl(clone);
		}

		public override List<MelbeDor.Commands.PlcCommand> CommandList
		{
			get
			{
				List<MelbeDor.Commands.PlcCommand> pl = new List<MelbeDor.Commands.PlcCommand>();
				pl.Add(new  MelbeDor.Commands.CtUpCmd(Tail.Value,fName,SV,myIndex.Y));
				return pl;
			}
		}


	}
	public sealed class CtDn: Counter
	{
		public CtDn ( LadderDiagramCtrl par ):base(par) 
		{
			LeftFootName.Clear();
			LeftFootName.Add("CK");
			LeftFootName.Add("R");
			ArgumentNames.Clear();
			ArgumentNames.Add("Current Value");
			ArgumentNames.Add("Set Value");
		}


		/// <summary>
		/// Same clone rule as CtUp, but it creates a CtDn.
		/// </summary>
		protected override  object CloneImpl(object clone)
		{
			if (clone!=null)
				throw new System.ApplicationException("clone != null");
			clone = new CtDn(ParentDiagram);
			return base.CloneImpl(clone);
		}

		public override List<MelbeDor.Commands.PlcCommand> CommandList
		{
			get
			{
				List<MelbeDor.Commands.PlcCommand> pl = new List<MelbeDor.Commands.PlcCommand>();
				pl.Add(new  MelbeDor.Commands.CtDnCmd(Tail.Value,fName,SV,myIndex.Y));
				return pl;
			}
		}
	}

}
