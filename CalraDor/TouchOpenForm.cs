/*
 * Implements a touch-screen open/save file dialog that browses folders, lists entries matching the
 * selected filter pattern and returns the chosen path through FileName and DialogResult. The
 * listing is produced by a FillListViewClassFileType worker on a background thread.
 * StartFillListView starts each fill, stopping any running worker first.
 * PerformRefreshItemControl, published through the RefreshItemControl field, updates the header,
 * focus and free-space figures. Navigation handlers change fFolder and strPrevDir and then refill;
 * OK validates the typed name against the filter and the open or save mode. Column width, sort
 * order and bounds are saved to Config on closing and read back by InitForm.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;
using NCTlib;
using NCTlib.Properties;

namespace CalraDor
{
    public partial class TouchOpenForm : TouchForm
    {
        /// <summary>
        /// Text in the third sub-item (index 2) that marks a list entry as a directory; Trim,
        /// ClickFile and theListView_ItemSelected test it to tell folders from files.
        /// </summary>
        private const string dirstring = "<DIR>";
        /// <summary>
        /// Text of the parent-folder entry; it is passed to the list view and compared against item
        /// text to recognise that entry.
        /// </summary>
        private const string folderstr = "[..]";
		private const string backslash = "\\";
        /// <summary>
        /// Signature of a Win32 window procedure, used to subclass this form's window.
        /// </summary>
        private delegate IntPtr WndProcHandler(IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Holds the delegate passed to native code as the new window procedure, so the garbage
        /// collector does not reclaim it while the window still calls through that pointer.
        /// </summary>
        private WndProcHandler wndProc;
        private bool bWindowOpen = true;
		/// <summary>
		/// Previous window procedure returned by the subclassing call; WndProc forwards every
		/// message to it.
		/// </summary>
		private IntPtr prevWndProcF = IntPtr.Zero;
        /// <summary>
        /// Cleared by PerformRefreshItemControl when not on CE and at the root, which makes that
        /// method show zero disk figures.
        /// </summary>
        public bool NetPasswordNoError = true;

        private Rectangle rectParent;
        private bool bOpened = false;
        private bool bLoad = false;
        /// <summary>
        /// Set on first paint; until then labelFolder_TextChanged does not copy the folder into
        /// strInitDir, and ControlsResize does not write the folder label.
        /// </summary>
        private bool bPaint = false;

        /// <summary>
        /// Current background fill worker; its WorkRun flag is polled and its WorkBreak flag is set
        /// to stop it.
        /// </summary>
        private FillListViewClassFileType fClass = null;
        private Thread tFill = null;
        private Button buttonOK;
        private Button buttonCancel;
        private Label labelName;
        private Label labelType;
        private Label labelFolder;
        private ComboBox comboBoxType;
        private MultiListView theListView;
        private NumericTextBox textBoxName;
        private int oldSWidth;
        private int oldSHeight;

        /// <summary>
        /// Folder being listed, normally ending in a backslash; "\\" is the root, where drive-like
        /// entries containing ':' are used as full paths.
        /// </summary>
        private string fFolder = "\\";
        private string strFilter = "";
        private string strFileName = "";
        /// <summary>
        /// Value returned by InitialDirectory; after the first paint it follows fFolder whenever
        /// the folder label text changes.
        /// </summary>
        private string strInitDir = "";
        private string strTempFile = "";
        /// <summary>
        /// Name of the folder just left by moving up, exposed as TextPrevDir; it is cleared on a
        /// plain refresh.
        /// </summary>
        private string strPrevDir = "";
		private string strRecycle = "Recycled";
        /// <summary>
        /// File patterns that are parallel to the combo box entries; filterIndex selects one for
        /// each fill.
        /// </summary>
        private List<string> strListArg;
        /// <summary>
        /// Zero-based index into strListArg and the combo box; FilterIndex exposes it as one-based.
        /// </summary>
        private int filterIndex;
        private Boolean fIncrease = true;
        private SortByClass.SortBy fSortBy = Config.DialogDefSortby;
        private VelretorMenuItem miOK;
        private VelretorMenuItem miCancel;
        private Button buttonBack;
        private Button buttonHome;
        private ulong freeBytesAvail;
        private ulong totalNumOfBytes;
        private ulong totalNumOfFreeBytes;

        /// <summary>
        /// Callback type that receives a focus index, or a negative value that reports progress;
        /// see PerformRefreshItemControl.
        /// </summary>
        public delegate void RefreshItemControlDelegate(int focusedIndex);
        public RefreshItemControlDelegate RefreshItemControl;

        /// <summary>
        /// ustawienia konstruktora klasy 
        /// </summary>
        public TouchOpenForm(VELRETORFormBase parentForm)
        {
            InitForm(parentForm);
        }
        public override void DoResizeControls()
        {
        }
        public override void StoreOriginalSizes()
        {
        }

        /// <summary>
        /// Clamps the form inside DisplayScreen.ScreenSize. The right and bottom rules run last, so
        /// they win when the form is larger than the screen. For example, screen width 800, Width
        /// 1000 gives Left = -200.
        /// </summary>
        public override void LocationCheck()
        {
            if (Left < 0) { Left = 0; }
            if (Top < 0) { Top = 0; }
            if ((Left + Width) > DisplayScreen.ScreenSize.Width) { Left = DisplayScreen.ScreenSize.Width - Width; }
            if ((Top + Height) > DisplayScreen.ScreenSize.Height) { Top = DisplayScreen.ScreenSize.Height - Height; }
        }

        protected override void UserScreenCheck()
        {
        }
        /// <summary>
        /// inicjalizacja klasy 
        /// </summary>
        private void InitForm(VELRETORFormBase parentForm)
        {
            // The list view is created before InitializeComponent so that the designer code and
            // later layout find it; folderstr becomes its parent-entry text.
            theListView = new MultiListView(folderstr);
            InitializeComponent();
            AutoScroll = false;

            captionBar.MoveBtnVisible = true;
            CloseReally = true;
            FatherForm = parentForm;
            if (parentForm != null)
            {
                softkeyForm = parentForm.softkeyForm;
            }
            comboBoxType.DropDownStyle = ComboBoxStyle.DropDownList;
            // Seeded with "*.*" so that filterIndex 0 has a pattern even if Filter is never set;
            // setting Filter clears this default.
            strListArg = new List<String>();

            RefreshItemControl = this.PerformRefreshItemControl;

            theListView.Bounds = new Rectangle(2, 22, ClientSizeMain.Width - 4, ClientSizeMain.Height - 62);
            theListView.ItemActivate += new MultiListView.tItemActivate(theListView_ItemActivate);
            theListView.ItemSelected += new EventHandler(theListView_ItemSelected);
            theListView.ItemDoubleClick += new MultiListView.tItemActivate(theListView_ItemDoubleClick);
            theListView.Click += new EventHandler(theListView_Click);
            theListView.ButtonClickEventValue += new MultiListView.ButtonClickEvent(theListView_ButtonClickEventValue);
            theListView.KeyDown += new KeyEventHandler(theListView_KeyDown);
            ClientPanel.Controls.Add(theListView);
            theListView.theItemArea.Active = true;
            theListView.Columns.Add(ResourceMain.miName);
            theListView.Columns.Add(ResourceMain.miExt);
            theListView.Columns.Add(ResourceMain.miSize);
            theListView.Columns.Add(ResourceMain.miDate);

            // Designer widths are divided by Config.ScaleDPI; OnClosing multiplies the size column
            // back before saving it, so the stored width stays independent of scale.
            theListView.theHeaderBar.buttons[0].Width = Convert.ToInt32(160 / Config.ScaleDPI);
            theListView.theHeaderBar.buttons[1].Width = Convert.ToInt32(40 / Config.ScaleDPI);
			// A positive saved size-column width from a previous session takes precedence over the
			// default of 50.
			if (Config.DialogDefParWidth > 0)
			{
				theListView.theHeaderBar.buttons[2].Width = Convert.ToInt32(Config.DialogDefParWidth / Config.ScaleDPI);
			}
			else
			{
				theListView.theHeaderBar.buttons[2].Width = Convert.ToInt32(50 / Config.ScaleDPI);
			}
            theListView.Font = new Font("Arial", 10, FontStyle.Regular);

            strListArg.Add("*.*");

            buttonCancel.Text = ResourceMain.FindCancel;
            labelFolder.TextChanged += new EventHandler(labelFolder_TextChanged);
            labelName.Text = ResourceMain.FileDialogName;
            labelType.Text = ResourceMain.FileDialogType;

            /* wgranie domyślnych kolorów */
            theListView.SetColors(VELRETORColors.SelectedTextColor, VELRETORColors.SelectedBackColor, VELRETORColors.InActiveBackColor, VELRETORColors.EditTextColor, VELRETORColors.EditBackColor, VELRETORColors.ErrorColor, VELRETORColors.HeaderBackColor, VELRETORColors.HeaderTextColor, VELRETORColors.HeaderBorderColor);
            this.BackColor = VELRETORColors.ActiveBackColor;
            this.ForeColor = VELRETORColors.ActiveTextColor;
            ClientPanel.BackColor = VELRETORColors.ActiveBackColor;
            comboBoxType.BackColor = VELRETORColors.EditBackColor;
            comboBoxType.ForeColor = VELRETORColors.EditTextColor;

            buttonBack.BackColor = SystemColors.Control;
            buttonBack.ForeColor = this.ForeColor;

            buttonBack.KeyDown += new KeyEventHandler(theListView_KeyDown);
            buttonHome.BackColor = SystemColors.Control;
            buttonHome.ForeColor = this.ForeColor;
            buttonHome.KeyDown += new KeyEventHandler(theListView_KeyDown);
            buttonCancel.BackColor = SystemColors.Control;
            buttonCancel.ForeColor = this.ForeColor;
            buttonCancel.KeyDown += new KeyEventHandler(theListView_KeyDown);
            buttonOK.BackColor = SystemColors.Control;
            buttonOK.ForeColor = this.ForeColor;
            buttonOK.KeyDown += new KeyEventHandler(theListView_KeyDown);

            labelFolder.BackColor = VELRETORColors.EditBackColor;
            labelFolder.ForeColor = VELRETORColors.EditTextColor;
            comboBoxType.BackColor = VELRETORColors.EditBackColor;
            comboBoxType.ForeColor = VELRETORColors.EditTextColor;
            comboBoxType.KeyDown += new KeyEventHandler(theListView_KeyDown);
            textBoxName.BackColor = VELRETORColors.EditBackColor;
            textBoxName.ForeColor = VELRETORColors.EditTextColor;
            labelName.BackColor = this.BackColor;
            labelName.ForeColor = this.ForeColor;
            labelType.BackColor = this.BackColor;
            labelType.ForeColor = this.ForeColor;
            

            this.Text = ResourceMain.FileDialogOpen;
            XPLocationExamine = false;
            // Subclasses the window: index -4 reads and replaces the window procedure, and the old
            // one is kept in prevWndProcF so WndProc can chain to it.
            wndProc = new WndProcHandler(this.WndProc);
			prevWndProcF = WinCEAPI.APIGetWindowLongPtr(Handle, -4); // GWL_WNDPROC
			WinCEAPI.APISetWindowLong(Handle, -4, System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(wndProc));
            // The event source is static, so this subscription keeps the form reachable until
            // OnClosed removes it.
            VELRETOREventClass.EventFolderModified += new VELRETOREventClass.EventFolderModifiedDelegate(this.VELRETOREventClass_EventFolderModified);
            // Restores the bounds saved by OnClosing, but only when both saved dimensions are
            // positive.
            if (Config.DialogDefInitSize.Width > 0 && Config.DialogDefInitSize.Height > 0) this.Size = Config.DialogDefInitSize.Size;
        }
        public override void SetFormStyle()
        {
            base.SetFormStyle();
            SetMyFormStyle();
        }

        /// <summary>
        /// Reapplies the theme colours: the list view takes its colours from Display, the other
        /// controls from VELRETORColors. Layout is suspended during the changes.
        /// </summary>
        private void SetMyFormStyle()
        {
            this.SuspendLayout();

            theListView.SetColors(Display.ColorSelectedText, Display.ColorSelectedBack, Display.ColorInactiveBack, Display.ColorEditText, Display.ColorEditBack, Display.ColorError, Display.ColorHeaderBack, Display.ColorHeaderText, Display.ColorHeaderBorder);
            this.BackColor = VELRETORColors.ActiveBackColor;
            this.ForeColor = VELRETORColors.ActiveTextColor;

            buttonBack.ForeColor = this.ForeColor;

            buttonHome.ForeColor = this.ForeColor;
            buttonCancel.ForeColor = this.ForeColor;
            buttonOK.ForeColor = this.ForeColor;

            labelFolder.BackColor = VELRETORColors.EditBackColor;
            labelFolder.ForeColor = VELRETORColors.EditTextColor;
            comboBoxType.BackColor = VELRETORColors.EditBackColor;
            comboBoxType.ForeColor = VELRETORColors.EditTextColor;
            textBoxName.BackColor = VELRETORColors.EditBackColor;
            textBoxName.ForeColor = VELRETORColors.EditTextColor;
            labelName.BackColor = this.BackColor;
            labelName.ForeColor = this.ForeColor;
            labelType.BackColor = this.BackColor;
            labelType.ForeColor = this.ForeColor;
            this.ResumeLayout();
        }

        /// <summary>
        /// Intercepts WM_MOUSEWHEEL to scroll the list through MouseWheelEvent, unless the form is
        /// disposed. Every message, the wheel included, then goes on to the original window
        /// procedure.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            if (!DisposedForm)
            {
                switch (msg)
                {
                    case WinCEAPI.WM_MOUSEWHEEL:
                        int ydelim = 0, btn2 = 0, xdelim = 0, delta = 0;
                        // For WM_MOUSEWHEEL the high word of wParam is the signed wheel delta, and
                        // lParam packs the x position in its low word and the y position in its
                        // high word.
                        delta = HIWORD(wParam);
                        xdelim = LOWORD(lParam);
                        ydelim = HIWORD(lParam);
                        this.MouseWheelEvent(new MouseEventArgs(MouseButtons.Middle, btn2, xdelim, ydelim, delta), btn2, delta);
                        break;
                }
            }
            // Chaining here keeps the default handling of every message, so the form still behaves
            // like a normal window.
            return WinCEAPI.APICallWindowProc(prevWndProcF, hwnd, msg, wParam, lParam);
        }
        /// <summary>
        /// Returns bits 16 to 31 as a signed short. For example 0x00C80064 gives 200, and a high
        /// word of 0xFF88 gives -120.
        /// </summary>
        internal static short HIWORD(IntPtr dwValue)
        {
            return (short)((((long)dwValue) >> 16) & 0xffff);
        }
        /// <summary>
        /// Returns bits 0 to 15 as a signed short; for example 0x00C80064 gives 100.
        /// </summary>
        internal static short LOWORD(IntPtr dwValue)
        {
            return (short)(((long)dwValue) & 0xffff);
        }
        /// <summary>
        /// flaga zwiększania i sortowania pliku
        /// </summary>
        public bool Increase
        {
            get { return fIncrease; }
            set
            {
                // Refills only on a real change, passing FocusedFile so that the focused entry's
                // folder context is kept.
                if (fIncrease != value)
                {
                    fIncrease = value;
                    RefreshListViewGoFolder(FocusedFile);
                }
            }
        }

        public SortByClass.SortBy SortBy
        {
            get { return fSortBy; }
            set
            {
                // Like Increase, a change of sort key triggers a refill that keeps the focused
                // entry's context.
                if (fSortBy != value)
                {
                    fSortBy = value;
                    RefreshListViewGoFolder(FocusedFile);
                }
            }
        }
        /// <summary>
        /// Keeps InitialDirectory in step with browsing once the form has painted, so a caller
        /// reading it after closing gets the last folder shown.
        /// </summary>
        private void labelFolder_TextChanged(object sender, EventArgs e)
        {
            if (bPaint) strInitDir = fFolder;
        }
        /// <summary>
        /// Header buttons 0 to 3 map to name, extension, size and date. Clicking another column
        /// switches the key and keeps the direction; clicking the active column again flips the
        /// direction. Either change refills through the property setters.
        /// </summary>
        private void theListView_ButtonClickEventValue(object sender, EventArgs e)
        {
            if (sender == theListView.theHeaderBar.buttons[0])
            {
                if (SortBy != SortByClass.SortBy.Name)
                {
                    SortBy = SortByClass.SortBy.Name;
                }
                else
                {
                    Increase = !Increase;
                }
            }
            else if (sender == theListView.theHeaderBar.buttons[1])
            {
                if (SortBy != SortByClass.SortBy.Ext)
                {
                    SortBy = SortByClass.SortBy.Ext;
                }
                else
                {
                    Increase = !Increase;
                }
            }
            else if (sender == theListView.theHeaderBar.buttons[2])
            {
                if (SortBy != SortByClass.SortBy.Size)
                {
                    SortBy = SortByClass.SortBy.Size;
                }
                else
                {
                    Increase = !Increase;
                }
            }
            else if (sender == theListView.theHeaderBar.buttons[3])
            {
                if (SortBy != SortByClass.SortBy.Date)
                {
                    SortBy = SortByClass.SortBy.Date;
                }
                else
                {
                    Increase = !Increase;
                }
            }
        }
        /// <summary>
        /// Combines fFolder with the stored name, making sure exactly one backslash joins them. For
        /// example "\\Storage\\" plus "a.txt" gives "\\Storage\\a.txt", "\\" plus "a.txt" gives
        /// "\\a.txt", and "\\Storage" plus "a.txt" gives "\\Storage\\a.txt". An empty name gives
        /// "".
        /// </summary>
        public string FileName
        {
            get
            {
                // An empty name returns "" instead of a bare folder path; miOK_Command relies on
                // this to do nothing when no name is entered.
                if (strFileName == "")
                {
                    return "";
                }
                else
                {
                    string strtemp = strFileName;
                    // At the root no separator is added, because "\\" already supplies it.
                    if (fFolder != "\\")
                    {
                        strtemp = "\\" + strtemp;
                    }

                    // Removes the added backslash again when fFolder already ends in a separator,
                    // which prevents a doubled separator.
                    if ((fFolder.EndsWith("\\") || fFolder.EndsWith(Path.DirectorySeparatorChar.ToString())) && strtemp.Substring(0, 1) == "\\")
                    {
                        strtemp = strtemp.Remove(0, 1);
                    }

                    // joined with '\\' as on CE; under Mono the separator is '/'
                    return (fFolder + strtemp).Replace('\\', Path.DirectorySeparatorChar);
                }
            }
            set
            {
                // Stores the value as given first, so that if FileInfo throws, the whole text
                // stays as the name and fFolder is unchanged.
                strFileName = value;
                textBoxName.Text = value;
                // A value containing a backslash is split into a file name and a folder, and the
                // folder gets a trailing backslash. For example "\\Docs\\a.txt" becomes name
                // "a.txt" and folder "\\Docs\\".
                if (value.IndexOf("\\") != -1)
                {
                    try
                    {
                        FileInfo fileinfo = new FileInfo(value);
                        strFileName = fileinfo.Name;
                        textBoxName.Text = fileinfo.Name;
                        fFolder = fileinfo.DirectoryName;
                        // An empty DirectoryName is left as it is, without a separator.
                        if (fFolder.Length > 0)
                        {
                            if (fFolder[fFolder.Length - 1] != '\\')
                            {
                                fFolder += '\\';
                            }
                        }
                    }
                    catch (Exception ex) { string strtemp = ex.Message; }
                }
            }
        }
        /// <summary>
        /// Full path of the focused entry, or "" when nothing is focused or the parent entry is
        /// focused. Used as the argument to RefreshListViewGoFolder so that a refill keeps the
        /// current context.
        /// </summary>
        private string FocusedFile
        {
            get
            {
                if (theListView.FocusedItem == null || theListView.FocusedItem.Text == folderstr)
                {
                    return "";
                }
                else
                {
                    string strtemp = Trim(theListView.FocusedItem);
                    // At the root, entries containing ':' already name a full location and are
                    // returned without the folder prefix.
                    if (fFolder == "\\" && strtemp.IndexOf(":") != -1)
                    {
                        return strtemp;
                    }
                    else
                    {
                        return fFolder + strtemp;
                    }
                }
            }
        }
        public string FileNameWithoutFolder
        {
            get { return strFileName; }
            set { strFileName = value; }
        }
        /// <summary>
        /// The setter accepts only an existing directory and points the listing at it without
        /// adding a trailing backslash. Null, empty or non-existent paths are ignored, and a path
        /// that makes DirectoryInfo throw falls back to the root "\\".
        /// </summary>
        public string InitialDirectory
        {
            get { return strInitDir; }
            set
            {
                if (value != "" && value != null)
                {
                    try
                    {
                        DirectoryInfo dirfolder = new DirectoryInfo(value);
                        if (dirfolder.Exists)
                        {
                            strInitDir = value;
                            fFolder = strInitDir;
                        }
                    }
                    catch (Exception ex)
                    {
                        string strtemp = ex.Message;
                        // The exception only selects the fallback; its message is not shown.
                        strInitDir = "\\";
                        fFolder = strInitDir;
                    }
                }
            }
        }
        /// <summary>
        /// Parses the usual "description|pattern|description|pattern" form. Even positions go to
        /// the combo box and odd positions to strListArg. For example "Text|*.txt|All|*.*" gives
        /// combo entries "Text" and "All", and patterns "*.txt" and "*.*". Null or unchanged values
        /// are ignored.
        /// </summary>
        public string Filter
        {
            get { return strFilter; }
            set
            {
                if (strFilter != value)
                {
                    if (value != null)
                    {
                        strFilter = value;
                        comboBoxType.Items.Clear();
                        strListArg.Clear();
                        string[] strtempfilter = strFilter.Split('|');
                        for (int i = 0; i < strtempfilter.Length; i++)
                        {
                            // (i + 1) % 2 is non-zero for i = 0, 2, 4…, which are the description
                            // slots.
                            if (((i + 1) % 2) != 0)
                            {
                                comboBoxType.Items.Add(strtempfilter[i]);
                            }
                            else
                            {
                                strListArg.Add(strtempfilter[i]);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// One-based outside and zero-based inside, so 1 maps to filterIndex 0. Values below 1 are
        /// ignored; values above the number of entries are clamped to the last entry in OnLoad.
        /// </summary>
        public int FilterIndex
        {
            get { return filterIndex + 1; }
            set
            {
                if (value >= 1)
                {
                    filterIndex = value - 1;
                }
            }
        }
        /// <summary>
        /// True means open mode, false means save mode. The title follows the mode, and
        /// miOK_Command uses it to decide whether the file must exist or must be confirmed for
        /// overwrite.
        /// </summary>
        public bool WindowOpen
        {
            get { return bWindowOpen; }
            set
            {
                if (bWindowOpen != value)
                {
                    bWindowOpen = value;
                    if (bWindowOpen)
                        this.Text = ResourceMain.FileDialogOpen;
                    else
                        this.Text = ResourceMain.FileDialogSave;
                }
            }
        }
        /// <summary>
        /// Sets the listed folder and appends a backslash unless it already ends in one or in the
        /// platform separator; an empty value is kept empty.
        /// </summary>
        public string SetFolderName
        {
            set
            {
                fFolder = value;
                if (fFolder.Length > 0)
                {
                    if (fFolder[fFolder.Length - 1] != '\\' && fFolder[fFolder.Length - 1] != Path.DirectorySeparatorChar)
                    {
                        fFolder = fFolder + '\\';
                    }
                }
            }
        }
        public string GetFolderName
        {
            get
            {
                return fFolder;
            }
        }
        /// <summary>
        /// Changing the type refills the listing with the new pattern. OnLoad depends on this
        /// handler to do the first fill whenever it changes the selection.
        /// </summary>
        private void comboBoxType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            filterIndex = comboBoxType.SelectedIndex;
            RefreshListViewGoFolder(FocusedFile);
            theListView.Focus();
        }
        /// <summary>
        /// Drops any extra in-place controls of the list view and selects the name so that typing
        /// replaces it.
        /// </summary>
        private void textBoxName_GotFocus(object sender, EventArgs e)
        {
            theListView.RemoveExtraControls();
            this.textBoxName.SelectAll();
        }
        #region Events - KeyDown
        /// <summary>
        /// Escape and Enter without Alt cancel or confirm; other keys go to the soft-keyboard form
        /// when one was taken from the parent.
        /// </summary>
        private void textBoxName_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Escape) && !e.Alt)
            {
                this.miCancel_Command();
            }
            else if ((e.KeyCode == Keys.Return) && !e.Alt)
            {
                this.miOK_Command();
            }
            else if (softkeyForm != null)
            {
                softkeyForm.OnKeyDown(sender, e);
            }
        }
        #endregion

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            this.miOK_Command();
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.miCancel_Command();
        }
        /// <summary>
        /// Reads the typed name, adds the current filter's extension if missing, then checks the
        /// resulting path by mode. Open mode needs an existing file, and save mode needs a new file
        /// or a confirmed overwrite. Setting DialogResult closes the dialog when it is shown
        /// modally.
        /// </summary>
        private void miOK_Command()
        {
            strFileName = textBoxName.Text;
            // The extension is added only when the filter index has a matching pattern and that
            // pattern is not "*.*".
            if (strListArg.Count > filterIndex)
            {
                if (strListArg[filterIndex] != "*.*")
                {
                    string frmfilter = strListArg[filterIndex];
                    frmfilter = frmfilter.Replace("*", "");
                    // The pattern with its '*' removed is the suffix; the comparison ignores case.
                    // With "*.txt", "notes" becomes "notes.txt" while "A.TXT" stays as it is. A
                    // name shorter than the suffix always gets the suffix.
                    if (strFileName.Length < frmfilter.Length || (strFileName.Substring(strFileName.Length - frmfilter.Length, frmfilter.Length).ToLower() != frmfilter.ToLower()))
                    {
                        strFileName = strFileName + frmfilter;
                    }
                }
            }

            // An empty name leaves the dialog open without any message.
            if (this.FileName != "")
            {
                Boolean exist = false;
                FileInfo fileinfo;
                try
                {
                    fileinfo = new FileInfo(this.FileName);
                    exist = fileinfo.Exists;
					// A missing parent directory is reported and stops here, before the open or
					// save checks; a path FileInfo cannot parse is reported as invalid characters.
					if (!fileinfo.Directory.Exists)
					{
                        VELRETORMessageBox.Show(this, "'" + fileinfo.Directory.Name + "'\r\n" + ResourceMain.ExceptionDirectoryNotFound);
						return;
					}
                }
                catch (Exception)
                {
                    VELRETORMessageBox.Show(this, "'" + this.FileName + "'\r\n" + ResourceMain.FileDialogInvalidChar);
                    return;
                }

                // In open mode, a file that does not exist gets a not-found message and the dialog
                // stays open.
                if (this.bWindowOpen)
                {
                    if (exist)
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        VELRETORMessageBox.Show(this, "'" + this.FileName + "'\r\n" + ResourceMain.FileDialogNotFound);
                    }
                }
                else
                {
                    // In save mode a new file is accepted directly; an existing one closes the
                    // dialog only if the user answers Yes.
                    if (!exist)
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        VELRETORDialogResult dialogResult = VELRETORMessageBox.Show(this, this.FileName + "\r\n" + ResourceMain.CopyExistsFile, ResourceMain.CopyOverwrite + "?", VELRETORMessageBoxButtons.YesNo, VELRETORMessageBoxIcon.Question, VELRETORMessageBoxDefaultButton.Button1);
                        if (dialogResult == VELRETORDialogResult.Yes)
                        {
                            this.DialogResult = DialogResult.OK;
                        }
                    }
                }
            }
        }
		private void miCancel_Command()
		{
			this.DialogResult = DialogResult.Cancel;
		}
        /// <summary>
        /// Keeps the listing in step with folder changes reported elsewhere. Null means an
        /// unspecified change, so the root is relisted if the current folder is the root or has
        /// disappeared. A named folder is compared with the current folder through its parent.
        /// Errors are shown in a message box.
        /// </summary>
        private void VELRETOREventClass_EventFolderModified(string foldername, bool existedFront)
        {
            try
            {
                // Both the root case and a folder that no longer exists lead to a relist of "\\".
                if (foldername == null)
                {
                    if (this.Opened)
                    {
                        if (fFolder == TextBackslash)
                        {
                            this.RefreshListView("\\");
                        }
                        else
                        {
                            DirectoryInfo newfolder = new DirectoryInfo(fFolder);
                            if (!newfolder.Exists)
                            {
                                this.RefreshListView("\\");
                            }
                        }
                    }
                }
                else if (foldername != "")
                {
                    // The parent path gets a trailing backslash so that it can be compared exactly
                    // with fFolder. A folder with no parent is treated as being under "\\".
                    DirectoryInfo newfolder = new DirectoryInfo(foldername);
                    Boolean exist = newfolder.Exists;
                    string strFolderPath = "\\";
                    if (newfolder.Parent != null)
                    {
                        strFolderPath = newfolder.Parent.FullName;
                    }

                    if (strFolderPath.LastIndexOf("\\") != (strFolderPath.Length - 1))
                    {
                        strFolderPath = strFolderPath + "\\";
                    }

                    // The changed folder is a direct child of the listed folder. If it existed and
                    // still exists, or if it is new, the listing is refilled. If it was removed,
                    // only its "[name]" entry is taken out.
                    if (strFolderPath == fFolder)
                    {
                        if (existedFront)
                        {
                            if (exist)
                            {
                                RefreshListViewGoFolder(FocusedFile);
                            }
                            else
                            {
                                // Directory entries are shown as "[name]". If the removed entry
                                // had focus, focus moves to the next entry, or to the previous one
                                // when it was last. It stays unset when that was the only entry.
                                string deletedfolder = newfolder.Name;
                                for (int i = 0; i < theListView.Items.Count; i++)
                                {
                                    if (theListView.Items[i].Text == "[" + deletedfolder + "]")
                                    {
                                        if (theListView.Items[i].Focused)
                                        {
                                            // For example, removing index 4 of 5 entries focuses
                                            // index 3, while removing index 2 of 5 focuses index 3
                                            // before the removal, which becomes index 2
                                            // afterwards.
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
                        else if (exist)
                        {
                            RefreshListViewGoFolder(FocusedFile);
                        }
                    }
                    else
                    {
                        // A removed folder that is a prefix of fFolder means the listed folder was
                        // inside it, so the listing falls back to the root.
                        if (existedFront)
                        {
                            if (!exist && fFolder.IndexOf(foldername) == 0)
                            {
                                RefreshListView("\\");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                VELRETORMessageBox.Show(this, ex.Message);
            }
        }
        /// <summary>
        /// Scrolls the list by the wheel delta before the base handling runs.
        /// </summary>
        public override void MouseWheelEvent(MouseEventArgs e, int Clicks, int Delta)
        {
            theListView.ScrollWheel(Clicks, Delta);
            base.MouseWheelEvent(e, Clicks, Delta);
        }
        /// <summary>
        /// Releases the form's references: it unhooks and disposes the list view, clears the
        /// strings, and disposes the worker's data only when the worker is not running.
        /// </summary>
        public override void DisposeAll()
        {
            if (strListArg != null) strListArg.Clear();
            strListArg = null;
            RefreshItemControl = null;
            if (theListView != null)
            {
                theListView.ItemActivate -= new MultiListView.tItemActivate(theListView_ItemActivate);
                theListView.ItemSelected -= new EventHandler(theListView_ItemSelected);
                theListView.ItemDoubleClick -= new MultiListView.tItemActivate(theListView_ItemDoubleClick);
                theListView.Click -= new EventHandler(theListView_Click);
                theListView.ButtonClickEventValue -= new MultiListView.ButtonClickEvent(theListView_ButtonClickEventValue);
                theListView.KeyDown -= new KeyEventHandler(theListView_KeyDown);
                theListView.Dispose();
            }
            theListView = null;
            strFilter = null;
            strFileName = null;
            strInitDir = null;
            strPrevDir = null;
			strRecycle = null;
            strTempFile = null;
            // A running worker keeps its data; only the reference is dropped here.
            if (fClass != null && !fClass.WorkRun) fClass.DisposeParam();
            fClass = null;
            tFill = null;
            base.DisposeAll();
        }
        /// <summary>
        /// Fills the list on activation only when bOpened is still false. OnLoad sets it, so this
        /// covers activations after OnClosing has cleared it.
        /// </summary>
        protected override void OnActivated(System.EventArgs e)
        {
            if (!bOpened && theListView != null)
            {
                bOpened = true;
                StartFillListView();
            }
            base.OnActivated(e);
        }
        /// <summary>
        /// Saves the size-column width (scaled back), the sort key and the bounds to Config for the
        /// next dialog. Errors while saving are ignored, and the parent window is shown again if it
        /// is still alive and visible.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (theListView.theHeaderBar != null && theListView.theHeaderBar.buttons.Count > 2)
                {
					// Multiplying by ScaleDPI reverses the division applied in InitForm.
					Config.DialogDefParWidth = Convert.ToInt32(theListView.theHeaderBar.buttons[2].Width * Config.ScaleDPI);
                }
                Config.DialogDefSortby = fSortBy;
                Config.DialogDefInitSize = this.Bounds;
            }
            catch
            {
            }
            bOpened = false;
            if (FatherForm != null && !FatherForm.DisposedForm && FatherForm.Visible)
            {
                FatherForm.ShowWindow();
            }
            base.OnClosing(e);
        }
        protected override void OnClosed(EventArgs e)
        {
            // Removes the static-event subscription made in InitForm so that the closed form is no
            // longer called or kept alive.
            VELRETOREventClass.EventFolderModified -= new VELRETOREventClass.EventFolderModifiedDelegate(this.VELRETOREventClass_EventFolderModified);
            base.OnClosed(e);
        }
        /// <summary>
        /// Enforces a minimum size of 400 by 240 and re-lays out only when the size has really
        /// changed. The stored width and height stop repeated resize events for the same size from
        /// doing the work again.
        /// </summary>
        protected override void OnResize(System.EventArgs e)
        {
            if (oldSWidth != Width || oldSHeight != Height)
            {
                oldSWidth = Width;
                oldSHeight = Height;
                // Changing Height or Width here raises OnResize again with the corrected size.
                if (this.Height < 240)
                {
                    this.Height = 240;
                }
                if (this.Width < 400)
                {
                    this.Width = 400;
                }
                // The list view can be null after DisposeAll, and the layout depends on it.
                if (theListView != null)
                {
                    ControlsResize();
                }
                base.OnResize(e);
            }
        }
        /// <summary>
        /// Centres the form over the parent's bounds, or over the screen client area when there is
        /// no parent, then clamps it. It hooks key handlers, lays out the controls and starts the
        /// first fill.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            bPaint = false;
            rectParent = DisplayScreen.ClientRectangle;
            if (FatherForm != null)
            {
                rectParent = FatherForm.Bounds;
            }
            // For example, parent bounds (0, 0, 800, 600) and form size 400 by 240 give location
            // (200, 180).
            Location = new Point(rectParent.X + (rectParent.Width - Width) / 2, rectParent.Y + (rectParent.Height - Height) / 2);
            LocationCheck();
            SendShowKeyboardVisible = false;

            // Marks the form as loaded so that PerformRefreshItemControl may activate it. bOpened
            // is set so that the following OnActivated does not start a second fill.
            bLoad = true;
            base.OnLoad(e);
            bOpened = true;
            /* uchwyty do całej kolekcji kontrolek */
            foreach (Control c in this.Controls)
            {
                // Only controls directly in this.Controls get these handlers; they are not added
                // to children of nested containers.
                c.KeyDown += new KeyEventHandler(C_KeyDown);
                c.KeyUp += new KeyEventHandler(C_KeyUp);
            }

            ControlsResize();
            {
                Boolean StartFillNow = true;
                {
                    // Selects filterIndex, or the last entry when filterIndex is past the end. If
                    // that changes the selection, comboBoxType_SelectedIndexChanged does the fill,
                    // so StartFillNow is cleared to avoid filling twice.
                    if (comboBoxType.Items.Count != 0)
                    {
                        int fIdx = this.comboBoxType.Items.Count - 1;
                        if (this.comboBoxType.Items.Count > this.filterIndex)
                        {
                            fIdx = this.filterIndex;
                        }
                        // For example, with 2 entries and filterIndex 5, fIdx becomes 1. With no
                        // entries the combo is skipped and the fill starts directly.
                        if (fIdx != comboBoxType.SelectedIndex)
                        {
                            StartFillNow = false;
                        }
                        comboBoxType.SelectedIndex = fIdx;
                    }
                    if (StartFillNow)
                    {
                        StartFillListView();
                    }
                }

                theListView.TabIndex = 0;
                theListView.Focus();
                // Keeps the dialog above other windows.
                this.TopMost = true;
            }
        }
        /// <summary>
        /// Runs its body on the first paint only. It fires the text-box show/hide event, allows the
        /// soft keyboard and recentres over the parent, which may have moved since load.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (!bPaint)
            {
                // Setting bPaint enables folder tracking in labelFolder_TextChanged and the folder
                // label update in ControlsResize.
                bPaint = true;
                VELRETOREventClass.EventShowHideTextboxFire(null, true, false);
                SendShowKeyboardVisible = true;
                if (FatherForm != null)
                {
                    if (FatherForm != null)
                    {
                        rectParent = FatherForm.Bounds;
                    }
                    Location = new Point(rectParent.X + (rectParent.Width - Width) / 2, rectParent.Y + (rectParent.Height - Height) / 2);
                    LocationCheck();
                }
            }
            base.OnPaint(e);
        }
        /// <summary>
        /// Asks any running fill worker to stop, because the window it fills is going away.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (fClass != null)
            {
                fClass.WorkBreak = true;
            }
            base.OnHandleDestroyed(e);
        }
        /// <summary>
        /// rozmieszczenie kontrolek
        /// </summary>
        private void ControlsResize()
        {
            // The folder label takes 77.5% of the client width and is 20 units high, scaled by
            // ScaleDPI. The rest of the row goes to the back and home buttons.
            labelFolder.Size = new Size(Convert.ToInt32(this.ClientSizeMain.Width * 0.775F), Convert.ToInt32(20 / Config.ScaleDPI));

			// The width left over, minus 8 for gaps, is split evenly; for example client width 400
			// gives a label of 310 and two buttons of 41.
			int width = this.ClientSizeMain.Width - 8 - labelFolder.Width;
            this.buttonBack.Bounds = new System.Drawing.Rectangle(this.labelFolder.Left + this.labelFolder.Width + 2, 0, width / 2, this.labelFolder.Height);
            this.buttonHome.Bounds = new System.Drawing.Rectangle(this.buttonBack.Left + this.buttonBack.Width + 2, 0, width / 2, this.labelFolder.Height);

			// The difference between the new client width and the list view's current width goes
			// to the name column, so that column takes up any growth or shrinkage. For example a
			// list of 300 in a 404-wide client adds 100.
			int extentionwidth = this.ClientSizeMain.Width - 4 - theListView.Width;
            if (theListView.theHeaderBar != null)
            {
                if (theListView.theHeaderBar.buttons.Count > 0)
                    theListView.theHeaderBar.buttons[0].Width = theListView.theHeaderBar.buttons[0].Width + extentionwidth;
            }
            // The list fills the space between the folder row and the two bottom rows for name and
            // type, with 12 units of margins.
            theListView.Bounds = new Rectangle(2, 2 + labelFolder.Height, ClientSizeMain.Width - 4, ClientSizeMain.Height - comboBoxType.Height - textBoxName.Height - labelFolder.Height - 12);

            labelName.Bounds = new Rectangle(1, ClientSizeMain.Height - comboBoxType.Height - textBoxName.Height - 8, Convert.ToInt32(ClientSizeMain.Width * 0.21F), textBoxName.Height);
            labelType.Bounds = new Rectangle(1, ClientSizeMain.Height - comboBoxType.Height - 4, labelName.Width, labelName.Height);

            // The name box and type combo end 25 units before three quarters of the width, where
            // the OK and Cancel buttons start. The buttons are one fifth wide and split the space
            // under the list.
            width = ClientSizeMain.Width * 3 / 4;
            textBoxName.Bounds = new Rectangle(labelName.Left + labelName.Width + 1, ClientSizeMain.Height - comboBoxType.Height - textBoxName.Height - 8, width - labelName.Width - 25, textBoxName.Height);
            comboBoxType.Bounds = new Rectangle(labelName.Left + labelName.Width + 1, ClientSizeMain.Height - comboBoxType.Height - 4, width - labelName.Width - 25, comboBoxType.Height);

            buttonOK.Bounds = new Rectangle(width, theListView.Top + theListView.Height + 2, ClientSizeMain.Width / 5, (ClientSizeMain.Height - theListView.Top - theListView.Height - 4) / 2 - 2);
            buttonCancel.Bounds = new Rectangle(width, buttonOK.Top + buttonOK.Height + 2, buttonOK.Width, buttonOK.Height);

            // The folder label shows fFolder shortened by TrimCutName to fit its width, once
            // painting has begun.
            if (bPaint) labelFolder.Text = TrimCutName(fFolder, labelFolder.Width);
        }
        /// <summary>
        /// On key release, Space acts on the focused button and Escape cancels. Enter confirms,
        /// except in the list view, where it opens the focused file through ClickFile. Any other
        /// key in the list view copies the focused file name into the name box.
        /// </summary>
        private void C_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.None)
                return;
            if (e.KeyCode == Keys.Space)
            {
                if (sender == buttonBack)
                {
                    buttonBack_Click(buttonBack, new EventArgs());
                }
                if (sender == buttonHome)
                {
                    buttonHome_Click(buttonHome, new EventArgs());
                }
                if (sender == buttonCancel)
                {
                    this.miCancel_Command();
                }
                if (sender == buttonOK)
                {
                    this.miOK_Command();
                }
            }
            // Enter is handled even after a Space action in the same event, because the branches
            // are separate if statements.
            if (e.KeyCode == Keys.Return)
            {
                if (sender != theListView)
                {
                    this.miOK_Command();
                }
                else
                {
                    ClickFile();
                }
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.miCancel_Command();
                return;
            }
            // Escape returns before this, so cancelling does not also update the name box.
            if (sender == theListView)
            {
                theListView_ItemSelected(sender, new EventArgs());
            }
        }
        private void C_KeyDown(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// Starts a fresh fill of fFolder with the current pattern. It first stops any running
        /// worker, then starts a new worker at below-normal priority with a wait cursor and the
        /// header's reading flag set. PerformRefreshItemControl clears both when it finishes.
        /// </summary>
        private void StartFillListView()
        {
            try
            {
                theListView.Items.Clear();
				theListView.theItemArea.EnableIcons = Config.EnableDirIcons;
				theListView.theItemArea.EnableIconsBig = Config.EnableDirLargeIcons;
                // The old worker is asked to stop, and messages keep being pumped while waiting so
                // the UI thread stays responsive. The wait is bounded to 15000 passes of at least
                // 1 ms each.
                if (fClass != null && fClass.WorkRun)
                {
                    fClass.WorkBreak = true;
                    Thread.Sleep(1);
                    System.Windows.Forms.Application.DoEvents();
                    int iTest = 0;
                    do
                    {
                        iTest++;
                        if (iTest > 15000)
                        {
                            break;
                        }
                        Thread.Sleep(1);
                        System.Windows.Forms.Application.DoEvents();
                    } while (fClass.WorkRun);
                    // If the worker is still running after the bounded wait, its thread is ended
                    // with Abort.
                    if (fClass.WorkRun)
                    {
                        tFill.Abort();
                    }
                }

                // The pattern is strListArg[filterIndex]. An index past the list throws, and the
                // catch below reports it.
                fClass = new FillListViewClassFileType(this, fFolder, strListArg[filterIndex]);
                tFill = new Thread(fClass.DoWork);

                tFill.Priority = System.Threading.ThreadPriority.BelowNormal;
                tFill.Name = "OpenSaveThread2";
                // Marks the header as reading; PerformRefreshItemControl clears this once a
                // non-negative focus index arrives.
                theListView.theHeaderBar.ReadProcess = true;
                tFill.Start();

                // Any error resets the cursor and reports the memory-annotated message and stack
                // trace through EventSetMsgFromCSharpFire.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                string strtemp = Config.GetMemoryException(ex);
                strtemp = strtemp + " - " + ex.StackTrace;
                VELRETOREventClass.EventSetMsgFromCSharpFire(0, 9, 902, strtemp);
            }
        }
        /// <summary>
        /// A negative argument reports progress: a count of -focusedIndex + 1 sets the scroll range
        /// and the header's file count. For example -9 gives 10. A non-negative argument finishes
        /// the fill: it clamps the focus index, focuses that single item, and shows the disk
        /// figures for fFolder.
        /// </summary>
        private void PerformRefreshItemControl(int focusedIndex)
        {
            if (!Activ && bLoad)
            {
                this.Activate();
            }
            // A progress report returns early, so the reading flag and the cursor stay as
            // StartFillListView set them.
            if (focusedIndex < 0)
            {
                theListView.theItemArea.SetScrollMax(-focusedIndex + 1);
                theListView.theHeaderBar.NumberFile = -focusedIndex + 1;
                theListView.theHeaderBar.Invalidate();
                return;
            }
            theListView.theHeaderBar.ReadProcess = false;
            labelFolder.Text = TrimCutName(fFolder, labelFolder.Width);
            // The index is clamped to the range 0 to Count - 1. For example 12 with 5 items
            // becomes 4. An empty list leaves nothing focused.
            if (focusedIndex > (theListView.Items.Count - 1))
            {
                focusedIndex = theListView.Items.Count - 1;
            }
            if (focusedIndex < 0)
            {
                focusedIndex = 0;
            }
            theListView.theItemArea.RefreshItemControl();
            if (theListView.Items.Count > 0)
            {
                for (int i = 0; i < theListView.Items.Count; i++)
                {
                    theListView.Items[i].Focused = false;
                }
                theListView.Items[focusedIndex].Focused = true;
            }

            // Off CE, listing the root clears NetPasswordNoError, and that zeroes the byte counts
            // below.
            if (!Config.GetPlatformCE && fFolder == TextBackslash)
            {
                NetPasswordNoError = false;
            }
            // If GetDiskFreeSpaceEx fails, all three header figures are set to zero; otherwise its
            // values are shown unless NetPasswordNoError is false.
            if (!WinCEAPI.GetDiskFreeSpaceEx(fFolder, out freeBytesAvail, out totalNumOfBytes, out totalNumOfFreeBytes))
            {
                theListView.theHeaderBar.NumberOfBytesFreeAvail = 0;
                theListView.theHeaderBar.NumberOfBytesTotal = 0;
                theListView.theHeaderBar.NumberOfBytesTotalFree = 0;
                theListView.theHeaderBar.Invalidate();
            }
            else
            {

                if (!NetPasswordNoError)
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
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Confirms the focused entry as the result only if it is a file. Nothing focused, the
        /// parent entry and directory entries are ignored.
        /// </summary>
        private void ClickFile()
        {
            if (theListView.FocusedItem == null || theListView.FocusedItem.Text == folderstr || theListView.FocusedItem.SubItems.Count > 2 && theListView.FocusedItem.SubItems[2] == dirstring)
            {
                return;
            }
            this.miOK_Command();
        }
        private void theListView_ItemDoubleClick(MultiListViewItem item)
        {
            ClickFile();
        }
        private void theListView_Click(object sender, System.EventArgs e)
        {
            this.theListView_ItemSelected(sender, e);
        }
        /// <summary>
        /// Escape and Enter without Alt cancel or confirm; this handler is also attached to the
        /// buttons and the combo box in InitForm.
        /// </summary>
        private void theListView_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Escape) && !e.Alt)
            {
                this.miCancel_Command();
            }
            else if ((e.KeyCode == Keys.Return) && !e.Alt)
            {
                this.miOK_Command();
            }
        }
        /// <summary>
        /// Copies a focused file's name and extension into the name box and strFileName;
        /// directories and the parent entry leave both unchanged.
        /// </summary>
        void theListView_ItemSelected(object sender, System.EventArgs e)
        {
            if (theListView.FocusedItem == null || theListView.FocusedItem.Text == folderstr)
            {
                return;
            }
            if (theListView.FocusedItem.SubItems[2] != dirstring)
            {
                textBoxName.Text = Trim(theListView.FocusedItem);
                strFileName = Trim(theListView.FocusedItem);
            }
        }
        /// <summary>
        /// Opens the activated entry. A folder entry is joined to fFolder, or used as it is at the
        /// root when it contains ':'. The parent entry moves up and records the folder just left in
        /// strPrevDir. The resulting path gets a trailing backslash and is listed only if FileInfo
        /// does not report it as an existing file.
        /// </summary>
        public void theListView_ItemActivate(MultiListViewItem item)
        {
            if (item != null)
            {
                string strPath = fFolder;
                strPrevDir = "";
                // Entries other than the parent are joined to the current folder. At the root, no
                // separator is added between the root and the name.
                if (item.Text != folderstr)
                {
                    string newFolder;
                    if (item.Text == folderstr)
                    {
                        newFolder = "";
                    }
                    else
                    {
                        newFolder = Trim(item);
                    }
                    if (fFolder == "\\")
                    {
                        if (newFolder.IndexOf(":") != -1)
                        {
                            strPath = newFolder;
                        }
                        else
                        {
                            strPath = strPath + newFolder;
                        }
                    }
                    else
                    {
                        strPath = strPath + "\\" + newFolder;
                    }

                    // FullName turns the joined text into an absolute path before it is listed.
                    DirectoryInfo temppath = new DirectoryInfo(strPath);
                    strPath = temppath.FullName;
                }
                else
                {
                    // Moving up uses the parent of fFolder, or the root "\\" when the folder has
                    // no parent.
                    if (new DirectoryInfo(fFolder).Parent != null)
                    {
                        strPath = new DirectoryInfo(fFolder).Parent.FullName;
                    }
                    else
                    {
                        DirectoryInfo temppath = new DirectoryInfo(fFolder);
                        strPath = temppath.FullName;
                        strPath = TextBackslash;
                    }
                    // The folder just left is what follows the parent path inside fFolder, with
                    // backslashes removed. For example fFolder "\\A\\B\\" and parent "\\A" give
                    // "B". When nothing follows, all of fFolder is used.
                    int iTempindex = fFolder.IndexOf(strPath);
                    if (iTempindex != -1)
                    {
                        iTempindex = iTempindex + strPath.Length;
                        strPrevDir = fFolder.Substring(iTempindex, fFolder.Length - iTempindex);
                        if (iTempindex == fFolder.Length)
                        {
                            strPrevDir = fFolder;
                        }
                        strPrevDir = strPrevDir.Replace("\\", "");
                    }
                }
                if (strPath.LastIndexOf("\\") != (strPath.Length - 1))
                {
                    strPath = strPath + "\\";
                }
                // The trailing backslash is added before this check.
                FileInfo tempinfo = new FileInfo(strPath);
                if (!tempinfo.Exists)
                {
                    this.RefreshListView(strPath);
                }
            }
        }
        /// <summary>
        /// Refills the current folder after clearing the remembered file and the remembered
        /// previous folder.
        /// </summary>
        public void RefreshListView()
        {
            strTempFile = "";
            strPrevDir = "";
            StartFillListView();
        }
        /// <summary>
        /// Accepts a file or a folder. An existing file splits into its folder and strTempFile
        /// (exposed as TextTempFile). An existing directory becomes fFolder with a trailing
        /// separator. Anything else leaves fFolder unchanged, and the list is always refilled.
        /// </summary>
        public void RefreshListView(string tempfolder)
        {
            strTempFile = "";
            FileInfo tempinfo = new FileInfo(tempfolder);
            if (tempinfo.Exists)
            {
                tempfolder = tempinfo.DirectoryName;
                strTempFile = tempinfo.Name;
            }
            // The separator test accepts both backslash and the platform separator, so a path
            // ending in either is not given a second one.
            DirectoryInfo dirfolder = new DirectoryInfo(tempfolder);
            if (dirfolder.Exists)
            {
                if (tempfolder.LastIndexOf("\\") != (tempfolder.Length - 1) && !tempfolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    tempfolder = tempfolder + "\\";
                }
                fFolder = tempfolder;
            }
            StartFillListView();
        }
        /// <summary>
        /// Lists the parent of an existing directory and records the directory's name in
        /// strPrevDir. For example "\\A\\B" lists "\\A\\" with strPrevDir "B". "" refills the
        /// current folder, and "\\" does nothing.
        /// </summary>
        public void RefreshListViewGoFolder(string tempfolder)
        {
            if (tempfolder == "")
            {
                strPrevDir = "";
                RefreshListView();
            }
            else
            {
                // A path that is not an existing directory gets a trailing backslash and goes to
                // RefreshListView, which keeps fFolder unless that text names an existing
                // directory.
                if (tempfolder != "\\")
                {
                    DirectoryInfo tempinfo = new DirectoryInfo(tempfolder);
                    if (tempinfo.Exists)
                    {
                        strPrevDir = tempinfo.Name;
                        if (tempinfo.Parent != null)
                        {
                            tempfolder = tempinfo.Parent.FullName;
                        }
                        else
                        {
                            tempfolder = "\\";
                        }
                    }
                    // Parent.FullName has no trailing backslash, so one is added here.
                    if (tempfolder.LastIndexOf("\\") != (tempfolder.Length - 1))
                    {
                        tempfolder = tempfolder + "\\";
                    }
                    RefreshListView(tempfolder);
                }
            }
        }
        /// <summary>
        /// Turns a list item into a name. A directory "[Docs]" gives "Docs" by dropping the first
        /// and last characters; a file gives its text joined with the extension column. Items with
        /// fewer than three sub-items give "".
        /// </summary>
        string Trim(MultiListViewItem item)
        {
            if (item == null || item.SubItems.Count < 3)
            {
                return "";
            }
            else if (item.SubItems[2] == dirstring)
            {
                return item.Text.Substring(1, item.Text.Length - 2);
            }
            else
            {
                return item.Text + item.SubItems[1];
            }
        }
        public MultiListView TheListView
        {
            get { return theListView; }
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
        /// <summary>
        /// Exposes the root marker that this class itself compares fFolder against.
        /// </summary>
        public string TextBackslash
        {
            get { return backslash; }
        }
        public string TextFolderStr
        {
            get { return folderstr; }
        }

        /// <summary>
        /// Moves up one level: RefreshListViewGoFolder lists the parent of fFolder and remembers
        /// the folder left. At the root nothing changes.
        /// </summary>
        private void buttonBack_Click(object sender, System.EventArgs e)
        {
            RefreshListViewGoFolder(fFolder);
            this.theListView.Focus();
        }

        /// <summary>
        /// Toggles between the program's primary path and the root: from the primary path it goes
        /// to "\\", and from anywhere else it goes to the primary path.
        /// </summary>
        private void buttonHome_Click(object sender, System.EventArgs e)
        {
            if (fFolder == Config.PathProgramPrimaryName)
            {
                this.RefreshListView("\\");
            }
            else
            {
                this.RefreshListView(Config.PathProgramPrimaryName);
            }
            this.theListView.Focus();
        }
        /// <summary>
        /// Disposes the designer component container when disposing is true, then lets the base
        /// class release the rest.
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
        private System.ComponentModel.IContainer components;

        #region OpenSaveDialog code
        /// <summary>
        /// Designer setup of the buttons, labels, name box, type combo and menu items, with their
        /// first positions and handler hookups; ControlsResize later replaces these positions with
        /// ones computed from the client size.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelName = new System.Windows.Forms.Label();
            this.labelType = new System.Windows.Forms.Label();
            this.labelFolder = new System.Windows.Forms.Label();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.textBoxName = new NCTlib.NumericTextBox();
            this.miOK = new NCTlib.VelretorMenuItem();
            this.miCancel = new NCTlib.VelretorMenuItem();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonHome = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mainMenuVELRETOR
            // 
            this.mainMenuVELRETOR.MenuItems.Add(this.miOK);
            this.mainMenuVELRETOR.MenuItems.Add(this.miCancel);
            // 
            // buttonOK
            // 
            this.buttonOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.buttonOK.Location = new System.Drawing.Point(300, 162);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(80, 24);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.buttonCancel.Location = new System.Drawing.Point(300, 190);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 24);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelName
            // 
            this.labelName.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.labelName.Location = new System.Drawing.Point(2, 163);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(100, 20);
            this.labelName.Text = "&File Name:";
            // 
            // labelType
            // 
            this.labelType.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.labelType.Location = new System.Drawing.Point(2, 190);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(100, 20);
            this.labelType.Text = "File &Type:";
            // 
            // labelFolder
            // 
            this.labelFolder.BackColor = System.Drawing.Color.White;
            this.labelFolder.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelFolder.Location = new System.Drawing.Point(2, 0);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.Size = new System.Drawing.Size(336, 20);
            this.labelFolder.Text = "\\\\";
            // 
            // comboBoxType
            // 
            this.comboBoxType.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.comboBoxType.Location = new System.Drawing.Point(85, 190);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(182, 23);
            this.comboBoxType.TabIndex = 5;
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
            // 
            // textBoxName
            // 
            this.textBoxName.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.textBoxName.AllEnabled = true;
            this.textBoxName.Location = new System.Drawing.Point(85, 163);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(182, 23);
            this.textBoxName.TabIndex = 6;
            this.textBoxName.GotFocus += new System.EventHandler(this.textBoxName_GotFocus);
            this.textBoxName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxName_KeyDown);
            // 
            // miOK
            // 
            this.miOK.MenuImage = null;
            this.miOK.Text = "OK";
            this.miOK.Type = NCTlib.VelretorMenuItem.tItemMode.Enabled;
            this.miOK.Command += new NCTlib.VelretorMenuItem.tCommand(this.miOK_Command);
            // 
            // miCancel
            // 
            this.miCancel.MenuImage = null;
            this.miCancel.Text = "Cancel";
            this.miCancel.Type = NCTlib.VelretorMenuItem.tItemMode.Enabled;
            this.miCancel.Command += new NCTlib.VelretorMenuItem.tCommand(this.miCancel_Command);
            // 
            // buttonBack
            // 
            this.buttonBack.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.buttonBack.Location = new System.Drawing.Point(336, 0);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(26, 20);
            this.buttonBack.TabIndex = 7;
            this.buttonBack.Text = "··";
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonHome
            // 
            this.buttonHome.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.buttonHome.Location = new System.Drawing.Point(367, 0);
            this.buttonHome.Name = "buttonHome";
            this.buttonHome.Size = new System.Drawing.Size(26, 20);
            this.buttonHome.TabIndex = 8;
            this.buttonHome.Text = "\\";
            this.buttonHome.Click += new System.EventHandler(this.buttonHome_Click);
            // 
            // TouchOpenForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = false;
            this.ClientSize = new System.Drawing.Size(398, 215);
            this.ClientPanel.Controls.Add(this.buttonHome);
            this.ClientPanel.Controls.Add(this.buttonBack);
            this.ClientPanel.Controls.Add(this.textBoxName);
            this.ClientPanel.Controls.Add(this.comboBoxType);
            this.ClientPanel.Controls.Add(this.labelFolder);
            this.ClientPanel.Controls.Add(this.labelType);
            this.ClientPanel.Controls.Add(this.labelName);
            this.ClientPanel.Controls.Add(this.buttonCancel);
            this.ClientPanel.Controls.Add(this.buttonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TouchOpenForm";
            this.Text = "Open";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
