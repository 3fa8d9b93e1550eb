/*
 * The on-screen keyboard panel beside the side button bar. Its keys are drawn on the window
 * itself (no focusable controls), so pressing one leaves the focus where it was. Each key goes
 * to the focused control (else to the active control of the last active window, or of the
 * newest window when none was activated): a text box that offers KeypressDelegate
 * (the touch edit box) gets the key through it, another text box is edited directly
 * (character at the caret, Backspace, Delete, arrows, Home/End), and the Enter key of a
 * one-line box presses the window's accept button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace NCTlib
{
  [DesignerCategory("Code")]
  public class TouchKeyboardForm : TouchFormBase
  {
    private static readonly string[][] rowsLower = new string[][]
    {
      new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "BS" },
      new string[] { "q", "w", "e", "r", "t", "y", "u", "i", "o", "p", "DEL" },
      new string[] { "a", "s", "d", "f", "g", "h", "j", "k", "l", ";", "ENTER" },
      new string[] { "SHIFT", "z", "x", "c", "v", "b", "n", "m", ",", ".", "/" },
      new string[] { "HOME", "LEFT", "SPACE", "RIGHT", "END", "-", "+", "=", "#" },
    };
    private static readonly string[][] rowsUpper = new string[][]
    {
      new string[] { "!", "\"", "%", "&", "(", ")", "[", "]", "<", ">", "BS" },
      new string[] { "Q", "W", "E", "R", "T", "Y", "U", "I", "O", "P", "DEL" },
      new string[] { "A", "S", "D", "F", "G", "H", "J", "K", "L", ":", "ENTER" },
      new string[] { "SHIFT", "Z", "X", "C", "V", "B", "N", "M", "*", "_", "\\" },
      new string[] { "HOME", "LEFT", "SPACE", "RIGHT", "END", "?", "'", "@", "$" },
    };

    private bool shift;
    private string pressedKey;

    public TouchKeyboardForm()
    {
      CloseReally = true;
      TopMost = true;
      SendShowKeyboard = false;
      SetStyle(ControlStyles.Selectable, false);
      SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
      Font = new Font("Arial", 12F, FontStyle.Bold);
      Rectangle r = DisplayScreen.ClientRectangle;
      Bounds = new Rectangle(r.Left, r.Top, 400, Math.Min(r.Height, 260));
    }

    private string[][] Rows
    {
      get { return shift ? rowsUpper : rowsLower; }
    }

    /// <summary>The rectangle of key column col (of count) in row row.</summary>
    private RectangleF KeyRect(int row, int col, int count)
    {
      float h = (ClientSize.Height - 8f) / Rows.Length;
      float w = (ClientSize.Width - 8f) / count;
      return new RectangleF(4 + col * w, 4 + row * h, w, h);
    }

    private string KeyAt(Point p)
    {
      string[][] rows = Rows;
      for (int r = 0; r < rows.Length; r++)
        for (int c = 0; c < rows[r].Length; c++)
          if (KeyRect(r, c, rows[r].Length).Contains(p)) return rows[r][c];
      return null;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      string[][] rows = Rows;
      using (StringFormat sf = new StringFormat())
      using (Brush back = new SolidBrush(VELRETORColors.EditBackColor))
      using (Brush down = new SolidBrush(VELRETORColors.SelectedBackColor))
      using (Brush text = new SolidBrush(VELRETORColors.EditTextColor))
      using (Pen border = new Pen(VELRETORColors.HeaderBorderColor))
      using (Font small = new Font(Font.FontFamily, Font.Size * 0.6f, FontStyle.Bold))
      {
        sf.Alignment = StringAlignment.Center;
        sf.LineAlignment = StringAlignment.Center;
        sf.FormatFlags = StringFormatFlags.NoWrap;
        for (int r = 0; r < rows.Length; r++)
          for (int c = 0; c < rows[r].Length; c++)
          {
            RectangleF k = KeyRect(r, c, rows[r].Length);
            k.Inflate(-2, -2);
            string key = rows[r][c];
            bool isDown = key == pressedKey || (key == "SHIFT" && shift);
            e.Graphics.FillRectangle(isDown ? down : back, k);
            e.Graphics.DrawRectangle(border, k.X, k.Y, k.Width, k.Height);
            e.Graphics.DrawString(key == "SPACE" ? "" : key, key.Length > 1 ? small : Font, text, k, sf);
          }
      }
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      pressedKey = KeyAt(e.Location);
      Invalidate();
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);
      string key = pressedKey;
      pressedKey = null;
      if (key != null && key == KeyAt(e.Location)) Press(key);
      Invalidate();
    }

    /// <summary>
    /// The control that gets the keys: the focused text box of an open window, or else the
    /// focused control of the last active window (when pressing a key moved the focus here).
    /// </summary>
    private static Control Target()
    {
      foreach (Form f in Application.OpenForms)
      {
        VELRETORFormBase v = f as VELRETORFormBase;
        if (v == null || !v.KeyboardTarget || v.DisposedForm || !v.Visible) continue;
        Control c = Inner(v);
        if (c != null && c.Focused) return c;
      }
      VELRETORFormBase last = VELRETORFormBase.LastActiveForm;
      if (last != null && !last.DisposedForm) return Inner(last);
      // no window has been activated (no window manager): the newest window with a text box
      // as its active control
      for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
      {
        VELRETORFormBase v = Application.OpenForms[i] as VELRETORFormBase;
        if (v == null || !v.KeyboardTarget || v.DisposedForm || !v.Visible) continue;
        Control c = Inner(v);
        if (c is TextBoxBase) return c;
      }
      return null;
    }

    private static Control Inner(ContainerControl f)
    {
      Control c = f.ActiveControl;
      while (c is ContainerControl && ((ContainerControl)c).ActiveControl != null)
        c = ((ContainerControl)c).ActiveControl;
      return c;
    }

    /// <summary>Sends one key to the target control.</summary>
    public void Press(string key)
    {
      if (key == "SHIFT")
      {
        shift = !shift;
        Invalidate();
        return;
      }
      Control target = Target();
      TextBoxBase box = target as TextBoxBase;
      if (box == null || box.IsDisposed) return;

      char ch = '\0';
      if (key == "SPACE") ch = ' ';
      else if (key == "ENTER") ch = '\r';
      else if (key == "BS") ch = '\b';
      else if (key.Length == 1) ch = key[0];

      MethodInfo feed = ch != '\0' ? box.GetType().GetMethod("KeypressDelegate", new Type[] { typeof(KeyPressEventArgs) }) : null;
      if (feed != null)
      {
        feed.Invoke(box, new object[] { new KeyPressEventArgs(ch) });
      }
      else if (!box.ReadOnly)
      {
        Edit(box, key, ch);
      }
      if (shift && key.Length == 1)
      {
        shift = false;
        Invalidate();
      }
    }

    private static void Edit(TextBoxBase box, string key, char ch)
    {
      int pos = box.SelectionStart;
      switch (key)
      {
        case "BS":
          if (box.SelectionLength > 0) box.SelectedText = "";
          else if (pos > 0)
          {
            box.Select(pos - 1, 1);
            box.SelectedText = "";
          }
          break;
        case "DEL":
          if (box.SelectionLength == 0 && pos < box.TextLength) box.Select(pos, 1);
          box.SelectedText = "";
          break;
        case "LEFT":
          box.Select(Math.Max(0, pos - 1), 0);
          break;
        case "RIGHT":
          box.Select(Math.Min(box.TextLength, pos + box.SelectionLength + 1), 0);
          break;
        case "HOME":
          box.Select(0, 0);
          break;
        case "END":
          box.Select(box.TextLength, 0);
          break;
        case "ENTER":
          if (box.Multiline)
            box.SelectedText = "\r\n";
          else
          {
            Form f = box.FindForm();
            if (f != null && f.AcceptButton != null) f.AcceptButton.PerformClick();
          }
          break;
        default:
          if (ch != '\0' && (box.MaxLength <= 0 || box.TextLength - box.SelectionLength < box.MaxLength))
            box.SelectedText = ch.ToString();
          break;
      }
    }
  }
}
