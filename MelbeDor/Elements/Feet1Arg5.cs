/*
 * Extends Feet1Arg4 with a fourth indexed argument, SV4, by overriding Arg2 to return a
 * Feet1AbstractArg5, so each IArg5 member here forwards to that one object. Saving, loading,
 * comparing and cloning run the base step before the argument step. Drawing the index runs the
 * argument first, and a double click goes to the argument only.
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
    /// Summary description for Feet1Arg5.
    /// </summary>
    public class Feet1Arg5 : Feet1Arg4, IArg5
    {
        private Feet1AbstractArg5 fArg5;
        protected override IArg2 Arg2
        {
            get { return fArg5; }
        }
        private IArg5 Arg5
        {
            // Requires Arg2 to yield an IArg5; if a subclass overrides Arg2 with anything else,
            // every member here throws InvalidCastException.
            get { return ((IArg5)Arg2); }

        }

        #region IArg5 Members

        public PlcArg SV4
        {
            get { return Arg5.SV4; }
            set { Arg5.SV4 = value; }
        }

        // Funktions to handle UndoStates
        public UndoStack<string> Index4Stack
        {
            get { return Arg5.Index4Stack; }
            set { Arg5.Index4Stack = value; }
        }

        public override PlcArg IndexArg4th
        {
            get { return Arg5.SV4; }
        }

        public override string ElemIndex4th
        {
            get { return Arg5.ElemIndex4th; }
            set { Arg5.ElemIndex4th = value; }
        }
        public override void UndoElemIndex4th()
        {
            Arg5.UndoElemIndex4th();
        }
        #endregion


        public override bool Compare(LadderElement le)
        {
            // Short-circuits: Arg5.Compare is skipped when the base comparison already fails.
            return base.Compare(le) && Arg5.Compare(le);
        }

        public Feet1Arg5(LadderDiagramCtrl par)
            : base(par)
        {
            fArg5 = new Feet1AbstractArg5(this);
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
            Arg5.Save(bw);
        }

        public override void Open(BinaryReader br)
        {
            base.Open(br);
            // Must stay in step with Save: the base reads first, then the argument object.
            Arg5.Open(br);
        }


        protected override object CloneImpl(object clone)
        {
            // Expects an instance created further down the chain; null throws
            // ApplicationException.
            if (clone == null) throw new ApplicationException("clone == null");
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
