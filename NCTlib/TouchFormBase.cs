/*
 * Base of the borderless touch windows (CalraDor.TouchForm and the side button bar). It keeps
 * the active and inactive caption, caption text and frame colours, draws a 2-pixel frame in the
 * active or inactive frame colour, keeps the window on the screen (LocationCheck) and records
 * the original size of the child controls once the window is loaded (StoreOriginalSizes), so
 * that each later resize scales them (DoResizeControls). Show(owner, activate) shows a panel
 * beside its owner without taking the focus from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NCTlib
{
  [DesignerCategory("Code")]
  public class TouchFormBase : VELRETORForm
  {
    /// <summary>Original bounds and font size of one child control.</summary>
    public class tControlOriginals
    {
      public Control ControlReference;
      public int Left;
      public int Top;
      public int Width;
      public int Height;
      /// <summary>0 or less leaves the control's font alone.</summary>
      public float Fontsize;
    }

    protected Color fActiveCaptionColor;
    protected Color fActiveCaptionTextColor;
    protected Color fActiveBorderColor;
    protected Color fInactiveCaptionColor;
    protected Color fInactiveCaptionTextColor;
    protected Color fInactiveBorderColor;

    /// <summary>Size of the area that ControlOriginals was recorded in.</summary>
    protected int oldTop;
    protected int oldLeft;
    protected int oldWidth;
    protected int oldHeight;
    protected List<tControlOriginals> ControlOriginals = new List<tControlOriginals>();

    private bool fInitializeRunning = true;
    private bool fSizesStored;
    private bool fShowActivated = true;

    public TouchFormBase()
    {
      TakeColors();
      BackColor = VELRETORColors.ActiveBackColor;
      ForeColor = VELRETORColors.ActiveTextColor;
      FormBorderStyle = FormBorderStyle.None;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.Manual;
    }

    private void TakeColors()
    {
      fActiveCaptionColor = VELRETORColors.ActiveCaptionColor;
      fActiveCaptionTextColor = VELRETORColors.ActiveCaptionTextColor;
      fActiveBorderColor = VELRETORColors.ActiveBorderColor;
      fInactiveCaptionColor = VELRETORColors.InActiveCaptionColor;
      fInactiveCaptionTextColor = VELRETORColors.InActiveCaptionTextColor;
      fInactiveBorderColor = VELRETORColors.InActiveBorderColor;
    }

    #region state

    /// <summary>True from construction until the window has loaded.</summary>
    public bool GetInitializeRunning
    {
      get { return fInitializeRunning; }
    }

    /// <summary>The layout of the window is saved by the host (freezing may apply).</summary>
    public virtual bool SavedWindows { get; set; }

    /// <summary>The normal bounds of the window.</summary>
    public virtual Rectangle SavedBounds
    {
      get { return Bounds; }
      set { Bounds = value; }
    }

    /// <summary>Moves the window.</summary>
    public Point SetLocation
    {
      set { Location = value; }
    }

    /// <summary>The host shows the on-screen keyboard for this window (false: it takes no keys from it).</summary>
    public bool SendShowKeyboard = true;

    internal override bool KeyboardTarget
    {
      get { return SendShowKeyboard; }
    }

    #endregion

    #region placement and size

    /// <summary>Keeps the whole window on the screen.</summary>
    public virtual void LocationCheck()
    {
      Rectangle f = Bounds;
      Size s = DisplayScreen.ScreenSize;
      if (f.Width > s.Width) f.Width = s.Width;
      if (f.Height > s.Height) f.Height = s.Height;
      if (f.Right > s.Width) f.X = s.Width - f.Width;
      if (f.Bottom > s.Height) f.Y = s.Height - f.Height;
      if (f.X < 0) f.X = 0;
      if (f.Y < 0) f.Y = 0;
      if (f != Bounds) Bounds = f;
    }

    private Rectangle fNormalBounds;

    /// <summary>Fills the user area, remembering the bounds to return to.</summary>
    protected virtual void MaximumFormSize()
    {
      fNormalBounds = Bounds;
      Bounds = DisplayScreen.ClientRectangle;
    }

    /// <summary>Returns to the bounds from before MaximumFormSize.</summary>
    protected virtual void OriginalFormSize()
    {
      if (!fNormalBounds.IsEmpty) Bounds = fNormalBounds;
    }

    /// <summary>Records the bounds and font size of each direct child control.</summary>
    public override void StoreOriginalSizes()
    {
      oldTop = 0;
      oldLeft = 0;
      oldWidth = ClientSize.Width;
      oldHeight = ClientSize.Height;
      ControlOriginals.Clear();
      foreach (Control con in Controls)
      {
        tControlOriginals c = new tControlOriginals();
        c.ControlReference = con;
        c.Left = con.Left;
        c.Top = con.Top;
        c.Width = con.Width;
        c.Height = con.Height;
        c.Fontsize = con.Font.Size;
        ControlOriginals.Add(c);
      }
    }

    /// <summary>Scales the recorded controls and their fonts to the window's size.</summary>
    public override void DoResizeControls()
    {
      if (oldWidth <= 0 || oldHeight <= 0) return;
      int w = ClientSize.Width, h = ClientSize.Height;
      float prop = Math.Min((float)w / oldWidth, (float)h / oldHeight);
      SuspendLayout();
      foreach (tControlOriginals c in ControlOriginals)
      {
        c.ControlReference.Bounds = new Rectangle(c.Left * w / oldWidth, c.Top * h / oldHeight,
          c.Width * w / oldWidth, c.Height * h / oldHeight);
        if (c.Fontsize > 0 && prop > 0)
        {
          try
          {
            c.ControlReference.Font = new Font(c.ControlReference.Font.Name, c.Fontsize * prop, c.ControlReference.Font.Style);
          }
          catch
          {
          }
        }
      }
      ResumeLayout();
    }

    #endregion

    #region colours and frame

    public override void SetFormStyle()
    {
      base.SetFormStyle();
      TakeColors();
      ApplyFormColors();
    }

    /// <summary>Passes the window's colours on; the base redraws the frame.</summary>
    protected virtual void ApplyFormColors()
    {
      Invalidate();
    }

    /// <summary>Draws the 2-pixel frame in the active or inactive frame colour.</summary>
    protected virtual void DrawFrame()
    {
      if (!IsHandleCreated || DisposedForm) return;
      using (Graphics g = CreateGraphics())
        DrawFrame(g);
    }

    private void DrawFrame(Graphics g)
    {
      using (Pen p = new Pen(Activ ? fActiveBorderColor : fInactiveBorderColor, 2))
        g.DrawRectangle(p, 1, 1, ClientSize.Width - 2, ClientSize.Height - 2);
    }

    #endregion

    #region showing

    /// <summary>Shows the window owned by owner; without activate the owner keeps the focus.</summary>
    public void Show(IWin32Window owner, bool activate)
    {
      fShowActivated = activate;
      Form o = owner as Form;
      if (o != null && Owner != o && o != this) Owner = o;
      if (!Visible) Show();
      BringToFront();
      if (activate) Activate();
    }

    protected override bool ShowWithoutActivation
    {
      get { return !fShowActivated; }
    }

    #endregion

    #region Form overrides

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      LocationCheck();
      StoreOriginalSizes();
      fSizesStored = true;
      fInitializeRunning = false;
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);
      if (fSizesStored && !DisposedForm) DoResizeControls();
      Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      DrawFrame(e.Graphics);
    }

    protected override void OnActivated(EventArgs e)
    {
      base.OnActivated(e);
      DrawFrame();
    }

    protected override void OnDeactivate(EventArgs e)
    {
      base.OnDeactivate(e);
      DrawFrame();
    }

    #endregion
  }
}
