/*
 * Handles the ladder editor form's menu, dialog, mouse and keyboard input, mostly by forwarding to
 * ActiveLadder, LadderControls, fSymbolicView and theUndoEngine. Switching the ladder tab and
 * Set/Reset conversion go through theUndoEngine as data-based actions, so both can be undone.
 * Symbol-table commands reset the undo history after they run instead. Mouse handling depends on
 * call order: OnMouseDown decides bMouseDown, OnMouseMove reads it to auto-scroll while dragging,
 * and OnMouseUp clears it. The static SHIFTKey flag, set and cleared by the key handlers, turns
 * that drag scrolling off, and the static PCVersion flag switches several behaviours between the
 * two builds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CalraDor;
using NCTlib;
using AlnoTo;

namespace MelbeDor
{
    public partial class PlcForm : TouchForm
    {
        public delegate bool EnableCallBack();

        public delegate void EventNewCompileDelegate(EventArgs e);
        /// <summary>
        /// The accessors only add to and remove from the _rNewCompile delegate, which
        /// EventNewCompileFire invokes.
        /// </summary>
        public event EventNewCompileDelegate EventNewCompile
        {
            add
            {
                _rNewCompile += value;
            }
            remove
            {
                _rNewCompile -= value;
            }
        }
        public delegate void EventReloadPLCDelegate(EventArgs e);

        public delegate bool PerformLoadPlcDelegate(string plcName, bool ladderOnly);

        /// <summary>
        /// Static, so it applies to every PlcForm. When false, export refuses to overwrite when
        /// NCAccessProtect[0] is set, OnMouseMove skips cursor handling, and F7 does nothing.
        /// </summary>
        public static bool PCVersion = false;

        #region Event handlers
        #region Dialog events
        /// <summary>
        /// Acts only while EnableReviewAfterSelect is true, so clearing the tree does not jump the
        /// ladder. A node's Tag holds a row index, and that row's column-0 element gets focus and
        /// is scrolled to. A null selection, a non-int tag or an out-of-range row is swallowed.
        /// </summary>
        void reviewBox_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (EnableReviewAfterSelect)
            {
                try
                {
                    int i = (int)reviewBox.SelectedNode.Tag;
                    ActiveLadder.YellowFocused = ActiveLadder.Elements[0, i];
                    ActiveLadder.AutoScrollPosition = new System.Drawing.Point(0, i);
                }
                catch
                { }
            }
        }

        void tabControl2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tab 1 is the review tab, so the tree is rebuilt every time it is shown and always
            // reflects the current ladders.
            if (tabControl2.SelectedIndex == 1)
            {
                RefreshPLCReview_tab2();
            }
        }

        private void RefreshPLCReview_tab2()
        {
            // Selection can change while nodes are removed, so the guard is off only around the
            // clear.
            EnableReviewAfterSelect = false;
            reviewBox.Nodes.Clear();
            EnableReviewAfterSelect = true;

            // Assumes LadderControls[i] belongs to tabControl1.TabPages[i]; that page's text is
            // passed to Review as the heading.
            for (int i = 0; i < LadderControls.Count; i++)
            {
                LadderDiagramCtrl l = LadderControls[i];
                l.Review(reviewBox,tabControl1.TabPages[i].Text);
            }
        }

        void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            LadderDiagramCtrl newLadder = ladderDiagram1;
            // Only two ladders exist, and any other tab index throws.
            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    newLadder = ladderDiagram1;
                    break;
                case 1:
                    newLadder = ladderDiagram2;
                    break;
                default:
                    throw (new ApplicationException(PLC_Language.Err_invalid_ladder_select));
            }

            // The action carries the previous and the new ladder, and its do and undo events run
            // DoChChanged and UndoChChanged.
            Undo.DataBasedAction<Undo.ReadOnlyInfo<LadderDiagramCtrl, LadderDiagramCtrl>> newAction =
                new Undo.DataBasedAction<Undo.ReadOnlyInfo<LadderDiagramCtrl, LadderDiagramCtrl>>(new Undo.ReadOnlyInfo<LadderDiagramCtrl, LadderDiagramCtrl>(oldChannel, newLadder), "Change Channel", -1);
            // Updated before DoAction, so the next tab change records this ladder as its previous
            // one.
            oldChannel = newLadder;
            newAction.DataBasedEvent += DoChChanged;
            newAction.DataBasedUndoEvent += UndoChChanged;
            theUndoEngine.DoAction(newAction);
        }

        void itemSelect_Click(object sender, EventArgs e)
        {
            itemSelect_Command();
        }

        void selDlg_Closed(object sender, EventArgs e)
        {
            // Lets the next itemSelect_Command build a fresh dialog instead of raising this one.
            SelDlgOpen = false;
        }

        /// <summary>
        /// Receives coordinates as strings. Empty, non-numeric or overflowing text throws in
        /// Convert.ToInt32 and the whole selection is silently dropped.
        /// </summary>
        void selDlg_Accepted(string sX1, string sY1, string sX2, string sY2)
        {
            try
            {
                int x1 = Convert.ToInt32(sX1);
                int y1 = Convert.ToInt32(sY1);
                int x2 = Convert.ToInt32(sX2);
                int y2 = Convert.ToInt32(sY2);

                // Column 0 is moved to 1 and rows are left as entered. For example, (0,5) to (3,7)
                // selects (1,5) to (3,7).
                if (x1 == 0) x1 = 1;
                if (x2 == 0) x2 = 1;

                ActiveLadder.SelectFromDialog(new System.Drawing.Point(x1, y1),
                    new System.Drawing.Point(x2, y2));
            }
            catch
            { }
        }

        void itemGo_Click(object sender, EventArgs e)
        {
            itemGo_Command();
        }
        
        void miCodeBox_Click(object sender, EventArgs e)
        {
            miCodeBox_Command();
        }
        #endregion

        void itNavFor_Click(object sender, System.EventArgs e)
        {
            ActiveLadder.Forward();
        }
        void itNavBck_Click(object sender, System.EventArgs e)
        {
            ActiveLadder.Backward();
        }

        void miRefreshInterVal_Click(object sender, System.EventArgs e)
        {
            miRefreshInterVal_Command();
        }

        void miImpSymDefRef_Click(object sender, System.EventArgs e)
        {
            miImpSymDefRef_Command();
        }
        /// <summary>
        /// Writes an int header followed by fSymbolicView's NC symbols into the chosen file.
        /// Whatever the result, the wait cursor and status bar are restored afterwards, because the
        /// catch shows error (24) and continues.
        /// </summary>
        void exportNCSymbols_Command()
        {
            using (FileDialogSaveNew dlg = new FileDialogSaveNew(this))
            {
                dlg.Filter = CommonText.TextFilesFilterNcs + "|" + CommonText.TextFilesFilterAll;
                dlg.FilterIndex = 1;
                dlg.InitialDirectory = fPlcDirName;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    myStatusBar.Text = PLC_Language.State_ExportNCSymbols + "...";
                    myStatusBar.Refresh();
                    WaitCursorOn();
                    try
                    {
                        // Read before FileMode.Create truncates or creates the file, so
                        // EventFileModifiedFire learns whether an existing file was replaced.
                        bool wasExist = new System.IO.FileInfo(dlg.FileName).Exists;
                        bool fileExportOk=true;
                        
                        if (!PCVersion)
                        {
                            // Outside the PC version, writing a new file is allowed, but
                            // overwriting is refused while NCAccessProtect[0] is set.
                            if (wasExist && AlnoTo.Common.State.NCAccessProtect[0])
                            {
                                VELRETORMessageBox.Show(this, AlnoTo.Language.AccessPlc + "\r\n" + AlnoTo.Language.AccessPlc00_DIR);
                                fileExportOk=false;
                            }
                        }
                        if(fileExportOk)
                        {
                            using (System.IO.BinaryWriter binWriter = new System.IO.BinaryWriter(System.IO.File.Open(dlg.FileName, System.IO.FileMode.Create)))
                            {
                                // The literal is an int, so BinaryWriter writes four bytes before
                                // the symbol data.
                                binWriter.Write(33);
                                fSymbolicView.SaveNCSyms(binWriter);
                            }
                            VELRETOREventClass.EventFileModifiedFire(dlg.FileName, wasExist);
                        }
                    }
                    catch (Exception ex)
                    {
                        VELRETORMessageBox.Show(this, "(24) " + PLC_Language.Err24 + ex.Message);
                    }
                    WaitCursorOff();
                    myStatusBar.Text = PLC_Language.State_Ready;
                    myStatusBar.Refresh();
                }
            }
        }

        /// <summary>
        /// Asks for confirmation with No as the default button, then loads symbols through
        /// OpenNcSyms. The file's leading int is not checked here.
        /// </summary>
        void importNCSymbols_Command()
        {
            using (FileDialogOpenNew dlg = new FileDialogOpenNew(this))
            {
                dlg.Filter = CommonText.TextFilesFilterNcs + "|" + CommonText.TextFilesFilterAll;
                dlg.FilterIndex = 1;
                dlg.InitialDirectory = fPlcDirName;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    if (VELRETORMessageBox.Show(this, CommonText.TextImportThisFile + "\r\n" + dlg.FileName,
                        "Import", VELRETORMessageBoxButtons.YesNo,
                        VELRETORMessageBoxIcon.Question,
                        VELRETORMessageBoxDefaultButton.Button2) == VELRETORDialogResult.Yes)
                    {
                        myStatusBar.Text = PLC_Language.State_ImportNCSymbols + "...";
                        myStatusBar.Refresh();
                        WaitCursorOn();
                        try
                        {
                            using (System.IO.BinaryReader binReader =
                                new System.IO.BinaryReader(System.IO.File.Open(dlg.FileName, System.IO.FileMode.Open)))
                            {
                                fSymbolicView.OpenNcSyms(binReader);
                            }
                        }
                        catch (Exception ex)
                        {
                            VELRETORMessageBox.Show(this, "(25) " + PLC_Language.Err25 + ex.Message);
                        }
                        WaitCursorOff();
                        myStatusBar.Text = PLC_Language.State_Ready;
                        myStatusBar.Refresh();
                        myStatusBar.Text = PLC_Language.State_OpenPLCFile;
                        myStatusBar.Refresh();
                        // Runs even when the import failed and error (25) was shown, so the undo
                        // history is always cleared after a confirmed import.
                        theUndoEngine.Reset();
                        myStatusBar.Text = PLC_Language.State_Ready;
                        myStatusBar.Refresh();
                    }
                }
            }
        }
        #region Command_functions

        void menuItem3_Command()
        {
            // Calls aq only when it is non-null.
            if (aq != null)
            {
                aq();
            }
        }

        #region Refresh Interval

        private void miRefreshInterVal_Command()
        {
            // The dialog is filled with the current TimerInterval, and only OK writes a new value
            // back.
            using (SetRefresh sr = new SetRefresh())
            {
            sr.RefreshInterval = TimerInterval;
            sr.TopMost = true;
            if (sr.ShowDialog() == DialogResult.OK)
            {
                TimerInterval = sr.RefreshInterval;
            }
            }

        }
        #endregion


        private void miImpSymDefRef_Command()
        {
            LoadSyms(true);
        }

        #region Dialogs
        /// <summary>
        /// Keeps a single modeless select dialog. While SelDlgOpen is set, a repeat request only
        /// brings the existing dialog to the top; selDlg_Closed clears the flag.
        /// </summary>
        private void itemSelect_Command()
        {
            if (SelDlgOpen)
            {
                if (selDlg != null) selDlg.TopMost = true;
                return;
            }
            selDlg = new SelectDialog();
            selDlg.Accepted += selDlg_Accepted;
            selDlg.Closed += selDlg_Closed;
            selDlg.TopMost = true;
            SelDlgOpen = true;
            selDlg.Show();
        }

        private void itemGo_Command()
        {
            using (GoDialog gd = new GoDialog())
            {
            gd.TopMost = true;
            if (gd.ShowDialog() == DialogResult.OK)
            {
                // Scans rows downward from the last index of dimension 1 and stops at the first
                // row with a column-0 element. With an upper bound of 199 and row 42 as the last
                // used row, it scrolls to (0,42). The loop stops at row 0 even if that row is
                // empty.
                if (gd.GoEnd) //last line
                {
                    try
                    {
                        int i = ActiveLadder.Elements.GetUpperBound(1);//(1 stands for index of data line)
                        for (; i > 0; i--)
                        {
                            if (ActiveLadder.Elements[0, i] != null)
                                break;
                        }
                        ActiveLadder.AutoScrollPosition = new System.Drawing.Point(0, i);
                    }
                    catch
                    { }
                }
                else
                {
                    int line = 0;
                    try
                    {
                        // Non-numeric text ends the command without scrolling.
                        line = Convert.ToInt32(gd.Line);
                    }
                    catch
                    {
                        return;
                    }
                    // Rows past the upper bound are ignored. Negative numbers are not rejected
                    // here.
                    if (line <= ActiveLadder.Elements.GetUpperBound(1))//(1 stands for index of data line)
                        ActiveLadder.AutoScrollPosition = new System.Drawing.Point(0, line);
                }
            }
            }
        }
        #endregion

        /// <summary>
        /// Every symbol-table command in this block is skipped while EditDisabled is set and is
        /// followed by theUndoEngine.Reset, so none of them can be undone and earlier actions are
        /// discarded.
        /// </summary>
        public void miLoadNC_Command()
        {
            if (!EditDisabled)
            {
                fSymbolicView.LoadNCSymbols();
                theUndoEngine.Reset();
            }
        }
        #endregion
        
        public void menuItemDelNC_Command(string MainText)
        {
            // The && short-circuits, so no confirmation is asked while editing is disabled.
            if (!EditDisabled && AreYouSure(MainText))
            {
                fSymbolicView.DeleteAllNCSymbols();
                theUndoEngine.Reset();
            }
        }

        public void menuDelImported_Command(string MainText)
        {
            if (!EditDisabled && AreYouSure(MainText))
            {
                fSymbolicView.DeleteAllImportedSymbols();
                theUndoEngine.Reset();
            }
        }
        /// <summary>
        /// Flips the menu check and pushes the new state to the CodeDialog of every ladder, not
        /// just the active one.
        /// </summary>
        private void miCodeBox_Command()
        {
            if (miCodeBox.Checked)
            {
                miCodeBox.Checked = false;
            }
            else
            {
                miCodeBox.Checked = true;
            }

            foreach (LadderDiagramCtrl ldc in LadderControls)
            {
                ldc.CodeDialog = miCodeBox.Checked;
            }
        }
        #endregion

        void itNavBck_Command()
        {
            ActiveLadder.Backward();
        }
        void itNavFor_Command()
        {
            ActiveLadder.Forward();
        }


        void miExportLadder_Click(object sender, EventArgs e)
        {
            SaveImpl(true, true);
        }

        void miImportLadder_Click(object sender, EventArgs e)
        {
            miImportLadder_Command();
        }

        void miExportLadder_Command()
        {
            SaveImpl(true, true);
        }

        /// <summary>
        /// The open dialog has no filter set. On success PlcFileName is updated; on failure error
        /// (26) is shown. All ladders are refreshed afterwards, even when the dialog was cancelled.
        /// </summary>
        void miImportLadder_Command()
        {
            using (FileDialogOpenNew dlg = new FileDialogOpenNew(this))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    if (LoadPlc(dlg.FileName, true))
                    {
                        PlcFileName = dlg.FileName;
                    }
                    else
                    {
                        VELRETORMessageBox.Show(this, "(26) " + PLC_Language.Err26);
                    }
                }
            }
            foreach (LadderDiagramCtrl l in LadderControls)
            {
                l.Refresh();
            }
        }

        void SetResetConv_Click(object sender, EventArgs e)
        {
            SetResetConv_Command();
        }

        public void SetResetConv_Command()
        {
            // Does nothing when no element has the yellow focus.
            if (ActiveLadder.YellowFocused == null) return;
            int x, y;
            Undo.DataBasedAction<Undo.ReadOnlyInfo<int, int>> newAction;
            x = ActiveLadder.YellowFocused.myIndex.X;
            y = ActiveLadder.YellowFocused.myIndex.Y;

            // The focused element's row is passed as the action's third argument.
            newAction = new Undo.DataBasedAction<Undo.ReadOnlyInfo<int, int>>(
                new Undo.ReadOnlyInfo<int, int>(x, y),
                "Set <--> Reset",
                y);
            // The same handler runs for both do and undo, so undoing applies the conversion once
            // more to the same cell.
            newAction.DataBasedEvent += ActiveLadder.DoSetResetConversion;
            newAction.DataBasedUndoEvent += ActiveLadder.DoSetResetConversion;

            theUndoEngine.DoAction(newAction);
        }
        
        void miCompare_Click(object sender, EventArgs e)
        {
            miCompare_Command();
        }

        void miCompare_Command()
        {
            // Compares against the file named by PlcFileName plus fPlcFileExt and shows the result
            // modally.
            LadderComp ldc = new LadderComp(PlcFileName + fPlcFileExt,PCVersion);
            ldc.ShowDialog();
        }


        void selectionModeIcon1_Click(object sender, EventArgs e)
        {

        }

        void miEditCut_Click(object sender, EventArgs e)
        {
            miEditCut_Command();
        }

        /// <summary>
        /// The copy must come first, because the delete removes the elements that would be copied;
        /// true is passed as the all flag.
        /// </summary>
        void miEditCut_Command()
        {
            CopyButton_Command();
            bool all = true;
            DelButton_Command(all);
        }

        void miSaveAs_Click(object sender, EventArgs e)
        {
            SaveAsButton_Command();
        }
        /// <summary>
        /// Static; OnKeyDown sets it and OnKeyUp clears it, and while it is set OnMouseMove does no
        /// drag scrolling.
        /// </summary>
        public static bool SHIFTKey = false;

        #region New_Compile
        private void EventNewCompileFire()
        {
            // Raised with a fresh EventArgs, and only when there are subscribers.
            if (_rNewCompile != null)
            {
                _rNewCompile(new EventArgs());
            }
        }
        #endregion

        /// <summary>
        /// While the left button is held after a press inside the ladder, each move outside the
        /// ladder scrolls one step toward that side, up to the scroll bar limits. To the left and
        /// above there is no distance limit, but to the right and below only a 30-pixel band
        /// counts. With the ladder at X=100 and width 400, X=520 scrolls right and X=540 does not.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && bMouseDown && !SHIFTKey)
            {
                if (e.X < ActiveLadderLocation.X)
                {
                    System.Drawing.Point p = ActiveLadder.AutoScrollPosition;
                    if (p.X > ActiveLadder.HorizontalScrollBarMinValue)
                        ActiveLadder.AutoScrollPosition = new System.Drawing.Point(ActiveLadder.AutoScrollPosition.X - 1, ActiveLadder.AutoScrollPosition.Y);
                }
                if (e.X > ActiveLadderLocation.X + ActiveLadder.Width && e.X < ActiveLadderLocation.X + ActiveLadder.Width + 30)
                {
                    System.Drawing.Point p = ActiveLadder.AutoScrollPosition;
                    if (p.X < ActiveLadder.HorizontalScrollBarMaxValue)
                        ActiveLadder.AutoScrollPosition = new System.Drawing.Point(ActiveLadder.AutoScrollPosition.X + 1, ActiveLadder.AutoScrollPosition.Y);
                }
                if (e.Y < ActiveLadderLocation.Y)
                {
                    System.Drawing.Point p = ActiveLadder.AutoScrollPosition;
                    if (p.Y > ActiveLadder.VerticalScrollBarMinValue)
                        ActiveLadder.AutoScrollPosition = new System.Drawing.Point(ActiveLadder.AutoScrollPosition.X, ActiveLadder.AutoScrollPosition.Y - 1);
                }
                if (e.Y > ActiveLadderLocation.Y + ActiveLadder.Height && e.Y < ActiveLadderLocation.Y + ActiveLadder.Height + 30)
                {
                    System.Drawing.Point p = ActiveLadder.AutoScrollPosition;
                    if (p.Y < ActiveLadder.VerticalScrollBarMaxValue)
                        ActiveLadder.AutoScrollPosition = new System.Drawing.Point(ActiveLadder.AutoScrollPosition.X, ActiveLadder.AutoScrollPosition.Y + 1);
                }
            }

            // Only the non-PC build calls the base handler; the PC build instead shows the cursor
            // of the element chosen for insertion, unless selection mode is on.
            if (!PCVersion)
            {
                base.OnMouseMove(e);
                return;
            }

            if (ActiveLadder.SelectedForInsert != null && !ActiveLadder.SelectionMode)
            {
                SetCursor(ActiveLadder.SelectedForInsert.Cursor_type);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Ends drag scrolling for OnMouseMove.
            bMouseDown = false;
            base.OnMouseUp(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Hides every visible isf belonging to a GroupIcon in panel1 on any click on the form.
            foreach (Control c in panel1.Controls) if (c is GroupIcon)
                    if (((GroupIcon)c).isf != null && ((GroupIcon)c).isf.Visible)
                        ((GroupIcon)c).isf.Visible = false;
            // A click outside the ladder returns the tool palette to selection mode. The top test
            // uses 0, not the ladder's Y position.
            if (e.X < ActiveLadderLocation.X || e.X > ActiveLadderLocation.X + ActiveLadder.Width
                || e.Y < 0 || e.Y > ActiveLadderLocation.Y + ActiveLadder.Height)
            {
                panel1.SelectGroupIcon(selectionModeIcon1);
            }
            // Dragging starts only inside the ladder, minus a 20-pixel strip along its right and
            // bottom edges. With the ladder at X=100 and width 400, a press at X=490 does not
            // start a drag.
            if (e.X > ActiveLadderLocation.X && e.X < ActiveLadderLocation.X + ActiveLadder.Width - 20
                && e.Y > ActiveLadderLocation.Y && e.Y < ActiveLadderLocation.Y + ActiveLadder.Height - 20)
            {
                bMouseDown = true;
            }
            else { bMouseDown = false; }
            base.OnMouseDown(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!EditDisabled)
            {
                // Ctrl+N, Ctrl+O and Ctrl+S are ignored when Alt is also held or editing is
                // disabled.
                if (e.Control && !e.Alt && e.KeyCode == Keys.N) newButton_Command();
                if (e.Control && !e.Alt && e.KeyCode == Keys.O) OpenButton_Command();
                if (e.Control && !e.Alt && e.KeyCode == Keys.S) SaveButton_Command();
                if ((e.KeyCode == Keys.F7) && PCVersion)
                {
                    // The result is ORed in, so once ReCompile is true a later false result does
                    // not clear it.
                    ReCompile |= TintButton_Command();
                }
            }
            if (e.KeyCode == Keys.ShiftKey)
            {
                SHIFTKey = true;
                // Records the focused cell as the anchor for a shift-extended selection.
                if (ActiveLadder.YellowFocused != null) ActiveLadder.DownLocation = ActiveLadder.YellowFocused.myIndex;
            }
            if (e.KeyCode == Keys.Escape)
            {
                // Escape returns to selection mode, and in the PC build it also restores the
                // default cursor.
                panel1.SelectGroupIcon(selectionModeIcon1);
                if (PCVersion) System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ShiftKey)
            {
                SHIFTKey = false;
            }
            base.OnKeyUp(e);
        }

        /// <summary>
        /// Searches depth-first and returns true as soon as the control or any nested child has
        /// focus.
        /// </summary>
        private bool CheckFocused(Control LDC)
        {
            if (LDC.Focused) return true;
            foreach (Control ctrl in LDC.Controls)
            {
                if (CheckFocused(ctrl) == true) return true;
            }
            return false;
        }

        void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < LadderControls.Count; i++)
            {
                // Integer arithmetic: index 0 gives 7, 1 gives 15, 3 gives 30 and 9 gives 75.
                // SetScaleFactor runs before Refresh so that the redraw uses the new size.
                LadderControls[i].bmpSize = 75 * (comboBox1.SelectedIndex + 1) / 10;
                LadderControls[i].SetScaleFactor();
                LadderControls[i].Refresh();
            }
        }

        private static bool fSaveRegistry = true;
        /// <summary>
        /// Static, with 13 slots.
        /// </summary>
        public static IntPtr[] Custom_cursors = new IntPtr[13];

        #region Miscellaneous controls

        void KeyboardPage_Click(object sender, EventArgs e)
        {
            
        }

        void MiGreenEn_Command()
        {

        }

        void MiGreenEn_Click(object sender, EventArgs e)
        {
            // The brushes and pen are static on LadderElement, so the colour change affects
            // drawing in every ladder, though only ActiveLadder is redrawn here.
            MiGreenEn.Checked = !MiGreenEn.Checked;
            if (!MiGreenEn.Checked)
            {
                // Turning highlighting off paints red as black, hides green and clears the stored
                // edge values.
                Elements.LadderElement.RedBrush.Color = Color.Black;
                Elements.LadderElement.GreenBrush.Color = Color.Transparent;
                Elements.LadderElement.GreenPen.Color = Color.Transparent;
                ActiveLadder.Invalidate();
                ActiveLadder.Refresh();
                ActiveLadder.ClearEdgeValues();
            }
            else
            {
                // Turning it back on restores only the green colours; RedBrush keeps the black set
                // above.
                Elements.LadderElement.GreenBrush.Color = Color.FromArgb(64, 255, 64);
                Elements.LadderElement.GreenPen.Color = Color.FromArgb(64, 255, 64);
                ActiveLadder.Invalidate();
                ActiveLadder.Refresh();
            }

        }
        #endregion

        void miversion_Command()
        {
        }
        protected virtual void ShowVersionInfo(string VerLang)
        {
        }
        /// <summary>
        /// The base form enables the version and help items, and derived forms may override this.
        /// </summary>
        protected virtual void MenuItemEnabled()
        {
            miversion.Enabled = true;
            mihelp.Enabled = true;
        }
        void miversion_Click(object sender, EventArgs e)
        {
            // Passes the menu item's own text to ShowVersionInfo, which is empty in this class.
            ShowVersionInfo(miversion.Text);
        }
        /// <summary>
        /// Virtual hooks that are empty here; the click handlers below only forward to them.
        /// </summary>
        public virtual void miImport_xls_Command()
        {
        }
        public virtual void miExport_xls_Command()
        {
        }
        void miImport_xls_Click(object sender, EventArgs e)
        {
            miImport_xls_Command();
        }
        void miExport_xls_Click(object sender, EventArgs e)
        {
            miExport_xls_Command();
        }
        public virtual void miSymbolsCopy_Command()
        {
        }
        public virtual void miSymbolsPaste_Command()
        {
        }
    }
}
