/*
 * A search dialog that takes a search string and a starting directory, runs a FindClass worker on
 * a background thread, and lists what it finds. miFind_Command creates the worker, starts the
 * thread and calls ButtonEnabled(false), which sets fFindRun, turns the search button into a stop
 * button and clears the list. FindResultLeer, reached through the FindResult delegate, re-enables
 * the controls and copies findClass.FindItems into the list box. The goto command hands the
 * selected entry to the parent DirectoryWnd and closes the form. Static fields carry the last
 * search text and a larger-than-minimum size over to the next instance of the dialog.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Threading;
using System.ComponentModel;

using NCTlib;
using NCTlib.Properties;

namespace CalraDor
{
    public partial class VELRETORFileFind : TouchForm
    {
        /// <summary>
        /// Delegate types for the three public delegate fields: a finished search, a message to
        /// show, and the directory currently being searched.
        /// </summary>
        public delegate void FindResultDelegate();
        public delegate void FindSendMessageDelegate(String errorMessage);
        public delegate void WhereSearchingDelegate(String directory);

        /// <summary>
        /// These statics are shared by every instance, so a newly opened dialog starts with the
        /// previous search text and size; 0 for width or height means the designer size is kept.
        /// </summary>
        static String lastFind = "";
        static int lastWidth = 0;
        static int lastHeight = 0;

        /// <summary>
        /// Lower bounds that OnResize enforces; miGoto_Command also compares against them to decide
        /// whether a size is worth keeping.
        /// </summary>
        int minSizeWidth = 318;
        int minSizeHeight = 265;

        String strFind = "";
        String strFolder = "";

        /// <summary>
        /// Replaced by a new worker on each search start; DisposeAll, the stop paths and
        /// FindResultLeer read it, and FindResultLeer reads its FindItems.
        /// </summary>
        private FindClass findClass;
        private DirectoryWnd fParent;
        /// <summary>
        /// True from search start until ButtonEnabled(true); it decides whether the find and cancel
        /// commands stop the worker or start a search or close the form.
        /// </summary>
        private bool fFindRun;

        /// <summary>
        /// Public so that code holding this form can call them; the constructor points them at
        /// FindResultLeer, PerformFindSendMessage and PerformWhereSearching.
        /// </summary>
        public FindResultDelegate FindResult;
        public FindSendMessageDelegate FindSendMessage;
        public WhereSearchingDelegate WhereSearching;

        #region constructor and destructor
        /// <summary>
        /// The directory becomes both the search root (strFolder) and the text shown in
        /// labelDirectory, which ButtonEnabled later reads back into strFolder.
        /// </summary>
        public VELRETORFileFind(DirectoryWnd parent, String directory)
        {
            fParent = parent;
            InitializeComponent();

            this.captionBar.MoveBtnVisible = true;
            this.CloseReally = true;

            this.skeyAllMenu.ParentForm = parent;

            strFolder = directory;
            this.labelDirectory.Text = directory;

            // delegates
            FindResult = new FindResultDelegate(FindResultLeer);
            FindSendMessage = new FindSendMessageDelegate(this.PerformFindSendMessage);
            WhereSearching = new WhereSearchingDelegate(this.PerformWhereSearching);

            // Tastenbetätigungen suchen
            this.velretorButton1.KeyDown += new KeyEventHandler(All_KeyDown);
            this.velretorButton1.KeyUp += new KeyEventHandler(All_KeyUp);
            this.velretorButton2.KeyDown += new KeyEventHandler(All_KeyDown);
            this.velretorButton2.KeyUp += new KeyEventHandler(All_KeyUp);
            this.velretorButton3.KeyDown += new KeyEventHandler(All_KeyDown);
            this.velretorButton3.KeyUp += new KeyEventHandler(All_KeyUp);
            this.textBoxFind.KeyDown += new KeyEventHandler(All_KeyDown);
            this.textBoxFind.KeyUp += new KeyEventHandler(All_KeyUp);
            this.listBoxResult.KeyDown += new KeyEventHandler(All_KeyDown);
            this.listBoxResult.KeyUp += new KeyEventHandler(All_KeyUp);
            // Swaps the designer's placeholder entry for its localized text, so the list never
            // starts out empty.
            if (this.listBoxResult.Items.Count > 0)
            {
                this.listBoxResult.Items[0] = ResourceMain.FindNoFiles;
            }

            // labels setzen
            this.miFind.Text = ResourceMain.FindSearch;
            this.miGoto.Text = ResourceMain.FindGoto;
            this.miCancel.Text = ResourceMain.FindCancel;
            this.Text = ResourceMain.FindForm;
            this.labelWhat.Text = ResourceMain.FindWhat;
            this.labelWhere.Text = ResourceMain.FindWhere;
            this.labelResult.Text = ResourceMain.FindResult;
            this.velretorButton1.Text = ResourceMain.FindSearch;
            this.velretorButton2.Text = ResourceMain.FindGoto;
            this.velretorButton3.Text = ResourceMain.FindCancel;

            // set colors
            this.BackColor = Display.ColorActiveForm;
            this.ForeColor = Display.ColorActiveText;
            this.velretorButton1.SetColors(Display.ColorActiveBack, this.ForeColor, Display.ColorActiveBorder, Display.ColorSelectedText);
            this.velretorButton2.SetColors(Display.ColorActiveBack, this.ForeColor, Display.ColorActiveBorder, Display.ColorSelectedText);
            this.velretorButton3.SetColors(Display.ColorActiveBack, this.ForeColor, Display.ColorActiveBorder, Display.ColorSelectedText);
            this.labelDirectory.SetColors(Display.ColorActiveForm, ForeColor, Display.ColorActiveBorder);
            this.labelFindDir.BackColor = this.BackColor;
            this.labelFindDir.ForeColor = this.ForeColor;
            this.labelResult.BackColor = this.BackColor;
            this.labelResult.ForeColor = this.ForeColor;
            this.labelWhat.BackColor = this.BackColor;
            this.labelWhat.ForeColor = this.ForeColor;
            this.labelWhere.BackColor = this.BackColor;
            this.labelWhere.ForeColor = this.ForeColor;
            this.textBoxFind.BackColor = CalraDor.Display.ColorEditBack;
            this.textBoxFind.ForeColor = CalraDor.Display.ColorEditText;
            this.listBoxResult.BackColor = CalraDor.Display.ColorEditBack;
            this.listBoxResult.ForeColor = ForeColor;
            this.skeyAllMenu.ButtonBackColor = Display.ColorActiveBack;
            this.skeyAllMenu.ButtonBorderColor = Display.ColorActiveBorder;
            this.skeyAllMenu.ButtonForeColor = Display.ColorActiveText;
            this.skeyAllMenu.ButtonSelectedColor = Display.ColorMenuSelect;

            this.SendShowKeyboardVisible = true;

            // Restores the previous search text from the static field.
            this.textBoxFind.Text = lastFind;

            // Applied only when both values were stored, because miGoto_Command writes 0 for any
            // dimension that was at or below its minimum.
            if ((lastWidth > 0) && (lastHeight > 0))
            {
                this.Size = new Size(lastWidth, lastHeight);
            }
        }
        #endregion

        /// <summary>
        /// Left empty, so the base class's size storing and control resizing do not run for this
        /// form.
        /// </summary>
        public override void StoreOriginalSizes()
        {
        }

        public override void DoResizeControls()
        {
        }

        void All_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter or Space triggers the control that has focus. On the text box only Enter
            // starts a search, so a space can still be typed.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space)
            {
                if (sender == this.listBoxResult)
                {
                    miGoto_Command();
                }

                if (sender == this.velretorButton1)
                {
                    velretorButton1_Click(sender, new System.EventArgs());
                }

                if (sender == this.velretorButton2)
                {
                    velretorButton2_Click(sender, new System.EventArgs());
                }

                if (sender == this.velretorButton3)
                {
                    velretorButton3_Click(sender, new System.EventArgs());
                }

                if ((e.KeyCode == Keys.Enter) && (sender == this.textBoxFind))
                {
                    miFind_Command();
                }

            }

            // Escape goes through miCancel_Command, so it stops a running search and only closes
            // the form when no search is running.
            if (e.KeyCode == Keys.Escape)
            {
                miCancel_Command();
            }

            // F1 through F10 go to the soft-key form, when there is one, for both key-down and
            // key-up.
            if ((this.softkeyForm != null) && (e.KeyCode >= Keys.F1) && (e.KeyCode <= Keys.F10))
            {
                this.softkeyForm.OnKeyDown(sender, e);
            }
        }

        void All_KeyUp(object sender, KeyEventArgs e)
        {
            if ((this.softkeyForm != null) && (e.KeyCode >= Keys.F1) && (e.KeyCode <= Keys.F10))
            {
                this.softkeyForm.OnKeyUp(sender, e);
            }
        }


        #region public member functions
        public override System.Drawing.Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                // Sets the font only on the form's direct children; controls nested inside them,
                // such as those in ClientPanel, are not set here.
                foreach (Control c in Controls)
                {
                    c.Font = value;
                }
            }
        }

        /// <summary>
        /// Sets Break so a running worker can see the stop request, and calls DisposeElements only
        /// if the worker is not running at that moment.
        /// </summary>
        public override void DisposeAll()
        {
            fParent = null;

            if (findClass != null)
            {
                findClass.Break = true;
                if (!findClass.WorkRun)
                {
                    findClass.DisposeElements();
                }
            }

            base.DisposeAll();
        }
        #endregion

        #region form handling
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            labelFindDir.Text = "";

            if (fParent != null)
            {
                //form placement
                this.Location = new Point(fParent.Location.X + (fParent.Width - this.Width) / 2, fParent.Location.Y + (fParent.Height - this.Height) / 2);
            }

            this.skeyAllMenu.ThisForm = this;
            this.skeyAllMenu.ParentForm = fParent;

            // Borrows the parent's soft-key form, hooks this form's menu under the parent's active
            // menu (if none is set yet), and shows this form's menu on the soft keys.
            if (this.fParent != null)
            {
                this.softkeyForm = this.fParent.softkeyForm;

                if (this.skeyAllMenu.ParentMenu == null)
                {
                    this.skeyAllMenu.ParentMenu = this.fParent.skeyAllMenu.ActiveMenu;
                }

                if (this.softkeyForm != null)
                {
                    this.softkeyForm.softkey.Menu = this.skeyAllMenu;
                }
            }


            // Scrollbar in listviewleiste einstellen...
            try
            {
                // Adds WS_HSCROLL to the list box style; SWP_FRAMECHANGED with no move, no size
                // and no z-order change makes the new style take effect without moving or resizing
                // the list box.
                uint regValue = WinCEAPI.APIGetWindowLong(this.listBoxResult.Handle, (int)WinCEAPI.GWL_STYLE);
                regValue = regValue | WinCEAPI.WS_HSCROLL;
                WinCEAPI.APISetWindowLong(this.listBoxResult.Handle, WinCEAPI.GWL_STYLE, regValue);

                //SetWindowPos //ändert die Größe nicht sichtbar ist
                WinCEAPI.SetWindowPos(this.listBoxResult.Handle, System.IntPtr.Zero,
                    0, 0, 0, 0, WinCEAPI.SetWindowPosFlags.SWP_FRAMECHANGED | WinCEAPI.SetWindowPosFlags.SWP_NOMOVE
                    | WinCEAPI.SetWindowPosFlags.SWP_NOSIZE | WinCEAPI.SetWindowPosFlags.SWP_NOZORDER);

                // LB_SETHORIZONTALEXTENT
                WinCEAPI.SendMessage(this.listBoxResult.Handle, 0x194, 300 * 5, 0);

                // Scrollbar initialisieren...
                WinCEAPI.SCROLLINFO lpsi = new WinCEAPI.SCROLLINFO();
                lpsi.cbSize = Marshal.SizeOf(lpsi);
                lpsi.fMask = 0x17; // SIF_RANGE | SIF_PAGE | SIF_POS | SIF_TRACKPOS
                // Bar 0 is the horizontal scroll bar (SB_HORZ); its position goes back to the
                // start with a page of 50.
                if (WinCEAPI.APIGetScrollInfo(this.listBoxResult.Handle, 0, ref lpsi))
                {
                    lpsi.nPos = 0;
                    lpsi.nPage = 50;
                    WinCEAPI.APISetScrollInfo(this.listBoxResult.Handle, 0, ref lpsi, true);
                }
            }
            catch
            {
            }

            base.OnLoad(e);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Shows the parent form again on close unless it has already been disposed.
            if ((skeyAllMenu.ParentForm != null) && !skeyAllMenu.ParentForm.DisposedForm)
            {
                skeyAllMenu.ParentForm.ShowWindow();
            }
            base.OnClosing(e);
        }

        protected override void OnResize(EventArgs e)
        {
            //minimale Formgröße setzen
            if (this.Width < minSizeWidth || this.Height < minSizeHeight)
            {
                if (this.Width < minSizeWidth)
                {
                    this.Width = minSizeWidth;
                }
                if (this.Height < minSizeHeight)
                {
                    this.Height = minSizeHeight;
                }
            }
            base.OnResize(e);
        }
        #endregion


        #region delegate functions
        /// <summary>
        /// Shows the message box owned by the parent form, then points the soft keys back at this
        /// form's menu.
        /// </summary>
        private void PerformFindSendMessage(String errorMessage)
        {
            VELRETORMessageBox.Show(fParent, errorMessage);
            if (this.softkeyForm != null)
            {
                this.softkeyForm.softkey.Menu = this.skeyAllMenu;
            }
        }

        /// <summary>
        /// Shows the directory being searched in the bottom label.
        /// </summary>
        private void PerformWhereSearching(String directory)
        {
            labelFindDir.Text = directory;
        }
        #endregion

        /// <summary>
        /// enabled=false marks a search as running: the search button and menu item become "stop",
        /// goto is disabled, the list is cleared, and the current text and directory are copied
        /// into strFind and strFolder.
        /// </summary>
        private void ButtonEnabled(bool enabled)
        {
            fFindRun = !enabled;
            if (enabled)
            {
                velretorButton1.Text = ResourceMain.FindSearch;
            }
            else
            {
                velretorButton1.Text = ResourceMain.FindStop;
            }
            miFind.Text = velretorButton1.Text;

            velretorButton2.Enabled = enabled;
            miGoto.Enabled = enabled;

            // Updates the soft-key labels so they show the new search or stop text.
            if (this.softkeyForm != null)
            {
                this.softkeyForm.softkey.ChangeText();
            }


            if (!enabled)
            {
                this.listBoxResult.Items.Clear();

                strFind = textBoxFind.Text;
                strFolder = labelDirectory.Text;
            }
        }


        #region Steuerlementevents
        private void velretorButton1_Click(object sender, EventArgs e)
        {
            miFind_Command();
        }

        private void velretorButton2_Click(object sender, EventArgs e)
        {
            miGoto_Command();
        }

        private void velretorButton3_Click(object sender, EventArgs e)
        {
            miCancel_Command();
        }

        #endregion

        /// <summary>
        /// Ends a search: re-enables the controls, then rebuilds the list from findClass.FindItems
        /// while layout is suspended.
        /// </summary>
        private void FindResultLeer()
        {
            ButtonEnabled(true);

            this.listBoxResult.SuspendLayout();
            this.listBoxResult.Items.Clear();

            for (int i = 0; i < findClass.FindItems.Count; i++)
            {
                this.listBoxResult.Items.Add(findClass.FindItems[i]);
            }

            this.listBoxResult.ResumeLayout();

            // The bottom label then shows the first entry instead of the last directory searched.
            if (this.listBoxResult.Items.Count > 0)
            {
                labelFindDir.Text = this.listBoxResult.Items[0].ToString();
            }

            try
            {
                // Resets the horizontal bar to a range of 1500 with position 10; errors from the
                // native calls are ignored.
                WinCEAPI.SCROLLINFO lpsi = new WinCEAPI.SCROLLINFO();
                lpsi.cbSize = Marshal.SizeOf(lpsi);
                lpsi.fMask = 0x17; // SIF_RANGE | SIF_PAGE | SIF_POS | SIF_TRACKPOS
                if (WinCEAPI.APIGetScrollInfo(this.listBoxResult.Handle, 0, ref lpsi))
                {
                    lpsi.nPos = 10;
                    lpsi.nTrackPos = 10;
                    lpsi.nPage = 50;
                    lpsi.nMax = 300 * 5; // max=Breite vom Eintrag * 5
                    WinCEAPI.APISetScrollInfo(this.listBoxResult.Handle, 0, ref lpsi, true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The same command starts or stops a search. An empty text does nothing, and while a
        /// search runs it only sets Break on the worker.
        /// </summary>
        private void miFind_Command()
        {
            if (!fFindRun)
            {
                if (textBoxFind.Text.Length > 0)
                {
                    lastFind = textBoxFind.Text;
                    this.findClass = new FindClass(this, this.textBoxFind.Text, strFolder);

                    // The worker runs at below-normal priority, and its thread name includes the
                    // form's Index.
                    Thread findThread = new Thread(new ThreadStart(findClass.DoWork));
                    findThread.Priority = ThreadPriority.BelowNormal;

                    findThread.Name = "DirFindThread" + Index.ToString();
                    findThread.Start();

                    ButtonEnabled(false);
                }
            }
            else
            {
                findClass.Break = true;
            }
        }

        private void miGoto_Command()
        {
            // Needs at least two entries and a selected index above 0, so the first entry can
            // never be opened.
            if ((listBoxResult.Items.Count > 1) && (listBoxResult.SelectedIndex > 0))
            {
                // Stores only dimensions larger than the minimum; otherwise 0 makes the next
                // dialog keep its designer size.
                if (this.Width > minSizeWidth)
                {
                    lastWidth = this.Width;
                }
                else
                {
                    lastWidth = 0;
                }

                if (this.Height > minSizeHeight)
                {
                    lastHeight = this.Height;
                }
                else
                {
                    lastHeight = 0;
                }

                lastFind = textBoxFind.Text;

                // Hands the selected entry's text to the parent's folder navigation, then closes
                // this dialog.
                fParent.RefreshListViewGoFolder(listBoxResult.SelectedItem.ToString());
                this.Close();
            }
        }

        /// <summary>
        /// Stops a running search without closing; when no search is running it closes the form.
        /// </summary>
        private void miCancel_Command()
        {
            if (fFindRun)
            {
                findClass.Break = true;
            }
            else
            {
                this.Close();
            }
        }
    }
}
