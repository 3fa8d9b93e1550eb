/*
 * A borderless touch-screen window that draws its own caption bar and keeps its geometry in three
 * rectangles: the live Bounds, savedBounds for the normal (non-maximised) layout, and winBounds
 * for the size to return to from full screen. Caption-bar presses start a polling timer, and each
 * tick applies the finger's movement to move the window, or to resize it from the top-right
 * corner. While moving or resizing, edges snap to the configured docking rectangle.
 * UserScreenChanged events re-place the window when the side panel changes, and LocationCheck
 * clamps everything to the usable screen. StoreOriginalSizes records each control's size, and
 * DoResizeControls later scales the controls and their fonts from those recorded values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using NCTlib;

namespace CalraDor
{
  [DesignerCategory("Code")]
  public class TouchForm : TouchFormBase
  {
    #region Instrukcje składowe

    /// <summary>
    /// Created on the first two-second hold of the move button, and reused while it has not been
    /// disposed.
    /// </summary>
    private SetSizeForm setsizeForm;

    /// <summary>
    /// When set on the CE platform, SetPanelSize pushes the caption bar and panel down by the
    /// system menu height.
    /// </summary>
    protected bool MenuVisible;

    /// <summary>
    /// Drag mode and resize mode are started by different caption-bar presses; mouseTimer_Tick
    /// serves whichever flag is set.
    /// </summary>
    protected bool mouseMoveing;
    /// <summary>
    /// Tick count of the previous poll, used to give Display.TouchMoved the time elapsed between
    /// samples.
    /// </summary>
    protected int mouseTick;
    protected int oldMouseX;
    protected int oldMouseY;
    protected Point oldMousePos;
    protected bool mouseSizeing;
    protected int oldMouseWidth;
    protected int oldMouseHeight;
    protected bool isFullScreen;
    /// <summary>
    /// Side-form width seen at the last UserScreenCheck; zero means the side form was hidden before
    /// the current change.
    /// </summary>
    protected int sideFormWidth;
    /// <summary>
    /// Side the bar was on at the last check, compared with Display.Lefthand to detect a switch.
    /// </summary>
    protected bool sideLefthand = Display.Lefthand;

    /// <summary>
    /// savedBounds holds the window's normal geometry and is kept within the screen area with the
    /// side form closed; winBounds is what a maximised window returns to.
    /// </summary>
    protected Rectangle savedBounds;
    protected Rectangle winBounds;

    private IContainer components;
    protected CaptionBar captionBar;
    protected TouchPanel ClientPanel;

    /// <summary>
    /// Polls Control.MousePosition during a drag or resize instead of relying on mouse-move events.
    /// </summary>
    private Timer mouseTimer = new Timer();

    /// <summary>
    /// Passes straight through to the caption bar, so it needs captionBar to be alive.
    /// </summary>
    protected bool EnableCaptionTextCutoff
    {
      get { return captionBar.EnableCaptionTextCutoff; }
      set { captionBar.EnableCaptionTextCutoff = value; }
    }

    #endregion

    public TouchForm()
      : base()
    {
      InitializeComponent();

      // Styling and panel layout run in one suspended block, so the form lays itself out once.
      SuspendLayout();
      SetMyFormStyle();
      captionBar.Text = this.Text;
      SetPanelSize();
      ResumeLayout();

      // Display.UserScreenChanged is reached through the type name, so the form stays subscribed
      // until OnClosed removes the handler.
      Display.UserScreenChanged += new EventHandler(Display_UserScreenChanged);

      // These are provisional values; OnLoad takes them again once the final size and position are
      // known.
      savedBounds = this.Bounds;
      winBounds = this.Bounds;

      mouseTimer.Enabled = false;
      mouseTimer.Interval = DisplayConfig.Touch_time_threshold;
      mouseTimer.Tick += new EventHandler(mouseTimer_Tick);
    }

    #region Właściwości

    /// <summary>
    /// The flag goes to both the base form and the caption bar, and it also decides whether the
    /// freezing option blocks dragging.
    /// </summary>
    public override bool SavedWindows
    {
      get
      {
        return base.SavedWindows;
      }
      set
      {
        base.SavedWindows = value;
        captionBar.SavedWindows = value;
      }
    }

    #endregion

    #region Metody

    /// <summary>
    /// The base style is applied first; the caption images and colours are then laid over it.
    /// </summary>
    public override void SetFormStyle()
    {
      base.SetFormStyle();
      SetMyFormStyle();
    }

    /// <summary>
    /// The live bounds are clamped to Display.UserScreen, size first and position second. For
    /// example, a 1300-wide window on a 1280-wide screen is cut to 1280 before X is pulled back, so
    /// it can never stick out on the right.
    /// </summary>
    public override void LocationCheck()
    {
      Rectangle f = this.Bounds;

      if (f.Width > Display.UserScreen.Width)
        f.Width = Display.UserScreen.Width;
      if (f.Height > Display.UserScreen.Height)
        f.Height = Display.UserScreen.Height;
      if (f.X < Display.UserScreen.X)
        f.X = Display.UserScreen.X;
      if (f.Y < Display.UserScreen.Y)
        f.Y = Display.UserScreen.Y;
      if (f.X > Display.UserScreen.X + Display.UserScreen.Width - f.Width)
        f.X = Display.UserScreen.X + Display.UserScreen.Width - f.Width;
      if (f.Y > Display.UserScreen.Y + Display.UserScreen.Height - f.Height)
        f.Y = Display.UserScreen.Y + Display.UserScreen.Height - f.Height;

      // Bounds is assigned only when a value changed. OnResize calls this method, so this stops
      // the resize and clamp steps from calling each other again once the window fits.
      if (Bounds.X != f.X || Bounds.Y != f.Y || Bounds.Width != f.Width || Bounds.Height != f.Height)
        Bounds = f;
      // savedBounds is clamped the same way, but to the area with the side form closed, so
      // restoring it later cannot leave the window off screen.
      if (savedBounds.Width > Display.UserScreenClosedSideForm.Width)
        savedBounds.Width = Display.UserScreenClosedSideForm.Width;
      if (savedBounds.Height > Display.UserScreenClosedSideForm.Height)
        savedBounds.Height = Display.UserScreenClosedSideForm.Height;
      if (savedBounds.X < Display.UserScreenClosedSideForm.X)
        savedBounds.X = Display.UserScreenClosedSideForm.X;
      if (savedBounds.Y < Display.UserScreenClosedSideForm.Y)
        savedBounds.Y = Display.UserScreenClosedSideForm.Y;
      if (savedBounds.X > Display.UserScreenClosedSideForm.X + Display.UserScreenClosedSideForm.Width - savedBounds.Width)
        savedBounds.X = Display.UserScreenClosedSideForm.X + Display.UserScreenClosedSideForm.Width - savedBounds.Width;
      if (savedBounds.Y > Display.UserScreenClosedSideForm.Y + Display.UserScreenClosedSideForm.Height - savedBounds.Height)
        savedBounds.Y = Display.UserScreenClosedSideForm.Y + Display.UserScreenClosedSideForm.Height - savedBounds.Height;
    }

    /// <summary>
    /// The pre-maximise bounds are stored before filling the user screen, so OriginalFormSize can
    /// return to them.
    /// </summary>
    protected override void MaximumFormSize()
    {
      winBounds = this.Bounds;
      this.Bounds = new Rectangle(Display.UserScreen.X, Display.UserScreen.Y, Display.UserScreen.Width, Display.UserScreen.Height);
      isFullScreen = true;
    }

    protected override void OriginalFormSize()
    {
      this.Bounds = winBounds;
      isFullScreen = false;
    }

    /// <summary>
    /// The main area is the client size minus a 2-pixel border on each side and the caption height.
    /// With ClientSize 638×455 and a MenuBarHeight of 33, it is 634×418. The setter reverses this.
    /// </summary>
    public Size ClientSizeMain
    {
      get
      {
        return new Size(this.ClientSize.Width - 4, this.ClientSize.Height - 4 - Display.MenuBarHeight);
      }
      set
      {
        this.ClientSize = new Size(value.Width + 4, value.Height + 4 + Display.MenuBarHeight);
      }
    }

    /// <summary>
    /// Setting this value also moves the window there at once.
    /// </summary>
    public override Rectangle SavedBounds
    {
      get
      {
        return savedBounds;
      }
      set
      {
        savedBounds = value;
        this.Bounds = value;
      }
    }

    /// <summary>
    /// Runs on every UserScreenChanged. It first shifts the window if the side bar changed sides,
    /// then saves or restores geometry depending on whether the side form was open before this
    /// change. Last, it records the new width and clamps everything.
    /// </summary>
    protected virtual void UserScreenCheck()
    {
      // The event can arrive after DisposeAll; the catch below covers the case where disposal
      // happens during the call.
      if (DisposedForm) return;

      try
      {
        // A change of side moves both the live and the saved X by the bar width, so the window
        // keeps its place relative to the free area.
        if (!sideLefthand && Display.Lefthand)
        {
          savedBounds.X += Display.SideBarWidth;
          this.Left += Display.SideBarWidth;
        }
        if (sideLefthand && !Display.Lefthand)
        {
          savedBounds.X -= Display.SideBarWidth;
          this.Left -= Display.SideBarWidth;
        }
        sideLefthand = Display.Lefthand;

        // With the side form hidden until now, the current layout is the one to remember; a
        // maximised window remembers its pre-maximise bounds.
        if (sideFormWidth == 0) // gdy panel boczny jest niewidoczny
        {
          if (isFullScreen)
          {
            savedBounds = winBounds;
          }
          else
          {
            savedBounds = this.Bounds;
          }
        }
        else // gdy panel boczny zostanie pokazany (lub został tylko zmieniony jego rozmiar)
        {
          if (isFullScreen) // maksymalne okno, należy przywrócić rozmiar, ale bez zapisywania
          {
            this.Bounds = new Rectangle(Display.UserScreen.X, Display.UserScreen.Y, Display.UserScreen.Width, Display.UserScreen.Height);
            // The saved layout becomes the size to return to when the user leaves full screen
            // later.
            winBounds = savedBounds;
          }
          else // okno jest zmniejszone, przywrócić rozmiar
          {
            this.Bounds = savedBounds;
          }
        }

        // Stored after the branch above, because that branch must see the width from before this
        // change.
        sideFormWidth = Display.OpenedSideFormWidth;

        LocationCheck();
      }
      catch (ObjectDisposedException)
      {

      }
    }

    protected override void ApplyFormColors()
    {
      // Active and inactive colour sets are both passed, so the caption bar can switch between
      // them when DrawFrame sets its Active flag.
      captionBar.SetColors(fActiveCaptionTextColor, fActiveCaptionColor, fActiveBorderColor, fInactiveCaptionTextColor, fInactiveCaptionColor, fInactiveBorderColor);
      ClientPanel.BackColor = this.BackColor;
      ClientPanel.ForeColor = this.ForeColor;
      // The base call comes last, after the child controls already have their colours.
      base.ApplyFormColors();
    }
    
    private void SetMyFormStyle()
    {
      SuspendLayout();

      this.captionBar.CloseBtnImage = Display.ButtonCloseBmp;
      this.captionBar.MenuBtnImage = Display.ButtonEnDisBmp;
      this.captionBar.MoveBtnImage = Display.ButtonSizeBmp;
      this.captionBar.BackgroundImage = Display.CaptionBmp;
      ApplyFormColors();

      ResumeLayout();
    }
    
    protected override void DrawFrame()
    {
      if (captionBar != null)
      {
        // The caption bar is updated before the base draws the frame, so the caption and the
        // border show the same active state.
        captionBar.Active = this.Activ;
      }
      base.DrawFrame();
    }
    
    /// <summary>
    /// Records the panel size and the geometry and font size of each direct child of ClientPanel.
    /// DoResizeControls always scales from these values, so repeated resizes don't pile up rounding
    /// errors. Call it again after adding controls.
    /// </summary>
    public override void StoreOriginalSizes()
    {
      if (this.ClientPanel != null)
      {
        oldTop = ClientPanel.Top;
        oldLeft = ClientPanel.Left;
        oldHeight = ClientPanel.Height;
        oldWidth = ClientPanel.Width;

        if (ControlOriginals.Count > 0)
        {
          ControlOriginals.Clear();
        }

        tControlOriginals c;
        bool conv = true;

        foreach (Control con in ClientPanel.Controls)
        {
          c = new tControlOriginals();
          c.ControlReference = con;
          c.Left = con.Left;
          c.Top = con.Top;
          c.Width = con.Width;
          c.Height = con.Height;

          // On the CE platform, the listed control types get a font size of 0, which makes
          // DoResizeControls leave their fonts alone.
          if (NCTlib.Config.GetPlatformCE)
          {
            if (con.GetType() == typeof(NCTlib.VELRETORPanel) ||
              con.GetType() == typeof(Panel) ||
              con.GetType() == typeof(VScrollBar) ||
              con.GetType() == typeof(HScrollBar) ||
              con.GetType() == typeof(ProgressBar) ||
              con.GetType() == typeof(Splitter))
            {
              conv = false;
            }
            else
            {
              conv = true;
            }
          }
          else
          {
            conv = true;
          }

          try
          {
            if (conv)
            {
              c.Fontsize = con.Font.Size;
            }
            else
            {
              c.Fontsize = 0;
            }
          }
          catch
          {
            c.Fontsize = 0;
          }

          ControlOriginals.Add(c);
        }
      }
    }

    /// <summary>
    /// Each control is scaled on each axis by the panel's new size divided by its recorded size,
    /// using integer math with the multiply done first. For example, Left 100 with a width going
    /// from 632 to 948 gives 100*948/632 = 150.
    /// </summary>
    public override void DoResizeControls()
    {
      float propX = 0, propY = 0, prop = 0;

      if (this.ClientPanel != null)
      {
        propX = (float)this.ClientPanel.Width / (float)oldWidth;
        propY = (float)this.ClientPanel.Height / (float)oldHeight;

        // Fonts use the smaller of the two ratios, so text fits in both directions. With ratios of
        // 1.5 wide and 1.2 tall, a 12-point font becomes 14.4.
        if (propX > propY)
          prop = propY;
        else
          prop = propX;

        SuspendLayout();

        foreach (tControlOriginals c in ControlOriginals)
        {
          c.ControlReference.SuspendLayout();
          c.ControlReference.Bounds = new Rectangle(c.Left * this.ClientPanel.Width / oldWidth, c.Top * this.ClientPanel.Height / oldHeight, c.Width * this.ClientPanel.Width / oldWidth, c.Height * this.ClientPanel.Height / oldHeight);
          if (c.Fontsize > 0)
          {
            try
            {
              c.ControlReference.Font = new Font(c.ControlReference.Font.Name, c.Fontsize * prop, c.ControlReference.Font.Style);
            }
            catch
            {
            }
          }
          // Each child resumes without layout; a single layout happens at the outer ResumeLayout.
          c.ControlReference.ResumeLayout(false);
        }
        Invalidate();
        ResumeLayout();
      }
    }

    #endregion

    #region Eventy

    private void Display_UserScreenChanged(object sender, EventArgs e)
    {
      UserScreenCheck();
    }

    #endregion

    /// <summary>
    /// The caption bar sits 2 pixels in and is MenuBarHeight tall, with the client panel filling
    /// the rest. The CE menu offset moves both down.
    /// </summary>
    private void SetPanelSize()
    {
      int hOffset = 0;
      if (this.MenuVisible && NCTlib.Config.GetPlatformCE)
      {
        hOffset = SystemInformation.MenuHeight;
      }

      if (this.captionBar != null)
      {
        captionBar.Bounds = new Rectangle(2, 2 + hOffset, this.ClientSize.Width - 4, Display.MenuBarHeight);
      }
      // A panel docked with Fill is left to the docking layout.
      if (ClientPanel != null && ClientPanel.Dock != DockStyle.Fill)
      {
        ClientPanel.Bounds = new Rectangle(2, 2 + Display.MenuBarHeight + hOffset, this.ClientSize.Width - 4, this.ClientSize.Height - 4 - Display.MenuBarHeight - hOffset);
      }
    }

    #region Dispose

    public override void DisposeAll()
    {
      if (setsizeForm != null)
        setsizeForm.Dispose();
      setsizeForm = null;

      if (this.ClientPanel != null)
      {
        this.ClientPanel.Dispose();
      }
      this.ClientPanel = null;
      if (this.captionBar != null)
      {
        // Handlers are removed before the caption bar is disposed, so no caption event can reach
        // this form while it is being torn down.
        captionBar.MoveBtnMouseDown -= new MouseEventHandler(captionBar_MoveBtnMouseDown);
        captionBar.MouseUp -= new MouseEventHandler(captionBar_MouseUp);
        captionBar.DoubleClick -= new EventHandler(captionBar_DoubleClick);
        captionBar.MoveBtnMouseUp -= new MouseEventHandler(captionBar_MoveBtnMouseUp);
        captionBar.MouseDown -= new MouseEventHandler(captionBar_MouseDown);
        captionBar.CloseBtnClick -= new EventHandler(captionBar_CloseBtnClick);
        captionBar.EventSizeDifference -= new EventHandler(captionBar_EventSizeDifference);
        captionBar.Dispose();
      }
      this.captionBar = null;
      base.DisposeAll(); //nie powinien być wywoływany przed pozostałymi składowymi (ClientPanel, linki do niego i CaptionBar), gdyż one mogą jeszcze wykonywać operacje na komponentach formy!
    }

    #endregion

    #region Przeciążone metody Form

    protected override void OnActivated(EventArgs e)
    {
      // Activation is ignored during initialisation and once DisposeAll has cleared ClientPanel.
      if (GetInitializeRunning || ClientPanel == null) return;
      base.OnActivated(e);
    }

    protected override void OnClosed(EventArgs e)
    {
      // Unhooking the Display event keeps it from calling UserScreenCheck on a closed form.
      Display.UserScreenChanged -= new EventHandler(Display_UserScreenChanged);
      mouseTimer.Tick -= new EventHandler(mouseTimer_Tick);

      base.OnClosed(e);
    }

    protected override void OnHandleCreated(EventArgs e)
    {
      base.OnHandleCreated(e);
    }

    protected override void OnHandleDestroyed(EventArgs e)
    {
      base.OnHandleDestroyed(e);
    }

    /// <summary>
    /// The geometry state is taken again here, because the size and position are final only at
    /// load. sideFormWidth is read from Display.SideFormWidth here, while UserScreenCheck reads
    /// OpenedSideFormWidth.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      savedBounds = this.Bounds;
      winBounds = this.Bounds;
      sideFormWidth = Display.SideFormWidth;
      sideLefthand = Display.Lefthand;
      isFullScreen = false;

      base.OnLoad(e);      
    }

    protected override void OnResize(EventArgs e)
    {
      SuspendLayout();
      // Clamping runs before the panel layout, so the panels are sized for the final bounds.
      LocationCheck();
      SetPanelSize();
      
      base.OnResize(e);
      Invalidate();
      ResumeLayout();
    }

    protected override void OnTextChanged(EventArgs e)
    {
      if (captionBar != null)
      {
        captionBar.Text = this.Text;  
      }
      base.OnTextChanged(e);
    }

    #endregion

    #region Obsługa myszy

    private void captionBar_MouseDown(object sender, MouseEventArgs e)
    {
      // Either freezing option blocks dragging; the second one applies only to windows with
      // SavedWindows set.
      if (NCTlib.Config.EnabledFreezingAllWindows) return;
      if (SavedWindows && NCTlib.Config.EnabledFreezingSaveWindows) return;

      mouseMoveing = true;
      mouseTick = Environment.TickCount;
      oldMousePos = Control.MousePosition;
      mouseTimer.Enabled = true;
    }

    /// <summary>
    /// Applies the finger movement since the last sample. oldMousePos is updated even when
    /// Display.TouchMoved rejects the movement, so a rejected movement is dropped and never added
    /// to a later one.
    /// </summary>
    private void CalcMouseMove()
    {
      int nowTime = Environment.TickCount;
      int deltaTime = nowTime - mouseTick;
      mouseTick = nowTime;

      Point mouseNowPos = Control.MousePosition;
      int deltaX = mouseNowPos.X - oldMousePos.X;
      int deltaY = mouseNowPos.Y - oldMousePos.Y;
      oldMousePos = mouseNowPos;

      if (Display.TouchMoved(deltaX, deltaY, deltaTime))
      {
        Point po = this.Location;
        po.X += deltaX;
        po.Y += deltaY;

        // When XPLocationExamine is set, the dragged window is held inside Display.UserScreen.
        if (XPLocationExamine)
        {
          if (po.X < Display.UserScreen.X)
            po.X = Display.UserScreen.X;
          if (po.Y < Display.UserScreen.Y)
            po.Y = Display.UserScreen.Y;
          if (po.X > Display.UserScreen.X + Display.UserScreen.Width - this.Width)
            po.X = Display.UserScreen.X + Display.UserScreen.Width - this.Width;
          if (po.Y > Display.UserScreen.Y + Display.UserScreen.Height - this.Height)
            po.Y = Display.UserScreen.Y + Display.UserScreen.Height - this.Height;
        }
        
        // Each check snaps one window edge to one dock edge when they are within d = 10 pixels.
        // The snap distance is taken off oldMousePos, so the next delta includes it. For example,
        // with the dock's Left at 100 and X at 106, X becomes 100 and the next delta carries 6
        // more pixels. The window stays snapped until the finger leaves the band, then it rejoins
        // the finger. Later checks override earlier ones.
        if (NCTlib.Config.EnabledWinDock)
        {
          int d = 10, o = 0;

          if (po.X >= NCTlib.Config.WinDockRect.Left - d && po.X <= NCTlib.Config.WinDockRect.Left + d)
          {
            o = po.X - NCTlib.Config.WinDockRect.Left;
            if (o != 0)
            {
              oldMousePos.X -= o;
              po.X = NCTlib.Config.WinDockRect.Left;
            }
          }
          if (po.X >= NCTlib.Config.WinDockRect.Left + NCTlib.Config.WinDockRect.Width - d && po.X <= NCTlib.Config.WinDockRect.Left + NCTlib.Config.WinDockRect.Width + d)
          {
            o = po.X - (NCTlib.Config.WinDockRect.Left + NCTlib.Config.WinDockRect.Width);
            if (o != 0)
            {
              oldMousePos.X -= o;
              po.X = NCTlib.Config.WinDockRect.Left + NCTlib.Config.WinDockRect.Width;
            }
          }
          if (po.X + this.Width >= NCTlib.Config.WinDockRect.Left - d && po.X + this.Width <= NCTlib.Config.WinDockRect.Left + d)
          {
            o = po.X + this.Width - NCTlib.Config.WinDockRect.Left;
            if (o != 0)
            {
              oldMousePos.X -= o;
              po.X = NCTlib.Config.WinDockRect.Left - this.Width;
            }
          }
          if (po.X + this.Width >= NCTlib.Config.WinDockRect.Left + NCTlib.Config.WinDockRect.Width - d && po.X + this.Width <= NCTlib.Config.WinDockRect.Left + NCTlib.Config.WinDockRect.Width + d)
          {
            o = po.X + this.Width - (NCTlib.Config.WinDockRect.Left + NCTlib.Config.WinDockRect.Width);
            if (o != 0)
            {
              oldMousePos.X -= o;
              po.X = NCTlib.Config.WinDockRect.Left + NCTlib.Config.WinDockRect.Width - this.Width;
            }
          }
          if (po.Y >= NCTlib.Config.WinDockRect.Top - d && po.Y <= NCTlib.Config.WinDockRect.Top + d)
          {
            o = po.Y - NCTlib.Config.WinDockRect.Top;
            if (o != 0)
            {
              oldMousePos.Y -= o;
              po.Y = NCTlib.Config.WinDockRect.Top;
            }
          }
          if (po.Y >= NCTlib.Config.WinDockRect.Top + NCTlib.Config.WinDockRect.Height - d && po.Y <= NCTlib.Config.WinDockRect.Top + NCTlib.Config.WinDockRect.Height + d)
          {
            o = po.Y - (NCTlib.Config.WinDockRect.Top + NCTlib.Config.WinDockRect.Height);
            if (o != 0)
            {
              oldMousePos.Y -= o;
              po.Y = NCTlib.Config.WinDockRect.Top + NCTlib.Config.WinDockRect.Height;
            }
          }
          if (po.Y + this.Height >= NCTlib.Config.WinDockRect.Top - d && po.Y + this.Height <= NCTlib.Config.WinDockRect.Top + d)
          {
            o = po.Y + this.Height - NCTlib.Config.WinDockRect.Top;
            if (o != 0)
            {
              oldMousePos.Y -= o;
              po.Y = NCTlib.Config.WinDockRect.Top - this.Height;
            }
          }
          if (po.Y + this.Height >= NCTlib.Config.WinDockRect.Top + NCTlib.Config.WinDockRect.Height - d && po.Y + this.Height <= NCTlib.Config.WinDockRect.Top + NCTlib.Config.WinDockRect.Height + d)
          {
            o = po.Y + this.Height - (NCTlib.Config.WinDockRect.Top + NCTlib.Config.WinDockRect.Height);
            if (o != 0)
            {
              oldMousePos.Y -= o;
              po.Y = NCTlib.Config.WinDockRect.Top + NCTlib.Config.WinDockRect.Height - this.Height;
            }
          }
        }

        // The saved layout follows every applied move, so a later side-panel change restores the
        // window to where it was dragged.
        this.SetLocation = po;

        savedBounds = this.Bounds;
      }
    }

    /// <summary>
    /// The timer stops itself once neither mode is active.
    /// </summary>
    void mouseTimer_Tick(object sender, EventArgs e)
    {
      if (mouseMoveing)
      {
        CalcMouseMove();
      }
      else if (mouseSizeing)
      {
        CalcMouseResize();
      }
      else
      {
        mouseTimer.Enabled = false;
      }
    }

    private void captionBar_MouseUp(object sender, MouseEventArgs e)
    {
      if (mouseMoveing)
      {
        // A final sample picks up the last movement before the timer stops.
        CalcMouseMove();
        mouseTimer.Enabled = false;
        mouseMoveing = false;
      }
    }
    
    private void captionBar_CloseBtnClick(object sender, EventArgs e)
    {
      this.Close();
    }

    private void captionBar_MoveBtnMouseDown(object sender, MouseEventArgs e)
    {
      if (NCTlib.Config.EnabledFreezingAllWindows) return;
      if (SavedWindows && NCTlib.Config.EnabledFreezingSaveWindows) return;

      mouseSizeing = true;
      mouseTick = Environment.TickCount;
      oldMousePos = Control.MousePosition;
      mouseTimer.Enabled = true;
      // Marks the time of the press, so holding the button for two seconds without any accepted
      // movement opens SetSizeForm.
      stM = Environment.TickCount;
    }

    private void captionBar_MoveBtnMouseUp(object sender, MouseEventArgs e)
    {
      if (mouseSizeing)
      {
        CalcMouseResize();
        mouseTimer.Enabled = false;
        mouseSizeing = false;
      }
    }

    /// <summary>
    /// Holds -1 when no long press is pending; any accepted resize movement clears it.
    /// </summary>
    int stM = -1;

    private void CalcMouseResize()
    {
      int nowTime = Environment.TickCount;
      int deltaTime = nowTime - mouseTick;
      mouseTick = nowTime;

      if (stM > -1)
      {
        // A long press stops resizing and edits savedBounds in the dialog. The result is applied
        // only if the user confirms and the form was not disposed while the dialog was open.
        if (nowTime - stM > 2000)
        {
          mouseTimer.Enabled = false;
          mouseSizeing = false;

          if (setsizeForm == null || setsizeForm.DisposedForm)
            setsizeForm = new SetSizeForm();

          setsizeForm.SetFormBounds(savedBounds);

          if (setsizeForm.ShowDialog() == DialogResult.OK && !DisposedForm)
          {
            savedBounds = setsizeForm.GetFormBounds();
            this.Bounds = setsizeForm.GetFormBounds();
          }
          return;
        }
      }

      Point mouseNowPos = Control.MousePosition;
      int deltaX = mouseNowPos.X - oldMousePos.X;
      int deltaY = mouseNowPos.Y - oldMousePos.Y;
      oldMousePos = mouseNowPos;
      
      // Resizing pins the left edge and moves the top and right edges, so deltaY raises the top
      // and shrinks the height by the same amount.
      if (Display.TouchMoved(deltaX, deltaY, deltaTime))
      {
        stM = -1;
        int dx, difference;

        // The right edge can't pass the screen's right edge, and the width can't drop below
        // 4×MenuBarHeight. The top can't rise above the screen, and the height can't drop below
        // 3×MenuBarHeight. With a bar height of 33, that gives at least 132×99.
        if (XPLocationExamine)
        {
          dx = Display.UserScreen.Right - this.Right;
          if (deltaX > dx)
            deltaX = dx;
          dx = (Display.MenuBarHeight * 4) - this.Width;
          if (deltaX < dx)
            deltaX = dx;

          difference = Display.UserScreen.Y - this.Top;
          if (deltaY < difference)
            deltaY = difference;
          difference = this.Height - (Display.MenuBarHeight * 3);
          if (deltaY > difference)
            deltaY = difference;
        }

        Rectangle r = new Rectangle(this.Bounds.X, this.Bounds.Y + deltaY, this.Bounds.Width + deltaX, this.Bounds.Height - deltaY);

        // The same 10-pixel snapping as in dragging, but only the right, top and bottom edges
        // move. When the top snaps, the height changes by the same offset so the bottom stays put.
        if (NCTlib.Config.EnabledWinDock)
        {
          int d = 10, o = 0;
          if (r.Left + r.Width >= NCTlib.Config.WinDockRect.Left - d && r.Left + r.Width <= NCTlib.Config.WinDockRect.Left + d)
          {
            o = r.Left + r.Width - NCTlib.Config.WinDockRect.Left;
            if (o != 0)
            {
              oldMousePos.X -= o;
              r.Width = NCTlib.Config.WinDockRect.Left - r.Left;
            }
          }
          if (r.Left + r.Width >= NCTlib.Config.WinDockRect.Left + NCTlib.Config.WinDockRect.Width - d && r.Left + r.Width <= NCTlib.Config.WinDockRect.Left + NCTlib.Config.WinDockRect.Width + d)
          {
            o = r.Left + r.Width - (NCTlib.Config.WinDockRect.Left + NCTlib.Config.WinDockRect.Width);
            if (o != 0)
            {
              oldMousePos.X -= o;
              r.Width = NCTlib.Config.WinDockRect.Left + NCTlib.Config.WinDockRect.Width - r.Left;
            }
          }
          
          if (r.Top >= NCTlib.Config.WinDockRect.Top - d && r.Top <= NCTlib.Config.WinDockRect.Top + d)
          {
            o = r.Top - NCTlib.Config.WinDockRect.Top;
            if (o != 0)
            {
              oldMousePos.Y -= o;
              r.Height += o;
              r.Location = new Point(r.Left, NCTlib.Config.WinDockRect.Top);
            }
          }
          if (r.Top >= NCTlib.Config.WinDockRect.Top + NCTlib.Config.WinDockRect.Height - d && r.Top <= NCTlib.Config.WinDockRect.Top + NCTlib.Config.WinDockRect.Height + d)
          {
            o = r.Top - (NCTlib.Config.WinDockRect.Top + NCTlib.Config.WinDockRect.Height);
            if (o != 0)
            {
              oldMousePos.Y -= o;
              r.Height += o;
              r.Location = new Point(r.Left, NCTlib.Config.WinDockRect.Top + NCTlib.Config.WinDockRect.Height);
            }
          }

          if (r.Top + r.Height >= NCTlib.Config.WinDockRect.Top - d && r.Top + r.Height <= NCTlib.Config.WinDockRect.Top + d)
          {
            o = r.Top + r.Height - NCTlib.Config.WinDockRect.Top;
            if (o != 0)
            {
              oldMousePos.Y -= o;
              r.Height -= o;
              r.Location = new Point(r.Left, NCTlib.Config.WinDockRect.Top - r.Height);
            }
          }
          if (r.Top + r.Height >= NCTlib.Config.WinDockRect.Top + NCTlib.Config.WinDockRect.Height - d && r.Top + r.Height <= NCTlib.Config.WinDockRect.Top + NCTlib.Config.WinDockRect.Height + d)
          {
            o = r.Top + r.Height - (NCTlib.Config.WinDockRect.Top + NCTlib.Config.WinDockRect.Height);
            if (o != 0)
            {
              oldMousePos.Y -= o;
              r.Height -= o;
              r.Location = new Point(r.Left, NCTlib.Config.WinDockRect.Top + NCTlib.Config.WinDockRect.Height - r.Height);
            }
          }
        }

        this.Bounds = r;

        savedBounds = this.Bounds;
        // Resizing by hand takes the window out of full-screen mode.
        isFullScreen = false;
      }
    }

    private void captionBar_DoubleClick(object sender, EventArgs e)
    {
      // Double-click toggling works only when the caption bar's move button is visible. It does
      // the same as MaximumFormSize and OriginalFormSize.
      if (captionBar.MoveBtnVisible)
      {
        if (isFullScreen)
        {
          isFullScreen = false;
          this.Bounds = winBounds;
          isFullScreen = false;
        }
        else
        {
          isFullScreen = true;
          winBounds = this.Bounds;
          this.Bounds = new Rectangle(Display.UserScreen.X, Display.UserScreen.Y, Display.UserScreen.Width, Display.UserScreen.Height);
          isFullScreen = true;
        }
      }
    }

    #endregion

    /// <summary>
    /// The caption bar reports a size change, so the panels are laid out again.
    /// </summary>
    private void captionBar_EventSizeDifference(object sender, EventArgs e)
    {
      SetPanelSize();
    }

    #region Dispose

    protected override void Dispose(bool disposing)
    {
      // components is never created in InitializeComponent, so this check is what guards the call.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      if (disposing)
      {
        mouseTimer.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// The positions and sizes set here are replaced by SetPanelSize in the constructor and on
    /// every resize.
    /// </summary>
    private void InitializeComponent()
    {
      this.captionBar = new CaptionBar();
      this.ClientPanel = new TouchPanel();
      this.SuspendLayout();
      // 
      // captionBar
      // 
      this.captionBar.Active = false;
      this.captionBar.BackgroundImage = null;
      this.captionBar.BorderColor = SystemColors.ControlLight;
      this.captionBar.CloseBtnImage = null;
      this.captionBar.InactiveBackColor = SystemColors.ControlLight;
      this.captionBar.InactiveBorderColor = SystemColors.ControlLight;
      this.captionBar.InactiveForeColor = SystemColors.GrayText;
      this.captionBar.Location = new Point(3, 3);
      this.captionBar.MenuBtnImage = null;
      this.captionBar.MenuBtnText = "";
      this.captionBar.MenuBtnVisible = false;
      this.captionBar.MoveBtnImage = null;
      this.captionBar.MoveBtnVisible = false;
      this.captionBar.Name = "captionBar";
      this.captionBar.Size = new Size(632, 33);
      this.captionBar.TabIndex = 0;
      this.captionBar.Text = "captionBar";
      this.captionBar.MoveBtnMouseDown += new MouseEventHandler(this.captionBar_MoveBtnMouseDown);
      this.captionBar.MouseUp += new MouseEventHandler(this.captionBar_MouseUp);
      this.captionBar.DoubleClick += new EventHandler(this.captionBar_DoubleClick);
      this.captionBar.MoveBtnMouseUp += new MouseEventHandler(this.captionBar_MoveBtnMouseUp);
      this.captionBar.MouseDown += new MouseEventHandler(this.captionBar_MouseDown);
      this.captionBar.CloseBtnClick += new EventHandler(this.captionBar_CloseBtnClick);
      this.captionBar.EventSizeDifference += new EventHandler(this.captionBar_EventSizeDifference);
      // 
      // ClientPanel
      // 
      this.ClientPanel.BackColor = Color.Gainsboro;
      this.ClientPanel.Location = new Point(3, 42);
      this.ClientPanel.Name = "ClientPanel";
      this.ClientPanel.Size = new Size(632, 410);
      // 
      // TouchForm
      // 
      this.AutoScaleDimensions = new SizeF(96F, 96F);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.ClientSize = new Size(638, 455);
      this.Controls.Add(this.ClientPanel);
      this.Controls.Add(this.captionBar);
      this.FormBorderStyle = FormBorderStyle.None;
      this.Name = "TouchForm";
      this.ResumeLayout(false);
    }

    #endregion
  }
}
