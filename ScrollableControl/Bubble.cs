using System.Drawing;

namespace ScrollableControl
{
    /// <summary>
    /// A hint bubble that BubbleClientArea paints at the mouse position while IsBubble is set.
    /// </summary>
    public class Bubble
    {
        public void Paint(Graphics g, Point p)
        {
            Rectangle r = new Rectangle(p.X, p.Y, 60, 20);
            using (SolidBrush b = new SolidBrush(SystemColors.Info))
                g.FillRectangle(b, r);
            using (Pen pen = new Pen(SystemColors.InfoText))
                g.DrawRectangle(pen, r);
        }
    }
}
