/*
 * Holds the side button bar of the touch screen and places two kinds of panel beside it: the
 * on-screen keyboard and one side form at a time. Display.Lefthand decides whether the bar and
 * panels sit at the left or right edge of Display.FullScreen. Display.OpenedSideFormWidth is kept
 * at the width of whichever panel is showing, or 0 when none is. The keyboard takes precedence:
 * showing it hides the side form, closing it brings the side form back, and ShowSideForm does
 * nothing while the keyboard is visible. DoResizeControls stacks the stored controls vertically
 * and scales their heights and fonts to the current width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NCTlib;
using AlnoTo;

namespace CalraDor
{
  public class TouchSideButtonsForm : TouchFormBase
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Not assigned in this class; while it is null, the keyboard methods do nothing.
    /// </summary>
    protected TouchKeyboardForm KeyboardForm;
    /// <summary>
    /// The single side form next to the bar; it stays set, though hidden, while the keyboard is
    /// shown.
    /// </summary>
    protected TouchSideForm ActiveSideForm;
    public TouchSideForm ActiveSideFormOpened;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && components != null )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // TouchSideButtonsForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(638, 455);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "TouchSideButtonsForm";
      this.Text = "TouchSideButtonsForm";
      this.ResumeLayout(false);

    }
    #endregion
    #region Constructor

    public TouchSideButtonsForm()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      SendShowKeyboard = false;
    }
    #endregion

    #region public
    #region Show Keyboard / SideForm

    public virtual void ShowKeyboardForm()
    {
      if(KeyboardForm != null && !KeyboardForm.Visible)
      {
        // Only one panel fits beside the bar, so a visible side form is hidden but kept in
        // ActiveSideForm before the keyboard appears.
        if(ActiveSideForm != null && ActiveSideForm.Visible)
        {
          ActiveSideForm.HideWindow();
        }
        Display.OpenedSideFormWidth = KeyboardForm.Width;
        // Example: with FullScreen starting at 0 and 1024 wide, a bar of 80 and a keyboard of 400,
        // the left hand gives Left 80 and the right hand gives 1024-80-400 = 544, so the keyboard
        // always touches the bar.
        if(Display.Lefthand)
          KeyboardForm.Left = Display.FullScreen.Left + Display.SideBarWidth;
        else
          KeyboardForm.Left = Display.FullScreen.Left+Display.FullScreen.Width - Display.SideBarWidth - KeyboardForm.Width;
        KeyboardForm.Show(this, true);
      }
    }
    public virtual void CloseKeyboardForm()
    {
      if(KeyboardForm != null && KeyboardForm.Visible)
      {
        KeyboardForm.HideWindow();
        // The remembered side form returns at its own width on the current hand side; without one,
        // no panel width remains.
        if(ActiveSideForm != null)
        {
          Display.OpenedSideFormWidth = ActiveSideForm.Width;
          if(Display.Lefthand)
            ActiveSideForm.Left = Display.FullScreen.Left + Display.SideBarWidth;
          else
            ActiveSideForm.Left = Display.FullScreen.Left+Display.FullScreen.Width - Display.SideBarWidth - ActiveSideForm.Width;
          ActiveSideForm.ShowWindow();
        }
        else
        {
          Display.OpenedSideFormWidth = 0;
        }
      }
    }
    public  virtual void ShowSideForm(TouchSideForm sideform)
    {
      if(sideform != null)
      {
        // Ignored while the keyboard is visible; a different previous side form is closed, while
        // passing the current one again only repositions and shows it.
        if(KeyboardForm == null || !KeyboardForm.Visible)
        {
          if(ActiveSideForm != null && ActiveSideForm != sideform) 
          {
            ActiveSideForm.Close();
          }
          ActiveSideForm = sideform;
          Display.OpenedSideFormWidth = ActiveSideForm.Width;
          if(Display.Lefthand)
            ActiveSideForm.Left = Display.FullScreen.Left + Display.SideBarWidth;
          else
            ActiveSideForm.Left = Display.FullScreen.Left+Display.FullScreen.Width - Display.SideBarWidth - ActiveSideForm.Width;
          ActiveSideForm.Show(this, false);
        }
      }
    }
    public  virtual void CloseSideForm()
    {
      // A side form hidden behind the keyboard is not visible, so this call leaves it in place.
      if(ActiveSideForm != null && ActiveSideForm.Visible)
      {
        ActiveSideForm.HideWindow();
        ActiveSideForm.Close();
        ActiveSideForm = null;
        // After the side form is gone, the width falls back to the keyboard's if it is still
        // shown.
        if(KeyboardForm != null && KeyboardForm.Visible)
        {
          Display.OpenedSideFormWidth = KeyboardForm.Width;
        }
        else
        {
          Display.OpenedSideFormWidth = 0;
        }
      }
    }

    /// <summary>
    /// Resets the position of this form and the keyboard to the left.
    /// </summary>
    public virtual void ToLeft()
    {
      Display.Lefthand = true;
      this.Left = Display.FullScreen.Left;
      // Only visible panels move; a hidden one gets its position when it is next shown.
      if(ActiveSideForm != null && ActiveSideForm.Visible) ActiveSideForm.Left = Display.FullScreen.Left + Display.SideBarWidth;
      if(KeyboardForm != null && KeyboardForm.Visible) KeyboardForm.Left = Display.FullScreen.Left + Display.SideBarWidth;
    }
    /// <summary>
    /// Resets the position of this form and the keyboard to the right.
    /// </summary>
    public virtual void ToRight()
    {
      Display.Lefthand = false;
      this.Left = Display.FullScreen.Left+Display.FullScreen.Width - Display.SideBarWidth;
      if(ActiveSideForm != null && ActiveSideForm.Visible) ActiveSideForm.Left = Display.FullScreen.Left+Display.FullScreen.Width - Display.SideBarWidth - ActiveSideForm.Width;
      if(KeyboardForm != null && KeyboardForm.Visible) KeyboardForm.Left = Display.FullScreen.Left+Display.FullScreen.Width - Display.SideBarWidth - KeyboardForm.Width;
    }

    public  virtual void ResizeToDisplay()
    {
      if(Display.Lefthand)
      {
        // The bar spans the UserScreen height at SideBarWidth on the hand side, then its controls
        // are rescaled to the new width.
        this.Bounds = new Rectangle(Display.FullScreen.Left, Display.UserScreen.Y,
          Display.SideBarWidth, Display.UserScreen.Height);
      }
      else
      {
        this.Bounds = new Rectangle(Display.FullScreen.Left+Display.FullScreen.Width - Display.SideBarWidth,Display.UserScreen.Y,
          Display.SideBarWidth, Display.UserScreen.Height);
      }
      DoResizeControls();
    }
    #endregion Show Keyboard / SideForm

    #region DoResizeControls
    public override void DoResizeControls()
    {
      // Heights and fonts scale by Width against oldWidth; for example, a stored height of 50 at
      // oldWidth 100 and Width 150 gives 75, and a 12pt font becomes 18pt.
      float ratio = (float)Width / oldWidth;
      
      int yPos = 2;
      SuspendLayout();
      // Walks ControlOriginals backwards, so the last stored control is placed at the top, at y 2.
      for(int i = ControlOriginals.Count - 1; i >= 0; i--)
      {
        tControlOriginals theControlInfo = (tControlOriginals)ControlOriginals[i];
        theControlInfo.ControlReference.SuspendLayout();
        theControlInfo.ControlReference.Bounds = new Rectangle( 2,
          yPos,
          Width - 4,
          (theControlInfo.Height * Width) / oldWidth);
        yPos += (theControlInfo.Height * Width) / oldWidth;
        // A Fontsize of 0 or less leaves the font untouched; a size the font cannot take keeps the
        // old font.
        if(theControlInfo.Fontsize > 0)
        {
          try
          {
            theControlInfo.ControlReference.Font = 
              new Font(theControlInfo.ControlReference.Font.Name, theControlInfo.Fontsize * ratio, theControlInfo.ControlReference.Font.Style);
          }
          catch
          {
            // leave fontsize same if it does not fit font style
          }
        }
        theControlInfo.ControlReference.ResumeLayout(false);
      }
      Invalidate();
      ResumeLayout();
    }
    #endregion DoResizeControls
    #endregion

    #region protected
    protected override void OnActivated(EventArgs e)
    {
      base.OnActivated (e);
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad (e);
      // Set after base.OnLoad so that the bar stays above other windows once loaded.
      TopMost = true;
    }

    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
      // Closing the bar also closes any visible panels and resets OpenedSideFormWidth to 0 before
      // the base handling.
      if(KeyboardForm != null && KeyboardForm.Visible)
      {
        KeyboardForm.Close();
      }
      if(ActiveSideForm != null && ActiveSideForm.Visible)
      {
        ActiveSideForm.Close();
      }
      Display.OpenedSideFormWidth = 0;
      base.OnClosing (e);
    }
    protected override void OnKeyDown(KeyEventArgs e)
    {
      // Function keys F1 to F24, Escape and Print Screen are forwarded to softkeyForm when it
      // exists, and every key still reaches the base handler.
      if((e.KeyCode >= Keys.F1 && e.KeyCode <= Keys.F24)
        || e.KeyCode == Keys.Escape || e.KeyCode == Keys.Snapshot)
      {
        if(softkeyForm != null)
          softkeyForm.OnKeyDown(this, e);
      }
      base.OnKeyDown(e);
    }
    protected override void OnKeyUp(KeyEventArgs e)
    {
      // Key-up is filtered the same way as key-down, so softkeyForm receives both halves of each
      // forwarded key.
      if((e.KeyCode >= Keys.F1 && e.KeyCode <= Keys.F24)
        || e.KeyCode == Keys.Escape || e.KeyCode == Keys.Snapshot)
      {
        if(softkeyForm != null)
          softkeyForm.OnKeyUp(this, e);
      }
      base.OnKeyUp(e);
    }
    #endregion

  } // TouchSideButtonsForm
}
