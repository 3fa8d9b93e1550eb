/*
 * Partial class holding the lifetime of the PLC ladder editor form: its constructors, handle
 * creation and closing, file-name handling, registry persistence, keyboard shortcuts, mouse-wheel
 * routing and custom cursor loading. A file passed to the constructor is loaded right away if the
 * window handle already exists, otherwise later in OnHandleCreated; the bLoadPlcFirst flag keeps
 * it from being loaded twice. PlcFileName splits a path into directory and base name, and PlcLoad
 * reads the file and starts it. On close the user is asked to save, and the scale choice and
 * recent-file list are written to the registry when SaveRegistry is set. PlcNameFromRegistry and
 * PlcNameToRegistry read and write the last path and file name under the same "PLCEditor" key.
 */
using NCTlib;
using AlnoTo.PLC;
using RaldeRex;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Drawing.Design;
using Microsoft.Win32;
using MelbeDor.PlcInterpreter;
using PlcSymb;
using System.Reflection.Emit;
using CalraDor;

namespace MelbeDor
{
	public partial class PlcForm : TouchForm
	{
		#region Local Variables
        #region   Velretor
        #endregion

        #region    Grafcet
        /// <summary>
        /// Screen positions used by SetMouseWheelValue to hit-test the wheel position against the
        /// ladder and the bottom tab control; they start at the origin and must be set from outside
        /// for the hit tests to match.
        /// </summary>
        public Point ActiveLadderLocation = new Point(0, 0);
        public Point BottomTabPageLocation = new Point(0, 0);
        public Point TopTabPageLocation = new Point(0, 0);
        public bool MouseEventsEnable = true;

        /// <summary>
        /// Base file name without extension, stored with a leading directory separator so that
        /// fPlcDirName + fPlcFileName forms a full path.
        /// </summary>
        private string fPlcFileName = "";
        private string fPlcFileExt = "";
        private string fPlcDirName = "";
        /// <summary>
        /// Directory used by the PlcFileName setter when the given name has no directory part.
        /// </summary>
        private string fPlcDirNameDefault = "";

        /// <summary>
        /// File name kept from the constructor so OnHandleCreated can load it if the handle did not
        /// exist yet.
        /// </summary>
        private string strLoadFileName = "";

        protected List<LadderDiagramCtrl> LadderControls = new List<LadderDiagramCtrl>();
        private List<string> errorList = new List<string>();
        private bool GoodCompile = true;
        #endregion

        #region Undo/
        public Undo.UndoEngine theUndoEngine = new Undo.UndoEngine();
        #endregion

        #region Find
        public List<string> findHistory = new List<string>();
        public string findWhat = "";
        public bool matchWhole = true;
        public bool splitBox = true;
        public bool matchCase = true;
        public bool searchInComments = true;
        public string ReplaceWidth = "";
        #endregion

        private bool EnableReviewAfterSelect = true;
        #endregion

		#region  Functions
        private string WorkPath = "";

        /// <summary>
        /// Opens the editor on a file. Loading happens here only when bCreate is already set;
        /// otherwise OnHandleCreated loads strLoadFileName, and bFirstRun being true is what lets
        /// that happen there.
        /// </summary>
        public PlcForm(string iFileName)
        {
            this.ChannelIndex = -1;
            PlcFormInit(true);
            SetMultiChannel = false;
            base.MultiChannel = false;
            AutoDrawCaption = false;
            miversion.Enabled = false;
            mihelp.Enabled = false;
            strLoadFileName = iFileName;
            bFirstRun = true;
            if (bCreate)
            {
                myStatusBar.Text = PLC_Language.State_OpenPLCFile + "...";
                myStatusBar.Refresh();
                WaitCursorOn();
                if (LoadPlc(iFileName))
                {
                    // PlcFileName is only changed on a successful load, so after a failure the
                    // status text below still shows the previous name.
                    PlcFileName = iFileName;
                }
                else VELRETORMessageBox.Show(this, "(06) " + PLC_Language.Err06);

                RefreshLadderDiagramCtrls();

                myStatusBar.Text = PLC_Language.State_ReadyOpen + ": " + PlcFileName;
                myStatusBar.Refresh();
                // Marks the load as done so OnHandleCreated does not repeat it.
                bLoadPlcFirst = true;
            }
            // Keeps the symbol list in step with the cell that gets the yellow focus in the
            // ladder.
            yellowDelegate = new SelectionControl.EventYellowFocusedChangedDelegate(ldc_EventYellowFocusedChanged);
            ActiveLadder.EventYellowFocusedChanged += yellowDelegate;
            // The shown and hidden events add and remove this form's handle in the shared
            // PLCStates list.
            base.HideEventTick += new VELRETORForm.HideEvent(FSymIOTest_HideEventTick);
            base.EventFirstActivated += new VELRETORForm.EventFirstActivatedDelegate(FSymIOTest_EventFirstActivated);
            SymbolsPage.DoubleClick += new EventHandler(SymbolsPage_DoubleClick);
        }

        /// <summary>
        /// Builds an empty editor without loading a file and without the symbol-page double-click
        /// handler that the file constructor attaches.
        /// </summary>
        public PlcForm()
        {
            this.ChannelIndex = -1;
            PlcFormInit(false);
            SetMultiChannel = false;
            base.MultiChannel = false;
            AutoDrawCaption = false;
            miversion.Enabled = false;
            mihelp.Enabled = false;
            yellowDelegate = new SelectionControl.EventYellowFocusedChangedDelegate(ldc_EventYellowFocusedChanged);
            ActiveLadder.EventYellowFocusedChanged += yellowDelegate;
            base.HideEventTick += new VELRETORForm.HideEvent(FSymIOTest_HideEventTick);
            base.EventFirstActivated += new VELRETORForm.EventFirstActivatedDelegate(FSymIOTest_EventFirstActivated);
        }

        /// <summary>
        /// Same as the parameterless constructor, but sets PCVersion first so that PlcFormInit and
        /// OnLoad (which loads custom cursors) see the value.
        /// </summary>
        public PlcForm(bool iPCVersion)
        {
            PCVersion = iPCVersion;
            this.ChannelIndex = -1;
            PlcFormInit(false);
            SetMultiChannel = false;
            base.MultiChannel = false;
            AutoDrawCaption = false;
            miversion.Enabled = false;
            mihelp.Enabled = false;
            yellowDelegate = new SelectionControl.EventYellowFocusedChangedDelegate(ldc_EventYellowFocusedChanged);
            ActiveLadder.EventYellowFocusedChanged += yellowDelegate;
            base.HideEventTick += new VELRETORForm.HideEvent(FSymIOTest_HideEventTick);
            base.EventFirstActivated += new VELRETORForm.EventFirstActivatedDelegate(FSymIOTest_EventFirstActivated);
        }

        /// <summary>
        /// Opens the symbol editor for the focused row of the symbol list; nothing happens when no
        /// row has focus.
        /// </summary>
        private void SymbolsPage_DoubleClick(object sender, EventArgs e)
        {
            ListViewItem item = fSymbolicView.FocusedItem;
            if (item != null) ModSymb(item.Index);
        }

        /// <summary>
        /// Adds the handle only if missing, so repeated activation leaves a single entry in the
        /// list.
        /// </summary>
        private void FSymIOTest_EventFirstActivated(VELRETORFormBase sender)
        {
            if (!PLCStates.PlcMemFormList.Contains(this.Handle))
                PLCStates.PlcMemFormList.Add(this.Handle);
        }

        private void FSymIOTest_HideEventTick(object sender, EventArgs e)
        {
            if (PLCStates.PlcMemFormList.Contains(this.Handle))
                PLCStates.PlcMemFormList.Remove(this.Handle);
        }

        /// <summary>
        /// Selects the symbol-table row matching the ladder element at the focused cell. The
        /// element name is taken up to its first comma; in physical sort mode the row is looked up
        /// by physical name plus that part, in symbol sort mode by the symbol with a leading sign
        /// character removed. If both sort flags were set, the symbol lookup runs last and its
        /// index wins.
        /// </summary>
        private void ldc_EventYellowFocusedChanged(SelectionControlItem Item, EventArgs e)
        {
            if (Item != null)
            {
                try
                {
                    var element = ActiveLadder.Elements[Item.myIndex.X, Item.myIndex.Y];
                    if (element != null)
                    {
                        string elemName = element.ElemName;
                        if (elemName != null)
                        {
                            fSymbolicView.Focus();
                            int index = -1;
                            // Clears the old selection first so only the matching row stays
                            // selected.
                            foreach (int i in fSymbolicView.SelectedIndices)
                                fSymbolicView.Items[i].Selected = false;

                            if (fSymbolicView.SortByPhysical)
                            {
                                string physicalName = element.PhysicalName;
                                index = fSymbolicView.PlcSymbTable.IndexOfPhysList(physicalName + elemName.Split(',')[0]);
                            }
                            if (fSymbolicView.SortBySymbol)
                            {
                                string symbol = elemName.Split(',')[0];
                                if (PlcArg.IsSign(symbol[0])) symbol = symbol.Remove(0, 1);
                                index = fSymbolicView.PlcSymbTable.IndexOfSymbList(symbol);
                            }
                            // An index of -1 means no row was found and the list is left with
                            // nothing selected.
                            if (index >= 0)
                            {
                                fSymbolicView.Items[index].Focused = true;
                                fSymbolicView.Items[index].Selected = true;
                                fSymbolicView.EnsureVisible(index);
                            }
                        }
                    }
                }
                catch { }
                // Focus goes back to the ladder in every case, also after an exception, since the
                // symbol list took it above.
                ActiveLadder.Focus();
            }
        }

        public PlcProgram PlcProgram
        {
            get { return fPlcProgram; }
        }

        void summaryBox_TextChanged(object sender, EventArgs e)
        {
            // TextBoxBase.Modified is set by user typing and not by code assigning Text, so
            // loading a summary does not mark the diagram as changed.
            if(summaryBox.Modified)  ActiveLadder.Modified = true;
        }

        private void importScopeSymbols_Click(object sender, System.EventArgs e)
        {
            PlcProgram.importScopeSymbols_Click();
        }

        private void exportScopeSymbols_Click(object sender, System.EventArgs e)
        {
            PlcProgram.exportScopeSymbols_Click();
        }

        /// <summary>
        /// Custom cursors are only loaded in the PC version.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (PCVersion) Init_Cursors();
        }

        /// <summary>
        /// Loads 13 cursors from the resources named cur0 to cur12. Each resource is written as a
        /// .cur file next to the executing assembly, loaded with LoadCursorFromFile and deleted
        /// again, because that API loads from a file path. Any failure, such as a read-only folder,
        /// stops the loop and leaves the remaining slots unchanged.
        /// </summary>
        public void Init_Cursors()
        {
            try
            {
                Assembly myAssembly = Assembly.GetExecutingAssembly();
                string path = myAssembly.ManifestModule.FullyQualifiedName;
                int pos = path.LastIndexOf(Path.DirectorySeparatorChar);
                // Cuts the path at the last separator, leaving only the assembly's directory.
                path = path.Remove(pos, path.Length - pos);

                for (int i = 0; i < 13; i++)
                {
                    using (BinaryWriter bw = new BinaryWriter(File.Create(path + "\\cur" + i.ToString() + ".cur")))
                    {
                        Object o = ToolbarImages.ResourceManager.GetObject("cur" + i.ToString());
                        bw.Write((byte[])o);
                    }
                    Custom_cursors[i] = WinCEAPI.LoadCursorFromFile(path + "\\cur" + i.ToString() + ".cur");
                    File.Delete(path + "\\cur" + i.ToString() + ".cur");
                }
            }
            catch { }
        }

        /// <summary>
        /// Custom_cursors is static, so every editor window shares the same set. The call is
        /// skipped if the array is missing, the index is out of range, or slot 0 was never loaded;
        /// a zero first slot is taken to mean the cursors are not available.
        /// </summary>
        public static void SetCursor(byte Cur)
        {
            if ((Custom_cursors != null) && (Cur < Custom_cursors.Length) && (Custom_cursors[0] != IntPtr.Zero))
                WinCEAPI.APISetCursor(Custom_cursors[Cur]);
        }

        /// <summary>
        /// fSaveRegistry is read by the static PlcNameFromRegistry, so it is a static field and
        /// setting it here affects every instance.
        /// </summary>
        public bool SaveRegistry
        {
            get { return fSaveRegistry; }
            set
            {
                fSaveRegistry = value;
            }
        }


        /// <summary>
        /// Maps editor shortcuts to commands and returns true when the key was handled. Editing
        /// keys only work while EditDisabled is false; Ctrl+F (find) and Ctrl+G (go to) always
        /// work. Shift separates pairs: Ctrl+V pastes and Ctrl+Shift+V creates lines before
        /// pasting; Return inserts a line and Shift+Return deletes one; Delete clears the selection
        /// and Shift+Delete removes the selected lines. Insert adds a column whatever modifiers are
        /// held.
        /// </summary>
        public bool DiagramKeys(System.Windows.Forms.KeyEventArgs e)
        {
            if (!this.EditDisabled)
            {
                if (e.Control && !e.Alt && e.KeyCode == Keys.X)
                {
                    this.miEditCut_Command();
                    return true;
                }
                if (e.Control && !e.Alt && e.KeyCode == Keys.C)
                {
                    this.CopyButton_Command();
                    return true;
                }
                if (e.Control && !e.Alt && e.KeyCode == Keys.V && !e.Shift)
                {
                    this.PasteButton_Command();
                    return true;
                }
                if (e.Control && !e.Alt && e.KeyCode == Keys.V && e.Shift)
                {
                    this.miCreateLinesAndPaste_Command();
                    return true;
                }
                if (e.Control && !e.Alt && e.KeyCode == Keys.Z)
                {
                    this.UndoButton_Command();
                    return true;
                }
                if (e.Control && !e.Alt && e.KeyCode == Keys.Y)
                {
                    this.RedoButton_Command();
                    return true;
                }
                // Control is not checked here, so Ctrl+Return also inserts a line.
                if (!e.Shift && !e.Alt && e.KeyCode == Keys.Return)
                {
                    this.InsertNewLine(1, false);
                    return true;
                }
                if (e.Shift && !e.Alt && e.KeyCode == Keys.Return)
                {
                    this.delLineButton_Command();
                    return true;
                }
                if (!e.Control && !e.Alt && e.KeyCode == Keys.Delete && !e.Shift)
                {
                    bool deleteFlag = false;
                    this.ExecuteDelete(deleteFlag, false);
                    return true;
                }
                if (!e.Control && !e.Alt && e.KeyCode == Keys.Delete && e.Shift)
                {
                    this.miDeleteSelectedLines_Command();
                    return true;
                }
                if (e.KeyCode == Keys.Insert)
                {
                    this.miInsertColumn_Command();
                    return true;
                }
            }
            if (e.Control && !e.Alt && e.KeyCode == Keys.F)
            {
                this.FindButton_Command();
                return true;
            }
            if (e.Control && !e.Alt && e.KeyCode == Keys.G)
            {
                this.itemGo_Command();
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Empty hooks for derived forms that show a busy cursor while a file loads.
        /// </summary>
        protected virtual void WaitCursorOn() { }
        protected virtual void WaitCursorOff() { }
        /// <summary>
        /// Getter returns directory plus base name, without extension. Setter example:
        /// "C:\\work\\prog.plc" drops everything from the last dot to get "C:\\work\\prog", then
        /// splits at the last separator into fPlcDirName "C:\\work" and fPlcFileName "\\prog". A
        /// bare "prog" gives the default directory and "\\prog"; an empty string gives an empty
        /// file name.
        /// </summary>
        public string PlcFileName
        {
            get { return fPlcDirName + fPlcFileName; }
            set
            {
                string h = value.Replace('\\', Path.DirectorySeparatorChar);  // the code joins with '\\'; under Mono the separator is '/'
                int i;
                for (i = h.Length - 1; i >= 0; i--) if (h[i] == '.') break;
                // i > 0 means a dot at position 0 is kept, so a name like ".plc" is not reduced to
                // an empty string.
                if (i > 0) //extension exist
                {
                    h = h.Substring(0, i);
                }

                for (i = h.Length - 1; i >= 0; i--)
                {
                    if (h[i] == Path.DirectorySeparatorChar) break;
                }
                if (i >= 0)  //path+file
                {
                    fPlcDirName = h.Substring(0, i);
                    fPlcFileName = h.Substring(i, h.Length - i);
                }
                else
                {
                    fPlcDirName = fPlcDirNameDefault;
                    fPlcFileName = Path.DirectorySeparatorChar + h;
                    if (h.Length == 0) fPlcFileName = "";
                }
                try
                {
                    // Turns a relative directory into an absolute one; if the path cannot be
                    // resolved the directory stays as it was.
                    if (fPlcDirName.Length > 0) fPlcDirName = new DirectoryInfo(fPlcDirName).FullName;
                }
                catch { }
                // The window title shows the full name, or a fixed caption when no file is set.
                if (fPlcFileName.Length > 0)
                    this.Text = "Plc: " + fPlcDirName + fPlcFileName;
                else
                    this.Text = "Vextor PLC Editor";
            }
        }
        public void SetEnableCallBack(PlcForm.EnableCallBack ienablecallback)
        {
            enablecallback = ienablecallback;
        }

        /// <summary>
        /// Loads a file and starts it on the PLC. The name goes through the PlcFileName setter
        /// first, so the extension is stripped and fPlcFileExt is appended again for loading.
        /// Returns true only if loading succeeds and StartPlc returns 1; in that case runDisplay is
        /// also called.
        /// </summary>
        public bool PlcLoad(string plcFileName)
        {
            bool stpOk = false;
            PlcFileName = plcFileName;
            if (LoadPlc(PlcFileName + fPlcFileExt))
            {   //plc file 
                if (AlnoTo.Direct.PLC.PLCStates.StartPlc(PlcFileName) == 1)
                {
                    // init display
                    runDisplay();
                    stpOk = true;
                }
            }
            return stpOk;
        }

        /// <summary>
        /// Routes a wheel event to the control under the mouse by comparing e.X and e.Y with the
        /// stored locations and the control sizes; the bounds are exclusive. The ladder moves by
        /// one unit per event and is clamped to its scroll-bar range. Example: Y at 10 and a
        /// negative Delta gives 11, which is then limited to VerticalScrollBarMaxValue.
        /// </summary>
        public void SetMouseWheelValue(MouseEventArgs e, int Clicks, int Delta)
        {
            if ((e.X > ActiveLadderLocation.X) && (e.X < ActiveLadderLocation.X + ActiveLadder.Width) 
                && (e.Y > ActiveLadderLocation.Y) && (e.Y < ActiveLadderLocation.Y + ActiveLadder.Height))
            {
                int val;
                Point p;
                p = ActiveLadder.AutoScrollPosition;
                val = p.Y;

                if (Delta < 0) val += 1; else val -= 1;
                if (val < ActiveLadder.VerticalScrollBarMinValue) val = ActiveLadder.VerticalScrollBarMinValue;
                if (val > ActiveLadder.VerticalScrollBarMaxValue) val = ActiveLadder.VerticalScrollBarMaxValue;
                ActiveLadder.AutoScrollPosition = new Point(ActiveLadder.AutoScrollPosition.X, val);
            }
            if ((e.X > BottomTabPageLocation.X) && (e.X < BottomTabPageLocation.X + rightBottomTabs.Width) &&
                (e.Y > BottomTabPageLocation.Y) && (e.Y < BottomTabPageLocation.Y + rightBottomTabs.Height))
            {
                // Tab 0 gets no wheel forwarding; tabs 1 to 4 each pass the wheel to their own
                // view.
                if (rightBottomTabs.SelectedIndex == 1) plcMessageView1.ScrollWheel(Clicks, Delta);
                if (rightBottomTabs.SelectedIndex == 2) plcButtons1.ScrollWheel(Clicks, Delta);
                if (rightBottomTabs.SelectedIndex == 3) mCodesView1.ScrollWheel(Clicks, Delta);
                if (rightBottomTabs.SelectedIndex == 4) velretorKeyboard1.ScrollWheel(Clicks, Delta);
            }
        }

        public override void MouseWheelEvent(System.Windows.Forms.MouseEventArgs e, int Clicks, int Delta)
        {
            SetMouseWheelValue(e, Clicks, Delta);
            base.MouseWheelEvent(e, Clicks, Delta);
        }

        /// <summary>
        /// Setting the dialogs to null means a second call does not dispose them again.
        /// </summary>
        public override void DisposeAll()
        {
            if (strFileArray != null) strFileArray.Clear();
            if (ActiveLadder != null) ActiveLadder.Dispose();
            if (openFileDialogPlc != null) openFileDialogPlc.Dispose();
            openFileDialogPlc = null;
            if (saveFileDialogPlc != null) saveFileDialogPlc.Dispose();
            saveFileDialogPlc = null;

            base.DisposeAll();
        }

        /// <summary>
        /// Clears bCreate so the file constructor knows the handle is gone.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            bCreate = false;
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Runs the delayed load for the file constructor: on the first handle creation, when the
        /// constructor did not already load, strLoadFileName is loaded and bLoadPlcFirst is set so
        /// later handle re-creation does not load it again.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            bCreate = true;

            if (bFirstRun && !bLoadPlcFirst) 
            {
                myStatusBar.Text = PLC_Language.State_OpenPLCFile + "..."; // Cargando el archivo PLC ...";
                myStatusBar.Refresh();
                WaitCursorOn();
                if (LoadPlc(strLoadFileName))
                {
                    PlcFileName = strLoadFileName;
                }
                else VELRETORMessageBox.Show(this, "(05) " + PLC_Language.Err05); // Error al cargar el fichero

                RefreshLadderDiagramCtrls();

                myStatusBar.Text = PLC_Language.State_Ready ;// Listo
                myStatusBar.Refresh();
                bLoadPlcFirst = true;
                return;
            }
        }

        /// <summary>
        /// If AskForSave returns false the close is cancelled and the base OnClosing is not called.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (!AskForSave())
            {
                e.Cancel = true;
                return;
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// When SaveRegistry is set, stores the scale combo index and up to ten recent files. Old
        /// values under MRUFileList are deleted first so entries from a longer list do not remain.
        /// Any registry error is ignored and the form still closes.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            try
            {
                if (fSaveRegistry)
                {
                    using (RegistryKey baseKey = Config.RkeyMain.CreateSubKey(Config.RegistryPathName))
                    {
                        using (baseKey.OpenSubKey(Config.RegistryPathName, true)) { }
                        using (RegistryKey editorKey = baseKey.CreateSubKey("PLCEditor"))
                        {
                            using (editorKey.OpenSubKey("PLCEditor", true)) { }
                            editorKey.SetValue("Scale", comboBox1.SelectedIndex);
                            using (RegistryKey key = editorKey.CreateSubKey("MRUFileList"))
                            {
                                using (key.OpenSubKey("MRUFileList", true)) { }
                                string[] valueNames = key.GetValueNames();
                                for (int i = 0; i < valueNames.Length; i++)
                                {
                                    key.DeleteValue(valueNames[i]);
                                }
                                for (int i = 0; i < strFileArray.Count; i++)
                                {
                                    // Stops after index 9, so the names run from File1 to File10.
                                    if (i > 9) break;
                                    key.SetValue("File" + (i + 1), (object)strFileArray[i]);
                                }
                            }
                        }
                    }
                }
            }
            catch { }

            base.OnClosed(e);
        }

        /// <summary>
        /// Reads the last saved path and file name; both out values come back empty when saving is
        /// off or on any exception. If the main key is not the current user's hive and its Path is
        /// empty, the same values are read from HKEY_CURRENT_USER instead.
        /// </summary>
        static public void PlcNameFromRegistry(out string Path,out string FileName)
        {
            try
            {
                if (fSaveRegistry)
                {
                    // Lets Config choose the main registry key before it is compared with
                    // CurrentUser below.
                    Config.SetFullPathName(!PCVersion);
                    if (Config.RkeyMain != Microsoft.Win32.Registry.CurrentUser)
                    {
                        using (RegistryKey baseKey = Config.RkeyMain.CreateSubKey(Config.RegistryPathName))
                        {
                            using (baseKey.OpenSubKey(Config.RegistryPathName, true)) { }
                            using (RegistryKey editorKey = baseKey.CreateSubKey("PLCEditor"))
                            {
                                using (editorKey.OpenSubKey("PLCEditor", true)) { }
                                Path = editorKey.GetValue("Path", "").ToString();
                                FileName = editorKey.GetValue("FileName", "").ToString();
                            }
                        }
                        // The FileName from the main key is replaced as well, even if it was not
                        // empty.
                        if (Path == "")
                        {
                            using (RegistryKey baseKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Config.RegistryPathName))
                            {
                                using (baseKey.OpenSubKey(Config.RegistryPathName, true)) { }
                                using (RegistryKey editorKey = baseKey.CreateSubKey("PLCEditor"))
                                {
                                    using (editorKey.OpenSubKey("PLCEditor", true)) { }
                                    Path = editorKey.GetValue("Path", "").ToString();
                                    FileName = editorKey.GetValue("FileName", "").ToString();
                                }
                            }
                        }
                    }
                    else
                    {
                        using (RegistryKey baseKey = Config.RkeyMain.CreateSubKey(Config.RegistryPathName))
                        {
                            using (baseKey.OpenSubKey(Config.RegistryPathName, true)) { }
                            using (RegistryKey editorKey = baseKey.CreateSubKey("PLCEditor"))
                            {
                                using (editorKey.OpenSubKey("PLCEditor", true)) { }
                                Path = editorKey.GetValue("Path", "").ToString();
                                FileName = editorKey.GetValue("FileName", "").ToString();
                            }
                        }
                    }
                }
                else { Path = ""; FileName = ""; }

            }
            catch {
                Path = ""; FileName = ""; 
            }
        }
        /// <summary>
        /// Writes the values that PlcNameFromRegistry reads back, only when SaveRegistry is set;
        /// errors are ignored.
        /// </summary>
        void PlcNameToRegistry(string Path, string FileName)
        {
            try
            {
                if (fSaveRegistry)
                {
                    using (RegistryKey baseKey = Config.RkeyMain.CreateSubKey(Config.RegistryPathName))
                    using (baseKey.OpenSubKey(Config.RegistryPathName, true))
                    using (RegistryKey key = baseKey.CreateSubKey("PLCEditor"))
                    using (key.OpenSubKey("PLCEditor", true))
                    {
                        key.SetValue("Path", Path);
                        key.SetValue("FileName", FileName);
                    }
                }
            }
            catch { }
        }
		#endregion // Functions

        /// <summary>
        /// Wraps EditDisabled as a method.
        /// </summary>
        private bool getEditDisable()
        {
            return EditDisabled;
        }
	}
}
