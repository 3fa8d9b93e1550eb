/*
 * A toggle button whose ButtonImage is a strip of three equal frames, read left to right as on,
 * off and disabled. DrawImage chooses the frame: disabled takes precedence over On. It draws the
 * frame one pixel further right and down while the button is pressed or held down. Both
 * constructors centre the text horizontally and vertically.
 */
namespace CalraDor
{
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.ComponentModel;
  using System.Windows.Forms;

  public class BtnOnOffDis : BtnOnOff
  {
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }

    public BtnOnOffDis()
    {
      TextAlignment.Alignment = StringAlignment.Center;
      TextAlignment.LineAlignment = StringAlignment.Center;

      InitializeComponent();
    }
    /// <summary>
    /// Adding itself to the container ties the button's disposal to that container.
    /// </summary>
    public BtnOnOffDis(IContainer container)
    {

      //
      // Required for Windows.Forms Class Composition Designer support
      //
      container.Add(this);

      TextAlignment.Alignment = StringAlignment.Center;
      TextAlignment.LineAlignment = StringAlignment.Center;

      InitializeComponent();
    }
    /// <summary>
    /// The offset is 2 while down or fStayDown is set and 1 otherwise, which makes the button look
    /// pressed, and the target area is always Width-3 by Height-3. For example, an image 90 pixels
    /// wide gives 30-pixel frames starting at 0 (on), 30 (off) and 60 (disabled).
    /// </summary>
    protected override void DrawImage(System.Drawing.Graphics gr)
    {
      int fac;
      if ((down || fStayDown))
        fac = 2;
      else
        fac = 1;

      if (!this.Enabled)
        gr.DrawImage(this.ButtonImage,
          new Rectangle(fac, fac, Width - 3, Height - 3),
          new Rectangle(ButtonImage.Width * 2 / 3, 0, ButtonImage.Width / 3, ButtonImage.Height),
          GraphicsUnit.Pixel);
      else if (On)
        gr.DrawImage(this.ButtonImage,
          new Rectangle(fac, fac, Width - 3, Height - 3),
          new Rectangle(0, 0, ButtonImage.Width / 3, ButtonImage.Height),
          GraphicsUnit.Pixel);
      else
        gr.DrawImage(this.ButtonImage,
          new Rectangle(fac, fac, Width - 3, Height - 3),
          new Rectangle(ButtonImage.Width / 3, 0, ButtonImage.Width / 3, ButtonImage.Height),
          GraphicsUnit.Pixel);
    }
  }
}
