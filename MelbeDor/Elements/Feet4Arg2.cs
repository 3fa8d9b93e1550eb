/*
 * Adds a second argument to a four-footed ladder element by forwarding its source value, index
 * stack, element index, double-click, validation and index drawing to an AbstractArg2 helper built
 * in the constructor. Saving and opening run the base first and then the helper, so the helper's
 * data follows the base data in the stream.
 */
using System;
using System.Drawing;
using MelbeDor.PlcInterpreter;
using System.IO;
using MelbeDor.Undo;
using MelbeDor.Elements;

namespace MelbeDor.Elements
{
	public abstract class Feet4Arg2 : AbstractFeet4, IArg2
	{
		AbstractArg2 fArg2;

		/// <summary>
		/// Virtual, so a subclass can route all the forwarding below to another IArg2.
		/// </summary>
		protected virtual IArg2 Arg2 { get { return fArg2; } }

		public PlcArg SV
		{
			get
			{
				return Arg2.SV;
			}
			set
			{
				Arg2.SV = value;
			}
		}
		public UndoStack<string> IndexStack 
		{
			get
			{
				return Arg2.IndexStack;
			}
			set
			{
				Arg2.IndexStack = value;
			}
		}
		/// <summary>
		/// The index argument is the second argument's source value.
		/// </summary>
		public override PlcArg IndexArg
		{
			get
			{
				return Arg2.SV;
			}
		}

		public override string ElemIndex
		{
			get
			{
				return Arg2.ElemIndex;
			}
			set
			{
				Arg2.ElemIndex = value;
			}
		}
		public override void UndoElemIndex()
		{
			Arg2.UndoElemIndex();
		}

		public override bool Compare(LadderElement le)
		{
			// Equal only when both the base fields and the helper's fields match.
			return base.Compare(le) && Arg2.Compare(le);
		}

		public Feet4Arg2(LadderDiagramCtrl par) : base(par)
		{
			fArg2 = new AbstractArg2(this);
		}

		public override void OnDoubleClick()
		{
			Arg2.OnDoubleClick();
		}

		public override bool IsThisElemIndexOk(string s)
		{
			return Arg2.IsThisElemIndexOk(s);
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save (bw);
			// The helper's data is written only when saved equals 1.
			if(saved == 1)
			{
				Arg2.Save(bw);
			}
		}

		public override void Open(BinaryReader br)
		{
			base.Open (br);
			Arg2.Open(br);
		}
		protected override object CloneImpl(object clone)
		{
			if (clone == null)
			{
				throw new System.ApplicationException("clone == null");
			}
			base.CloneImpl (clone);
			((IArg2)clone).SV = SV.Clone(ParentDiagram.GetIoPorts);
			return clone;
		}

		public override void DrawIndex(Graphics g, Point current)
		{
			Arg2.DrawIndex(g,current);
			base.DrawIndex (g, current);
		}
	}
}
