/*
 * The framework's label: draws its text in one or several lines with the chosen alignment and
 * an optional frame. VisibleAllText makes the font smaller until the whole text fits; with
 * ScrollEnable a text too long for the label can be dragged up and down (several lines) or
 * sideways (one line).
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NCTlib
{
  [DesignerCategory("Code")]
  public class VELRETORLabel : Control
  {
    public enum tBorderStyle
    {
      None = 0,
      NONE = None,
      zero = None,
      Simple = 1,
      Fixed3D = 2,
    }

    public enum tTextAlign
    {
      TOP_LEFT = 0,
      Left = 1,
      MiddleLeft = Left,
      Center = 2,
      Middle = Center,
      MiddleCenter = Center,
      Right = 3,
    }

    private int scrollOffset;
    private int dragStart = -1;
    private int dragOffset;

    public VELRETORLabel()
    {
      SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
        | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
      SetStyle(ControlStyles.Selectable, false);
      TabStop = false;
    }

    public VELRETORLabel(IContainer container)
      : this()
    {
      container.Add(this);
    }

    private tBorderStyle fBorderStyle = tBorderStyle.None;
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

    private tTextAlign fTextAlign = tTextAlign.Left;
    public tTextAlign TextAlign
    {
      get { return fTextAlign; }
      set { fTextAlign = value; Invalidate(); }
    }

    private bool fMultiLine;
    public bool MultiLine
    {
      get { return fMultiLine; }
      set { fMultiLine = value; Invalidate(); }
    }

    /// <summary>A text longer than the label can be dragged.</summary>
    public bool ScrollEnable { get; set; }

    private bool fVisibleAllText;
    /// <summary>The font is made smaller until the whole text fits.</summary>
    public bool VisibleAllText
    {
      get { return fVisibleAllText; }
      set { fVisibleAllText = value; Invalidate(); }
    }

    /// <summary>Background, text and frame colours.</summary>
    public void SetColors(Color back, Color fore, Color border)
    {
      BackColor = back;
      ForeColor = fore;
      fBorderColor = border;
      Invalidate();
    }

    protected override void OnTextChanged(EventArgs e)
    {
      scrollOffset = 0;
      base.OnTextChanged(e);
      Invalidate();
    }

    private TextFormatFlags Flags
    {
      get
      {
        TextFormatFlags f = TextFormatFlags.NoPrefix;
        f |= fMultiLine ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
        switch (fTextAlign)
        {
          case tTextAlign.TOP_LEFT: f |= TextFormatFlags.Left | TextFormatFlags.Top; break;
          case tTextAlign.Center: f |= TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter; break;
          case tTextAlign.Right: f |= TextFormatFlags.Right | TextFormatFlags.VerticalCenter; break;
          default: f |= TextFormatFlags.Left | TextFormatFlags.VerticalCenter; break;
        }
        if (fMultiLine && fTextAlign != tTextAlign.TOP_LEFT)
          f = (f & ~TextFormatFlags.VerticalCenter) | TextFormatFlags.Top;
        return f;
      }
    }

    private Rectangle TextArea
    {
      get
      {
        int b = fBorderStyle == tBorderStyle.None ? 1 : 3;
        return new Rectangle(b, b, Math.Max(0, Width - 2 * b), Math.Max(0, Height - 2 * b));
      }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      Graphics g = e.Graphics;
      Color back = Enabled ? BackColor : SystemColors.ControlLight;
      using (Brush b = new SolidBrush(back))
        g.FillRectangle(b, ClientRectangle);

      Rectangle area = TextArea;
      Font font = Font;
      bool own = false;
      if (fVisibleAllText && Text.Length > 0)
      {
        float size = font.Size;
        while (size > 6)
        {
          Size need = TextRenderer.MeasureText(g, Text, font, new Size(area.Width, int.MaxValue), Flags);
          if (need.Width <= area.Width && need.Height <= area.Height) break;
          size -= 0.5f;
          if (own) font.Dispose();
          font = new Font(Font.FontFamily, size, Font.Style);
          own = true;
        }
      }
      Rectangle tr = area;
      if (ScrollEnable)
      {
        if (fMultiLine) tr = new Rectangle(area.X, area.Y - scrollOffset, area.Width, area.Height + scrollOffset + 2000);
        else tr = new Rectangle(area.X - scrollOffset, area.Y, area.Width + scrollOffset + 2000, area.Height);
      }
      g.SetClip(area);
      TextRenderer.DrawText(g, Text, font, tr, Enabled ? ForeColor : SystemColors.GrayText, Flags);
      g.ResetClip();
      if (own) font.Dispose();

      if (fBorderStyle == tBorderStyle.Simple)
      {
        using (Pen p = new Pen(fBorderColor))
          g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
      }
      else if (fBorderStyle == tBorderStyle.Fixed3D)
      {
        ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Sunken);
      }
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      if (ScrollEnable)
      {
        dragStart = fMultiLine ? e.Y : e.X;
        dragOffset = scrollOffset;
      }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);
      if (dragStart < 0) return;
      Size need = TextRenderer.MeasureText(Text, Font, new Size(fMultiLine ? TextArea.Width : int.MaxValue, int.MaxValue), Flags);
      int max = fMultiLine ? need.Height - TextArea.Height : need.Width - TextArea.Width;
      int o = dragOffset - ((fMultiLine ? e.Y : e.X) - dragStart);
      scrollOffset = Math.Max(0, Math.Min(Math.Max(0, max), o));
      Invalidate();
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);
      dragStart = -1;
    }
  }
}
