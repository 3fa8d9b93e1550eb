/*
 * Paints the temporary relay toolbar icon in three steps: the base image, a small black TR label
 * along the bottom edge, then PaintSelected. The font and brush are created and disposed on each
 * paint.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MelbeDor.Icons
{
    public sealed class TemporaryRelayIcon : ToolBarIcon
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImage(MyImage, 0, 0);
            Font drawFont = new Font(FontFamily.GenericMonospace, 8);
            SolidBrush drawBrush = new SolidBrush(Color.Black);
            e.Graphics.DrawString("TR", drawFont, drawBrush, 6, ClientSize.Height - drawFont.Height);
            drawFont.Dispose();
            drawBrush.Dispose();
            PaintSelected(e);
        }
    }
}
