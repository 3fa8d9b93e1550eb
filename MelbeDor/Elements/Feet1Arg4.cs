/*
 * Gives a ladder element a fourth argument (SV3 with its own index) by handing all of its handling
 * to a Feet1AbstractArg4 helper made in the constructor. The helper is returned from the Arg2
 * override, so base-class code that works through Arg2 reaches the same object. The IArg4 members
 * here only forward to it. Save and Open handle the base data first and the helper's data second,
 * and stored files depend on that order.
 */
namespace MelbeDor.Elements
{
	using System;
	using System.IO;
	using System.Drawing;
	using PlcInterpreter;

    /// <summary>
    /// base-class for elements with three args at foot and four args at head
    /// </summary>
    public class Feet1Arg4 : Feet1Arg3, IArg4
    {
        /// <summary>
        /// Helper for the extra argument, created once in the constructor with this element as its
        /// owner.
        /// </summary>
        Feet1AbstractArg4 fArg4;

        /// <summary>
        /// Base-class logic that goes through Arg2 operates on the helper that also holds SV3.
        /// </summary>
        protected override IArg2 Arg2
        {
            get
            {
                return fArg4;
            }
        }

        /// <summary>
        /// The cast works only while Arg2 returns an object implementing IArg4. If a subclass
        /// overrode Arg2 with anything else, every forwarding member below would throw
        /// InvalidCastException.
        /// </summary>
        IArg4 Arg4
        {
            get
            {
                return (IArg4)Arg2;
            }
        }

        #region Fields of IArg4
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

        public Undo.UndoStack<string> Index3Stack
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

        /// <summary>
        /// The third index argument is SV3 itself, taken from the helper.
        /// </summary>
        public override PlcArg IndexArg3rd
        {
            get
            {
                return Arg4.SV3;
            }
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

        /// <summary>
        /// Both must agree: the base comparison and the helper's check, which receives the whole
        /// other element.
        /// </summary>
        public override bool Compare(LadderElement le)
        {
            return base.Compare(le) && Arg4.Compare(le);
        }

		/// <summary>
		/// Standard-Constructor, creates the handler for the fourth argument
		/// </summary>
		public Feet1Arg4(LadderDiagramCtrl par) : base(par) 
		{
			fArg4 = new Feet1AbstractArg4(this);
		}

        public override void OnDoubleClick()
        {
            Arg4.OnDoubleClick();
        }

        public override bool IsThisElemIndex3Ok(string s)
        {
            return Arg4.IsThisElemIndex3Ok(s);
        }
     
        /// <summary>
        /// Base data is written first, then the helper's, and Open reads them in that same order,
        /// so changing one requires changing the other.
        /// </summary>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            Arg4.Save(bw);
        }

        public override void Open(BinaryReader br)
        {
            base.Open(br);
            Arg4.Open(br);
        }

		/// <summary>
		/// The concrete new instance arrives from a subclass. After the base copies its part, SV3
		/// on the copy is set to a Clone made against the parent diagram's IO ports.
		/// </summary>
		protected override object CloneImpl(object clone)
		{
			if (clone == null)
			{
				throw new ApplicationException("clone == null");
			}
			base.CloneImpl(clone);
			((IArg4)clone).SV3       = SV3.Clone(ParentDiagram.GetIoPorts);
			return clone;
		}

        public override void DrawIndex(Graphics g, Point current)
        {
            // SV3's index is drawn first, then the base draws the remaining indices.
            this.Arg4.DrawIndex(g, current); // to additional instance for draw Index of SV3
            base.DrawIndex(g, current);
        }


    } // Feet1Arg4
}
