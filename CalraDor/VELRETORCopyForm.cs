/*
 * A modal progress window driven by a copy or move job that runs outside this class. The job calls
 * the public delegate fields, which the constructor binds to the Perform methods. These methods
 * update the labels and the two progress bars, write log lines and raise change events, or ask the
 * user about an overwrite or an error. progressBar1 is sized by SetFile and reset by
 * ResetProgressBar, while progressBar2 is sized by SetMaxFile and is never reset here. Every
 * cancel path sets Break here and on the parent's theCopyClass, then closes the form, and
 * ShowProcess returns that outcome to the caller.
 */
namespace CalraDor
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using System.IO;
  using System.ComponentModel;
  using NCTlib;
  using NCTlib.Properties;

  public class VELRETORCopyForm : VELRETORFormBase
  {
    private DirectoryWnd fParent;
    private bool bMove;
    public SetFileDelegate SetFile;
    public SetFileMaxDelegate SetMaxFile;
    public StepItMaxDelegate StepItMAX;
    public RefreshDestWndDelegate RefreshDestWindow;
    public StepItDelegate StepIt;
    public ResetDelegate ResetProgressBar;
    public CloseDelegate theCloseDelegate;
    /// <summary>
    /// Set to true by every cancel path and writable through BreakProcess; ShowProcess returns its
    /// negation.
    /// </summary>
    private bool Break;
    /// <summary>
    /// Written by callers; when true, OnClosed calls RefreshDestWndFunc.
    /// </summary>
    public bool CopiedSomething;
    public SetSrcFileNameDelegate SetSrcFileName;
    public SetDesFileNameDelegate SetDesFileName;
    public SetOverWriteDelegate SetOverWrite;
    public SetMessageDelegate SetMessage;
    public SetEventModifiedDelegate SetEventModified;
    public SetLogModifiedDelegate SetLogModified;
    public delegate void SetFileDelegate(int max);
    public delegate void StepItDelegate();
    public delegate void StepItMaxDelegate();
    public delegate void ResetDelegate();
    public delegate void RefreshDestWndDelegate();
    public delegate void CloseDelegate();
    public delegate void SetSrcFileNameDelegate(FileInfo fi);
    public delegate void SetDesFileNameDelegate(FileInfo fi);
    public delegate VELRETORDialogResult SetOverWriteDelegate();
    public delegate void SetMessageDelegate(string text, string caption);
    public delegate void SetEventModifiedDelegate(string name, bool existed, bool fileorfolder);
    public delegate void SetLogModifiedDelegate(bool reWrite, string source, string dest);
    public delegate void SetFileMaxDelegate(int iMax);
    public FileAttributes GetFileAttributes
    {
      get
      {
        return fParent.GetFileAttributes;
      }
    }
    public bool BreakProcess
    {
      set
      {
        Break = value;
      }
    }
    public bool GetMovedState
    {
      get
      {
        return bMove;
      }
    }
    /// <summary>
    /// parent may be null for the Index copy and the centring in OnLoad, but the Perform methods
    /// and both cancel paths dereference fParent without a check, so a running job needs a non-null
    /// parent.
    /// </summary>
    public VELRETORCopyForm(DirectoryWnd parent, string src, string dest, bool move)
    {
      InitializeComponent();
      FormBorderStyle = FormBorderStyle.FixedDialog;
      TopMost = true;
      bMove = move;
      if (move)
      {
        Text = ResourceMain.CopyMove;
      }
      else
      {
        Text = ResourceMain.CopyForm;
      }
      buttonCancel.Text = ResourceMain.FindCancel;
      miCancel.Text = ResourceMain.FindCancel;
      SrcLabel.Text = ResourceMain.CopyFrom + ": " + src;
      DestLabel.Text = ResourceMain.CopyTo + ": " + dest;
      skeyAllMenu.ParentForm = parent;
      // Wraps Close so that a caller holding only the delegate fields can also close the dialog.
      theCloseDelegate = new CloseDelegate(Close);
      fParent = parent;
      if (fParent != null)
      {
        Index = fParent.Index;
      }
      // Each public field is bound to its handler here; because the fields are public, a caller
      // can replace any of them before invoking it.
      StepIt = new StepItDelegate(PerformStepIt);
      ResetProgressBar = new ResetDelegate(PerformResetProgressBar);
      SetFile = new SetFileDelegate(PerformSetFile);
      SetMaxFile = new SetFileMaxDelegate(PerformSetMAX);
      StepItMAX = new StepItMaxDelegate(PerformStepItMAX);
      RefreshDestWindow = new RefreshDestWndDelegate(RefreshDestWndFunc);
      SetSrcFileName = new SetSrcFileNameDelegate(PerformSetSrcFileName);
      SetDesFileName = new SetDesFileNameDelegate(PerformSetDesFileName);
      SetOverWrite = new SetOverWriteDelegate(PerformSetOverWrite);
      SetMessage = new SetMessageDelegate(PerformSetMessage);
      SetEventModified = new SetEventModifiedDelegate(PerformSetEventModified);
      SetLogModified = new SetLogModifiedDelegate(PerformSetLogModified);
      // the copy thread starts before ShowDialog and calls BeginInvoke at once: the handle must exist
      CreateHandle();
      BackColor = Display.ColorActiveForm;
      ForeColor = Display.ColorActiveText;
      buttonCancel.BackColor = BackColor;
      buttonCancel.ForeColor = ForeColor;
      DestLabel.BackColor = BackColor;
      DestLabel.ForeColor = ForeColor;
      SrcLabel.BackColor = BackColor;
      SrcLabel.ForeColor = ForeColor;
      labelPercentDes.BackColor = BackColor;
      labelPercentDes.ForeColor = ForeColor;
      labelPercentSrc.BackColor = BackColor;
      labelPercentSrc.ForeColor = ForeColor;
      progressBar1.BackColor = BackColor;
      progressBar1.ForeColor = ForeColor;
      progressBar2.BackColor = BackColor;
      progressBar2.ForeColor = ForeColor;
      skeyAllMenu.ButtonBackColor = Display.ColorActiveBack;
      skeyAllMenu.ButtonBorderColor = Display.ColorActiveBorder;
      skeyAllMenu.ButtonForeColor = Display.ColorActiveText;
      skeyAllMenu.ButtonSelectedColor = Display.ColorMenuSelect;
    }
    /// <summary>
    /// Full path last passed to PerformSetDesFileName, used as the first line of the overwrite
    /// prompt; empty until that call.
    /// </summary>
    private string destFile = "";
    /// <summary>
    /// Runs on every close path, cancel included: it shows the parent form again unless that form
    /// is disposed, then refreshes if anything was copied.
    /// </summary>
    protected override void OnClosed(EventArgs e)
    {
      if (skeyAllMenu.ParentForm != null && !skeyAllMenu.ParentForm.DisposedForm)
      {
        skeyAllMenu.ParentForm.ShowWindow();
      }
      if (CopiedSomething)
      {
        RefreshDestWndFunc();
      }
      base.OnClosed(e);
    }
    /// <summary>
    /// Blocks until the form closes. It returns true when no cancel happened; nothing in this class
    /// resets Break except BreakProcess.
    /// </summary>
    public bool ShowProcess()
    {
      this.ShowDialog();
      return !Break;
    }
    protected override void OnLoad(System.EventArgs e)
    {
      if (fParent != null)
      {
        // Centres the dialog on the parent. For example, a parent at X=100 with width 640 and a
        // dialog 300 wide gives X = 100 + (640-300)/2 = 270.
        Location = new System.Drawing.Point((fParent.Location.X) + (fParent.Width - this.Width) / 2, (fParent.Location.Y) + (fParent.Height - this.Height) / 2);
      }
      // The soft-key panel takes the parent's softkeyForm and inherits the parent's active menu
      // only when no ParentMenu is set yet. It then shows this dialog's menu.
      skeyAllMenu.ThisForm = this;
      skeyAllMenu.ParentForm = fParent;
      if (fParent != null)
      {
        softkeyForm = fParent.softkeyForm;
        if (skeyAllMenu.ParentMenu == null)
        {
          skeyAllMenu.ParentMenu = fParent.skeyAllMenu.ActiveMenu;
        }
        if (softkeyForm != null)
        {
          softkeyForm.softkey.Menu = skeyAllMenu;
        }
      }
      base.OnLoad(e);
    }
    /// <summary>
    /// Values of zero or less are ignored, so the bar keeps its previous Maximum (1 from
    /// InitializeComponent at first).
    /// </summary>
    public void PerformSetFile(int max)
    {
      if (max > 0)
      {
        progressBar1.Maximum = max;
      }
    }
    /// <summary>
    /// fileorfolder true raises the file event and false the folder event; existed is passed
    /// through unchanged.
    /// </summary>
    public void PerformSetEventModified(string name, bool existed, bool fileorfolder)
    {
      if (fileorfolder)
      {
        VELRETOREventClass.EventFileModifiedFire(name, existed);
      }
      else
      {
        VELRETOREventClass.EventFolderModifiedFire(name, existed);
      }
    }
    /// <summary>
    /// Builds "Move or Copy label[ (overwrite label)]: source &gt;&gt; dest" and sends it with this
    /// form's Index.
    /// </summary>
    public void PerformSetLogModified(bool reWrite, string source, string dest)
    {
      string ReWriteString = "";
      if (reWrite)
      {
        ReWriteString = " (" + ResourceMain.CopyOverwrite + ")";
      }
      if (bMove)
      {
        VELRETOREventClass.EventSetMsgFromCSharpFire(Index, 9, (int)'~', ResourceMain.CopyMove + ReWriteString + ": " + source + " >> " + dest);
      }
      else
      {
        VELRETOREventClass.EventSetMsgFromCSharpFire(Index, 9, (int)'~', ResourceMain.CopyForm + ReWriteString + ": " + source + " >> " + dest);
      }
    }
    /// <summary>
    /// Shows only the file name, then checks free space. The other window's DiskFreeSpace is used
    /// when that window exists, otherwise the parent's. Because the test is &gt;=, a 500-byte file
    /// with 500 bytes free also shows the message and cancels the job.
    /// </summary>
    public void PerformSetSrcFileName(System.IO.FileInfo fi)
    {
      SrcLabel.Text = ResourceMain.CopyFrom + ": " + fi.Name;
      ulong iLocalFree = fParent.DiskFreeSpace;
      if (fParent.OtherWindow != null)
      {
        iLocalFree = (ulong)(fParent.OtherWindow.DiskFreeSpace);
      }
      if (Convert.ToUInt64(fi.Length) >= iLocalFree)
      {
        VELRETORMessageBox.Show(fParent, ResourceMain.CopyNoFreeSpace);
        miCancel_Command();
      }
    }
    public void PerformSetDesFileName(System.IO.FileInfo fi)
    {
      destFile = fi.FullName;
      DestLabel.Text = ResourceMain.CopyTo + ": " + fi.FullName;
    }
    /// <summary>
    /// Asks Yes/No with Yes as the default. Afterwards it gives focus and the soft-key menu back to
    /// this dialog after the message box, then returns the answer unchanged to the job.
    /// </summary>
    public VELRETORDialogResult PerformSetOverWrite()
    {
      VELRETORDialogResult bResult = VELRETORMessageBox.Show(fParent, destFile + "\r\n" + ResourceMain.CopyExistsFile, ResourceMain.CopyOverwrite + "?", VELRETORMessageBoxButtons.YesNo, VELRETORMessageBoxIcon.Warning, VELRETORMessageBoxDefaultButton.Button1);
      Focus();
      if (softkeyForm != null)
      {
        softkeyForm.softkey.Menu = skeyAllMenu;
      }
      return bResult;
    }
    /// <summary>
    /// Only Abort cancels; Retry and Ignore both just return, and the caller receives no result.
    /// Focus and the soft-key menu are restored after the box on every path.
    /// </summary>
    public void PerformSetMessage(string text, string caption)
    {
      if (VELRETORMessageBox.Show(fParent, text, caption, VELRETORMessageBoxButtons.AbortRetryIgnore, VELRETORMessageBoxIcon.Warning, VELRETORMessageBoxDefaultButton.Button1) == VELRETORDialogResult.Abort)
      {
        miCancel_Command();
      }
      Focus();
      if (softkeyForm != null)
      {
        softkeyForm.softkey.Menu = skeyAllMenu;
      }
    }
    /// <summary>
    /// Values of zero or less are ignored, leaving the overall bar's current Maximum.
    /// </summary>
    public void PerformSetMAX(int sumSize)
    {
      if (sumSize > 0)
      {
        progressBar2.Maximum = sumSize;
      }
    }
    /// <summary>
    /// Adds one step, but never goes above Maximum. The percentage uses integer division, so a
    /// value of 1 with a Maximum of 3 shows 33%; the Maximum check avoids dividing by zero.
    /// </summary>
    public void PerformStepItMAX()
    {
      if (progressBar2.Value + 1 <= progressBar2.Maximum)
      {
        progressBar2.Value += 1;
      }
      if (progressBar2.Maximum != 0)
      {
        int i = 100 * progressBar2.Value / progressBar2.Maximum;
        labelPercentDes.Text = i.ToString() + "%";
      }
    }
    public void RefreshDestWndFunc()
    {
    }
    /// <summary>
    /// Same stepping and percentage as PerformStepItMAX, applied to progressBar1 and
    /// labelPercentSrc.
    /// </summary>
    public void PerformStepIt()
    {
      if (progressBar1.Value + 1 <= progressBar1.Maximum)
      {
        progressBar1.Value += 1;
      }
      if (progressBar1.Maximum != 0)
      {
        int i = 100 * progressBar1.Value / progressBar1.Maximum;
        labelPercentSrc.Text = i.ToString() + "%";
      }
    }
    /// <summary>
    /// Resets only progressBar1 and its label; the overall bar keeps its progress.
    /// </summary>
    public void PerformResetProgressBar()
    {
      progressBar1.Value = 0;
      labelPercentSrc.Text = "0%";
    }
    /// <summary>
    /// Sets both Break flags before Close so that the running job and ShowProcess both see the
    /// cancel.
    /// </summary>
    private void buttonCancel_Click(object sender, System.EventArgs e)
    {
      Break = true;
      fParent.theCopyClass.Break = true;
      this.Close();
    }
    private void miCancel_Command()
    {
      Break = true;
      fParent.theCopyClass.Break = true;
      this.Close();
    }
    /// <summary>
    /// Escape, Return and Space cancel the job. Every key, including those, is then passed on to
    /// the soft-key form.
    /// </summary>
    private void buttonCancel_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
      {
        miCancel_Command();
      }
      if (softkeyForm != null)
      {
        softkeyForm.OnKeyDown(sender, e);
      }
    }
    private void buttonCancel_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (softkeyForm != null)
      {
        softkeyForm.OnKeyUp(sender, e);
      }
    }
    private System.Windows.Forms.ProgressBar progressBar1;
    private System.Windows.Forms.ProgressBar progressBar2;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Label SrcLabel;
    private System.Windows.Forms.Label DestLabel;
    private NCTlib.VelretorMenuItem miCancel;
    private System.Windows.Forms.Label labelPercentDes;
    private System.Windows.Forms.Label labelPercentSrc;
    private NCTlib.VelretorMenuItem miCopy2;
    private NCTlib.VelretorMenuItem miCopy3;
    private NCTlib.VelretorMenuItem miCopy4;
    private NCTlib.VelretorMenuItem miCopy5;
    private NCTlib.VelretorMenuItem miCopy6;
    private NCTlib.VelretorMenuItem miCopy7;
    private NCTlib.VelretorMenuItem miCopy8;
    private NCTlib.VelretorMenuItem miCopy9;
    #region myComponent
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// progressBar1 starts with Maximum 1 so that its percentage can be computed before SetFile is
    /// called; progressBar2 keeps the ProgressBar default. The menu items are added to the
    /// inherited mainMenuVELRETOR, and only miCancel gets a Command handler.
    /// </summary>
    private void InitializeComponent()
    {
      this.progressBar1 = new System.Windows.Forms.ProgressBar();
      this.progressBar2 = new System.Windows.Forms.ProgressBar();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.SrcLabel = new System.Windows.Forms.Label();
      this.DestLabel = new System.Windows.Forms.Label();
      this.labelPercentDes = new System.Windows.Forms.Label();
      this.labelPercentSrc = new System.Windows.Forms.Label();
      this.miCancel = new NCTlib.VelretorMenuItem();
      this.miCopy2 = new NCTlib.VelretorMenuItem();
      this.miCopy3 = new NCTlib.VelretorMenuItem();
      this.miCopy4 = new NCTlib.VelretorMenuItem();
      this.miCopy5 = new NCTlib.VelretorMenuItem();
      this.miCopy6 = new NCTlib.VelretorMenuItem();
      this.miCopy7 = new NCTlib.VelretorMenuItem();
      this.miCopy8 = new NCTlib.VelretorMenuItem();
      this.miCopy9 = new NCTlib.VelretorMenuItem();
      this.SuspendLayout();
      // 
      // mainMenuVELRETOR
      // 
      this.mainMenuVELRETOR.MenuItems.Add(this.miCancel);
      this.mainMenuVELRETOR.MenuItems.Add(this.miCopy2);
      this.mainMenuVELRETOR.MenuItems.Add(this.miCopy3);
      this.mainMenuVELRETOR.MenuItems.Add(this.miCopy4);
      this.mainMenuVELRETOR.MenuItems.Add(this.miCopy5);
      this.mainMenuVELRETOR.MenuItems.Add(this.miCopy6);
      this.mainMenuVELRETOR.MenuItems.Add(this.miCopy7);
      this.mainMenuVELRETOR.MenuItems.Add(this.miCopy8);
      this.mainMenuVELRETOR.MenuItems.Add(this.miCopy9);
      // 
      // progressBar1
      // 
      this.progressBar1.Location = new System.Drawing.Point(4, 24);
      this.progressBar1.Maximum = 1;
      this.progressBar1.Name = "progressBar1";
      this.progressBar1.Size = new System.Drawing.Size(252, 20);
      // 
      // progressBar2
      // 
      this.progressBar2.Location = new System.Drawing.Point(4, 85);
      this.progressBar2.Name = "progressBar2";
      this.progressBar2.Size = new System.Drawing.Size(252, 20);
      // 
      // buttonCancel
      // 
      this.buttonCancel.Location = new System.Drawing.Point(60, 108);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(170, 24);
      this.buttonCancel.TabIndex = 3;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      this.buttonCancel.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonCancel_KeyUp);
      this.buttonCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonCancel_KeyDown);
      // 
      // SrcLabel
      // 
      this.SrcLabel.Location = new System.Drawing.Point(2, 2);
      this.SrcLabel.Name = "SrcLabel";
      this.SrcLabel.Size = new System.Drawing.Size(296, 20);
      this.SrcLabel.Text = "From:";
      // 
      // DestLabel
      // 
      this.DestLabel.Location = new System.Drawing.Point(2, 46);
      this.DestLabel.Name = "DestLabel";
      this.DestLabel.Size = new System.Drawing.Size(296, 36);
      this.DestLabel.Text = "To:";
      // 
      // labelPercentDes
      // 
      this.labelPercentDes.Location = new System.Drawing.Point(256, 85);
      this.labelPercentDes.Name = "labelPercentDes";
      this.labelPercentDes.Size = new System.Drawing.Size(41, 20);
      this.labelPercentDes.Text = "0%";
      this.labelPercentDes.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // labelPercentSrc
      // 
      this.labelPercentSrc.Location = new System.Drawing.Point(256, 24);
      this.labelPercentSrc.Name = "labelPercentSrc";
      this.labelPercentSrc.Size = new System.Drawing.Size(41, 20);
      this.labelPercentSrc.Text = "0%";
      this.labelPercentSrc.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // miCancel
      // 
      this.miCancel.MenuImage = null;
      this.miCancel.Text = "Cancel";
      this.miCancel.Type = NCTlib.VelretorMenuItem.tItemMode.Command;
      this.miCancel.Command += new NCTlib.VelretorMenuItem.tCommand(this.miCancel_Command);
      // 
      // miCopy2
      // 
      this.miCopy2.MenuImage = null;
      this.miCopy2.Text = "";
      this.miCopy2.Type = NCTlib.VelretorMenuItem.tItemMode.Command;
      // 
      // miCopy3
      // 
      this.miCopy3.MenuImage = null;
      this.miCopy3.Text = "";
      this.miCopy3.Type = NCTlib.VelretorMenuItem.tItemMode.Command;
      // 
      // miCopy4
      // 
      this.miCopy4.MenuImage = null;
      this.miCopy4.Text = "";
      this.miCopy4.Type = NCTlib.VelretorMenuItem.tItemMode.Command;
      // 
      // miCopy5
      // 
      this.miCopy5.MenuImage = null;
      this.miCopy5.Text = "";
      this.miCopy5.Type = NCTlib.VelretorMenuItem.tItemMode.Command;
      // 
      // miCopy6
      // 
      this.miCopy6.MenuImage = null;
      this.miCopy6.Text = "";
      this.miCopy6.Type = NCTlib.VelretorMenuItem.tItemMode.Command;
      // 
      // miCopy7
      // 
      this.miCopy7.MenuImage = null;
      this.miCopy7.Text = "";
      this.miCopy7.Type = NCTlib.VelretorMenuItem.tItemMode.Command;
      // 
      // miCopy8
      // 
      this.miCopy8.MenuImage = null;
      this.miCopy8.Text = "";
      this.miCopy8.Type = NCTlib.VelretorMenuItem.tItemMode.Command;
      // 
      // miCopy9
      // 
      this.miCopy9.MenuImage = null;
      this.miCopy9.Text = "";
      this.miCopy9.Type = NCTlib.VelretorMenuItem.tItemMode.Command;
      // 
      // VELRETORCopyForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(298, 135);
      this.Controls.Add(this.labelPercentSrc);
      this.Controls.Add(this.labelPercentDes);
      this.Controls.Add(this.DestLabel);
      this.Controls.Add(this.SrcLabel);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.progressBar2);
      this.Controls.Add(this.progressBar1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "VELRETORCopyForm";
      this.Text = "Copy";
      this.ResumeLayout(false);

    }
    #endregion myComponent
  }
}
