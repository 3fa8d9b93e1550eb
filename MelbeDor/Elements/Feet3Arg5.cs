using System;
using MelbeDor.Commands;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace MelbeDor.Elements
{
	public abstract class Feet3Arg5 : Feet3Arg4,IArg5
	{
        #region Data members


        // The object that provides all the responses for Arg5.
        // The object must be created by each class that extends Feet3Arg5

        AbstractArg5 fArg5;

        #endregion

        #region Data access members

        protected override IArg2 Arg2 { get { return fArg5; } }

        IArg5 Arg5 { get { return (IArg5)Arg2; } }

        #endregion

        #region Interface IArg5 members
        // Simple accessors

        public PlcInterpreter.PlcArg SV4 { get { return Arg5.SV4; } set { Arg5.SV4 = value; } }

        public Undo.UndoStack<string> Index4Stack { get { return Arg5.Index4Stack; } set { Arg5.Index4Stack = value; } }

        // Overriden members. Normally descendents of this class won't override these members
        public override PlcInterpreter.PlcArg IndexArg4th
        {
            get { return Arg5.SV4; }
        }
        public override string ElemIndex4th { get { return Arg5.ElemIndex4th; } set { Arg5.ElemIndex4th = value; } }
        public override void UndoElemIndex4th() { Arg5.UndoElemIndex4th(); }
        public override bool Compare(LadderElement le) { return base.Compare(le) && Arg5.Compare(le); }
        #endregion

        #region Initialization

        public Feet3Arg5(LadderDiagramCtrl par)
            : base(par)
		{
            fArg5 = new AbstractArg5(this);
    	}

        public override void OnDoubleClick() { Arg5.OnDoubleClick(); }
        public override bool IsThisElemIndex4Ok(string s) { return Arg5.IsThisElemIndex4Ok(s); }

        // Simplify some aspects of loading and saving data

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            if (saved == 1) // It seems that the base class sets the value of saved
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
			if(clone==null)//#Debug
				throw new ApplicationException("clone == null");

			base.CloneImpl (clone);
			((IArg5)clone).SV4=this.SV4.Clone(new PlcInterpreter.PlcArg.IoportDelegate(ParentDiagram.GetIoPorts));

			return clone;
		}

        #endregion

        public override void DrawIndex(Graphics g, Point current)
        {
            Arg5.DrawIndex(g, current);
            base.DrawIndex(g, current);
        }
    }
}
