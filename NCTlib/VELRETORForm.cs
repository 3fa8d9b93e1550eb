/*
 * A window with a refresh timer and the host's notifications: TimerTick runs every
 * TimerInterval ms while TimerEnabled and the window is not disposed, EventFirstActivated runs
 * on the first activation after each showing, HideEventTick when the window is hidden. EventNewWindowFire asks
 * the host (through the static EventNewWindow) to open a window of a given kind.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NCTlib
{
  [DesignerCategory("Code")]
  public class VELRETORForm : VELRETORFormBase
  {
    public delegate void TimerEvent(object sender, EventArgs e);
    public delegate void EventFirstActivatedDelegate(VELRETORFormBase sender);
    public delegate void HideEvent(object sender, EventArgs e);
    public delegate void EventNewWindowDelegate(VELRETORFormBase sender, FormClassEnum formClass, string comment,
      int channelIndex, object viewParam, object tag);

    private readonly Timer timer = new Timer();
    private bool firstActivated;

    public VELRETORForm()
    {
      timer.Interval = 100;
      timer.Tick += new EventHandler(timer_Tick);
    }

    #region timer

    /// <summary>Runs every TimerInterval ms while TimerEnabled.</summary>
    public event TimerEvent TimerTick;

    public int TimerInterval
    {
      get { return timer.Interval; }
      set { timer.Interval = value > 0 ? value : 1; }
    }

    public bool TimerEnabled
    {
      get { return timer.Enabled; }
      set { timer.Enabled = value; }
    }

    private void timer_Tick(object sender, EventArgs e)
    {
      if (DisposedForm)
      {
        timer.Enabled = false;
        return;
      }
      TimerEvent t = TimerTick;
      if (t != null) t(this, e);
    }

    #endregion

    #region events

    /// <summary>Runs once, when the window is activated the first time.</summary>
    public event EventFirstActivatedDelegate EventFirstActivated;

    /// <summary>Runs when the window is hidden.</summary>
    public event HideEvent HideEventTick;

    /// <summary>The host opens the windows that forms ask for here.</summary>
    public static event EventNewWindowDelegate EventNewWindow;

    /// <summary>Parameter of the window's view, handed to windows it asks the host to open.</summary>
    public object ViewParam;

    /// <summary>Asks the host to open a window of the given kind.</summary>
    public void EventNewWindowFire(FormClassEnum formClass, string comment, int channelIndex, object viewParam, object tag)
    {
      EventNewWindowDelegate d = EventNewWindow;
      if (d != null) d(this, formClass, comment, channelIndex, viewParam, tag);
    }

    protected override void OnActivated(EventArgs e)
    {
      base.OnActivated(e);
      if (!firstActivated)
      {
        firstActivated = true;
        EventFirstActivatedDelegate d = EventFirstActivated;
        if (d != null) d(this);
      }
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged(e);
      if (!Visible)
      {
        // shown again later, the window counts as activated for the first time again
        firstActivated = false;
        HideEvent h = HideEventTick;
        if (h != null) h(this, e);
      }
    }

    #region controls added at run time

    /// <summary>
    /// Gives a control that is added at run time the window's key handling: the soft keys
    /// (F1..F24, Escape) go to the soft-key bar, and a text box asks for the on-screen keyboard
    /// when it gets the focus.
    /// </summary>
    public void AddControlEventToForm(Control c)
    {
      if (c == null) return;
      c.KeyDown += new KeyEventHandler(Control_KeyDown);
      c.KeyUp += new KeyEventHandler(Control_KeyUp);
      c.GotFocus += new EventHandler(Control_GotFocus);
    }

    /// <summary>Takes back what AddControlEventToForm gave the control.</summary>
    public void RemoveControlEventToForm(Control c)
    {
      if (c == null) return;
      c.KeyDown -= new KeyEventHandler(Control_KeyDown);
      c.KeyUp -= new KeyEventHandler(Control_KeyUp);
      c.GotFocus -= new EventHandler(Control_GotFocus);
    }

    private static bool IsSoftKey(Keys k)
    {
      return (k >= Keys.F1 && k <= Keys.F24) || k == Keys.Escape;
    }

    private void Control_KeyDown(object sender, KeyEventArgs e)
    {
      if (softkeyForm != null && IsSoftKey(e.KeyCode)) softkeyForm.OnKeyDown(sender, e);
    }

    private void Control_KeyUp(object sender, KeyEventArgs e)
    {
      if (softkeyForm != null && IsSoftKey(e.KeyCode)) softkeyForm.OnKeyUp(sender, e);
    }

    private void Control_GotFocus(object sender, EventArgs e)
    {
      if (SendShowKeyboardVisible && sender is TextBoxBase)
        VELRETOREventClass.EventShowHideTextboxFire(sender, true, sender is NumericTextBox && !((NumericTextBox)sender).AllEnabled);
    }

    #endregion

    public override void DisposeAll()
    {
      timer.Enabled = false;
      base.DisposeAll();
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
      if (disposing) timer.Dispose();
    }

    #endregion
  }
}
