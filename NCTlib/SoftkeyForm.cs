/*
 * The soft-key bar: a strip of touch keys at the bottom of the screen that shows the menu of
 * the active window (its skeyAllMenu). Each key is one entry of the current menu level; a
 * folder key opens its entries, the last key ("<") goes back one level (on the top level it is
 * the ninth entry). A second row shows the window's operation keys, where it has some. The function keys
 * F1..F8 press the keys and Escape goes back, for windows that hand their keys to the bar.
 * The bar does not take the focus from the windows it serves.
 * It also asks for the security level of a command (GetPermissionsForForm) and makes the
 * backup of the settings and logs (BackupSave).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

namespace NCTlib
{
  /// <summary>The soft-key menu state of one window.</summary>
  public class SkeyAllMenu
  {
    /// <summary>The window whose menu this is.</summary>
    public VELRETORFormBase ThisForm;
    /// <summary>The window that opened ThisForm; shown again when it closes.</summary>
    public VELRETORFormBase ParentForm;
    /// <summary>The menu level of ParentForm that was shown when ThisForm opened.</summary>
    public Menu ParentMenu;
    /// <summary>The top level of the window's menu.</summary>
    public Menu MenuValue;
    /// <summary>The menu level the bar shows.</summary>
    public Menu ActiveMenu;
    /// <summary>The window's operation keys (its mainMenuOperation), shown in the bar's second row.</summary>
    public SkeyAllMenu Operation;

    public Color ButtonBackColor = Color.Empty;
    public Color ButtonBorderColor = Color.Empty;
    public Color ButtonForeColor = Color.Empty;
    public Color ButtonSelectedColor = Color.Empty;
  }

  /// <summary>The keys of the soft-key bar.</summary>
  [DesignerCategory("Code")]
  public class SoftkeyBar : Control
  {
    /// <summary>Number of menu keys; one more key goes back a level, or is the ninth entry of the top level.</summary>
    public const int KeyCount = 8;

    private SkeyAllMenu fMenu;
    private int pressed = -1;

    /// <summary>Raised when the bar shows another menu.</summary>
    public event EventHandler MenuChanged;

    public SoftkeyBar()
    {
      SetStyle(ControlStyles.Selectable, false);
      SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
        | ControlStyles.ResizeRedraw, true);
      Font = new Font("Arial", 10F, FontStyle.Bold);
    }

    /// <summary>The menu shown; setting it shows its active level.</summary>
    public SkeyAllMenu Menu
    {
      get { return fMenu; }
      set
      {
        fMenu = value;
        if (fMenu != null && fMenu.ActiveMenu == null) fMenu.ActiveMenu = fMenu.MenuValue;
        ChangeText();
        if (MenuChanged != null) MenuChanged(this, EventArgs.Empty);
        // a modal dialog disables the other windows while it runs, but the bar serves that dialog
        // (the shell's bar was a window of its own): it takes its keys again once the dialog runs
        Form f = FindForm();
        if (f != null && f.IsHandleCreated)
          f.BeginInvoke(new MethodInvoker(delegate { if (!f.IsDisposed && !f.Enabled) f.Enabled = true; }));
      }
    }

    /// <summary>Shows the texts, check marks and enabled state of the entries again.</summary>
    public void ChangeText()
    {
      if (InvokeRequired)
      {
        BeginInvoke(new MethodInvoker(ChangeText));
        return;
      }
      Invalidate();
    }

    private Menu Level
    {
      get { return fMenu == null ? null : (fMenu.ActiveMenu ?? fMenu.MenuValue); }
    }

    /// <summary>The visible entries of the shown level.</summary>
    private List<MenuItem> Items()
    {
      List<MenuItem> l = new List<MenuItem>();
      Menu m = Level;
      if (m != null)
        foreach (MenuItem i in m.MenuItems)
          if (i.Visible && l.Count < (m is MenuItem ? KeyCount : KeyCount + 1)) l.Add(i);
      return l;
    }

    private Rectangle KeyRect(int i)
    {
      int w = ClientSize.Width / (KeyCount + 1);
      return new Rectangle(i * w + 1, 1, w - 2, ClientSize.Height - 2);
    }

    /// <summary>Presses key i (0..KeyCount-1); KeyCount goes back a level, or on the top level presses the ninth entry.</summary>
    public void PressKey(int i)
    {
      if (i == KeyCount && Level is MenuItem)
      {
        Back();
        return;
      }
      List<MenuItem> items = Items();
      if (i < 0 || i >= items.Count) return;
      MenuItem item = items[i];
      if (!item.Enabled) return;
      VelretorMenuItem v = item as VelretorMenuItem;
      bool folder = v != null ? v.IsFolder : item.MenuItems.Count > 0;
      if (folder) fMenu.ActiveMenu = item;
      if (v != null)
        v.PerformCommand();
      else if (!folder)
        item.PerformClick();
      ChangeText();
    }

    /// <summary>Goes back to the level above (Escape).</summary>
    public void Back()
    {
      if (fMenu == null) return;
      MenuItem m = fMenu.ActiveMenu as MenuItem;
      if (m == null) return;
      VelretorMenuItem v = m as VelretorMenuItem;
      fMenu.ActiveMenu = m.Parent ?? fMenu.MenuValue;
      if (v != null) v.PerformEscape();
      ChangeText();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      Color back = fMenu != null && !fMenu.ButtonBackColor.IsEmpty ? fMenu.ButtonBackColor : VELRETORColors.ActiveBackColor;
      Color border = fMenu != null && !fMenu.ButtonBorderColor.IsEmpty ? fMenu.ButtonBorderColor : VELRETORColors.ActiveBorderColor;
      Color fore = fMenu != null && !fMenu.ButtonForeColor.IsEmpty ? fMenu.ButtonForeColor : VELRETORColors.ActiveTextColor;
      Color sel = fMenu != null && !fMenu.ButtonSelectedColor.IsEmpty ? fMenu.ButtonSelectedColor : VELRETORColors.SelectedBackColor;
      List<MenuItem> items = Items();
      using (StringFormat sf = new StringFormat())
      using (Pen pb = new Pen(border, 2))
      {
        sf.Alignment = StringAlignment.Center;
        sf.LineAlignment = StringAlignment.Center;
        for (int i = 0; i <= KeyCount; i++)
        {
          Rectangle r = KeyRect(i);
          string text = "";
          bool enabled = true, check = false, folder = false;
          Image img = null;
          if (i < items.Count)
          {
            MenuItem it = items[i];
            VelretorMenuItem v = it as VelretorMenuItem;
            text = it.Text;
            enabled = it.Enabled;
            check = it.Checked;
            folder = v != null ? v.IsFolder : it.MenuItems.Count > 0;
            img = v == null ? null : v.MenuImage;
          }
          else if (i == KeyCount && Level is MenuItem)
            text = "<";
          using (Brush b = new SolidBrush(i == pressed ? sel : back))
            e.Graphics.FillRectangle(b, r);
          e.Graphics.DrawRectangle(pb, r);
          if (img != null)
            e.Graphics.DrawImage(img, r.X + (r.Width - img.Width) / 2, r.Y + 2);
          using (Brush fb = new SolidBrush(enabled ? fore : VELRETORColors.InActiveTextColor))
          {
            e.Graphics.DrawString(text, Font, fb, r, sf);
            if (check) e.Graphics.FillRectangle(fb, r.X + 4, r.Y + 4, 8, 8);
            if (folder) e.Graphics.DrawString("...", Font, fb, r.Right - 20, r.Bottom - 18);
          }
        }
      }
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      for (int i = 0; i <= KeyCount; i++)
        if (KeyRect(i).Contains(e.Location)) pressed = i;
      Invalidate();
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);
      int p = pressed;
      pressed = -1;
      if (p >= 0 && KeyRect(p).Contains(e.Location)) PressKey(p);
      Invalidate();
    }
  }

  /// <summary>Settings and progress display of the window that asks for a backup.</summary>
  public interface IBackupSource
  {
    bool GetCompressed { get; }
    string GetTextDescription { get; }
    void SetProgressValue(int value, string messText);
  }

  [DesignerCategory("Code")]
  public class SoftkeyForm : Form
  {
    /// <summary>The keys.</summary>
    public SoftkeyBar softkey;
    /// <summary>The second row: the operation keys of the window whose keys the first row shows.</summary>
    public SoftkeyBar operation;

    public SoftkeyForm()
    {
      FormBorderStyle = FormBorderStyle.None;
      ShowInTaskbar = false;
      TopMost = true;
      StartPosition = FormStartPosition.Manual;
      softkey = new SoftkeyBar();
      softkey.Dock = DockStyle.Fill;
      Controls.Add(softkey);
      operation = new SoftkeyBar();
      operation.Dock = DockStyle.Top;
      operation.Height = 50;
      Controls.Add(operation);
      softkey.MenuChanged += delegate { ShowOperation(); };
      ShowOperation();
    }

    /// <summary>The second row follows the first; it is there only while its window has operation keys.</summary>
    private void ShowOperation()
    {
      operation.Menu = softkey.Menu == null ? null : softkey.Menu.Operation;
      bool any = operation.Menu != null && operation.Menu.MenuValue.MenuItems.Count > 0;
      operation.Visible = any;
      Rectangle s = Screen.PrimaryScreen.WorkingArea;
      int h = any ? 110 : 60;
      Bounds = new Rectangle(s.Left, s.Bottom - h, s.Width, h);
    }

    protected override bool ShowWithoutActivation
    {
      get { return true; }
    }

    /// <summary>F1..F8 press the keys, Escape goes back a level.</summary>
    public void OnKeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode >= Keys.F1 && e.KeyCode < Keys.F1 + SoftkeyBar.KeyCount)
      {
        softkey.PressKey(e.KeyCode - Keys.F1);
        e.Handled = true;
      }
      else if (e.KeyCode == Keys.Escape)
      {
        softkey.Back();
        e.Handled = true;
      }
    }

    /// <summary>The keys act on key-down; key-up only marks the key as handled.</summary>
    public void OnKeyUp(object sender, KeyEventArgs e)
    {
      if ((e.KeyCode >= Keys.F1 && e.KeyCode < Keys.F1 + SoftkeyBar.KeyCount) || e.KeyCode == Keys.Escape)
        e.Handled = true;
    }

    /// <summary>
    /// True when the logged-in security level (Config.SecurityLevel) is at least as high as the
    /// command needs (a lower number is a higher right); otherwise it says which level is
    /// needed and answers false.
    /// </summary>
    public bool GetPermissionsForForm(VELRETORFormBase form, int level)
    {
      if (Config.SecurityLevel <= level) return true;
      VELRETORMessageBox.Show(form, "Security level " + Math.Max(0, level) + " is needed (now " + Config.SecurityLevel + ").");
      return false;
    }

    /// <summary>
    /// Copies the configuration folder, and the log files of the last days days (none for 0),
    /// into a new folder under Config.PathBackup, with the description of the asking window in
    /// Description.txt; zipped when that window asks for it. The window shows the progress.
    /// </summary>
    public void BackupSave(int days)
    {
      IBackupSource src = VELRETORFormBase.LastActiveForm as IBackupSource;
      string name = "Backup_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
      string target = Path.Combine(Config.PathBackup.TrimEnd(Path.DirectorySeparatorChar), name);
      try
      {
        List<string[]> files = new List<string[]>();
        Collect(Config.PathNameConfig.TrimEnd(Path.DirectorySeparatorChar), Path.Combine(target, "Config"), DateTime.MinValue, files);
        if (days > 0)
          Collect(Config.PathLogs.TrimEnd(Path.DirectorySeparatorChar), Path.Combine(target, "Logs"), DateTime.Now.AddDays(-days), files);
        Directory.CreateDirectory(target);
        File.WriteAllText(Path.Combine(target, "Description.txt"), src == null ? "" : src.GetTextDescription);
        for (int i = 0; i < files.Count; i++)
        {
          if (src != null) src.SetProgressValue(i * 100 / Math.Max(1, files.Count), Path.GetFileName(files[i][0]));
          Directory.CreateDirectory(Path.GetDirectoryName(files[i][1]));
          File.Copy(files[i][0], files[i][1], true);
        }
        string result = target;
        if (src != null && src.GetCompressed)
        {
          result = target + ".zip";
          ZipFile.CreateFromDirectory(target, result);
          Directory.Delete(target, true);
        }
        if (src != null) src.SetProgressValue(101, "");
        VELRETOREventClass.EventSetMsgFromCSharpFire(0, 0, 195, "Backup -> '" + result + "'");
        VELRETOREventClass.EventFileModifiedFire(result, false);
        VELRETORMessageBox.Show(src as VELRETORFormBase, "Backup saved:\r\n" + result);
      }
      catch (Exception ex)
      {
        if (src != null) src.SetProgressValue(101, "");
        string text = Config.GetMemoryException(ex);
        VELRETOREventClass.EventSetMsgFromCSharpFire(0, (int)TitleCommand.Error, 902, text);
        VELRETORMessageBox.Show(src as VELRETORFormBase, text);
      }
    }

    private static void Collect(string from, string to, DateTime since, List<string[]> files)
    {
      if (!Directory.Exists(from)) return;
      foreach (string f in Directory.GetFiles(from))
        if (File.GetLastWriteTime(f) >= since)
          files.Add(new string[] { f, Path.Combine(to, Path.GetFileName(f)) });
      foreach (string d in Directory.GetDirectories(from))
        Collect(d, Path.Combine(to, Path.GetFileName(d)), since, files);
    }
  }
}
