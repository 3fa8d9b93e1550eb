using System;
using System.IO;
using System.Drawing;
using MelbeDor.Undo;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Elements
{
    /// <summary>
    /// base-class for elements with one foot, an optional tail and the SV and SV2 arguments
    /// </summary>
    public class Feet1Arg3 : Feet1Arg2, IArg3
    {
        private Feet1AbstractArg3 fArg3;
        protected override IArg2 Arg2
        {
            get { return fArg3; }
        }
        private IArg3 Arg3
        {
            get { return ((IArg3)Arg2); }
        }
        #region IArg3 Members

        public PlcArg SV2
        {
            get { return Arg3.SV2; }
            set { Arg3.SV2 = value; }
        }

        // Funktions to handle UndoStates
        public UndoStack<string> Index2Stack
        {
            get { return Arg3.Index2Stack; }
            set { Arg3.Index2Stack = value; }
        }

        public override PlcArg IndexArg2nd
        {
            get { return Arg3.SV2; }
        }

        public override string ElemIndex2nd
        {
            get { return Arg3.ElemIndex2nd; }
            set { Arg3.ElemIndex2nd = value; }
        }
        public override void UndoElemIndex2nd()
        {
            Arg3.UndoElemIndex2nd();
        }

        #endregion


        public override bool Compare(LadderElement le)
        {
            return base.Compare(le) && Arg3.Compare(le);
        }

        public Feet1Arg3(LadderDiagramCtrl par)
            : base(par)
        {
            fArg3 = new Feet1AbstractArg3(this);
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
            Arg3.Save(bw);
        }

        public override void Open(BinaryReader br)
        {
            base.Open(br);
            Arg3.Open(br);
        }


        protected override object CloneImpl(object clone)
        {
            if (clone == null) throw new ApplicationException("clone == null");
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
