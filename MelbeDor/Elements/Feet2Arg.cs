/*
 * Builds a chain of abstract ladder-element bases with two, three, four and five arguments. Each
 * level adds one argument (SV, SV2, SV3 or SV4) together with its index text and undo stack. Each
 * level's constructor creates a wider helper, AbstractArg2 through AbstractArg5, and overrides
 * Arg2 to return it, so Arg2 and the narrower Arg3, Arg4 and Arg5 casts all reach the helper made
 * by the most derived constructor. Save, Open, Compare, DrawIndex and OnDoubleClick pass through
 * the levels by calling base first or last and then that same helper through each level's
 * interface view.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MelbeDor.PlcInterpreter;
using MelbeDor.Undo;

namespace MelbeDor.Elements
{
	/// <summary>
	/// Base class for all elements that has two feet and SV argument
	/// </summary>
    public abstract class Feet2Arg2 : AbstractFeet2, IArg2
    {
		/// <summary>
		/// Arg2 returns this helper only when the object's own class is Feet2Arg2. Each deeper
		/// level overrides Arg2 to return its own helper instead.
		/// </summary>
		private AbstractArg2 fArg2;
		/// <summary>
		/// This property is virtual so that every Arg2 call in this class, including those in Save,
		/// Open and Compare, reaches the most derived helper. The overrides read fields that are
		/// set only in the derived constructors, so Arg2 returns null while a base constructor is
		/// still running.
		/// </summary>
		protected virtual IArg2 Arg2 { get { return fArg2; } }
		public PlcArg SV {
			get { return Arg2.SV; } 
			set { Arg2.SV = value;} }
		public UndoStack<string> IndexStack {
			get { return Arg2.IndexStack; }
			set { Arg2.IndexStack = value;} }

		public override PlcArg IndexArg
		{ get { return Arg2.SV; } }

        public override String ElemIndex
        {
            get { return Arg2.ElemIndex; }
            set { Arg2.ElemIndex = value; }
        }
		public override void UndoElemIndex()
		{
            Arg2.UndoElemIndex();
        }

		/// <summary>
		/// The &amp;&amp; short-circuits, so the helper's comparison runs only when the base
		/// element comparison has already matched.
		/// </summary>
		public override bool Compare(LadderElement le)
		{
            return base.Compare(le) && (Arg2.Compare(le));
        }

        /// <summary>
        /// Constructor: 
        /// </summary>
        public Feet2Arg2(LadderDiagramCtrl par) : base(par)
        {
			fArg2 = new AbstractArg2(this);
        }
        /// <summary>
        /// Reaction on double click om element
        /// </summary>
        public override void OnDoubleClick()
        {
        	Arg2.OnDoubleClick();
        }

		public override bool IsThisElemIndexOk(String s)
		{
			return Arg2.IsThisElemIndexOk(s);
		}

        /// <summary>
        /// Save
        /// </summary>
        public override void Save(BinaryWriter bw)
        {
            // Base data is written first. Argument data is added only when the inherited saved
            // field equals 1.
            base.Save(bw);
            if (this.saved == 1)
                Arg2.Save(bw);
        }

        /// <summary>
        /// Open
        /// </summary>
        public override void Open(BinaryReader br)
        {
            // Reads base data and then argument data without checking saved. Any stream opened
            // here must therefore contain the argument data.
            base.Open(br);
            Arg2.Open(br);
        }

		protected override object CloneImpl(object clone) {
            // The concrete elements require null and create the instance themselves. This level
            // instead needs that already created clone, so it can copy into it.
            if(clone == null)
                throw new ApplicationException("clone == null");
			// The base copy runs before SV is set on the clone. Deeper levels set SV2, SV3 and SV4
			// only after this method returns, so the arguments are filled in base-to-derived
			// order.
			base.CloneImpl(clone);
			// Copy IIndNameArg2:
			((IArg2)clone).SV = SV.Clone(
				ParentDiagram.GetIoPorts);
			return clone;
		}

		public override void DrawIndex(Graphics g, Point current)
		{
			Arg2.DrawIndex(g, current);
			base.DrawIndex(g,current);
		}
	}

	/// <summary>
	/// Base class for all commands that has two feet and SV-argument
	/// </summary>
	public abstract class Feet2Arg3 : Feet2Arg2, IArg3
	{
		private AbstractArg3 fArg3;
		/// <summary>
		/// Replaces the Feet2Arg2 helper with a three-argument one, so every inherited call through
		/// Arg2 now goes to fArg3.
		/// </summary>
		protected override IArg2 Arg2 { get { return fArg3; } }
		/// <summary>
		/// This is a cast of the object Arg2 returns, so it follows any deeper override. For a
		/// Feet2Arg5 object it is fArg5.
		/// </summary>
		private IArg3 Arg3 { get { return (IArg3)Arg2; } }
		public PlcArg SV2 {
			get { return Arg3.SV2; } 
			set { Arg3.SV2 = value;} }
		public UndoStack<string> Index2Stack {
			get { return Arg3.Index2Stack; }
			set { Arg3.Index2Stack = value; } }

		public override PlcArg IndexArg2nd
		{ get { return Arg3.SV2; } }

        public override String ElemIndex2nd
        {
            get { return Arg3.ElemIndex2nd; }
            set { Arg3.ElemIndex2nd = value; }
        }
		public override void UndoElemIndex2nd()
		{
            Arg3.UndoElemIndex2nd();
        }

		public override bool Compare(LadderElement le)
		{
            return base.Compare(le) && (Arg3.Compare(le));
        }

        /// <summary>
        /// Constructor: 
        /// </summary>
        public Feet2Arg3(LadderDiagramCtrl par) : base(par)
        {
			// By this point the base constructor has already created fArg2. From here on, Arg2
			// returns this helper instead.
			fArg3 = new AbstractArg3(this);
        }
        /// <summary>
        /// Reaction on double click om element
        /// </summary>
        public override void OnDoubleClick()
        {
        	Arg3.OnDoubleClick();
        }

		public override bool IsThisElemIndex2Ok(string s)
		{
			return Arg3.IsThisElemIndex2Ok(s);
		}

        /// <summary>
        /// Save
        /// </summary>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            // base.Save has already passed this same helper to Save through its IArg2 view. Here
            // it is reached again through its IArg3 view.
            if (this.saved == 1)
                Arg3.Save(bw);
        }

        /// <summary>
        /// Open
        /// </summary>
        public override void Open(BinaryReader br)
        {
            base.Open(br);
            Arg3.Open(br);
        }

		protected override object CloneImpl(object clone) {
            if(clone == null)
                throw new ApplicationException("clone == null");
			base.CloneImpl(clone);
			// Copy IIndNameArg3:
				((IArg3)clone).SV2= SV2.Clone(
					ParentDiagram.GetIoPorts);
			return clone;
		}

		public override void DrawIndex(Graphics g, Point current)
		{
			Arg3.DrawIndex(g, current);
			base.DrawIndex(g,current);
		}
	}

	/// <summary>
	/// Base class for all commands that has two feet and SV-argument
	/// </summary>
	public abstract class Feet2Arg4 : Feet2Arg3, IArg4
	{
		private AbstractArg4 fArg4;
		protected override IArg2 Arg2 { get { return fArg4; } }
		private IArg4 Arg4 { get { return (IArg4)Arg2; } }
		public PlcArg SV3 {
			get { return Arg4.SV3; } 
			set { Arg4.SV3= value;} }
		public UndoStack<string> Index3Stack {
			get { return Arg4.Index3Stack; }
			set { Arg4.Index3Stack = value; } }

		public override PlcArg IndexArg3rd
		{ get { return Arg4.SV3; } }

        public override String ElemIndex3rd
        {
            get { return Arg4.ElemIndex3rd; }
            set { Arg4.ElemIndex3rd = value; }
        }
		public override void UndoElemIndex3rd()
		{
            Arg4.UndoElemIndex3rd();
        }

		public override bool Compare(LadderElement le)
		{
            return base.Compare(le) && (Arg4.Compare(le));
        }

        /// <summary>
        /// Constructor: 
        /// </summary>
        public Feet2Arg4(LadderDiagramCtrl par) : base(par)
        {
			// For a Feet2Arg4 object, construction creates fArg2, fArg3 and then this helper, in
			// that order. Only this helper is reached through the Arg properties.
			fArg4 = new AbstractArg4(this);
        }
        /// <summary>
        /// Reaction on double click om element
        /// </summary>
        public override void OnDoubleClick()
        {
        	Arg4.OnDoubleClick();
        }

		public override bool IsThisElemIndex3Ok(string s)
		{
			return Arg4.IsThisElemIndex3Ok(s);
		}

        /// <summary>
        /// Save
        /// </summary>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            if (this.saved == 1)
                Arg4.Save(bw);
        }

        /// <summary>
        /// Open
        /// </summary>
        public override void Open(BinaryReader br)
        {
            base.Open(br);
            Arg4.Open(br);
        }

		protected override object CloneImpl(object clone) {
            if(clone == null)
                throw new ApplicationException("clone == null");
			base.CloneImpl(clone);
			// Copy IIndNameArg3:
				((IArg4)clone).SV3 = SV3.Clone(
					ParentDiagram.GetIoPorts);
			return clone;
		}

		public override void DrawIndex(Graphics g, Point current)
		{
			Arg4.DrawIndex(g, current);
			base.DrawIndex(g,current);
		}
	}

	/// <summary>
	/// Base class for all commands that has two feet and SV-argument
	/// </summary>
	public abstract class Feet2Arg5 : Feet2Arg4, IArg5
	{
		private AbstractArg5 fArg5;
		/// <summary>
		/// For a Feet2Arg5 object, every Arg view from Arg2 to Arg5 resolves to this one helper.
		/// </summary>
		protected override IArg2 Arg2 { get { return fArg5; } }
		private IArg5 Arg5 { get { return (IArg5)Arg2; } }
		public PlcArg SV4 {
			get { return Arg5.SV4; } 
			set { Arg5.SV4= value;} }
		public UndoStack<string> Index4Stack {
			get { return Arg5.Index4Stack; }
			set { Arg5.Index4Stack = value; } }

		/// <summary>
		/// Exposes SV4 as the element's fourth index argument, in the same way that IndexArg,
		/// IndexArg2nd and IndexArg3rd expose SV, SV2 and SV3.
		/// </summary>
		public override PlcArg IndexArg4th
		{ get { return Arg5.SV4; } }

        public override String ElemIndex4th
        {
            get { return Arg5.ElemIndex4th; }
            set { Arg5.ElemIndex4th = value; }
        }
		public override void UndoElemIndex4th()
		{
            Arg5.UndoElemIndex4th();
        }

		public override bool Compare(LadderElement le)
		{
            return base.Compare(le) && (Arg5.Compare(le));
        }

        /// <summary>
        /// Constructor: 
        /// </summary>
        public Feet2Arg5(LadderDiagramCtrl par) : base(par)
        {
			fArg5 = new AbstractArg5(this);
        }
        /// <summary>
        /// Reaction on double click om element
        /// </summary>
        public override void OnDoubleClick()
        {
        	Arg5.OnDoubleClick();
        }

		public override bool IsThisElemIndex4Ok(string s)
		{
			return Arg5.IsThisElemIndex4Ok(s);
		}

        /// <summary>
        /// Save
        /// </summary>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            // Example: saving a Feet2Arg5 with saved equal to 1 writes the base data first. It
            // then calls the helper's Save four times, through the IArg2, IArg3, IArg4 and IArg5
            // views in that order.
            if (this.saved == 1)
                Arg5.Save(bw);
        }

        /// <summary>
        /// Open
        /// </summary>
        public override void Open(BinaryReader br)
        {
            base.Open(br);
            // Follows the same order as Save: base data first, then the helper once per level from
            // IArg2 to IArg5.
            Arg5.Open(br);
        }

		protected override object CloneImpl(object clone) {
            if(clone == null)
                throw new ApplicationException("clone == null");
			base.CloneImpl(clone);
			// Copy IIndNameArg3:
				((IArg5)clone).SV4 = SV4.Clone(
					ParentDiagram.GetIoPorts);
			return clone;
		}

		public override void DrawIndex(Graphics g, Point current)
		{
			// The helper draws through IArg5 first, then through IArg4, IArg3 and IArg2 as the
			// base calls unwind. AbstractFeet2 draws last.
			Arg5.DrawIndex(g, current);
			base.DrawIndex(g,current);
		}
	}
}
