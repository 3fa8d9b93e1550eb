/*
 * The framework's touch button: drawn by itself with a plain, single or raised frame (optionally
 * rounded), its text (one line or several), an optional image (behind or beside the text, scaled
 * to fit, or a two-image strip whose halves show up and down) and an optional small glyph.
 * ButtonState chooses how it behaves: Normal and BUTTON_DOWNUP are pressed and released,
 * stayDown keeps the pressed look; with EnableStay a click toggles StayDown. Inactiv draws it
 * in the inactive colours while it still works. The click sound plays on press when
 * EnableBeepByDown is set and Config.EnableButttonClick asks for it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NCTlib
{
  [DesignerCategory("Code")]
  public class VELRETORButton : Button
  {
    public enum tBorderStyle
    {
      NORMAL = 0,
      standard = NORMAL,
      Single = 1,
      FixedSingle = Single,
      Solid = Single,
      None = 2,
    }

    public enum tButtonState
    {
      Normal = 0,
      BUTTON_DOWNUP = 1,
      stayDown = 2,
    }

    private bool mouseDown;

    public VELRETORButton()
    {
      SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
        | ControlStyles.ResizeRedraw, true);
      BackColor = VELRETORColors.ActiveBackColor;
      ForeColor = VELRETORColors.ActiveTextColor;
    }

    public VELRETORButton(IContainer container)
      : this()
    {
      container.Add(this);
    }

    #region properties

    private tBorderStyle fBorderStyle = tBorderStyle.NORMAL;
    public tBorderStyle BorderStyle
    {
      get { return fBorderStyle; }
      set { fBorderStyle = value; Invalidate(); }
    }

    private Color fBorderColor = SystemColors.ControlDark;
    public Color BorderColor
    {
      get { return fBorderColor; }
      set { fBorderColor = value; Invalidate(); }
    }

    public bool BorderRounded { get; set; }

    private tButtonState fButtonState = tButtonState.BUTTON_DOWNUP;
    public tButtonState ButtonState
    {
      get { return fButtonState; }
      set { fButtonState = value; Invalidate(); }
    }

    /// <summary>A click toggles StayDown.</summary>
    public bool EnableStay { get; set; }

    private bool fStayDown;
    /// <summary>The button is shown pressed.</summary>
    public bool StayDown
    {
      get { return fStayDown; }
      set { fStayDown = value; Invalidate(); }
    }

    /// <summary>Draws the inactive colours while the button still works.</summary>
    public bool Inactiv
    {
      get { return fInactiv; }
      set { fInactiv = value; Invalidate(); }
    }
    private bool fInactiv;

    /// <summary>The button stays visible while Inactiv.</summary>
    public bool InactivVisible { get; set; } = true;

    /// <summary>A click moves the focus to the button.</summary>
    public bool CaptureFocus { get; set; } = true;

    /// <summary>A focus frame is drawn while the button has the focus.</summary>
    public bool VisibleFocus { get; set; }

    /// <summary>The text may take several lines.</summary>
    public bool Multiline { get; set; }

    /// <summary>The click sound plays on press.</summary>
    public bool EnableBeepByDown { get; set; }

    private Image fButtonImage;
    public Image ButtonImage
    {
      get { return fButtonImage; }
      set { fButtonImage = value; Invalidate(); }
    }

    private Image fGlyphImage;
    /// <summary>A small picture in the upper left corner.</summary>
    public Image GlyphImage
    {
      get { return fGlyphImage; }
      set { fGlyphImage = value; Invalidate(); }
    }

    /// <summary>ButtonImage is two pictures side by side: released, pressed.</summary>
    public bool ImageFromTwoBitmap { get; set; }
    /// <summary>The pressed half of the image is shown.</summary>
    public bool ImageChecked { get; set; }
    /// <summary>A press shows the pressed half of the image.</summary>
    public bool ImageChangeClick { get; set; } = true;
    /// <summary>The image stands left of the text instead of behind it.</summary>
    public bool ImageNextText { get; set; }
    /// <summary>The image is scaled to the button.</summary>
    public bool ImageZoomFit { get; set; }

    private Color fSelectedColor = SystemColors.Highlight;
    /// <summary>Background while pressed.</summary>
    public Color SelectedColor
    {
      get { return fSelectedColor; }
      set { fSelectedColor = value; Invalidate(); }
    }
    public Color SelectedBackColor
    {
      get { return fSelectedColor; }
      set { SelectedColor = value; }
    }
    public Color SelectedForeColor { get; set; } = SystemColors.HighlightText;
    public Color InactiveBackColor { get; set; } = SystemColors.ControlLight;
    public Color InactiveForeColor { get; set; } = SystemColors.GrayText;
    public Color InactiveBorderColor { get; set; } = SystemColors.ControlLight;

    /// <summary>Background, text, frame and pressed colours.</summary>
    public void SetColors(Color back, Color fore, Color border, Color selected)
    {
      BackColor = back;
      ForeColor = fore;
      fBorderColor = border;
      fSelectedColor = selected;
      Invalidate();
    }

    private bool Pressed
    {
      get { return mouseDown || fStayDown || fButtonState == tButtonState.stayDown; }
    }

    #endregion

    #region mouse

    protected override void OnMouseDown(MouseEventArgs e)
    {
      if (!CaptureFocus)
        SetStyle(ControlStyles.Selectable, false);
      mouseDown = e.Button == MouseButtons.Left;
      if (mouseDown && EnableBeepByDown && (Config.EnableButttonClick == AudioByClick.atMouseDown
        || Config.EnableButttonClick == AudioByClick.atbothMouseActions))
        new Sound(AudioFiles.ButtonClickAudio).Play();
      Invalidate();
      base.OnMouseDown(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      mouseDown = false;
      Invalidate();
      base.OnMouseUp(e);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      mouseDown = false;
      Invalidate();
      base.OnMouseLeave(e);
    }

    protected override void OnClick(EventArgs e)
    {
      if (EnableStay) StayDown = !StayDown;
      base.OnClick(e);
    }

    #endregion

    #region painting

    private static GraphicsPath Rounded(Rectangle r, int radius)
    {
      GraphicsPath p = new GraphicsPath();
      int d = radius * 2;
      p.AddArc(r.X, r.Y, d, d, 180, 90);
      p.AddArc(r.Right - d, r.Y, d, d, 270, 90);
      p.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
      p.AddArc(r.X, r.Bottom - d, d, d, 90, 90);
      p.CloseFigure();
      return p;
    }

    protected override void OnPaint(PaintEventArgs pe)
    {
      Graphics g = pe.Graphics;
      bool inactive = fInactiv || !Enabled;
      bool down = Pressed;
      Color back = inactive ? InactiveBackColor : down ? fSelectedColor : BackColor;
      Color fore = inactive ? InactiveForeColor : down ? SelectedForeColor : ForeColor;
      Color border = inactive ? InactiveBorderColor : fBorderColor;
      Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);

      using (Brush pb = new SolidBrush(Parent != null ? Parent.BackColor : BackColor))
        g.FillRectangle(pb, ClientRectangle);
      g.SmoothingMode = BorderRounded ? SmoothingMode.AntiAlias : SmoothingMode.None;
      using (GraphicsPath path = BorderRounded ? Rounded(r, Math.Min(6, Math.Min(Width, Height) / 4)) : null)
      {
        using (Brush b = new SolidBrush(back))
        {
          if (path != null) g.FillPath(b, path);
          else g.FillRectangle(b, r);
        }

        Image img = fButtonImage;
        Rectangle textRect = new Rectangle(3, 3, Width - 6, Height - 6);
        if (img != null)
        {
          Rectangle src = new Rectangle(0, 0, img.Width, img.Height);
          if (ImageFromTwoBitmap)
          {
            src.Width = img.Width / 2;
            if (ImageChecked || (ImageChangeClick && down)) src.X = src.Width;
          }
          Rectangle dst;
          if (ImageZoomFit)
            dst = new Rectangle(2, 2, Width - 4, Height - 4);
          else if (ImageNextText)
            dst = new Rectangle(3, (Height - src.Height) / 2, src.Width, src.Height);
          else
            dst = new Rectangle((Width - src.Width) / 2, (Height - src.Height) / 2, src.Width, src.Height);
          g.DrawImage(img, dst, src, GraphicsUnit.Pixel);
          if (ImageNextText)
            textRect = new Rectangle(dst.Right + 3, 3, Math.Max(0, Width - dst.Right - 6), Height - 6);
        }
        if (fGlyphImage != null)
          g.DrawImage(fGlyphImage, 3, 3, fGlyphImage.Width, fGlyphImage.Height);

        TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
        flags |= Multiline ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
        if (down && !inactive) textRect.Offset(1, 1);
        TextRenderer.DrawText(g, Text, Font, textRect, fore, flags);

        if (fBorderStyle != tBorderStyle.None)
        {
          using (Pen p = new Pen(border, fBorderStyle == tBorderStyle.NORMAL ? 2 : 1))
          {
            if (path != null) g.DrawPath(p, path);
            else g.DrawRectangle(p, fBorderStyle == tBorderStyle.NORMAL ? new Rectangle(1, 1, Width - 2, Height - 2) : r);
          }
          if (fBorderStyle == tBorderStyle.NORMAL && path == null)
          {
            Color light = down ? ControlPaint.Dark(back) : ControlPaint.LightLight(back);
            Color dark = down ? ControlPaint.LightLight(back) : ControlPaint.Dark(back);
            using (Pen pl = new Pen(light))
            using (Pen pd = new Pen(dark))
            {
              g.DrawLine(pl, 2, 2, Width - 3, 2);
              g.DrawLine(pl, 2, 2, 2, Height - 3);
              g.DrawLine(pd, Width - 3, 2, Width - 3, Height - 3);
              g.DrawLine(pd, 2, Height - 3, Width - 3, Height - 3);
            }
          }
        }
        if (VisibleFocus && Focused)
          ControlPaint.DrawFocusRectangle(g, new Rectangle(4, 4, Width - 8, Height - 8), fore, back);
      }
    }

    #endregion
  }
}
