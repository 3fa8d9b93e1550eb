/*
 * Layers one to four set-value operands onto the five-pin element. Each layer exposes its operand,
 * its index text and undo stack, index validation, comparison, double-click, save, open, clone and
 * index drawing. All of this work is forwarded to a helper object. Because each layer's Arg2
 * returns its own helper, the most-derived layer's helper serves the calls of every layer, and
 * Arg3, Arg4 and Arg5 are casts of that one object. Compare, Save, Open and CloneImpl run the base
 * first, so lower-numbered operands come first; DrawIndex draws this layer's index before the
 * base's.
 */
using System;
using MelbeDor.Undo;
using MelbeDor.PlcInterpreter;
using System.IO;
using System.Drawing;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
	public abstract class Feet5Arg2 : AbstractFeet5,IArg2
	{
		/// <summary>
		/// Helper built by this layer's constructor. It is reached through Arg2 only while no
		/// derived layer overrides that property.
		/// </summary>
		private AbstractArg2 fArg2;
		/// <summary>
		/// Derived layers override this, so all forwarding in the chain goes to their own helper.
		/// </summary>
		protected virtual IArg2 Arg2
		{
			get
			{
				return (IArg2)fArg2;
			}
		}

		#region IArg2 Members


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
				return ((IArg2)Arg2).IndexStack;
			}
			set
			{
				((IArg2)Arg2).IndexStack = value;
			}
		}

		/// <summary>
		/// The first set value also serves as the element's primary index operand.
		/// </summary>
		public override PlcArg IndexArg
		{
			get { return Arg2.SV; }
		}

		public override string ElemIndex
		{
			get
			{
				return ((IArg2)Arg2).ElemIndex;
			}
			set
			{
				((IArg2)Arg2).ElemIndex = value;
			}
		}

		public override void UndoElemIndex()
		{
			Arg2.UndoElemIndex();
		}


		#endregion

		#region Compare
		/// <summary>
		/// Equal only when both the inherited state and this layer's operand data match.
		/// </summary>
		public override bool Compare(LadderElement le)
		{
			return (base.Compare(le) && Arg2.Compare(le));
		}		
		#endregion

		#region constructors
		public Feet5Arg2(LadderDiagramCtrl par)
			: base(par)
		{
			// Runs after the base constructor has set NumberOfPins to 5.
			fArg2 = new AbstractArg2(this);
		}
		#endregion
		#region OnDoubleClick

		 public override void OnDoubleClick()
		{
			Arg2.OnDoubleClick();			
		}

		#endregion

		public override bool IsThisElemIndexOk(string s)
		{
			return Arg2.IsThisElemIndexOk(s);
		}
		/// <summary>
		/// MultiPins.Save leaves saved at 1 only right after it writes the element's own record.
		/// The operand data therefore follows that record, and the later NOP calls write nothing
		/// more.
		/// </summary>
		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			if (saved == 1)
				Arg2.Save(bw);
		}

		/// <summary>
		/// Reads the operand data straight after the base data, in the same order Save writes it.
		/// </summary>
		public override void Open(BinaryReader br)
		{
			base.Open(br);
			Arg2.Open(br);
		}

		/// <summary>
		/// Expects a clone that a derived CloneImpl has already created. After the base copies its
		/// fields, the set value is passed through SV.Clone with the diagram's IO ports before it
		/// is assigned.
		/// </summary>
		protected override object CloneImpl(object clone)
		{
			if (clone == null) throw new ApplicationException(@"clone == null");
			base.CloneImpl(clone);

			((IArg2)clone).SV = SV.Clone(ParentDiagram.GetIoPorts);
			return clone;
		}
		/// <summary>
		/// This layer's index is drawn before the inherited ones.
		/// </summary>
		public override void DrawIndex(Graphics g, Point current)
		{
			Arg2.DrawIndex(g, current);
			base.DrawIndex(g, current);
		}
	

	}

	public abstract class Feet5Arg3 : Feet5Arg2, IArg3, IArg2
	{
		private AbstractArg3 fArg3;
		/// <summary>
		/// Returns the three-operand helper, so the inherited members forward to it as well.
		/// </summary>
		protected override IArg2 Arg2
		{
			get
			{
				return fArg3;
			}
		}

		/// <summary>
		/// The same object as Arg2, viewed as IArg3. The cast throws if an overriding Arg2 returns
		/// something that is not IArg3.
		/// </summary>
		private IArg3 Arg3
		{
			get
			{
				return (IArg3)Arg2;
			}
		}

		#region IArg3 Members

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

		/// <summary>
		/// The second set value serves as the second index operand.
		/// </summary>
		public override PlcArg IndexArg2nd
		{
			get { return Arg3.SV2; }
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

		#endregion

		#region Compare
		/// <summary>
		/// Operands are compared layer by layer, and &amp;&amp; stops at the first mismatch.
		/// </summary>
		public override bool Compare(LadderElement le)
		{
			return (base.Compare(le) && Arg3.Compare(le));
		}
		#endregion

		#region constructors
		public Feet5Arg3(LadderDiagramCtrl par)
			: base(par)
		{
			fArg3 = new AbstractArg3(this);
		}
		#endregion

		#region OnDoubleClick

		public override void OnDoubleClick()
		{
			Arg3.OnDoubleClick();
		}

		#endregion

		public override bool IsThisElemIndex2Ok(string s)
		{
			return Arg3.IsThisElemIndex2Ok(s);
		}

		/// <summary>
		/// Uses the same saved==1 rule as Feet5Arg2, so this operand is written after the first
		/// operand's data.
		/// </summary>
		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			if (saved == 1)
				Arg3.Save(bw);
		}

		public override void Open(BinaryReader br)
		{
			base.Open(br);
			Arg3.Open(br);
		}

		protected override object CloneImpl(object clone)
		{
			if (clone == null) throw new ApplicationException(@"clone == null");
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

	public abstract class Feet5Arg4 : Feet5Arg3, IArg4, IArg3, IArg2
	{
		private AbstractArg4 fArg4;
		/// <summary>
		/// Returns the four-operand helper.
		/// </summary>
		protected override IArg2 Arg2
		{
			get
			{
				return fArg4;
			}
		}

		private IArg4 Arg4
		{
			get
			{
				return (IArg4)Arg2;
			}
		}

		#region IArg4 Members

		public PlcArg SV3
		{
			get
			{
				return Arg4.SV3;
			}
			set
			{
				Arg4.SV3 = value;
			}
		}

		public UndoStack<string> Index3Stack
		{
			get
			{
				return Arg4.Index3Stack;
			}
			set
			{
				Arg4.Index3Stack = value;
			}
		}

		public override PlcArg IndexArg3rd
		{
			get { return Arg4.SV3; }
		}

		public override string ElemIndex3rd
		{
			get
			{
				return Arg4.ElemIndex3rd;
			}
			set
			{
				Arg4.ElemIndex3rd = value;
			}
		}

		public override void UndoElemIndex3rd()
		{
			Arg4.UndoElemIndex3rd();
		}

		#endregion

		#region Compare
		public override bool Compare(LadderElement le)
		{
			return (base.Compare(le) && Arg4.Compare(le));
		}
		#endregion

		#region constructors
		public Feet5Arg4(LadderDiagramCtrl par)
			: base(par)
		{
			fArg4 = new AbstractArg4(this);
		}
		#endregion

		#region OnDoubleClick

		public override void OnDoubleClick()
		{
			Arg4.OnDoubleClick();
		}

		#endregion

		public override bool IsThisElemIndex3Ok(string s)
		{
			return Arg4.IsThisElemIndex3Ok(s);
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			if (saved == 1)
				Arg4.Save(bw);
		}

		public override void Open(BinaryReader br)
		{
			base.Open(br);
			Arg4.Open(br);
		}

		protected override object CloneImpl(object clone)
		{
			if (clone == null) throw new ApplicationException(@"clone == null");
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

	public abstract class Feet5Arg5 : Feet5Arg4, IArg5, IArg4, IArg3, IArg2
	{
		private AbstractArg5 fArg5;
		/// <summary>
		/// Most-derived helper: every Arg2, Arg3, Arg4 and Arg5 call in the chain reaches this
		/// object.
		/// </summary>
		protected override IArg2 Arg2
		{
			get
			{
				return fArg5;
			}
		}

		private IArg5 Arg5
		{
			get
			{
				return (IArg5)Arg2;
			}
		}

		#region IArg5 Members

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
			get { return Arg5.SV4; }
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

		#endregion

		#region Compare
		public override bool Compare(LadderElement le)
		{
			return (base.Compare(le) && Arg5.Compare(le));
		}
		#endregion

		#region constructors
		public Feet5Arg5(LadderDiagramCtrl par)
			: base(par)
		{
			fArg5 = new AbstractArg5(this);
		}
		#endregion

		#region OnDoubleClick

		public override void OnDoubleClick()
		{
			Arg5.OnDoubleClick();
		}

		#endregion

		public override bool IsThisElemIndex4Ok(string s)
		{
			return Arg5.IsThisElemIndex4Ok(s);
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			if (saved == 1)
				Arg5.Save(bw);
		}

		public override void Open(BinaryReader br)
		{
			base.Open(br);
			Arg5.Open(br);
		}

		/// <summary>
		/// SV4 is cloned last, after the base layers have set SV, SV2 and SV3 on the clone.
		/// </summary>
		protected override object CloneImpl(object clone)
		{
			if (clone == null) throw new ApplicationException(@"clone == null");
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
