/*
 * Provides a lightweight text label that is not a control; a LineCtrl parent paints it by calling
 * Paint. Paint fills the background rectangle and then draws the text. Changing BackColor
 * invalidates only the label's rectangle on the parent. Refresh additionally calls Update on the
 * parent so the repaint happens immediately.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalraDor;

namespace ServiceApps
{
    class BitLabel
    {
        #region static Initializer
        /// <summary>
        /// Shared by all instances and never disposed here.
        /// </summary>
        static Brush WhiteBrush = new SolidBrush(Color.White);
        static Brush YellowBrush = new SolidBrush(Color.Yellow);
        static Brush BlueBrush = new SolidBrush(Color.Blue);
        static Brush RedBrush = new SolidBrush(Display.ColorError);
        static Brush BlackBrush = new SolidBrush(Color.Black);
        #endregion

        #region Paint Region
        /// <summary>
        /// Releases only the font; the static brushes are kept.
        /// </summary>
        public void Dispose()
        {
            Font.Dispose();
        }

        public LineCtrl Parent;
        public Font Font = new Font("Courier New", 12, FontStyle.Bold);
        /// <summary>
        /// Starts with the active background color from Display.
        /// </summary>
        Color fBackColor = Display.ColorActiveBack;

        public Color BackColor
        {
            get
            {
                return fBackColor;
            }
            set
            {
                fBackColor = value;
                // Marks only this label's area for repaint, and does nothing without a parent.
                Invalidate();
            }
        }

        public string Text = "";
        public Color ForeColor = SystemColors.WindowText;

        public Point Location = new Point(0, 0);

        public Size Size = new Size(0, 0);
        public int Index;
        public void Paint(PaintEventArgs e)
        {
            // Cached brushes cover blue, the error color and black. Because Color equality also
            // compares named-color state, a blue built from ARGB values takes the last branch.
            if (BackColor == Color.Blue)
            {
                e.Graphics.FillRectangle(BlueBrush, Location.X, Location.Y, Size.Width, Size.Height);
            }
            else if (BackColor == Display.ColorError)
            {
                e.Graphics.FillRectangle(RedBrush, Location.X, Location.Y, Size.Width, Size.Height);
            }
            else if (BackColor == Color.Black)
            {
                e.Graphics.FillRectangle(BlackBrush, Location.X, Location.Y, Size.Width, Size.Height); 
            }
            else
            {
                // For other colors, a temporary brush is created and disposed after the fill.
                Brush tmpBr = new SolidBrush(BackColor);
                e.Graphics.FillRectangle(tmpBr, Location.X, Location.Y, Size.Width, Size.Height);
                tmpBr.Dispose();
            }

            // A yellow foreground gives yellow text and a black background gives white text;
            // otherwise the text is black, so any other ForeColor is ignored.
            if (ForeColor == Color.Yellow)
                e.Graphics.DrawString(Text, Font, YellowBrush, Location.X, Location.Y);
            else if (BackColor == Color.Black)
                e.Graphics.DrawString(Text, Font, WhiteBrush, Location.X, Location.Y);
            else
                e.Graphics.DrawString(Text, Font, BlackBrush, Location.X, Location.Y);
        }

        public void Invalidate()
        {
            if (Parent != null)
                Parent.Invalidate(new Rectangle(Location.X, Location.Y, Size.Width, Size.Height));
        }

        public void Refresh()
        {
            if (Parent != null)
            {
                Invalidate();
                // Update forces the invalidated rectangle to repaint before returning.
                Parent.Update();
            }
        }
        #endregion
    }
}
