/*
 * Extends Feet1Arg4Scp with its own TailF1A4 tail and a right-hand comment. The comment is drawn
 * only when the tail is false and saved after the tail. It is read back only for file versions of
 * 20 or more.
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
	/// Summary description for InsertDrainF1A4Scp.
	/// </summary>
	public class InsertDrainF1A4Scp: Feet1Arg4Scp, InsertDrainIfNoTail, IComment
	{
        protected RightComment fComment = new RightComment();
     
        private TailF1A4 fmyTail; 
		#region Compare

		public override bool Compare(LadderElement le)
		{
			// Because of &&, the casts run only after base.Compare succeeds.
			return base.Compare(le)
				&& fComment.Compare(((InsertDrainF1A4Scp)le).fComment)
				&& fmyTail.Compare(((InsertDrainF1A4Scp)le).fmyTail);
		}

		#endregion

		#region Comment

		public override string Comment
		{
			get {return fComment.Comment;}
			set 
			{
				fComment.Comment = value;
				ParentDiagram.Modified = true;
			}
		}

		protected override void DrawComment(Graphics g, Point current)
		{
			Point p = PaintLocation(current);
			if (!Tail.Value)
			{
                fComment.Draw(g, p, CommentBrush, ldc.bmpSize, ldc.LittleFont);
			}
            base.DrawComment(g, current);
		}

		public override void UndoComment()  
		{
			fComment.Undo();
		}

		#endregion


		public InsertDrainF1A4Scp(LadderDiagramCtrl par) : base(par)
		{
			fmyTail = new TailF1A4(this);
        }


		#region Save/Open

		public override void Open(BinaryReader br)
		{
			base.Open(br);
			fmyTail.Open(br);
			// Save always writes the comment, but files with FileVersion below 20 hold none, so in
			// that case the comment keeps its initial value.
			if(FileVersion >= 20)
				fComment.Open(br);
        }

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			fmyTail.Save(bw);
			fComment.Save(bw);
		}
		#endregion

		public override TailBase Tail{ get {return fmyTail;}} 

		protected override object CloneImpl(object clone)
		{
			if(clone == null) throw new ApplicationException("clone == null");
			base.CloneImpl(clone);
			((InsertDrainF1A4Scp)clone).fmyTail = fmyTail.Clone((InsertDrainF1A4Scp)clone);
			((InsertDrainF1A4Scp)clone).fComment = fComment.Clone();
			return clone;
		}
	}
}
