/*
 * Adds SV4, with its index text and undo stack, on top of Feet4Arg4 by delegating to an
 * AbstractArg5 object. Overriding Arg2 once more makes the Arg3 and Arg4 views inherited from the
 * lower levels cast this same object. Compare holds only when the base comparison and this
 * argument's comparison both succeed. Save, Open and CloneImpl run the base step first, and
 * DrawIndex draws this argument before the base.
 */
using System;
using MelbeDor.Undo;
using MelbeDor.PlcInterpreter;
using System.IO;
using System.Drawing;

namespace MelbeDor.Elements
{
	public abstract class Feet4Arg5 : Feet4Arg4, IArg5
	{
		AbstractArg5 fArg5;

		protected override IArg2 Arg2 { get { return fArg5; } }

		private IArg5 Arg5 { get { return (IArg5)Arg2; } }

		public PlcArg SV4
		{
			get
			{
				return Arg5.SV4;
			}
			set
			{
				Arg5.SV4 = value;
			}
		}
		public UndoStack<string> Index4Stack
		{
			get
			{
				return Arg5.Index4Stack;
			}
			set
			{
				Arg5.Index4Stack = value;
			}
		}
		public override PlcArg IndexArg4th
		{
			get
			{
				return Arg5.SV4;
			}
		}

		public override string ElemIndex4th
		{
			get
			{
				return Arg5.ElemIndex4th;
			}
			set
			{
				Arg5.ElemIndex4th = value;
			}
		}
		public override void UndoElemIndex4th()
		{
			Arg5.UndoElemIndex4th();
		}

		public override bool Compare(LadderElement le)
		{
			return base.Compare(le) && Arg5.Compare(le);
		}

		public Feet4Arg5(LadderDiagramCtrl par)
			: base(par)
		{
			fArg5 = new AbstractArg5(this);
		}

		public override void OnDoubleClick()
		{
			Arg5.OnDoubleClick();
		}

		public override bool IsThisElemIndex4Ok(string s)
		{
			return Arg5.IsThisElemIndex4Ok(s);
		}
		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			// Adds the argument after the base data, only when saved equals 1.
			if (saved == 1)
			{
				Arg5.Save(bw);
			}
		}

		public override void Open(BinaryReader br)
		{
			base.Open(br);
			Arg5.Open(br);
		}
		protected override object CloneImpl(object clone)
		{
			// A concrete subclass must supply clone; null throws ApplicationException.
			if (clone == null)
			{
				throw new System.ApplicationException("clone == null");
			}
			base.CloneImpl(clone);
			((IArg5)clone).SV4 = SV4.Clone(ParentDiagram.GetIoPorts);
			return clone;
		}
		public override void DrawIndex(Graphics g, Point current)
		{
			Arg5.DrawIndex(g, current);
			base.DrawIndex(g, current);
		}

	}
}
