/*
 * Shows one program file read-only through a VELRETORViewer docked in a touch form. Setting
 * Comment to a path opens that file, and the viewer's open-change event writes a newly opened path
 * back into Comment. A static file-modified event reloads the file when the changed name matches
 * Comment, ignoring case; the subscription is removed in OnClosed. Most members forward straight
 * to the viewer, and the empty virtual methods are hooks for derived windows. Activation switches
 * the viewer's Active flag and refreshes its view text.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.ComponentModel;


using NCTlib;
using NCTlib.Properties;

namespace CalraDor
{
  /// <summary>
  /// Summary description for ViewerWnd.
  /// </summary>
  public class ViewerWnd : TouchForm
  {
    public delegate void EventScrollAutoChangedDelegate(object sender, System.EventArgs e);
    /// <summary>
    /// Holds the handlers added through EventScrollAutoChanged below; they are raised whenever the
    /// viewer reports its own auto-scroll change.
    /// </summary>
    private EventScrollAutoChangedDelegate _scroll;
    private System.ComponentModel.IContainer components;
    private VELRETORViewer velretorViewer;
    public VELRETORFontDialog velretorFontDialog;

    public event EventScrollAutoChangedDelegate EventScrollAutoChanged
    {
      add { _scroll += value; }
      remove { _scroll -= value; }
    }
    private void EventScrollAutoChangedFire()
    {
      // Null when no handler is attached, in which case nothing is raised.
      if(_scroll != null)
        _scroll(this, new EventArgs());
    }

    public ViewerWnd()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      captionBar.MoveBtnVisible = true;

      velretorViewer.StatusVisible = true;
      this.Caption = ResourceMain.TextViewRead + ": ";

      // This dialog, owned by the form, replaces the instance InitializeComponent created;
      // DisposeAll disposes whichever one the field holds.
      velretorFontDialog = new VELRETORFontDialog((VELRETORFormBase)this);
      AutoDrawCaption = false;

      velretorViewer.Location = new Point(0,0);
      this.AutoScroll = false;

      // Goes to the base setter, so the override below, which also sets velretorViewer.Font, is
      // not run here.
      base.Font = new Font("Arial", 16f, FontStyle.Bold);
      velretorViewer.EventErrorText += new VELRETORViewer.EventErrorTextDelegate(velretorViewer_EventErrorText);
      this.velretorViewer.DoubleClick += new System.EventHandler(this.velretorViewer_DoubleClick);
      // A static event, so this window stays subscribed until OnClosed removes the handler.
      VELRETOREventClass.EventFileModified += new VELRETOREventClass.EventFileModifiedDelegate(this.VELRETOREventClass_EventFileModified);
      velretorViewer.EventScrollAutoChanged += new VELRETORViewer.EventScrollAutoChangedDelegate(velretorViewer_EventScrollAutoChanged);
      velretorViewer.EventOpenChange += new VELRETORViewer.EventOpenChangeDelegate(velretorViewer_EventOpenChange);
      velretorViewer.EventDataButtonStateChange += new DataButtons.EventDataButtonStateChangeDelegate(DataButtonStateChangeEvent);
      
      // Viewer colours are applied once at construction and again on every SetFormStyle call.
      SetMyFormStyle();
    }
    /// <summary>
    /// Left empty; nothing is resized or stored here, because the viewer fills ClientPanel through
    /// its Dock setting from InitializeComponent.
    /// </summary>
    public override void DoResizeControls()
    {
    }
    public override void StoreOriginalSizes()
    {
    }
    public override void SetFormStyle()
    {
      base.SetFormStyle();
      SetMyFormStyle();
    }
    private void SetMyFormStyle()
    {
      // Layout is suspended while the nine display colours are passed; their order must match the
      // parameter order of SetColors.
      SuspendLayout();
      velretorViewer.SetColors(Display.ColorSelectedText,
                          Display.ColorSelectedBack,
                          Display.ColorInactiveBack,
                          Display.ColorEditText,
                          Display.ColorActiveForm,
                          Display.ColorActiveBack,
                          Display.ColorError,
                          Display.ColorComment ,
                          Display.ColorCommentSelect);
      ResumeLayout();
    }

    /// <summary>
    /// Empty hook for derived windows, connected in the constructor to the viewer's data-button
    /// state change.
    /// </summary>
    public virtual void DataButtonStateChangeEvent(object sender, int rowitem, int colSub, EventArgs e)
    {
    }
    public override void MouseWheelEvent(MouseEventArgs e, int Clicks, int Delta)
    {
      // The viewer scrolls first, then the base form handles the wheel as usual.
      velretorViewer.ScrollWheel(Clicks, Delta);
      base.MouseWheelEvent(e, Clicks, Delta);
    }
    public virtual void velretorViewer_DoubleClick(object sender, System.EventArgs e)
    {
    }

    #region Properties for program
    public string TextProgList
    {
      get { return ResourceMain.TextProgList; }
    }

    /// <summary>
    ///  Erweitern des Schrifttyps um setzen den Font des velretorViewer.
    /// </summary>
    public override Font Font
    {
      get { return base.Font; }
      // Each set also pushes the font into the viewer so that both use the same font.
      set
      {
        base.Font = value;
        velretorViewer.Font = value;
      }
    }

    public override string Comment 
    {
      get { return base.Comment; }
      // Comment holds the path of the shown file; every set reopens that file through OpenFile,
      // even if the value is unchanged.
      set
      {
        base.Comment = value;
        OpenFile(value);
      }
    }
    public string TextTime
    {
      get { return velretorViewer.TextTime; }
      set { velretorViewer.TextTime = value; }
    }
    public bool ProgramDisableList
    {
      get { return velretorViewer.DisableListSub; }
      set { velretorViewer.DisableListSub = value; }
    }
    public bool ProgramListMD8
    {
      get { return velretorViewer.ListMD8; }
      set { velretorViewer.ListMD8 = value; }
    }
    public bool ProgramListMD9
    {
      get { return velretorViewer.ListMD9; }
      set { velretorViewer.ListMD9 = value; }
    }
    public int ProgramLevel
    {
      get { return velretorViewer.ProgramLevel; }
      set { velretorViewer.ProgramLevel = value; }
    }
    public int ProgramRepeat
    {
      get { return velretorViewer.ProgramRepeat; }
      set { velretorViewer.ProgramRepeat = value; }
    }
    public int Getline
    {
      // These getters query the viewer on each read, and nothing is cached here.
      get { return velretorViewer.GetLine(); }
    }
    public int GetLineChar
    {
      get { return velretorViewer.GetLineChar(); }
    }
    public int GetLineActLength
    {
      get { return velretorViewer.GetLineActLength(); }
    }
    public List<OpenList> GetOpenListItems
    {
      get { return velretorViewer.GetOpenListItems; }
    }
    public void Settextbox(string sz)
    {
      velretorViewer.Settextbox(sz);
    }
    #endregion

    #region DataButtons
    /// <summary>
    /// Toggle the visibility of the data buttons
    /// </summary>
    public bool DataButtonsShow
    {
      set { velretorViewer.DataButtonsShow = value; }
      get { return velretorViewer.DataButtonsShow; }
    }
    /// <summary>
    /// Retrieve/Set the items combo
    /// </summary>
    public DataButtons.DataButtonsItemCollection DataButtonsItems
    {
      set { velretorViewer.DataButtonsItems = value; }
      get { return velretorViewer.DataButtonsItems; }
    }
    /// <summary>
    /// Toggle the status (Enabled/Disabled) of the data buttons.
    /// </summary>
    public bool DataButtonsEnabled
    {
      set { velretorViewer.DataButtonsEnabled = value; }
      get { return velretorViewer.DataButtonsEnabled; }
    }
    /// <summary>
    /// Refresh the data buttons
    /// </summary>
    public void DataButtonsRefresh()
    {
      velretorViewer.DataButtonsRefresh();
    }
    #endregion


    /// Search text simulation an return or side buttons 
    protected void GetSearchMessText()
    {
      velretorViewer.GetSearchMessage();
    }

    /// <summary>
    /// Activate search mode. Set the program and level for program search.
    /// </summary>
    public virtual void SetInitProgramAndLevel() 
    {
    }

    /// <summary>
    /// Search a pattern program from Run Time. Activate search mode.
    /// </summary>
    /// <param name="name">pattern program searched</param>
    /// <returns></returns>
    public virtual int SetRtProgramSearch(string name, int charnr, int linelength, int internr)
    {
      // The base version performs no search and always returns -1.
      return -1;
    }

    /// <summary>
    /// Search a pattern program from Run Time. Activate search mode.
    /// </summary>
    /// <param name="state">additional state</param>
    /// <returns></returns>
    public virtual int SetRtProgramSearchState(int state)
    {
      return -1;  // not presetted
    }


    /// <summary>
    ///  get the message and goes to MDI parent form
    /// </summary>
    public virtual void SetMsgFromWnd(string MsgPs)
    {
    }

    
    /// <summary>
    /// Open a file (path and name)
    /// </summary>
    /// <param name="filename">filename or path and filename</param>
    /// <returns>true if Message to program start</returns>
    private bool OpenFile(string filename)
    {
      // OpenText's result is passed on as is; the Comment setter and the file-modified handler
      // both ignore it.
      if(velretorViewer.OpenText(filename, true, -2))
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Search for the pattern in the programm.
    /// </summary>
    /// <param name="bFront">True: search direction and start at selected line char position or first char.
    ///  false: search to select start line or last char.</param>
    /// <returns>true: found</returns>
    public bool SearchString(bool bFront)
    {
      // The second argument is always false here, so callers choose only the direction.
      return velretorViewer.SearchString(bFront, false);
    }

    public bool EnableScrollSelectline
    {
      get { return velretorViewer.EnableScrollSelectline; }
      set { velretorViewer.EnableScrollSelectline = value; }
    }
    
    public bool ScrollAutoEnabled
    {
      get { return velretorViewer.ScrollAutoEnabled; }
      set{ velretorViewer.ScrollAutoEnabled = value; }
    }
    public bool StatusOnlyRow
    {
      get { return velretorViewer.StatusOnlyRow; }
      set { velretorViewer.StatusOnlyRow = value; }
    }
    /// <summary>
    /// if false, key is not active except Cursor up and down
    /// </summary>
    public bool StatusSearchVisible
    {
      get { return velretorViewer.StatusSearchVisible; }
      set { velretorViewer.StatusSearchVisible = value; }
    }
    public bool StatusSearchRowNumber
    {
      get { return velretorViewer.StatusSearchRowNumber; }
      set { velretorViewer.StatusSearchRowNumber = value; }
    }
    public bool StatusSearchLower
    {
      get { return velretorViewer.StatusSearchLower; }
      set { velretorViewer.StatusSearchLower = value; }
    }
    public void SetFirstChar(int charNumber)
    {
      velretorViewer.FirstScrollChar = charNumber;
    }
    public void SetActlineCharBeforeRead(int charNumber)
    {
      velretorViewer.SetActLineCharNr(charNumber, true);
    }
    public int CharToLineNumber(int charNr)
    {
      return velretorViewer.CharToLineNumber(charNr);
    }
    public void SetLine(int rowNumber, bool scrollto, int charNr)
    {
      velretorViewer.SetLine(rowNumber, scrollto, charNr);
    }
    /// <summary>
    /// Let the search start at first row end first char.
    /// </summary>
    public void DeleteSearchState()
    {
      velretorViewer.DeleteSearchState();
    }
    public bool EnableSearch
    {
      get { return velretorViewer.StatusSearchEnable; }
      set 
      {
        // Only a real change reaches the viewer; switching search off also calls
        // SetInitProgramAndLevel so that a derived window can reset its program and level.
        if(velretorViewer.StatusSearchEnable != value)
        {
          velretorViewer.StatusSearchEnable = value;
          if(value == false)
          {
            SetInitProgramAndLevel();
          }
        }
      }
    }
    public bool EnableView
    {
      get { return velretorViewer.StatusOnlyRow; }
      // The getter reads only StatusOnlyRow, while the setter sets four viewer flags together;
      // changing one of them separately afterwards makes the getter reflect just that one.
      set 
      {
        if(value) 
        {
          velretorViewer.StatusOnlyRow = true;
          velretorViewer.StatusSearchVisible = true;
          velretorViewer.EnableScrollSelectline = true;
          velretorViewer.StatusSearchEnable = true;
        }
        else
        {
          velretorViewer.StatusOnlyRow = false;
          velretorViewer.StatusSearchVisible = false;
          velretorViewer.EnableScrollSelectline = false;
          velretorViewer.StatusSearchEnable = false;
        }
      }
    }
    protected void GetChangeViewText()
    {
      // Guarded for null because it is reached from OnActivated.
      if(velretorViewer != null)
      {
        velretorViewer.GetChangeViewText();
      }
    }

    private void ViewerWnd_Resize(object sender, System.EventArgs e)
    {
    }
    public override void DisposeAll()
    {
      // Disposes the font dialog and clears the field before the base cleanup, so a second call
      // finds it null and skips the dispose.
      if(velretorFontDialog != null)
      {
        velretorFontDialog.Dispose();
      }
      velretorFontDialog = null;
      base.DisposeAll();
    }
    protected override void OnMouseMove(MouseEventArgs e)
    {
      // Copied on every mouse move, so the viewer holds the form's mouse-resize state as of the
      // last move.
      velretorViewer.bMouseToResize = GetFormResizesWithMouse;
      base.OnMouseMove(e);
    }

    protected override void OnClosed(EventArgs e)
    {
      // Mirrors the += in the constructor; a new delegate to the same method removes the earlier
      // one. Without this, the static event keeps a reference to the closed window and keeps
      // calling into it.
      VELRETOREventClass.EventFileModified -= new VELRETOREventClass.EventFileModifiedDelegate(this.VELRETOREventClass_EventFileModified);
      base.OnClosed(e);
    }

    #region Events

    private void velretorViewer_EventErrorText(string errorText, EventArgs e)
    {
      // Viewer errors appear as a message box owned by this form.
      VELRETORMessageBox.Show((VELRETORFormBase)this, errorText);
    }

    private void VELRETOREventClass_EventFileModified(string filename, Boolean existedFront)
    {
      // Reloads only when the changed file is the one shown; the cheap length test rejects most
      // other names before the lower-case comparison.
      if((Comment.Length == filename.Length) && (Comment.ToLower() == filename.ToLower()))
      {
        OpenFile(filename);
      }
    }

    private void velretorViewer_EventScrollAutoChanged(object sender, EventArgs e)
    {
      EventScrollAutoChangedFire();
    }
    private void velretorViewer_EventOpenChange(string openFilename)
    {
      // This guard prevents a second open: setting Comment calls OpenFile, so assigning the name
      // the viewer just opened would load the same file again.
      if(Comment != openFilename) 
      {
        Comment = openFilename;
      }
    }

    protected override void OnActivated(EventArgs e)
    {
      // The viewer becomes active before the base handler runs; any exception from
      // GetChangeViewText is swallowed so that activation always completes.
      if(velretorViewer != null)
      {
        velretorViewer.Active = true;
      }
      base.OnActivated(e);
      try
      {
          GetChangeViewText();
      }
      catch
      {
      }
    }

    protected override void OnDeactivate(EventArgs e)
    {
      // The viewer is marked inactive before the base handler runs, mirroring OnActivated.
      if(velretorViewer != null)
      {
        velretorViewer.Active = false;
      }
      base.OnDeactivate(e);
    }

    #endregion

    #region Dispose / Initialize

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Disposes the designer container only on an explicit dispose, then always hands over to the
      // base class.
      if(disposing && (components != null) )
        components.Dispose();
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.velretorViewer = new NCTlib.VELRETORViewer();
      this.velretorFontDialog = new NCTlib.VELRETORFontDialog(this.components);
      this.ClientPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // captionBar
      // 
      this.captionBar.Font = new System.Drawing.Font("Arial", 10F);
      this.captionBar.Size = new System.Drawing.Size(334, 32);
      this.captionBar.Text = "ViewerWnd";
      // 
      // ClientPanel
      // 
      this.ClientPanel.Controls.Add(this.velretorViewer);
      this.ClientPanel.Size = new System.Drawing.Size(334, 179);
      // 
      // velretorViewer
      // 
      this.velretorViewer.BackColor = System.Drawing.Color.White;
      this.velretorViewer.Dock = System.Windows.Forms.DockStyle.Fill;
      this.velretorViewer.EnableScrollSelectline = true;
      this.velretorViewer.Location = new System.Drawing.Point(0, 0);
      this.velretorViewer.Name = "velretorViewer";
      this.velretorViewer.SelectColor = System.Drawing.SystemColors.ActiveCaption;
      this.velretorViewer.Size = new System.Drawing.Size(334, 179);
      this.velretorViewer.TabIndex = 0;
      // 
      // ViewerWnd
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(338, 215);
      this.ClientSizeMain = new System.Drawing.Size(334, 179);
      this.Location = new System.Drawing.Point(0, 0);
      this.Name = "ViewerWnd";
      this.Text = "ViewerWnd";
      this.Resize += new System.EventHandler(this.ViewerWnd_Resize);
      this.ClientPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
    #endregion

  }
}
