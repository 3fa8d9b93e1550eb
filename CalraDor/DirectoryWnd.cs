/*
 * Implements a file-manager panel form that lists one folder's subfolders and files in a
 * multi-column list view, with parent-row navigation, sorting, attribute toggling and background
 * copying. A folder change goes through RefreshListView or RefreshListViewGoFolder. These set
 * fFolder and the name to refocus, then call StartFillListView, which cancels any running fill and
 * prepares a FillListViewClass worker thread. That thread is started at once if the window handle
 * exists, otherwise when the handle is created. The RefreshItemControl delegate points at
 * PerformRefreshItemControl: a negative index counts items read so far, and a non-negative one is
 * the item to focus. Static file and folder change events keep the list current while the form is
 * open, and column width and sort order are saved to Config on closing.
 */
namespace CalraDor
{
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.Drawing;
  using System.IO;
  using System.Diagnostics;
  using System.Threading;
  using System.Security.Permissions;
  using System.Security.Principal;

  using NCTlib;
  using NCTlib.Properties;
  using AlnoTo;

  /// <summary>
  /// Holds one panel's state: the current folder, the list view, the fill worker, the sort order
  /// and the two partner panels used by OtherWindow.
  /// </summary>
  public class DirectoryWnd : TouchForm
  {
    /// <summary>
    /// Marker written into the size column of directory rows; Trim, FocusedFile and the change
    /// handlers test SubItems[2] against it to tell folders from files.
    /// </summary>
    private const string dirstring = "<DIR>";
    /// <summary>
    /// Text of the parent-folder row placed on top of every listing except the root; it maps to no
    /// real path, so FocusedFile, CopyBreakable and FindNextFocusedName treat it as no selection.
    /// </summary>
    private const string folderstr = "[..]";
    private const string backslash = "\\";

    /// <summary>
    /// Cleared when a listing fails or, off Windows CE, when the root is shown; while false the
    /// disk free space query is skipped and the header shows zero bytes.
    /// </summary>
    public bool NetPasswordNoError = true;

    /// <summary>
    /// Width seen at the previous resize, used to compute how much the name column grows or
    /// shrinks.
    /// </summary>
    private int oldsizeW;
    private Point mousePoint;
    /// <summary>
    /// True while the window handle exists; StartFillListView starts the fill thread immediately
    /// only when it is set.
    /// </summary>
    private bool bCreate;
    /// <summary>
    /// Set when a fill was prepared before the handle existed, so OnHandleCreated starts the
    /// pending thread exactly once.
    /// </summary>
    private bool bFirstRun;
    /// <summary>
    /// Set by SetFolderName so a later PerformRefreshItemControl rewrites the caption;
    /// StartFillListView resets it.
    /// </summary>
    private bool bChangeFolder;
    public DirectoryWnd MainWndLeft;
    public DirectoryWnd MainWndRight;
    public VELRETORCopyForm theCopyForm;
    public CopyClass theCopyClass;
    /// <summary>
    /// Attribute mask derived from the security level by SetSecurity and exposed through
    /// GetFileAttributes.
    /// </summary>
    private FileAttributes secFileAttrib;
    private byte security;

    /// <summary>
    /// Each higher level removes more bits from the mask and keeps the removals of the lower
    /// levels. Example: level 2 clears System and Hidden, leaving ReadOnly, Archive, Device, Normal
    /// and Compressed; any value above 2 also clears Archive and ReadOnly.
    /// </summary>
    public void SetSecurity(byte bSecurity)
    {
      switch (bSecurity)
      {
        case 0: // No restriction
          security = 0;
          break;
        case 1: // Only prohibits the removal of system files
          security = 1;
          break;
        case 2: // Prohibits the readout of hidden and system files
          security = 2;
          break;
        default:
          security = 3; // Pervades the write protection of files
          break;
      }
      secFileAttrib = (FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.System | FileAttributes.Archive | FileAttributes.Device | FileAttributes.Normal | FileAttributes.Compressed);
      // The mask was just built with every listed bit present, so each XOR below clears its bit.
      if (security > 0)
      {
        secFileAttrib ^= FileAttributes.System;
        if (security > 1)
        {
          secFileAttrib ^= FileAttributes.Hidden;
          if (security > 2)
          {
            secFileAttrib ^= FileAttributes.Archive;
            secFileAttrib ^= FileAttributes.ReadOnly;
          }
        }
      }
    }

    /// <summary>
    /// Worker that reads the current folder and the thread running it; both are replaced by every
    /// StartFillListView call.
    /// </summary>
    private FillListViewClass fClass;
    private Thread tFill;
    /// <summary>
    /// Stores the folder with a trailing backslash and copies it into Comment, but reads nothing;
    /// the caption changes only if PerformRefreshItemControl runs while bChangeFolder is still set.
    /// </summary>
    public string SetFolderName
    {
      set
      {
        fFolder = value;
        if ((fFolder.Length>0) && (fFolder[fFolder.Length - 1]!='\\'))
        {
          fFolder += '\\';
        }
        Comment = fFolder;
        bChangeFolder = true;
      }
    }

    /// <summary>
    /// Keeps the list view's font the same as the form's.
    /// </summary>
    public override Font Font
    {
      get { return base.Font; }

      set
      {
        base.Font = value;
        theListView.Font = value;
      }
    }

    public FileAttributes GetFileAttributes
    {
      get { return secFileAttrib; }
    }
    public byte GetSecurity
    {
      get { return security; }
    }
    public string GetDirString
    {
      get { return dirstring; }
    }
    public string Folder
    {
      get { return fFolder; }
    }
    public string TextBackslash
    {
      get { return backslash; }
    }
    public string TextFolderStr
    {
      get { return folderstr; }
    }
    public string TextRecycle
    {
      get { return strRecycle; }
    }

    public string TextPrevDir
    {
      get { return strPrevDir; }
    }

    public string TextTempFile
    {
      get { return strTempFile; }
    }

    public MultiListView TheListView
    {
      get { return theListView; }
    }

    /// <summary>
    /// Current sort key and direction; the SortBy and Increase setters refill the list only when
    /// the value really changes.
    /// </summary>
    private NCTlib.SortByClass.SortBy fSortBy;
    private bool fIncrease = true;
    public ulong DiskFreeSpace
    { 
      get { return totalNumOfFreeBytes; }
    }

    public MultiListViewItem FocusedItem
    {
      get { return theListView.FocusedItem; }

      set { theListView.FocusedItem = value; }
    }

    /// <summary>
    /// Moves the list focus one row down only while this panel is Activ; FocusedItemUp does the
    /// same upward.
    /// </summary>
    public void FocusedItemDown(object sender, EventArgs e)
    {
      if (Activ)
      {
        theListView.FocusedItemDown();
      }
    }

    public void FocusedItemUp(object sender, EventArgs e)
    {
      if (Activ)
      {
        theListView.FocusedItemUp();
      }
    }

    public NCTlib.SortByClass.SortBy SortBy
    {
      get
      {
        return fSortBy;
      }

      set
      {
        if (fSortBy != value)
        {
          fSortBy = value;
          // Passing the focused path makes the refill reopen this folder and focus the same entry
          // again.
          RefreshListViewGoFolder(FocusedFile);
        }
      }
    }

    public bool Increase
    {
      get
      {
        return fIncrease;
      }

      set
      {
        if (fIncrease != value)
        {
          fIncrease = value;
          RefreshListViewGoFolder(FocusedFile);
        }
      }
    }

    /// <summary>
    /// Sets sort key and direction without refilling, so it can be used before the first listing.
    /// </summary>
    protected void SetInitSort(bool bInc, NCTlib.SortByClass.SortBy fsort)
    {
      fIncrease = bInc;
      fSortBy = fsort;
    }
    
    /// <summary>
    /// Toggles the given attribute bits on the focused file or folder and rewrites its attribute
    /// column. If all bits in attr are already set they are cleared, otherwise all are set: with
    /// attr ReadOnly a read-only file becomes writable. Returns false when nothing is focused or
    /// the change throws, after showing the error text.
    /// </summary>
    public bool SetAttributes(FileAttributes attr)
    {
      string strName;
      if (FocusedName != "")
      {
        strName = fFolder + FocusedName;
        // At the root, names containing a colon are used as complete paths instead of being joined
        // to the folder.
        if ((fFolder==backslash)&&(FocusedName.IndexOf(":") != -1))
        {
          strName = FocusedName;
        }
        try
        {
          DirectoryInfo di = new DirectoryInfo(strName);
          // Directories are tried first; every other name is handled as a file.
          if (di.Exists) // Directory
          {
            if ((di.Attributes & attr) == attr)
            {
              di.Attributes = (FileAttributes)((int)di.Attributes & ~(int)attr);
            }
            else
            {
              di.Attributes |= attr;
            }
          }
          else
          {
            FileInfo fi = new FileInfo(strName);
            if ((fi.Attributes & attr) == attr)
            {
              fi.Attributes = (FileAttributes)((int)fi.Attributes & ~(int)attr);
            }
            else
            {
              fi.Attributes |= attr;
            }
          }

          RefreshListViewItem(FocusedItem);

          return true;
        }
        catch (Exception ex)
        {
          VELRETORMessageBox.Show(this, ex.Message);
        }
        return false;
      }
      return false;
    }

    /// <summary>
    /// Plain name of the focused row, with brackets removed for folders and the extension appended
    /// for files; empty when nothing has focus.
    /// </summary>
    public string FocusedName
    {
      get
      {
        if (theListView.FocusedItem == null)
        {
          return ("");
        }

        return Trim(theListView.FocusedItem);
      }
    }

    /// <summary>
    /// Full path of the focused entry with a trailing backslash for folders, or empty for no focus
    /// and for the parent row; sort changes and change events use it as the refocus target.
    /// </summary>
    public string FocusedFile
    {
      get
      {
        if ((theListView.FocusedItem == null) || (theListView.FocusedItem.Text == folderstr))
        {
          return ("");
        }
        string strName = Trim(theListView.FocusedItem);
        if (theListView.FocusedItem.SubItems[2] == dirstring)
        {
          strName += "\\";
        }
        if ((fFolder == "\\") && (strName.IndexOf(":") != -1))
        {
          return strName;
        }
        return (Folder + strName);
      }
    }

    /// <summary>
    /// Index 0 marks the left panel, so its partner is the right one; every other index pairs with
    /// the left panel.
    /// </summary>
    public DirectoryWnd OtherWindow
    {
      get
      {
        if (Index == 0)
        {
          return (MainWndRight);
        }
        return (MainWndLeft);
      }
    }

    /// <summary>
    /// Runs CopyClass.DoWork on a below-normal-priority thread and returns whatever the progress
    /// form's ShowProcess returns; the parent row is refused with false. theCopyForm and
    /// theCopyClass are replaced on every call.
    /// </summary>
    public bool CopyBreakable(string src, string dest, bool move)
    {
      if (src == folderstr)
      {
        return (false);
      }

      theCopyForm = new VELRETORCopyForm(this, src, dest, move);
      theCopyClass = new CopyClass(src, dest, theCopyForm);
      Thread copy = new Thread(new ThreadStart(theCopyClass.DoWork));
      copy.Priority = ThreadPriority.BelowNormal;
      copy.Name = "DirCopyThread" + Index.ToString();
      copy.Start();

      return theCopyForm.ShowProcess();
    }

    /// <summary>
    /// Same as the other overload, but hands an explicit list of file names to CopyClass.
    /// </summary>
    public bool CopyBreakable(string src, string dest, bool move, string[] filenameArray)
    {
      if (src == folderstr)
      {
        return (false);
      }

      theCopyForm = new VELRETORCopyForm(this, src, dest, move);
      theCopyClass = new CopyClass(src, dest, theCopyForm, filenameArray);
      Thread copy = new Thread(new ThreadStart(theCopyClass.DoWork));
      copy.Priority = ThreadPriority.BelowNormal;
      copy.Name = "DirCopyThread" + Index.ToString();
      copy.Start();

      return theCopyForm.ShowProcess();
    }

    /// <summary>
    /// Signature of the fill callback; the field below is bound to PerformRefreshItemControl in the
    /// constructor and set to null in OnClosed.
    /// </summary>
    public delegate void RefreshItemControlDelegate(int focusedIndex);

    public RefreshItemControlDelegate RefreshItemControl;

    /// <summary>
    /// Last disk space figures; DiskFreeSpace returns totalNumOfFreeBytes.
    /// </summary>
    UInt64 freeBytesAvail, totalNumOfBytes, totalNumOfFreeBytes;
    /// <summary>
    /// A negative focusedIndex reports progress as -focusedIndex + 1 items, so -41 sets the scroll
    /// range and header count to 42 and returns at once. Otherwise the reading indicator is
    /// cleared, the index is clamped into range and made the only focused row, and the header disk
    /// figures are refreshed.
    /// </summary>
    private void PerformRefreshItemControl(int focusedIndex)
    {
      // Records how far the method got, so the logged error text starts with 0, 2 or 3.
      int level = 0;
      try
      {
        if (focusedIndex < 0)
        {
          theListView.theItemArea.SetScrollMax(-focusedIndex + 1);
          theListView.theHeaderBar.NumberFile = -focusedIndex + 1;
          theListView.theHeaderBar.Invalidate();
          return;
        }

        if (bChangeFolder)
        {
          Text = ResourceMain.miDirectory + ": " + fFolder;
        }
        theListView.theHeaderBar.ReadProcess = false;

        // Example: index 10 with 4 items becomes 3; with no items it becomes -1 and then 0, and
        // the focus loop is skipped.
        if (focusedIndex > theListView.Items.Count - 1)
        {
          focusedIndex = theListView.Items.Count - 1;
        }
        if (focusedIndex < 0)
        {
          focusedIndex = 0;
        }
        theListView.theItemArea.RefreshItemControl();
        level = 2;
        if (theListView.Items.Count != 0)
        {
          for (int i = 0; i < theListView.Items.Count; i++)
          {
            theListView.Items[i].Focused = false;
          }
          theListView.Items[focusedIndex].Focused = true;
        }

        // Off Windows CE the root is not a drive, so free space is not queried for it.
        if (!Config.GetPlatformCE)
        {
          if (fFolder == "\\")
          {
            NetPasswordNoError = false;
          }
        }
        level = 3;
        // The && keeps GetDiskFreeSpaceEx from being called while NetPasswordNoError is false; a
        // failed call shows zeros.
        if (NetPasswordNoError && !WinCEAPI.GetDiskFreeSpaceEx(fFolder, out freeBytesAvail, out totalNumOfBytes, out totalNumOfFreeBytes))
        {
          theListView.theHeaderBar.NumberOfBytesFreeAvail = 0;
          theListView.theHeaderBar.NumberOfBytesTotal = 0;
          theListView.theHeaderBar.NumberOfBytesTotalFree = 0;
          theListView.theHeaderBar.Invalidate();
        }
        else
        {
          // This branch is also reached when the query was skipped, so values left from an earlier
          // folder are zeroed before display.
          if (NetPasswordNoError == false)
          {
            freeBytesAvail = 0;
            totalNumOfBytes = 0;
            totalNumOfFreeBytes = 0;
          }
          theListView.theHeaderBar.NumberOfBytesFreeAvail = freeBytesAvail;
          theListView.theHeaderBar.NumberOfBytesTotal = totalNumOfBytes;
          theListView.theHeaderBar.NumberOfBytesTotalFree = totalNumOfFreeBytes;
          theListView.theHeaderBar.Invalidate();
        }
        Cursor.Current = Cursors.Default;
      }
      catch (Exception exp)
      {
        string excStr = level + " " + exp.Message;
        if (exp.InnerException != null)
        {
          excStr += exp.InnerException.Message;
        }
        VELRETOREventClass.EventSetMsgFromCSharpFire(0, 9, 902, excStr);

        Cursor.Current = Cursors.Default;
      }
    }
    /// <summary>
    /// Clears the list and prepares a new FillListViewClass worker for fFolder. A running worker is
    /// first asked to stop through WorkBreak, given a short pause and a message pump, and its
    /// thread is aborted if it still reports WorkRun. The new thread starts now only if the handle
    /// exists; otherwise bFirstRun defers it to OnHandleCreated.
    /// </summary>
    private void StartFillListView()
    {
      try
      {
        theListView.Items.Clear();

        theListView.theItemArea.EnableIcons = Config.EnableDirIcons;
        theListView.theItemArea.EnableIconsBig = Config.EnableDirLargeIcons;
        if (fClass != null)
        {
          if (fClass.WorkRun)
          {
            fClass.WorkBreak = true;
            Thread.Sleep(2);
            System.Windows.Forms.Application.DoEvents();
          }
        }

        FillListViewClass oldClass = fClass;
        fClass = new FillListViewClass(this, fFolder);
        if (tFill != null)
        {
          // An existing thread with no previous worker object is aborted too, since there is no
          // worker to ask.
          if (((oldClass == null) || (oldClass.WorkRun)))
          {
            tFill.Abort();
          }
          tFill = new Thread(new ThreadStart(fClass.DoWork));
        }
        else
        {
          tFill = new Thread(new ThreadStart(fClass.DoWork));
        }
        tFill.Priority = ThreadPriority.BelowNormal;
        tFill.Name = "DirFillThread" + this.Index.ToString();
        // The header shows the reading state until PerformRefreshItemControl clears it.
        theListView.theHeaderBar.ReadProcess = true;
        bChangeFolder = false;
        bFirstRun = !bCreate;
        if (bCreate)
        {
          tFill.Start();
          System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        }
      }
      catch (Exception exp)
      {
        string excStr = Config.GetMemoryException(exp);
        excStr += " - " + exp.StackTrace;
        VELRETOREventClass.EventSetMsgFromCSharpFire(0, 9, 902, excStr);
      }
    }

    /// <summary>
    /// Sets the starting folder without reading it. A non-empty path replaces fFolder, and an
    /// existing folder is kept. A missing one falls back to its parent path, which is not checked
    /// further. A path with no parent, or one that throws, falls back to the root. The result gets
    /// a trailing separator and goes into the caption.
    /// </summary>
    public void InitFillListView(string initPathName)
    {
      if (initPathName != "")
      {
        fFolder = initPathName;
      }
      try
      {
        DirectoryInfo di = new DirectoryInfo(fFolder);
        if (di.Exists)
        {
          fFolder = di.FullName;
        }
        else if (di.Parent != null)
        {
          fFolder = di.Parent.FullName;
        }
        else
        {
          fFolder = "\\";
        }
      }
      catch (Exception exp)
      {
        exp.Message.ToString();
        fFolder = "\\";
      }

      if ((fFolder.Length > 0) && (fFolder[fFolder.Length - 1] != '\\') && (fFolder[fFolder.Length - 1] != Path.DirectorySeparatorChar))
      {
        fFolder += '\\';
      }
      Text = ResourceMain.miDirectory + ": " + fFolder;
    }
    /// <summary>
    /// Reads fFolder synchronously and fills the list: folders first as bracketed rows, then files,
    /// each group sorted by the current key, with the parent row on top except at the root. The row
    /// named by strPrevDir or strTempFile gets focus, else the first row.
    /// </summary>
    private void FillListView()
    {
      System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
      DirectoryInfo di = new DirectoryInfo(fFolder);
      fFolder = di.FullName;
      if ((fFolder.Length > 0) && (fFolder[fFolder.Length - 1] != '\\') && (fFolder[fFolder.Length - 1] != Path.DirectorySeparatorChar))
      {
        fFolder += '\\';
      }
      DirectoryInfo[] directories;
      FileInfo[] files;
      // Assumed good until the directory read below fails.
      NetPasswordNoError = true;
      try
      {
        directories = di.GetDirectories();
        files = di.GetFiles();
      }
      catch (Exception exp)
      {
        exp.Message.ToString();
        // A missing folder climbs to its parent and retries recursively, so a deleted path ends at
        // its nearest readable ancestor.
        if (!di.Exists)
        {
          if (di.Parent != null)
          {
            string strFolderOld = fFolder;
            fFolder = di.Parent.FullName;
            if ((fFolder.Length > 0) && (fFolder[fFolder.Length - 1] != '\\'))
            {
              fFolder += '\\';
            }
            // When the parent path equals the old one the climb made no progress, so the root is
            // used to end the recursion.
            if (strFolderOld == fFolder)
            {
              fFolder = "\\";
            }
            FillListView();
            Cursor.Current = Cursors.Default;
            return;
          }
          else
          {
            fFolder = "\\";
          }
        }
        // The folder exists but cannot be read, or had no parent: the list stays empty apart from
        // the parent row and the disk figures show zero.
        NetPasswordNoError = false;
        directories = null;
        files = null;
      }
      if (NetPasswordNoError && !WinCEAPI.GetDiskFreeSpaceEx(fFolder, out freeBytesAvail, out totalNumOfBytes, out totalNumOfFreeBytes))
      {
        theListView.theHeaderBar.NumberOfBytesFreeAvail = 0;
        theListView.theHeaderBar.NumberOfBytesTotal = 0;
        theListView.theHeaderBar.NumberOfBytesTotalFree = 0;
        theListView.theHeaderBar.Invalidate();
      }
      else
      {
        theListView.theHeaderBar.NumberOfBytesFreeAvail = freeBytesAvail;
        theListView.theHeaderBar.NumberOfBytesTotal = totalNumOfBytes;
        theListView.theHeaderBar.NumberOfBytesTotalFree = totalNumOfFreeBytes;
        theListView.theHeaderBar.Invalidate();
      }
      if (directories != null)
      {
        Array.Sort(directories, new DirectoryComparer(fSortBy, fIncrease));
      }
      if (files != null)
      {
        Array.Sort(files, new FileComparer(fSortBy, fIncrease));
      }

      MultiListViewItem item = null;

      int indexItem = 0;

      if (fFolder != "\\")
      {
        theListView.Items.Add(new MultiListViewItem(folderstr, theListView));
      }

      bool result = false;

      string tempAttrString;


      if (directories != null)
      {
        foreach (DirectoryInfo d in directories)
        {
          result = false;
          // The recycle folder is never listed.
          if (d.Name != strRecycle)
          {
            try
            {
              // result becomes true once the row exists, so a row whose later columns throw is
              // still added, padded with empty columns in the catch.
              item = new MultiListViewItem("[" + d.Name + "]", theListView);
              result = true;
              item.SubItems.Add(" ");
              item.SubItems.Add(dirstring);
              item.SubItems.Add(d.LastWriteTime.ToString(NCTlib.Language.GetDateTimeFormat));
              tempAttrString = "";
              CreateAttrStr(d.Attributes, ref tempAttrString);
              item.SubItems.Add(tempAttrString);
            }
            catch (Exception exp)
            {
              exp.Message.ToString();
              if ((item != null) && (item.SubItems.Count < 4))
              {
                for (int i = item.SubItems.Count; i < 4; i++)
                {
                  item.SubItems.Add("");
                }
              }
            }

            if (result)
            {
              theListView.Items.Add(item);
            }
            // Remembers the row of the folder just left, so going up focuses it again.
            if (strPrevDir != "")
            {
              if (d.Name == strPrevDir)
              {
                indexItem = theListView.Items.IndexOf(item);
              }
            }
          }
        }
      }


      if (files != null)
      {
        foreach (FileInfo f in files)
        {
          result = false;
          try
          {
            // File rows split name and extension into two columns; Trim joins them back.
            item = new MultiListViewItem(System.IO.Path.GetFileNameWithoutExtension(f.FullName), theListView);
            result = true;
            item.SubItems.Add(f.Extension);
            item.SubItems.Add((f.Length).ToString("N0", Config.DirNumberFormat));
            item.SubItems.Add(f.LastWriteTime.ToString(NCTlib.Language.GetDateTimeFormat));
            tempAttrString = "";
            CreateAttrStr(f.Attributes, ref tempAttrString);
            item.SubItems.Add(tempAttrString);
          }
          catch (Exception exp)
          {
            exp.Message.ToString();
            if ((item != null) && (item.SubItems.Count < 4))
            {
              for (int i = item.SubItems.Count; i < 4; i++)
              {
                item.SubItems.Add("");
              }
            }
          }

          if (result)
          {
            theListView.Items.Add(item);
          }
          // Focuses the file named when RefreshListView was given a file path.
          if (strTempFile != "")
          {
            if (f.Name == strTempFile)
            {
              indexItem = theListView.Items.IndexOf(item);
            }
          }
        }
      }
      if (indexItem > theListView.Items.Count - 1)
      {
        indexItem = theListView.Items.Count - 1;
      }
      if (theListView.Items.Count != 0)
      {
        theListView.Items[indexItem].Focused = true;
      }
      System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
    }

    /// <summary>
    /// Delegate list behind ButtonClickEventValue.
    /// </summary>
    ButtonClickEvent _r;
    /// <summary>
    /// Widens the size column (header button 2) to at least a target width. The target comes from
    /// Config divided by ScaleDPI, or else from the measured width of one W plus the size caption,
    /// plus 2. OnClosing stores the width multiplied by ScaleDPI, so 80 at ScaleDPI 1.5 is saved as
    /// 120 and restored as 80.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      int colWidth = 10;
      if (Config.DialogDefParWidth > 0)
      {
        colWidth = Convert.ToInt32(Config.DialogDefParWidth / Config.ScaleDPI);
      }
      else
      {
        Graphics g = null;
        if (theListView != null)
        {
          g = theListView.CreateGraphics();
        }
        if (g != null)
        {
          colWidth = Convert.ToInt32(g.MeasureString("W" + ResourceMain.miSize, theListView.Font).Width + 2);
          g.Dispose();
        }
      }

      oldsizeW = Width;

      if ((theListView != null) && (theListView.theHeaderBar.buttons.Count > 2))
      {
        if ((theListView.theHeaderBar.buttons[2].Width < colWidth) && (colWidth > 0))
        {
          theListView.theHeaderBar.buttons[2].Width = colWidth;
        }
      }

      base.OnLoad(e);
    }

    /// <summary>
    /// After the first paint, width changes go to the name column (button 0). Growth is capped so
    /// the columns stay within the form: growing from 250 to 300 with columns summing to 280 adds
    /// only 20, and columns already wider than the form get 0. Before painting only the width is
    /// recorded.
    /// </summary>
    protected override void OnResize(System.EventArgs e)
    {
      if (Painted)
      {
        if (oldsizeW != Width)
        {
          int diff = Width - oldsizeW;
          oldsizeW = Width;
          if ((theListView.theHeaderBar != null) && (theListView.theHeaderBar.buttons.Count > 0))
          {
            if (diff > 0)
            {
              int colwidth = 0;
              for (int i = 0; i < theListView.theHeaderBar.buttons.Count; i++)
              {
                colwidth += theListView.theHeaderBar.buttons[i].Width;
              }
              if (colwidth + diff > Width)
              {
                diff = Width - colwidth;
              }
              if (diff < 0)
              {
                diff = 0;
              }
            }
            theListView.theHeaderBar.buttons[0].Width += diff;
          }
        }
      }
      else
      {
        oldsizeW = Width;
      }
      base.OnResize(e);
    }

    /// <summary>
    /// Starts the fill thread that StartFillListView prepared while no handle existed.
    /// </summary>
    protected override void OnHandleCreated(EventArgs e)
    {
      bCreate = true;
      if (bFirstRun)
      {
        bFirstRun = false;
        tFill.Start();
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
      }
      base.OnHandleCreated(e);
    }

    /// <summary>
    /// Asks the fill worker to break and aborts its thread if it still runs; clearing bCreate makes
    /// later fills wait for a new handle.
    /// </summary>
    protected override void OnHandleDestroyed(EventArgs e)
    {
      bCreate = false;
      if (fClass != null)
      {
        fClass.WorkBreak = true;
      }
      if (tFill != null)
      {
        if (((fClass == null) || (fClass.WorkRun)))
        {
          tFill.Abort();
        }
      }
      base.OnHandleDestroyed(e);
    }

    /// <summary>
    /// The file and folder events are static, so the handlers are removed here to stop a closed
    /// panel from reacting; partner references, the callback and the copy form are then released.
    /// </summary>
    protected override void OnClosed(EventArgs e)
    {
      VELRETOREventClass.EventFileModified -= new VELRETOREventClass.EventFileModifiedDelegate(VELRETOREventClass_EventFileModified);
      VELRETOREventClass.EventFolderModified -= new VELRETOREventClass.EventFolderModifiedDelegate(VELRETOREventClass_EventFolderModified);
      Activated -= new EventHandler(DirectoryWnd_Activated);
      base.OnClosed(e);
      MainWndLeft = null;
      MainWndRight = null;
      RefreshItemControl = null;
      if (theCopyForm != null)
      {
        theCopyForm.Dispose();
      }
      theCopyForm = null;
    }

    /// <summary>
    /// Saves the size column width, scaled by ScaleDPI, and the sort key; any failure is ignored so
    /// closing goes on.
    /// </summary>
    protected override void OnClosing(CancelEventArgs e)
    {
      try
      {
        if ((theListView.theHeaderBar != null) && (theListView.theHeaderBar.buttons.Count > 2))
        {
          Config.DialogDefParWidth = Convert.ToInt32(theListView.theHeaderBar.buttons[2].Width * Config.ScaleDPI);
        }

        Config.DialogDefSortby = fSortBy;
      }
      catch (Exception e1)
      {
         e1.Message.ToString();
      }

      base.OnClosing(e);
    }

    /// <summary>
    /// The item area's active state follows form activation; deactivation also removes the list
    /// view's extra controls.
    /// </summary>
    protected override void OnActivated(EventArgs e)
    {
      if (bCreate)
      {
        theListView.theItemArea.Active = true;
      }
      base.OnActivated(e);
    }

    protected override void OnDeactivate(EventArgs e)
    {
      if ((bCreate) && (theListView != null))
      {
        theListView.theItemArea.Active = false;
        theListView.RemoveExtraControls();
      }
      base.OnDeactivate(e);
    }
    private void theListView_WindowActivated(object sender, System.EventArgs e)
    {

    }

    private void theListView_GotFocus(object sender, System.EventArgs e)
    {
    }

    protected virtual void theListView_EventMouseDrag(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Folder rows store the name as [name], so the first and last characters are cut; file rows
    /// join name and extension again. Rows with fewer than three sub-items give an empty string.
    /// </summary>
    public string Trim(MultiListViewItem item)
    {
      if ((item == null) || (item.SubItems.Count < 3))
      {
        return ("");
      }
      if (item.SubItems[2] == dirstring)
      {
        return (item.Text.Substring(1, item.Text.Length - 2));
      }
      return (item.Text + item.SubItems[1]);
    }
    /// <summary>
    /// Opens the activated row. A folder row is joined to fFolder, or at the root used alone when
    /// it contains a colon. The parent row moves to the parent folder and sets strPrevDir to the
    /// folder being left, so that row is focused after the refill.
    /// </summary>
    public void theListView_ItemActivate(MultiListViewItem item)
    {
      if (item != null)
      {
        string newDir = fFolder;
        strPrevDir = "";
        if (item.Text != folderstr)
        {
          string linkage;
          if (item.Text == folderstr)
          {
            linkage = ("");
          }
          else
          {
            linkage = Trim(item);
          }
          if (fFolder == "\\")
          {
            if (linkage.IndexOf(":") != -1)
            {
              newDir = linkage;
            }
            else
            {
              newDir += linkage;
            }
          }
          else
          {
            newDir += "\\" + linkage;
          }
          DirectoryInfo di = new DirectoryInfo(newDir);
          newDir = di.FullName;
        }
        else
        {
          if (new DirectoryInfo(fFolder).Parent != null)
          {
            newDir = new DirectoryInfo(fFolder).Parent.FullName;
          }
          else
          {
            newDir = "\\";
          }
          // Example: fFolder \Storage\Docs\ with parent \Storage leaves the tail \Docs\, which
          // becomes Docs once backslashes are removed; when the match ends exactly at the end of
          // fFolder the whole path is used instead.
          int ind = fFolder.IndexOf(newDir);
          if (ind != -1)
          {
            ind += newDir.Length;
            strPrevDir = fFolder.Substring(ind, fFolder.Length - ind);
            if (ind == fFolder.Length)
            {
              strPrevDir = fFolder;
            }
            strPrevDir = strPrevDir.Replace(@"\", "");
          }
        }
        if (newDir.LastIndexOf("\\") != (newDir.Length - 1))
        {
          newDir += "\\";
        }
        {
          // Only a path that is not an existing file is opened as a folder.
          FileInfo fi = new FileInfo(newDir);
          if (fi.Exists == false)
          {
            RefreshListView(newDir);
          }
        }
      }
    }
    
    /// <summary>
    /// File name to focus after the next fill; set by RefreshListView when given a file path.
    /// </summary>
    string strTempFile = ""; // For transfer to next time
    /// <summary>
    /// Folder name to focus after the next fill; set when moving up or by RefreshListViewGoFolder.
    /// </summary>
    string strPrevDir = ""; // For transfer to next time
    /// <summary>
    /// Folder name left out of listings; the constructor switches it to RECYCLER off Windows CE.
    /// </summary>
    string strRecycle = "Recycled";
    MultiListView theListView = new MultiListView(folderstr);
    
    /// <summary>
    /// Current folder, kept with a trailing backslash; the root is a single backslash.
    /// </summary>
    string fFolder = backslash;

    /// <summary>
    /// Refills the current folder with no entry to refocus.
    /// </summary>
    public void RefreshListView()
    {
      strTempFile = "";
      strPrevDir = "";
      StartFillListView();
    }

    /// <summary>
    /// Rereads the attributes of the focused entry and writes them into column 4 of mItem and of
    /// its row, then repaints it; rows with fewer than five sub-items are skipped and errors are
    /// ignored.
    /// </summary>
    private void RefreshListViewItem(MultiListViewItem mItem)
    {
      int index = theListView.Items.IndexOf(mItem);
      if ((index != -1) && (mItem.SubItems.Count >= 5))
      {
        try
        {
          string filename = Folder + Trim(TheListView.FocusedItem);
          FileInfo f = new FileInfo(filename);
          string tempAttrString = "";
          CreateAttrStr(f.Attributes, ref tempAttrString);
          mItem.SubItems[4] = tempAttrString;

          theListView.Items[index].SubItems[4] = tempAttrString;
          theListView.theItemArea.InvalidateItem(mItem);
        }
        catch
        { }
      }
    }

    /// <summary>
    /// For an existing folder path, opens its parent and focuses that folder by name, which keeps
    /// the focused row across a refill. Any other path goes to RefreshListView unchanged, and an
    /// empty path means a plain refill. Example: \Storage\Docs\ opens \Storage\ with Docs focused.
    /// </summary>
    public void RefreshListViewGoFolder(string tempfolder)
    {
      if (tempfolder == "")
      {
        RefreshListView();
        return;
      }
      DirectoryInfo newDi = new DirectoryInfo(tempfolder);
      if (newDi.Exists)
      {
        strPrevDir = newDi.Name;
        strPrevDir = strPrevDir.Replace(@"\", "");
        if (newDi.Parent != null)
        {
          tempfolder = newDi.Parent.FullName;
        }
        else
        {
          tempfolder = "\\";
        }
        if (tempfolder.LastIndexOf("\\") != (tempfolder.Length - 1))
        {
          tempfolder += "\\";
        }
      }
      RefreshListView(tempfolder);
    }

    /// <summary>
    /// An existing file opens its folder with that file focused; an existing folder becomes fFolder
    /// and updates caption and Comment; anything else refills the current folder. strPrevDir is
    /// kept unless the path is empty, so a name set by RefreshListViewGoFolder survives.
    /// </summary>
    public void RefreshListView(string tempfolder)
    {
      strTempFile = "";
      if (tempfolder == "")
      {
        strPrevDir = "";
        StartFillListView();
        return;
      }
      FileInfo fi = new FileInfo(tempfolder);
      if (fi.Exists) // File
      {
        tempfolder = fi.DirectoryName;
        strTempFile = fi.Name;
      }
      DirectoryInfo di = new DirectoryInfo(tempfolder);

      if (di.Exists) // Folder
      {
        if ((tempfolder.Length > 0) && (tempfolder[tempfolder.Length - 1] != '\\'))
        {
          tempfolder += '\\';
        }
        fFolder = tempfolder;
        this.Text = ResourceMain.miDirectory + ": " + fFolder;
        this.Comment = fFolder;
        StartFillListView();
      }
      else
      {
        StartFillListView();
      }
    }

    protected void ResetMouseDownStatus()
    {
      if (theListView != null)
      {
        if (theListView.theItemArea != null)
        {
          theListView.theItemArea.ResetMouseDown();
        }
      }
    }

    /// <summary>
    /// Returns the full path of the nearest unselected row: it scans forward from the focused row,
    /// then backward if the end is reached. Example: rows 0 to 5 with 3 to 5 selected and focus on
    /// 3 find nothing forward and pick 2. The parent row yields an empty string.
    /// </summary>
    public string FindNextFocusedName()
    {
      int indexNow = theListView.Items.IndexOf(TheListView.FocusedItem);
      int index = 0;

      index = indexNow;
      while (index < TheListView.Items.Count)
      {
        if (theListView.Items[index].Selected == false)
        {
          break;
        }
        index++;
      }
      if (index > (TheListView.Items.Count - 1))
      {
        index = indexNow;
        while (index >= 0)
        {
          if (theListView.Items[index].Selected == false)
          {
            break;
          }
          index--;
        }
      }
      if (index < 0)
      {
        index = 0;
      }
      string filename = "";
      if ((theListView.Items[index] == null) || (theListView.Items[index].Text == TextFolderStr))
      {
        filename = "";
      }
      else
      {
        filename = Folder + Trim(theListView.Items[index]);
      }
      return (filename);
    }

    /// <summary>
    /// Appends one character per attribute in the order a, s, h, r, with - for a missing one, so
    /// Archive plus ReadOnly gives a--r; callers pass an empty string.
    /// </summary>
    public void CreateAttrStr(FileAttributes fi, ref string str)
    {
      CreateAttrStrSub(fi, ref str, 'a', FileAttributes.Archive);
      CreateAttrStrSub(fi, ref str, 's', FileAttributes.System);
      CreateAttrStrSub(fi, ref str, 'h', FileAttributes.Hidden);
      CreateAttrStrSub(fi, ref str, 'r', FileAttributes.ReadOnly);
    }
    private void CreateAttrStrSub(FileAttributes fi, ref string str, char ch, FileAttributes fa)
    {
      if ((fi & fa) == fa)
      {
        str += ch;
      }
      else
      {
        str += '-';
      }
    }

    /// <summary>
    /// Forwards the list view's header button clicks to subscribers of this form.
    /// </summary>
    public event ButtonClickEvent ButtonClickEventValue
    {
      add { _r += value; }
      remove { _r -= value; }
    }

    private void ButtonClickFire(object sender, System.EventArgs e)
    {
      if (_r != null)
      {
        _r(sender, e);
      }
    }


    /// <summary>
    /// Builds the list view with five columns (name, extension, size, date, attributes) and wires
    /// its events. Starts at the root and subscribes to the static file and folder change events,
    /// which OnClosed removes. Nothing is read here; filling starts with a RefreshListView call.
    /// </summary>
    public DirectoryWnd()
    {
      InitializeComponent();
      SetMultiChannel = false;
      AutoDrawCaption = false;
      captionBar.MoveBtnVisible = true;
      FormClass = NCTlib.FormClassEnum.COMonitor;
      // security is still 0 here, so the mask starts with every bit.
      SetSecurity(security);
      if (!Config.GetPlatformCE)
      {
        strRecycle = "RECYCLER";
      }

      RefreshItemControl = new RefreshItemControlDelegate(this.PerformRefreshItemControl);


      theListView.Dock = DockStyle.Fill;
      ClientPanel.Controls.Add(theListView);
      theListView.ItemActivate += new MultiListView.tItemActivate(theListView_ItemActivate);
      theListView.GotFocus += new EventHandler(theListView_GotFocus);
      theListView.ItemSelected += new EventHandler(theListView_GotFocus);
      theListView.WindowActivated += new EventHandler(theListView_WindowActivated);
      theListView.EventMouseDrag += new EventHandler(theListView_EventMouseDrag);

      theListView.KeyDown +=new KeyEventHandler(theListView_KeyDown);
      theListView.Click +=new EventHandler(theListView_Click);
      theListView.theItemArea.MouseDown += new MouseEventHandler(theItemArea_MouseDown);
      theListView.theItemArea.MouseMove +=new MouseEventHandler(theItemArea_MouseMove);
      theListView.theItemArea.MouseUp += new MouseEventHandler(theItemArea_MouseUp);
      theListView.ItemDoubleClick += new MultiListView.tItemActivate(theListView_ItemDoubleClick);
      Activated += new EventHandler(DirectoryWnd_Activated);

      theListView.Columns.Add(ResourceMain.miName);
      theListView.Columns.Add(ResourceMain.miExt);
      theListView.Columns.Add(ResourceMain.miSize);
      theListView.Columns.Add(ResourceMain.miDate);
      theListView.Columns.Add(ResourceMain.miAttr);
      theListView.theHeaderBar.buttons[0].TextUpDown = VELRETORColumnHeader.tTextUpDown.noTextUpDown;

      // Init
      fFolder = backslash;
      DirectoryInfo di = new DirectoryInfo(fFolder);
      fFolder = di.FullName;
      if ((fFolder.Length > 0) && (fFolder[fFolder.Length - 1] != '\\'))
      {
        fFolder += '\\';
      }
      strTempFile = "";
      theListView.ButtonClickEventValue += new MultiListView.ButtonClickEvent(theListView_ButtonClickEventValue);

      VELRETOREventClass.EventFileModified += new VELRETOREventClass.EventFileModifiedDelegate(VELRETOREventClass_EventFileModified);
      VELRETOREventClass.EventFolderModified += new VELRETOREventClass.EventFolderModifiedDelegate(VELRETOREventClass_EventFolderModified);

      SetMyFormStyle();
    }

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
    } // SetFormStyle

    /// <summary>
    /// Applies the display color scheme to the list view; SetFormStyle runs it again after the base
    /// style.
    /// </summary>
    private void SetMyFormStyle()
    {
      SuspendLayout();
      theListView.SetColors(Display.ColorSelectedText, Display.ColorSelectedBack, Display.ColorInactiveBack, Display.ColorEditText, Display.ColorEditBack, Display.ColorError, Display.ColorHeaderBack, Display.ColorHeaderText, Display.ColorHeaderBorder);

      ResumeLayout();
    } // SetMyFormStyle()

    /// <summary>
    /// Scrolls the list before the base handling.
    /// </summary>
    public override void MouseWheelEvent(MouseEventArgs e, int Clicks, int Delta)
    {
      theListView.ScrollWheel(Clicks, Delta);
      base.MouseWheelEvent(e, Clicks, Delta);
    }

    private delegate void InvalidateItemDelegate(MultiListViewItem item);

    /// <summary>
    /// It refreshes a list when there is an event which changes a folder.
    /// </summary>
    /// <param name="foldername"></param>
    /// <param name="existedFront"></param>
    private void VELRETOREventClass_EventFolderModified(string foldername, bool existedFront)
    {
      try
      {
        // A null name means an unspecified change: an open panel returns to the root when it shows
        // the root or when its folder no longer exists.
        if (foldername == null)
        {
          if (!Opened)
          {
            return;
          }
          if (Folder == TextBackslash)
          {
            RefreshListView(TextBackslash);
          }
          else
          {
            DirectoryInfo di = new DirectoryInfo(Folder);
            if (!di.Exists)
            {
              RefreshListView(TextBackslash);
            }
          }
          return;
        }
        // Empty names are ignored.
        if (foldername == "")
        {
          return;
        }

        DirectoryInfo newDi = new DirectoryInfo(foldername);
        bool exists = newDi.Exists;
        string tempfolder = TextBackslash;
        if (newDi.Parent != null)
        {
          tempfolder = newDi.Parent.FullName;
        }
        if (tempfolder.LastIndexOf("\\") != (tempfolder.Length - 1))
        {
          tempfolder += "\\";
        }
        // Only a direct child of the shown folder touches the list. With existedFront set, a
        // folder that still exists causes a refill; a vanished one has its [name] row removed in
        // place, passing focus to the next row, or for the last row to the previous one. Without
        // existedFront, a folder that now exists causes a refill.
        if (tempfolder == Folder)
        {
          if (existedFront)
          {
            if (exists)
            {
              RefreshListViewGoFolder(FocusedFile);
            }
            else
            {
              string str = newDi.Name;
              for (int i = 0; i < theListView.Items.Count; i++)
              {
                if (theListView.Items[i].Text == "[" + str + "]")
                {
                  if (theListView.Items[i].Focused)
                  {
                    if ((i + 1) >= theListView.Items.Count)
                    {
                      if (i > 0) theListView.Items[i - 1].Focused = true;
                    }
                    else
                    {
                      theListView.Items[i + 1].Focused = true;
                    }
                  }
                  theListView.Items.RemoveAt(i);

                  theListView.theItemArea.RefreshItemControl();
                  break;
                }
              }
            }
          }
          else
          {
            if (exists)
            {
              RefreshListViewGoFolder(FocusedFile);
            }
          }
        }
        else
        {
          // A vanished folder whose path starts the shown folder's path sends the panel to the
          // root.
          if (existedFront && (exists == false) && (Folder.IndexOf(foldername) == 0))
          {
            RefreshListView(TextBackslash);
          }
        }
      }
      catch (Exception excp)
      {
        string showMsg = NCTlib.Config.GetMemoryException(excp);
        VELRETOREventClass.EventSetMsgFromCSharpFire(0, 9, 902, showMsg);
        NCTlib.VELRETORMessageBox.Show(this, showMsg);
      }
    }

    /// <summary>
    /// It refreshes a list when there is an event which changes a file.
    /// </summary>
    /// <param name="filename"></param>
    /// <param name="existedFront"></param>
    private void VELRETOREventClass_EventFileModified(string filename, bool existedFront)
    {
      // Acts only when the file lies directly in the shown folder. With existedFront set and the
      // file present, its row (name plus extension) gets new size, date and attributes in place.
      // Every other case, or no matching row, refills the list with focus kept.
      FileInfo fi = new FileInfo(filename);
      string tempfolder = fi.DirectoryName;
      if (tempfolder.LastIndexOf("\\") != (tempfolder.Length - 1))
      {
        tempfolder += "\\";
      }
      if (tempfolder == Folder)
      {
        if (fi.Exists)
        {
          if (existedFront)
          {
            string strCheck = "";
            int i = -1;
            for (i = 0; i < theListView.Items.Count; i++)
            {
              strCheck = theListView.Items[i].Text;
              if (theListView.Items[i].SubItems.Count > 1)
              {
                strCheck += theListView.Items[i].SubItems[1];
              }
              if (fi.Name == strCheck)
              {
                for (int j = 0; j < 4; j++)
                {
                  if ((j + 1) > theListView.Items[i].SubItems.Count)
                  {
                    theListView.Items[i].SubItems.Add("");
                  }
                }
                theListView.Items[i].SubItems[2] = fi.Length.ToString("N0", Config.DirNumberFormat);
                theListView.Items[i].SubItems[3] = fi.LastWriteTime.ToString(NCTlib.Language.GetDateTimeFormat);
                string info = "";
                CreateAttrStr(fi.Attributes, ref info);
                theListView.Items[i].SubItems[4] = info;

                // Invoke marshals the repaint onto the thread that owns the form.
                Invoke(new InvalidateItemDelegate(PerformInvalidateItem), new object[] { theListView.Items[i] });
                break;
              }
            }
            // i equals Count only when the loop ended without a match.
            if (i == theListView.Items.Count)
            {
              RefreshListViewGoFolder(FocusedFile);
            }
          }
          else
          {
            RefreshListViewGoFolder(FocusedFile);
          }
        }
        else
        {
          if (existedFront)
          {
            RefreshListViewGoFolder(FocusedFile);
          }
        }
      }
    }

    /// <summary>
    /// Skips the repaint once the form is disposed.
    /// </summary>
    private void PerformInvalidateItem(MultiListViewItem item)
    {
      if (DisposedForm == false)
      {
        theListView.theItemArea.InvalidateItem(item);
      }
    }

    /// <summary>
    /// Raises the form's DoubleClick, then the overridable ItemDoubleClick hook.
    /// </summary>
    private void theListView_ItemDoubleClick(MultiListViewItem item)
    {
      OnDoubleClick(null);

      ItemDoubleClick(item);
    }

    /// <summary>
    /// Hook for derived panels; does nothing here.
    /// </summary>
    public virtual void ItemDoubleClick(MultiListViewItem item)
    {
    }

    private void theListView_ButtonClickEventValue(object sender, EventArgs e)
    {
      ButtonClickFire(sender, e);
    }

    private void theListView_Click(object sender, EventArgs e)
    {
      OnClick(e);
    }

    private void DirectoryWnd_Activated(object sender, EventArgs e)
    {
    }

    private void theListView_KeyDown(object sender, KeyEventArgs e)
    {
    }

    public Point GetmousePoint
    {
      get
      {
        return (mousePoint);
      }
    }
    /// <summary>
    /// Passes the list's mouse events on as the form's own.
    /// </summary>
    private void theItemArea_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      OnMouseUp(e);
    }

    private void theItemArea_MouseMove(object sender, MouseEventArgs e)
    {
      OnMouseMove(e);
    }

    /// <summary>
    /// Stores the press position for GetmousePoint before raising the form's MouseDown.
    /// </summary>
    private void theItemArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      mousePoint = new Point(e.X, e.Y);

      OnMouseDown(e);
    }

    /// <summary>
    /// Disposes the designer container before the base form.
    /// </summary>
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

    #region Windows Form Designer generated code
    
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Sets DPI autoscaling on a 96 DPI base and the default client size.
    /// </summary>
    private void InitializeComponent()
    {
      SuspendLayout();
      
      AutoScaleDimensions = new SizeF(96, 96);
      AutoScaleMode = AutoScaleMode.Dpi;

      ClientSize = new System.Drawing.Size(638, 455);
      Location = new Point(0, 0);
      Name="DirectoryWnd";
      ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Signature shared by ButtonClickEventValue subscribers.
    /// </summary>
    public delegate void ButtonClickEvent(object sender, System.EventArgs e);
  }

}
