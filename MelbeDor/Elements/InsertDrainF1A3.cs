using System;
using System.Drawing;
using System.IO;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
    /// <summary>
    /// base-class for elements with three parameters, an optional tail and a remark;
    /// without a tail the compiler adds a drain after their command
    /// </summary>
    public class InsertDrainF1A3 : Feet1Arg3, InsertDrainIfNoTail, IComment
    {
        public InsertDrainF1A3(LadderDiagramCtrl par) : base(par) { fmyTail = new TailForF1A3(this); }
        public override void Open(BinaryReader br)
        {
            base.Open(br);
            fmyTail.Open(br);
            if (FileVersion < 20) return;
            fComment.Open(br);
        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            fmyTail.Save(bw);
            fComment.Save(bw);
        }
        public override bool Compare(LadderElement le)
        {
            return (base.Compare(le) && fComment.Compare(((InsertDrainF1A3)le).fComment) &&
                fmyTail.Compare(((InsertDrainF1A3)le).fmyTail));
        }
        protected RightComment fComment = new RightComment();
        private TailForF1A3 fmyTail;
        public override MelbeDor.TailBase Tail
        {
            get { return fmyTail; }
        }
        #region IComment Members
        public override string Comment
        {
            get
            {
                return fComment.Comment;
            }
            set
            {
                fComment.Comment = value;
                ParentDiagram.Modified = true;
            }
        }
        protected override void DrawComment(Graphics g, Point current)
        {
            Point paintPos = PaintLocation(current);
            if (Tail.Value == false)
                fComment.Draw(g, paintPos, CommentBrush, ldc.bmpSize, ldc.LittleFont);
            base.DrawComment(g, current);
        }
        public override void UndoComment()
        {
            fComment.Undo();
        }

        #endregion


        protected override object CloneImpl(object clone)
        {
            if (clone == null) throw new ApplicationException("clone == null");

            base.CloneImpl(clone);
            ((InsertDrainF1A3)clone).fmyTail = (TailForF1A3)fmyTail.Clone((InsertDrainF1A3)clone);
            ((InsertDrainF1A3)clone).fComment = fComment.Clone();
            return clone;
        }
    }
}
