/*
 * A panel that draws a one-pixel frame in BorderColor (tBorderStyle.Simple) or none.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NCTlib
{
  [DesignerCategory("Code")]
  public class VELRETORPanel : Panel
  {
    public enum tBorderStyle
    {
      None = 0,
      Simple = 1,
    }

    public VELRETORPanel()
    {
      SetStyle(ControlStyles.ResizeRedraw, true);
    }

    public VELRETORPanel(IContainer container)
      : this()
    {
      container.Add(this);
    }

    private tBorderStyle fBorderStyle = tBorderStyle.None;
    public new tBorderStyle BorderStyle
    {
      get { return fBorderStyle; }
      set
      {
        fBorderStyle = value;
        Invalidate();
      }
    }

    private Color fBorderColor = SystemColors.ControlDark;
    public Color BorderColor
    {
      get { return fBorderColor; }
      set
      {
        fBorderColor = value;
        Invalidate();
      }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      if (fBorderStyle == tBorderStyle.Simple)
      {
        using (Pen p = new Pen(fBorderColor))
          e.Graphics.DrawRectangle(p, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
      }
    }
  }
}
