/*
 * The touch message box: a modal, borderless window with a caption strip, the text, an optional
 * icon mark and large buttons, placed in the middle of its owner (or of a given rectangle, or of
 * the user area). It answers which button was pressed; Escape answers Cancel (or No, or the only
 * button), Enter answers the default button. A call from another thread is passed to the
 * owner's thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NCTlib
{
  public enum VELRETORDialogResult
  {
    None = 0,
    OK,
    Cancel,
    Abort,
    Retry,
    Ignore,
    Yes,
    No,
    YesNoAll,
    YesToAll = YesNoAll,
    NoNoAll,
    NoToAll = NoNoAll,
  }

  public enum VELRETORMessageBoxButtons
  {
    OK = 0,
    OKCancel,
    AbortRetryIgnore,
    YesNoCancel,
    YesNo,
    RetryCancel,
    /// <summary>Yes, Yes to all, No, No to all.</summary>
    YesNoAll,
  }

  public enum VELRETORMessageBoxIcon
  {
    None = 0,
    Information,
    Question,
    Warning,
    Error,
  }

  public enum VELRETORMessageBoxDefaultButton
  {
    Button1 = 0,
    Button2,
    Button3,
  }

  public static class VELRETORMessageBox
  {
    public static VELRETORDialogResult Show(string text)
    {
      return Show((VELRETORFormBase)null, text, "", VELRETORMessageBoxButtons.OK, VELRETORMessageBoxIcon.None, VELRETORMessageBoxDefaultButton.Button1);
    }

    public static VELRETORDialogResult Show(VELRETORFormBase owner, string text)
    {
      return Show(owner, text, "", VELRETORMessageBoxButtons.OK, VELRETORMessageBoxIcon.None, VELRETORMessageBoxDefaultButton.Button1);
    }

    public static VELRETORDialogResult Show(VELRETORFormBase owner, string text, string caption)
    {
      return Show(owner, text, caption, VELRETORMessageBoxButtons.OK, VELRETORMessageBoxIcon.None, VELRETORMessageBoxDefaultButton.Button1);
    }

    /// <summary>Centred in the given rectangle instead of over a window.</summary>
    public static VELRETORDialogResult Show(Rectangle area, string text)
    {
      return ShowBox(null, area, text, "", VELRETORMessageBoxButtons.OK, VELRETORMessageBoxIcon.None, VELRETORMessageBoxDefaultButton.Button1);
    }

    public static VELRETORDialogResult Show(Rectangle area, string text, string caption, VELRETORMessageBoxButtons buttons,
      VELRETORMessageBoxIcon icon, VELRETORMessageBoxDefaultButton defaultButton)
    {
      return ShowBox(null, area, text, caption, buttons, icon, defaultButton);
    }

    public static VELRETORDialogResult Show(VELRETORFormBase owner, string text, VELRETORMessageBoxButtons buttons,
      VELRETORMessageBoxIcon icon, VELRETORMessageBoxDefaultButton defaultButton)
    {
      return Show(owner, text, "", buttons, icon, defaultButton);
    }

    public static VELRETORDialogResult Show(VELRETORFormBase owner, string text, string caption, VELRETORMessageBoxButtons buttons,
      VELRETORMessageBoxIcon icon)
    {
      return Show(owner, text, caption, buttons, icon, VELRETORMessageBoxDefaultButton.Button1);
    }

    public static VELRETORDialogResult Show(VELRETORFormBase owner, string text, string caption, VELRETORMessageBoxButtons buttons)
    {
      return Show(owner, text, caption, buttons, VELRETORMessageBoxIcon.None, VELRETORMessageBoxDefaultButton.Button1);
    }

    public static VELRETORDialogResult Show(VELRETORFormBase owner, string text, string caption, VELRETORMessageBoxButtons buttons,
      VELRETORMessageBoxDefaultButton defaultButton)
    {
      return Show(owner, text, caption, buttons, VELRETORMessageBoxIcon.None, defaultButton);
    }

    public static VELRETORDialogResult Show(VELRETORFormBase owner, string text, string caption, VELRETORMessageBoxButtons buttons,
      VELRETORMessageBoxIcon icon, VELRETORMessageBoxDefaultButton defaultButton)
    {
      Rectangle area = DisplayScreen.ClientRectangle;
      if (owner != null && !owner.IsDisposed && owner.Visible)
        area = owner.Bounds;
      return ShowBox(owner, area, text, caption, buttons, icon, defaultButton);
    }

    private static VELRETORDialogResult ShowBox(Form owner, Rectangle area, string text, string caption,
      VELRETORMessageBoxButtons buttons, VELRETORMessageBoxIcon icon, VELRETORMessageBoxDefaultButton defaultButton)
    {
      if (owner != null && !owner.IsDisposed && owner.IsHandleCreated && owner.InvokeRequired)
      {
        return (VELRETORDialogResult)owner.Invoke(new Func<VELRETORDialogResult>(
          delegate { return ShowBox(owner, area, text, caption, buttons, icon, defaultButton); }));
      }
      using (MessageForm f = new MessageForm(text, caption, buttons, icon, defaultButton))
      {
        f.StartPosition = FormStartPosition.Manual;
        f.Location = new Point(area.X + (area.Width - f.Width) / 2, area.Y + (area.Height - f.Height) / 2);
        Rectangle scr = Screen.PrimaryScreen.WorkingArea;
        if (f.Right > scr.Right) f.Left = scr.Right - f.Width;
        if (f.Bottom > scr.Bottom) f.Top = scr.Bottom - f.Height;
        if (f.Left < scr.Left) f.Left = scr.Left;
        if (f.Top < scr.Top) f.Top = scr.Top;
        if (owner != null && !owner.IsDisposed && owner.Visible)
          f.ShowDialog(owner);
        else
          f.ShowDialog();
        return f.Answer;
      }
    }

    /// <summary>The window of one message.</summary>
    private class MessageForm : Form
    {
      public VELRETORDialogResult Answer = VELRETORDialogResult.None;
      private VELRETORDialogResult escapeAnswer;
      private readonly Label captionLabel = new Label();
      private readonly Label textLabel = new Label();
      private readonly Label iconLabel = new Label();

      public MessageForm(string text, string caption, VELRETORMessageBoxButtons buttons,
        VELRETORMessageBoxIcon icon, VELRETORMessageBoxDefaultButton defaultButton)
      {
        FormBorderStyle = FormBorderStyle.None;
        ShowInTaskbar = false;
        TopMost = true;
        KeyPreview = true;
        BackColor = VELRETORColors.ActiveBackColor;
        ForeColor = VELRETORColors.ActiveTextColor;
        Font = new Font("Arial", 11F, FontStyle.Regular);
        Padding = new Padding(2);

        string[] names;
        VELRETORDialogResult[] answers;
        switch (buttons)
        {
          case VELRETORMessageBoxButtons.OKCancel:
            names = new string[] { "OK", "Cancel" };
            answers = new VELRETORDialogResult[] { VELRETORDialogResult.OK, VELRETORDialogResult.Cancel };
            break;
          case VELRETORMessageBoxButtons.AbortRetryIgnore:
            names = new string[] { "Abort", "Retry", "Ignore" };
            answers = new VELRETORDialogResult[] { VELRETORDialogResult.Abort, VELRETORDialogResult.Retry, VELRETORDialogResult.Ignore };
            break;
          case VELRETORMessageBoxButtons.YesNoCancel:
            names = new string[] { "Yes", "No", "Cancel" };
            answers = new VELRETORDialogResult[] { VELRETORDialogResult.Yes, VELRETORDialogResult.No, VELRETORDialogResult.Cancel };
            break;
          case VELRETORMessageBoxButtons.YesNo:
            names = new string[] { "Yes", "No" };
            answers = new VELRETORDialogResult[] { VELRETORDialogResult.Yes, VELRETORDialogResult.No };
            break;
          case VELRETORMessageBoxButtons.RetryCancel:
            names = new string[] { "Retry", "Cancel" };
            answers = new VELRETORDialogResult[] { VELRETORDialogResult.Retry, VELRETORDialogResult.Cancel };
            break;
          case VELRETORMessageBoxButtons.YesNoAll:
            names = new string[] { "Yes", "Yes to all", "No", "No to all" };
            answers = new VELRETORDialogResult[] { VELRETORDialogResult.Yes, VELRETORDialogResult.YesNoAll, VELRETORDialogResult.No, VELRETORDialogResult.NoNoAll };
            break;
          default:
            names = new string[] { "OK" };
            answers = new VELRETORDialogResult[] { VELRETORDialogResult.OK };
            break;
        }
        escapeAnswer = answers[answers.Length - 1];
        foreach (VELRETORDialogResult a in answers)
          if (a == VELRETORDialogResult.Cancel || a == VELRETORDialogResult.No || a == VELRETORDialogResult.Abort)
          {
            escapeAnswer = a;
            break;
          }

        int bw = 110, bh = 44, gap = 8;
        int textWidth = Math.Max(260, answers.Length * (bw + gap) + gap);
        Size measured;
        using (Graphics g = CreateGraphics())
          measured = Size.Ceiling(g.MeasureString(text ?? "", Font, 520));
        textWidth = Math.Max(textWidth, Math.Min(520, measured.Width + 16));
        int iconWidth = icon == VELRETORMessageBoxIcon.None ? 0 : 44;

        captionLabel.Text = caption ?? "";
        captionLabel.BackColor = VELRETORColors.ActiveCaptionColor;
        captionLabel.ForeColor = VELRETORColors.ActiveCaptionTextColor;
        captionLabel.Font = new Font("Arial", 11F, FontStyle.Bold);
        captionLabel.TextAlign = ContentAlignment.MiddleLeft;
        captionLabel.Bounds = new Rectangle(2, 2, iconWidth + textWidth + 2 * gap, 28);

        iconLabel.Visible = iconWidth > 0;
        iconLabel.Font = new Font("Arial", 20F, FontStyle.Bold);
        iconLabel.TextAlign = ContentAlignment.MiddleCenter;
        iconLabel.ForeColor = icon == VELRETORMessageBoxIcon.Warning || icon == VELRETORMessageBoxIcon.Error
          ? VELRETORColors.ErrorColor : VELRETORColors.SelectedBackColor;
        iconLabel.Text = icon == VELRETORMessageBoxIcon.Question ? "?" : icon == VELRETORMessageBoxIcon.Information ? "i" : "!";
        iconLabel.Bounds = new Rectangle(gap, 36, iconWidth, 40);

        int textHeight = Math.Max(40, measured.Height + 8);
        textLabel.Text = text ?? "";
        textLabel.Bounds = new Rectangle(gap + iconWidth, 36, textWidth, textHeight);

        Controls.Add(captionLabel);
        Controls.Add(iconLabel);
        Controls.Add(textLabel);

        int width = captionLabel.Width + 4;
        int y = 36 + textHeight + gap;
        int x = width - answers.Length * (bw + gap);
        Button def = null;
        for (int i = 0; i < answers.Length; i++)
        {
          Button b = new Button();
          b.Text = names[i];
          b.Tag = answers[i];
          b.Bounds = new Rectangle(x + i * (bw + gap), y, bw, bh);
          b.BackColor = SystemColors.Control;
          b.Click += new EventHandler(Button_Click);
          Controls.Add(b);
          if (def == null) def = b;
        }
        if ((int)defaultButton < answers.Length)
          def = (Button)Controls[3 + (int)defaultButton];
        AcceptButton = def;
        ActiveControl = def;
        ClientSize = new Size(width, y + bh + gap);
      }

      private void Button_Click(object sender, EventArgs e)
      {
        Answer = (VELRETORDialogResult)((Button)sender).Tag;
        Close();
      }

      protected override void OnKeyDown(KeyEventArgs e)
      {
        if (e.KeyCode == Keys.Escape)
        {
          Answer = escapeAnswer;
          Close();
          return;
        }
        base.OnKeyDown(e);
      }

      protected override void OnPaint(PaintEventArgs e)
      {
        base.OnPaint(e);
        using (Pen p = new Pen(VELRETORColors.ActiveBorderColor, 2))
          e.Graphics.DrawRectangle(p, 1, 1, ClientSize.Width - 2, ClientSize.Height - 2);
      }
    }
  }
}
