using System;
using System.IO;
using System.Drawing;
using MelbeDor.Undo;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Elements
{
    /// <summary>
    /// base-class for elements with one foot, an optional tail and the SV argument
    /// </summary>
    public class Feet1Arg2 : OptionalTailRelay, IArg2
    {
        private Feet1AbstractArg2 fArg2;
        protected virtual IArg2 Arg2
        {
            get { return fArg2; }
        }
        #region IArg2 Members

        public PlcArg SV
        {
            get { return Arg2.SV; }
            set { Arg2.SV = value; }
        }

        // Funktions to handle UndoStates
        public UndoStack<string> IndexStack
        {
            get { return Arg2.IndexStack; }
            set { Arg2.IndexStack = value; }
        }

        public override PlcArg IndexArg
        {
            get { return Arg2.SV; }
        }

        public override string ElemIndex
        {
            get { return Arg2.ElemIndex; }
            set { Arg2.ElemIndex = value; }
        }
        public override void UndoElemIndex()
        {
            Arg2.UndoElemIndex();
        }

        #endregion


        public override bool Compare(LadderElement le)
        {
            return base.Compare(le) && Arg2.Compare(le);
        }

        public Feet1Arg2(LadderDiagramCtrl par)
            : base(par)
        {
            fArg2 = new Feet1AbstractArg2(this);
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
            base.Save(bw);
            Arg2.Save(bw);
        }

        public override void Open(BinaryReader br)
        {
            base.Open(br);
            Arg2.Open(br);
        }


        protected override object CloneImpl(object clone)
        {
            if (clone == null) throw new ApplicationException("clone == null");
            base.CloneImpl(clone);
            ((IArg2)clone).SV = SV.Clone(ParentDiagram.GetIoPorts);
            return clone;
        }

        public override void DrawIndex(Graphics g, Point current)
        {
            Arg2.DrawIndex(g, current);
            base.DrawIndex(g, current);
        }
    }
}
