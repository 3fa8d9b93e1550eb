/*
 * Adds a further argument, SV2 with its index text and undo stack, to Feet4Arg2 by delegating to
 * an AbstractArg3 object. Overriding Arg2 to return that object makes inherited members that go
 * through Arg2 use it too, and the private Arg3 view casts whatever Arg2 returns. Compare, Save,
 * Open and CloneImpl run the base step first and the argument's step after, while DrawIndex draws
 * this argument before the base.
 */
using System;
using MelbeDor.Undo;
using MelbeDor.PlcInterpreter;
using System.IO;
using System.Drawing;

namespace MelbeDor.Elements
{
	public abstract class Feet4Arg3 : Feet4Arg2, IArg3
	{
		AbstractArg3 fArg3;

		protected override IArg2 Arg2 { get { return fArg3; } }

		private IArg3 Arg3 { get { return (IArg3)Arg2; } }

		public PlcArg SV2
		{
			get
			{
				return Arg3.SV2;
			}
			set
			{
				Arg3.SV2 = value;
			}
		}
		public UndoStack<string> Index2Stack
		{
			get
			{
				return Arg3.Index2Stack;
			}
			set
			{
				Arg3.Index2Stack = value;
			}
		}
		public override PlcArg IndexArg2nd
		{
			get
			{
				return Arg3.SV2;
			}
		}

		public override string ElemIndex2nd
		{
			get
			{
				return Arg3.ElemIndex2nd;
			}
			set
			{
				Arg3.ElemIndex2nd = value;
			}
		}
		public override void UndoElemIndex2nd()
		{
			Arg3.UndoElemIndex2nd();
		}

		public override bool Compare(LadderElement le)
		{
			return base.Compare(le) && Arg3.Compare(le);
		}

		public Feet4Arg3(LadderDiagramCtrl par)
			: base(par)
		{
			fArg3 = new AbstractArg3(this);
		}

		public override void OnDoubleClick()
		{
			Arg3.OnDoubleClick();
		}

		public override bool IsThisElemIndex2Ok(string s)
		{
			return Arg3.IsThisElemIndex2Ok(s);
		}
		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			// Writes the argument after the base data, only when saved equals 1.
			if (saved == 1)
			{
				Arg3.Save(bw);
			}
		}

		public override void Open(BinaryReader br)
		{
			base.Open(br);
			Arg3.Open(br);
		}
		protected override object CloneImpl(object clone)
		{
			// The concrete subclass must create clone and pass it up; null throws
			// ApplicationException.
			if (clone == null)
			{
				throw new System.ApplicationException("clone == null");
			}
			base.CloneImpl(clone);
			((IArg3)clone).SV2 = SV2.Clone(ParentDiagram.GetIoPorts);
			return clone;
		}

		public override void DrawIndex(Graphics g, Point current)
		{
			Arg3.DrawIndex(g, current);
			base.DrawIndex(g, current);
		}

	}
}
