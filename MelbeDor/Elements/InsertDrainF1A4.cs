/*
 * A four-argument ladder element that also owns a tail handler and a right-hand comment. Compare,
 * Save, Open and CloneImpl each extend the base version with the tail and then the comment. The
 * comment is only painted while the tail flag is off.
 */
namespace MelbeDor.Elements
{
    using System;
    using System.IO;
    using System.Drawing;
    using MelbeDor.Commands;
    using PlcInterpreter;

    /// <summary>
    /// base-class for commands with four parameters
    /// </summary>
    public class InsertDrainF1A4 : Feet1Arg4, InsertDrainIfNoTail, IComment
    {
        /// <summary>
        /// Tail state, created with this element as owner and exposed through the Tail property.
        /// </summary>
        private TailF1A4 fmyTail;

		protected RightComment fComment = new RightComment();

        /// <summary>
        /// erstellen der Instanz des Mnemonic-Kommandos
        /// </summary>
        public InsertDrainF1A4(LadderDiagramCtrl par) : base (par)
        {
            fmyTail = new TailF1A4(this);
        }

        public override bool Compare(LadderElement le)
        {
            // The casts run only if base.Compare returned true, because && short-circuits. After
            // that, the comment and the tail must also match.
            return base.Compare(le)
                && fComment.Compare(((InsertDrainF1A4)le).fComment)
                && fmyTail.Compare(((InsertDrainF1A4)le).fmyTail);
        }

        public override string Comment
        {
            get
            {
                return fComment.Comment;
            }
            set
            {
                fComment.Comment = value;
                // Every comment edit flags the parent diagram as changed.
                ParentDiagram.Modified = true;
            }
        }

        protected override void DrawComment(Graphics g, Point current)
        {
            Point paintLocation = PaintLocation(current);
            // The comment text is skipped when Tail.Value is true; the base comment drawing runs
            // in both cases.
            if (!Tail.Value)
            {
                fComment.Draw(g, paintLocation, CommentBrush, ldc.bmpSize, ldc.LittleFont);
            }
            base.DrawComment(g, current);
        }

        public override void UndoComment()
        {
            fComment.Undo();
        }

		public override void Open(BinaryReader br)
		{
			base.Open(br);
			fmyTail.Open(br);
			// Files below version 20 hold no comment data, so it is read only from 20 on. Save
			// always writes it, so a re-saved file always carries the comment.
			if (FileVersion >= 20)
			{
				fComment.Open(br);
			}
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			fmyTail.Save(bw);
			fComment.Save(bw);
		}

		#region Properties
		public override TailBase Tail
		{
			get
			{
                return this.fmyTail;
			}
		}
		#endregion

		/// <summary>
		/// Create a Clone.
		/// </summary>
		protected override object CloneImpl(object clone)
		{
			if (clone == null)
			{
				throw new ApplicationException("clone == null");
			}
			base.CloneImpl(clone);
			((InsertDrainF1A4)clone).fmyTail = fmyTail.Clone((InsertDrainF1A4)clone);
			((InsertDrainF1A4)clone).fComment = fComment.Clone();
			return clone;
		}
    } // InsertDrainF1A4
}
