/*
 * Base of every window of the operator screens. It carries what the host (the operator shell)
 * and the soft-key bar need from a window: its soft-key menus (mainMenuVELRETOR, shown by the
 * soft-key bar while the window is active, and mainMenuOperation), the soft-key bar serving it,
 * its kind, channel, caption and comment, a list of result values that a dialog hands back to
 * its caller, and the window state flags (active, painted, opened, disposed).
 * Closing a window whose CloseReally is false only hides it, so the host can show it again;
 * a modal dialog always closes. DisposeAll releases what a window holds; it runs once, on close.
 * The mouse wheel is handed to the active window's MouseWheelEvent (or to a window procedure set
 * with WinCEAPI.APISetWindowLong), as the touch panel has no wheel handling of its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NCTlib
{
  [DesignerCategory("Code")]
  public class VELRETORFormBase : Form
  {
    static VELRETORFormBase()
    {
      Application.AddMessageFilter(new WheelFilter());
    }

    public VELRETORFormBase()
    {
      mainMenuVELRETOR = new MainMenu();
      mainMenuOperation = new MainMenu();
      skeyAllMenu = new SkeyAllMenu();
      skeyAllMenu.ThisForm = this;
      skeyAllMenu.MenuValue = mainMenuVELRETOR;
      skeyAllMenu.ActiveMenu = mainMenuVELRETOR;
      skeyAllMenu.Operation = new SkeyAllMenu();
      skeyAllMenu.Operation.ThisForm = this;
      skeyAllMenu.Operation.MenuValue = mainMenuOperation;
      KeyPreview = true;
    }

    /// <summary>The arrow keys move no focus (.NET CF): they reach KeyDown, which the window previews.</summary>
    protected override bool ProcessDialogKey(Keys keyData)
    {
      Keys k = keyData & Keys.KeyCode;
      return k != Keys.Left && k != Keys.Right && k != Keys.Up && k != Keys.Down && base.ProcessDialogKey(keyData);
    }

    #region soft keys

    /// <summary>The soft-key bar that serves this window; null when there is none.</summary>
    public SoftkeyForm softkeyForm;

    /// <summary>The soft-key menu state of this window.</summary>
    public SkeyAllMenu skeyAllMenu;

    /// <summary>Soft-key menu of the window; the bar shows it while the window is active.</summary>
    protected MainMenu mainMenuVELRETOR;

    /// <summary>Second soft-key menu (operation keys); the bar shows it in its second row.</summary>
    protected MainMenu mainMenuOperation;

    /// <summary>The window's soft-key menu, for the soft-key bar.</summary>
    public MainMenu MenuVELRETOR { get { return mainMenuVELRETOR; } }

    #endregion

    #region identity and state

    private bool fDisposedForm;
    private bool fWindowGone;
    /// <summary>
    /// True once DisposeAll has run, the window is disposed, or its window was destroyed (Mono
    /// destroys a modal dialog's window when it closes; its controls then free their drawing
    /// objects, so the dialog can not be shown again and callers make a new one).
    /// </summary>
    public bool DisposedForm
    {
      get { return fDisposedForm || fWindowGone || IsDisposed; }
    }

    /// <summary>False: closing only hides the window (modal dialogs close anyway).</summary>
    public bool CloseReally;
    /// <summary>The window may be moved by its caption.</summary>
    public bool MoveEnabled = true;

    /// <summary>Number the host gave the window.</summary>
    public int Index;

    private string fCaption;
    /// <summary>The window's title without marks such as "*" for modified.</summary>
    public string Caption
    {
      get { return fCaption ?? Text.TrimEnd('*'); }
      set
      {
        fCaption = value;
        UpdateCaption();
      }
    }

    private string fComment = "";
    /// <summary>Free text of the window (for example the file it shows).</summary>
    public virtual string Comment
    {
      get { return fComment; }
      set { fComment = value; }
    }

    private int fChannelIndex;
    /// <summary>Channel the window belongs to; -1 for none.</summary>
    public int ChannelIndex
    {
      get { return fChannelIndex; }
      set
      {
        fChannelIndex = value;
        UpdateCaption();
      }
    }

    /// <summary>The window can be switched between channels.</summary>
    public bool MultiChannel;

    /// <summary>The host shows the channel switch key for this window.</summary>
    public bool SetMultiChannel;

    private bool fAutoDrawCaption = true;
    /// <summary>The title is made from Caption and the channel number.</summary>
    public bool AutoDrawCaption
    {
      get { return fAutoDrawCaption; }
      set
      {
        fAutoDrawCaption = value;
        UpdateCaption();
      }
    }

    private void UpdateCaption()
    {
      if (fCaption == null || !fAutoDrawCaption) return;
      string t = fCaption;
      if (MultiChannel && fChannelIndex >= 0) t += " CH" + (fChannelIndex + 1);
      Text = t;
    }

    /// <summary>Kind of the window.</summary>
    public FormClassEnum FormClass;

    /// <summary>Name of the window's help page.</summary>
    public string HelpId = "";

    /// <summary>A service window (not one of the operator screens).</summary>
    public bool ServiceWindow;

    /// <summary>The window that opened this one.</summary>
    public VELRETORFormBase FatherForm;

    /// <summary>The on-screen keyboard is offered when a text box of the window gets focus.</summary>
    public bool SendShowKeyboardVisible;

    /// <summary>The window is one of the touch screens (false for the PC editor's windows).</summary>
    public bool isTouchForm = true;

    /// <summary>When set, the window is kept inside the user area (moving, resizing, LocationExamine).</summary>
    public bool XPLocationExamine = true;

    /// <summary>Height the host adds to (or takes from) the soft-key bar for this window.</summary>
    public int OffsetSoftkeyHeight;
    /// <summary>Height the host adds to (or takes from) the status line for this window.</summary>
    public int OffsetStatusHeight;
    public int OffsetLeftWidth;
    public int OffsetRightWidth;

    /// <summary>True while the window is the active one.</summary>
    public bool Activ { get; private set; }

    /// <summary>True once the window has been painted.</summary>
    public bool Painted { get; private set; }

    /// <summary>True from loading until closing.</summary>
    public bool Opened { get; private set; }

    /// <summary>The window follows the mouse when it is moved or resized.</summary>
    public bool GetFormResizesWithMouse
    {
      get { return !Config.EnabledFreezingAllWindows; }
    }

    /// <summary>The last active window that takes the on-screen keyboard's keys.</summary>
    public static VELRETORFormBase LastActiveForm { get; private set; }

    /// <summary>The windows whose keys the soft-key bar showed, the last shown last.</summary>
    private static readonly List<VELRETORFormBase> keysOrder = new List<VELRETORFormBase>();

    #endregion

    #region result values

    private readonly List<string> formProperties = new List<string>();

    /// <summary>Sets result value number index (the list grows as needed).</summary>
    public void SetFormProperties(int index, string value)
    {
      while (formProperties.Count <= index) formProperties.Add("");
      formProperties[index] = value;
    }

    /// <summary>Result value number index; "" when it was not set.</summary>
    public string GetFormProperties(int index)
    {
      return index >= 0 && index < formProperties.Count ? formProperties[index] : "";
    }

    public int GetFormPropCount()
    {
      return formProperties.Count;
    }

    public void SetFormPropertiesClear()
    {
      formProperties.Clear();
    }

    #endregion

    #region show, hide, style, sizes

    /// <summary>Shows the window, brings it to the front and activates it.</summary>
    public virtual void ShowWindow()
    {
      if (DisposedForm) return;
      if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;
      if (!Visible) Show();
      BringToFront();
      Activate();
      ShowSoftkeys();
    }

    /// <summary>Hides the window without closing it.</summary>
    public virtual void HideWindow()
    {
      if (DisposedForm) return;
      Hide();
    }

    /// <summary>Applies the current colours to the window.</summary>
    public virtual void SetFormStyle()
    {
      BackColor = VELRETORColors.ActiveBackColor;
      ForeColor = VELRETORColors.ActiveTextColor;
    }

    /// <summary>Gives the child controls the current colours (edit colours for input fields).</summary>
    public virtual void SetControlsColor()
    {
      SetControlsColor(Controls);
    }

    private static void SetControlsColor(Control.ControlCollection controls)
    {
      foreach (Control c in controls)
      {
        if (c is TextBoxBase || c is ComboBox || c is ListBox || c is NumericUpDown)
        {
          c.BackColor = VELRETORColors.EditBackColor;
          c.ForeColor = VELRETORColors.EditTextColor;
        }
        else if (!(c is ButtonBase))
        {
          c.BackColor = VELRETORColors.ActiveBackColor;
          c.ForeColor = VELRETORColors.ActiveTextColor;
          SetControlsColor(c.Controls);
        }
      }
    }

    /// <summary>Keeps the window inside the user area while XPLocationExamine is set.</summary>
    public virtual void LocationExamine()
    {
      if (!XPLocationExamine) return;
      Rectangle a = DisplayScreen.ClientRectangle;
      Rectangle f = Bounds;
      if (f.Width > a.Width) f.Width = a.Width;
      if (f.Height > a.Height) f.Height = a.Height;
      if (f.Right > a.Right) f.X = a.Right - f.Width;
      if (f.Bottom > a.Bottom) f.Y = a.Bottom - f.Height;
      if (f.X < a.X) f.X = a.X;
      if (f.Y < a.Y) f.Y = a.Y;
      if (f != Bounds) Bounds = f;
    }

    /// <summary>Records the sizes of the controls, for DoResizeControls.</summary>
    public virtual void StoreOriginalSizes()
    {
    }

    /// <summary>Fits the controls to the window's size.</summary>
    public virtual void DoResizeControls()
    {
    }

    /// <summary>The mouse wheel turned while the window was active.</summary>
    public virtual void MouseWheelEvent(MouseEventArgs e, int Clicks, int Delta)
    {
    }

    /// <summary>Releases what the window holds; runs once.</summary>
    public virtual void DisposeAll()
    {
      fDisposedForm = true;
      if (LastActiveForm == this) LastActiveForm = null;
      keysOrder.Remove(this);
      ReturnSoftkeys();
      softkeyForm = null;
      FatherForm = null;
    }

    /// <summary>
    /// The text (a path) shortened at its start with "..." so that it fits width pixels in the
    /// window's font, keeping the end, for example "...\\Programs\\Part1\\".
    /// </summary>
    protected string TrimCutName(string text, int width)
    {
      if (string.IsNullOrEmpty(text) || width <= 0) return text ?? "";
      if (TextRenderer.MeasureText(text, Font).Width <= width) return text;
      for (int i = 1; i < text.Length; i++)
      {
        string t = "..." + text.Substring(i);
        if (TextRenderer.MeasureText(t, Font).Width <= width) return t;
      }
      return "...";
    }

    #endregion

    #region Form overrides

    protected override void OnLoad(EventArgs e)
    {
      Opened = true;
      base.OnLoad(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      Painted = true;
      base.OnPaint(e);
    }

    protected override void OnActivated(EventArgs e)
    {
      Activ = true;
      if (KeyboardTarget) LastActiveForm = this;
      ShowSoftkeys();
      base.OnActivated(e);
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      ShowSoftkeys();
    }

    /// <summary>The soft-key bar shows this window's keys.</summary>
    private void ShowSoftkeys()
    {
      if (KeyboardTarget && softkeyForm != null && !softkeyForm.IsDisposed && softkeyForm.softkey != null)
      {
        keysOrder.Remove(this);
        keysOrder.Add(this);
        softkeyForm.softkey.Menu = skeyAllMenu;
      }
    }

    /// <summary>
    /// The window hides or closes: where the bar shows its keys, it shows those of the window that
    /// comes back, the one that opened it (skeyAllMenu.ParentForm), else the last window whose keys it showed
    /// (a window shown but never activated, as under some window managers, counts too).
    /// </summary>
    private void ReturnSoftkeys()
    {
      if (softkeyForm == null || softkeyForm.IsDisposed || softkeyForm.softkey == null || softkeyForm.softkey.Menu != skeyAllMenu)
        return;
      List<VELRETORFormBase> ways = new List<VELRETORFormBase>(keysOrder);
      ways.Add(skeyAllMenu.ParentForm);   // tried first
      VELRETORFormBase back = null;
      for (int i = ways.Count - 1; i >= 0 && back == null; i--)
        if (ways[i] != null && ways[i] != this && !ways[i].DisposedForm && ways[i].Visible) back = ways[i];
      softkeyForm.softkey.Menu = back == null ? null : back.skeyAllMenu;
    }

    protected override void OnDeactivate(EventArgs e)
    {
      Activ = false;
      base.OnDeactivate(e);
    }

    /// <summary>The window was last shown as a modal dialog (Mono clears Modal before OnClosed).</summary>
    private bool shownModal;

    protected override void OnVisibleChanged(EventArgs e)
    {
      if (Visible) shownModal = Modal;
      else ReturnSoftkeys();
      base.OnVisibleChanged(e);
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      base.OnClosing(e);
      if (!e.Cancel && !CloseReally && !shownModal && !DisposedForm && Application.OpenForms.Count > 1
        && Visible)
      {
        e.Cancel = true;
        HideWindow();
      }
    }

    protected override void OnClosed(EventArgs e)
    {
      Opened = false;
      base.OnClosed(e);
      if (!shownModal && !fDisposedForm) DisposeAll();
    }

    protected override void OnHandleDestroyed(EventArgs e)
    {
      if (!RecreatingHandle) fWindowGone = true;
      WinCEAPI.ForgetWindow(Handle);
      base.OnHandleDestroyed(e);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && !fDisposedForm)
      {
        try { DisposeAll(); }
        catch (ObjectDisposedException) { }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// False for windows that never take the on-screen keyboard's keys (the keyboard itself,
    /// the side bar and its panels), so activating them keeps the last target window and the soft keys it shows.
    /// </summary>
    internal virtual bool KeyboardTarget
    {
      get { return true; }
    }

    #endregion

    #region mouse wheel

    /// <summary>
    /// Hands wheel turns to the window that holds the control under focus: to a window procedure
    /// set for it, or else to its MouseWheelEvent.
    /// </summary>
    private class WheelFilter : IMessageFilter
    {
      public bool PreFilterMessage(ref Message m)
      {
        if (m.Msg != (int)WinCEAPI.WM_MOUSEWHEEL) return false;
        Control c = Control.FromHandle(m.HWnd);
        VELRETORFormBase f = c == null ? null : (c as VELRETORFormBase ?? c.FindForm() as VELRETORFormBase);
        if (f == null || f.DisposedForm) return false;
        if (WinCEAPI.CallSetWindowProc(f.Handle, (uint)m.Msg, m.WParam, m.LParam)) return true;
        long w = m.WParam.ToInt64();
        long l = m.LParam.ToInt64();
        int delta = (short)((w >> 16) & 0xffff);
        Point p = new Point((short)(l & 0xffff), (short)((l >> 16) & 0xffff));
        f.MouseWheelEvent(new MouseEventArgs(MouseButtons.Middle, 0, p.X, p.Y, delta), 0, delta);
        return true;
      }
    }

    #endregion
  }
}
