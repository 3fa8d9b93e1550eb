/*
 * Adds a third indexed argument, SV3, by overriding Arg2 to return an AbstractArg4, which then
 * also serves SV and SV2 from the base classes. Compare, Open and CloneImpl do base work before
 * argument work, and Save writes the argument data only when saved equals 1. DrawIndex draws the
 * argument's index before the base's, and OnDoubleClick goes to the argument alone.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MelbeDor.Undo;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Elements
{
	/// <summary>
	/// Summary description for Feet3Arg4.
	/// </summary>
	public abstract class Feet3Arg4  : Feet3Arg3, IArg4
	{
        private AbstractArg4 fArg4; 
        protected override IArg2 Arg2
        {
			get {return fArg4;}
        }
		private IArg4 Arg4
		{
			// Works only while Arg2 returns an IArg4; the cast in Feet3Arg3 also needs that object
			// to implement IArg3.
			get {return ((IArg4)Arg2);}
		}

		#region IArg4 Members

		public PlcArg SV3 
		{
			get {return Arg4.SV3;}
			set {Arg4.SV3 = value;}
		}

		// Funktions to handle UndoStates
		public UndoStack<string>  Index3Stack
		{
			get {return Arg4.Index3Stack;}
			set {Arg4.Index3Stack = value;}
		}

		public override PlcArg IndexArg3rd
		{
			get {return Arg4.SV3;}
		}

		public override string ElemIndex3rd
		{
			get {return Arg4.ElemIndex3rd;}
			set {Arg4.ElemIndex3rd = value;}
		}
		public override void UndoElemIndex3rd() 
		{
			Arg4.UndoElemIndex3rd();
		}
		#endregion


		public override bool Compare(LadderElement le)
		{
			return base.Compare(le) && Arg4.Compare(le);
		}

		public Feet3Arg4(LadderDiagramCtrl par) : base(par)
		{
            fArg4 = new AbstractArg4(this); 
		}


		public override void OnDoubleClick()
		{
			Arg4.OnDoubleClick();
		}

		public override bool IsThisElemIndex3Ok(string s)
		{
			return Arg4.IsThisElemIndex3Ok(s);
		}


		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			if (saved == 1)
			{
				Arg4.Save(bw);
			}
		}

		public override void Open(BinaryReader br)
		{
			base.Open(br);
			Arg4.Open(br);
		}


		protected override object CloneImpl(object clone)
		{
			// Expects an instance made by the leaf class's CloneImpl; null throws.
			if (clone == null) throw new ApplicationException("clone == null");
			base.CloneImpl(clone);
			((IArg4)clone).SV3 = SV3.Clone(ParentDiagram.GetIoPorts);
			return clone;
		}



		public override void DrawIndex(Graphics g, Point current)
		{
			Arg4.DrawIndex(g, current);
			base.DrawIndex(g, current);
		}
	}
}
