/*
 * Comment text for a ladder element: the Comment setter records each value on an undo stack, and
 * Undo assigns the rolled-back value through that setter. Draw renders the text beside the
 * element, and Save and Open store it as a single string.
 */
#region Using directives
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;

using CalraDor;

using MelbeDor.Elements;
using MelbeDor.Commands;
using MelbeDor.Undo;


#endregion

namespace MelbeDor.Elements
{
    public class RightComment
    {
        #region Properties

        public string Comment
        {
            set
            {
                // The exact text "0000.00" is stored as an empty comment.
                if (value == "0000.00") value = "";
                fComment = value;
                CommentStack.Push(value);
            }
            get
            {
                return fComment;
            }
        }

        #endregion

        #region fields
        protected string fComment = "";
        UndoStack<string> CommentStack = new UndoStack<string>();
        #endregion

        public bool Compare(RightComment rc)
        {
            return fComment == rc.fComment; 
        }

        public void Draw(Graphics g, Point loc, Brush CommentBrush, int bmpSize, Font LittleFont)
        {
            if(LittleFont.Size<=0)
                return;
            // With bmpSize 75 the text starts 75 pixels right of loc, at loc.Y + 37 - 10 = loc.Y +
            // 27, using integer division.
            g.DrawString(fComment, LittleFont, CommentBrush, bmpSize + loc.X, bmpSize / 2 - 10 * bmpSize / 75 + loc.Y);
        }

        public RightComment Clone()
        {
            // Only the text is copied; the clone starts with an empty undo history.
            RightComment o = new RightComment();
            o.fComment = this.fComment;
            return o;
        }

        public void Save(BinaryWriter bw)
        {
            // BinaryWriter.Write throws on a null string, so null is saved as an empty string.
            if (fComment == null) { bw.Write(""); return; }
            bw.Write(fComment);
        }

        public void Open(BinaryReader br)
        {
            // Reads into the field directly, bypassing the setter: no undo entry is pushed and no
            // "0000.00" mapping is applied.
            fComment = br.ReadString();
        }

        public void Undo()
        {
            Comment = CommentStack.Rollback();
        }
    }
}
