/*
 * Fills a directory window's list view with the contents of one folder, or with the logical drives
 * when the folder is the single backslash root. The caller builds the class with the parent window
 * and a folder, then runs DoWork, which clears the list, calls FillListView and finally sends the
 * file and folder counts and the row to select back to the parent. FillListView reads the
 * subfolders and files, sorts them with the parent's sort settings and adds rows, invoking the
 * parent's RefreshItemControl after each batch so the view updates as it fills. The fill checks
 * the WorkBreak flag between nearly every step, so it can be stopped early, and WorkRun reports
 * whether DoWork is in progress.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using NCTlib;

namespace CalraDor {
    public class FillListViewClass {
        private const char BACKSLASH = '\\';

        private DirectoryWnd fParent;
        private MultiListView theListView;
        /// <summary>
        /// Row to select when the fill ends. It is set when an entry matches strPrevDir or
        /// strTempFile and is clamped to the last row at the end.
        /// </summary>
        private int index;
        private int numberFile;
        private int numberDir;
        /// <summary>
        /// True when drives are listed instead of a folder. It is set for the root, or later when a
        /// missing folder has no parent.
        /// </summary>
        private bool bMain;
        /// <summary>
        /// Stop flag. WorkBreak sets it from outside, and the fill sets it itself when the parent
        /// form is found disposed.
        /// </summary>
        private bool fBreak;
        private bool fRun = false;
        /// <summary>
        /// Folder being listed, normalized to end in a backslash. It can move upward when the
        /// requested folder is missing, and fFolderBase keeps the requested value so DoWork can
        /// detect the change.
        /// </summary>
        private string fFolder = "";
        private string fFolderBase = "";
        private string strPrevDir = "";
        private string strTempFile = "";
        /// <summary>
        /// Refresh batch size, taken from the number of lines the item area can show.
        /// </summary>
        private int nrVisItem = 8;

        public bool WorkBreak {
            set {
                fBreak = value;
            }
        }
        public bool WorkRun {
            get {
                return fRun;
            }
        }

        /// <summary>
        /// Throws when parent is null. Values that contain a colon get a trailing backslash,
        /// because FillListView compares them by exact string equality against the drive strings.
        /// </summary>
        public FillListViewClass(DirectoryWnd parent, string Folder) {
            fFolder = Folder;
            fFolderBase = fFolder;
            fParent = parent;
            if (fFolder == "\\") {
                bMain = true;
            } else {
                bMain = false;
            }
            if (fParent == null) {
                throw new Exception();
            }
            strPrevDir = fParent.TextPrevDir;
            if (strPrevDir != "" && strPrevDir.IndexOf(":") != -1) {
                if (strPrevDir[strPrevDir.Length - 1] != BACKSLASH) {
                    strPrevDir += (char)BACKSLASH;
                }
            }
            strTempFile = fParent.TextTempFile;
            theListView = fParent.TheListView;
            nrVisItem = fParent.TheListView.theItemArea.GetLineMax();
            // Kept at 3 or more so that small views still refresh in batches rather than on nearly
            // every row.
            if (nrVisItem < 3) {
                nrVisItem = 3;
            }
        }

        /// <summary>
        /// Takes no arguments and returns nothing. It works through fields: it reads fFolder and
        /// bMain, writes the counts and index, and may rewrite fFolder and bMain when the folder
        /// cannot be read.
        /// </summary>
        private void FillListView() {
            if (fBreak) { return; }
            if (fParent == null || fParent.DisposedForm) {
                return;
            }
            DirectoryInfo di = new DirectoryInfo(fFolder);
            // A relative or unnormalized path becomes the full path with a trailing separator. The
            // root stays as a single backslash.
            if (!bMain) {
                fFolder = di.FullName;
                if (fFolder.Length > 0) {
                    if (fFolder[fFolder.Length - 1] != BACKSLASH && fFolder[fFolder.Length - 1] != Path.DirectorySeparatorChar) {
                        fFolder += (char)BACKSLASH;
                    }
                }
            }
            if (fBreak) { return; }
            numberFile = 0;
            numberDir = 0;
            // Marked successful before listing and reset to false below if reading the folder
            // fails.
            fParent.NetPasswordNoError = true;
            DirectoryInfo[] dirs;
            FileInfo[] files;
            try {
                dirs = di.GetDirectories();
                files = di.GetFiles();
            } catch (Exception e) {
                // When the folder no longer exists, the method moves to its parent, adds a
                // backslash and calls itself again, so a missing path walks upward until a
                // readable level is found. If the parent string equals the old one, the root is
                // used. A folder with no parent switches to the drive list. A thread abort simply
                // returns.
                if (e.GetType() != typeof(ThreadAbortException)) {
                    if (!di.Exists) {
                        if (di.Parent != null) {
                            string strOld = fFolder;
                            fFolder = di.Parent.FullName;
                            if (fFolder.Length > 0) {
                                if (fFolder[fFolder.Length - 1] != BACKSLASH) {
                                    fFolder += (char)BACKSLASH;
                                }
                            }
                            if (strOld == fFolder) {
                                fFolder = "" + (char)BACKSLASH;
                            }
                            // The recursive call resets numberFile and numberDir itself and does
                            // the whole fill, so this call must return at once.
                            FillListView();
                            return;
                        } else {
                            fFolder = "" + (char)BACKSLASH;
                            bMain = true;
                        }
                    }
                    fParent.NetPasswordNoError = false;
                    // Folder exists but could not be read: both arrays stay null, so only the up
                    // entry or the drives are shown.
                    dirs = null;
                    files = null;
                } else {
                    return;
                }
            }
            // Running total used for NumberMax. It is first set to the folder count and then
            // raised to folders plus files once the files are sorted.
            int nrS = 0;
            try {
                if (fBreak) { return; }
                nrS = 0;
                if (dirs != null) {
                    if (!fBreak) {
                        nrS = nrS + dirs.Length;
                        Array.Sort(dirs, new DirectoryComparer(
                                        fParent.SortBy,
                                        fParent.Increase));
                    }
                }
                if (fBreak) { return; }
                if (!fBreak && fParent != null && !fParent.DisposedForm) {
                    fParent.TheListView.theHeaderBar.NumberMax = nrS;
                }
                if (files != null) {
                    if (!fBreak) {
                        nrS = nrS + files.Length;
                        Array.Sort(files, new FileComparer(
                                        fParent.SortBy,
                                        fParent.Increase));
                    }
                }
                if (!fBreak && fParent != null && !fParent.DisposedForm) {
                    fParent.TheListView.theHeaderBar.NumberMax = nrS;
                }
            } catch {
                return;
            }

            if (fBreak) { return; }

            if (fParent == null || fParent.DisposedForm) {
                return;
            }

            MultiListViewItem lvi = null;
            bool bShow = true;
            int z = 0;
            if (bMain) {
                List<string> logicalDrives = new List<string>();
                // The folder rows below are added only when GetLogicalDriveStrings returns false.
                bShow = !WinCEAPI.GetLogicalDriveStrings(ref logicalDrives);
                foreach (string txt in logicalDrives) {
                    if (fBreak) { return; }
                    uint sectorsPerCluster = 0;
                    uint bytesPerSector = 0;
                    StringBuilder volumeNameBuffer = new StringBuilder(256);
                    uint volumeSerialNumber = 0;
                    StringBuilder systemNameBuffer = new StringBuilder(256);
                    WinCEAPI.GetVolumeInformations(txt,
                        volumeNameBuffer, volumeNameBuffer.Capacity,
                        ref sectorsPerCluster,
                        ref bytesPerSector,
                        ref volumeSerialNumber,
                        systemNameBuffer,
                        systemNameBuffer.Capacity
                        );
                    // Each drive row shows the name in brackets, the file system name, "<DIR>",
                    // the drive type and the sectors per cluster.
                    lvi = new MultiListViewItem("[" + txt + "]", theListView);
                    lvi.SubItems.Add(systemNameBuffer.ToString());
                    string strType = "";
                    WinCEAPI.GetLogicalDriveType(ref strType, txt);
                    lvi.SubItems.Add("<DIR>");
                    lvi.SubItems.Add(strType);
                    lvi.SubItems.Add(sectorsPerCluster.ToString());
                    if (fBreak) { return; }
                    theListView.Items.Add(lvi);
                    if (strPrevDir != "" && txt == strPrevDir) {
                        index = theListView.Items.IndexOf(lvi);
                    }
                    z++;
                    // After every nrVisItem rows the parent refresh is invoked with −z−1. For
                    // example, with 8 visible lines it is called with −9 after row 8 and −17 after
                    // row 16. DoWork's final call passes the selected index instead.
                    if (z % nrVisItem == 0) {
                        if (!fBreak && fParent != null && !fParent.DisposedForm) {
                            fParent.Invoke(fParent.RefreshItemControl, new object[] { -z - 1 });
                        }
                    }
                }
            }
            if (bShow) {
                // An up entry heads the list unless the folder equals the parent's root string.
                if (fFolder != fParent.TextBackslash) {
                    if (!fBreak) {
                        theListView.Items.Add(new MultiListViewItem(fParent.TextFolderStr, theListView));
                    }
                }
                if (fBreak) { return; }
                bool add = false;
                if (dirs != null) {
                    foreach (DirectoryInfo di1 in dirs) {
                        add = false;
                        // A folder whose name equals TextRecycle is skipped. It is not counted and
                        // does not advance the batch counter.
                        if (di1.Name != fParent.TextRecycle) {
                            try {
                                if (fBreak) { return; }
                                lvi = new MultiListViewItem("[" + di1.Name + "]", theListView);
                                add = true;
                                lvi.SubItems.Add(" ");
                                lvi.SubItems.Add(fParent.GetDirString);
                                // Folders with the Temporary attribute show NETWORK or USB-DISC in
                                // place of a date. The exact path "\\Network" selects NETWORK.
                                if ((di1.Attributes & FileAttributes.Temporary)
                                    == FileAttributes.Temporary) {
                                    if (di1.FullName == "\\Network") {
                                        lvi.SubItems.Add("NETWORK");
                                    } else {
                                        lvi.SubItems.Add("USB-DISC");
                                    }
                                } else {
                                    lvi.SubItems.Add(di1.LastWriteTime.ToString(
                                                    Language.GetDateTimeFormat));
                                }
                                string strAttr = "";
                                if (fParent != null && !fParent.DisposedForm) {
                                    fParent.CreateAttrStr(di1.Attributes, ref strAttr);
                                } else {
                                    fBreak = true;
                                }
                                lvi.SubItems.Add(strAttr);
                            } catch (Exception ex) {
                                string strErr = ex.Message;
                                if (lvi != null) {
                                    if (lvi.SubItems.Count < 4) {
                                        for (int s = lvi.SubItems.Count; s < 4; s++) {
                                            lvi.SubItems.Add("");
                                        }
                                    }
                                }
                            }
                            if (fBreak) { return; }
                            if (add == true) {
                                theListView.Items.Add(lvi);
                            }
                            // Counted whenever the row is reached, even when add stayed false.
                            numberDir = numberDir + 1;
                            if (strPrevDir != "" && di1.Name == strPrevDir) {
                                index = theListView.Items.IndexOf(lvi);
                            }
                            z++;
                            if (z % nrVisItem == 0) {
                                if (!fBreak && fParent != null && !fParent.DisposedForm) {
                                    fParent.Invoke(fParent.RefreshItemControl, new object[] { -z - 1 });
                                }
                            }
                        }
                    }
                }
                if (files != null) {
                    foreach (FileInfo fi1 in files) {
                        add = false;
                        try {
                            if (fBreak) { return; }
                            // File rows show the name without extension, the extension, the size
                            // with group separators in Config.DirNumberFormat, the modification
                            // time and the attribute string.
                            lvi = new MultiListViewItem(Path.GetFileNameWithoutExtension(fi1.FullName), theListView);
                            add = true;
                            lvi.SubItems.Add(fi1.Extension);
                            lvi.SubItems.Add(fi1.Length.ToString("N0", Config.DirNumberFormat));
                            lvi.SubItems.Add(fi1.LastWriteTime.ToString(Language.GetDateTimeFormat));
                            string strAttr = "";
                            if (fParent != null && !fParent.DisposedForm) {
                                fParent.CreateAttrStr(fi1.Attributes, ref strAttr);
                            } else {
                                fBreak = true;
                            }
                            lvi.SubItems.Add(strAttr);
                        } catch (Exception ex) {
                            string strErr = ex.Message;
                            if (lvi != null) {
                                if (lvi.SubItems.Count < 4) {
                                    for (int t = lvi.SubItems.Count; t < 4; t++) {
                                        lvi.SubItems.Add("");
                                    }
                                }
                            }
                        }
                        if (fBreak) { return; }
                        if (add == true) {
                            theListView.Items.Add(lvi);
                        }
                        numberFile = numberFile + 1;
                        // Compared against the full file name, extension included.
                        if (strTempFile != "" && fi1.Name == strTempFile) {
                            index = theListView.Items.IndexOf(lvi);
                        }
                        z++;
                        if (z % nrVisItem == 0) {
                            if (!fBreak && fParent != null && !fParent.DisposedForm) {
                                fParent.Invoke(fParent.RefreshItemControl, new object[] { -z - 1 });
                            }
                        }
                    }
                }
            }
            // index lives on the instance and can remain from an earlier run, so it is capped at
            // the last row. An empty list gives −1.
            if (index > theListView.Items.Count - 1) {
                index = theListView.Items.Count - 1;
            }
        }

        /// <summary>
        /// fRun is true while this runs. After the fill, and only when it was not stopped and the
        /// parent is alive, the counts go to the header bar. The parent learns the new folder if
        /// the fill fell back to a parent or the root, and the refresh is invoked with the row to
        /// select.
        /// </summary>
        public void DoWork() {
            fRun = true;
            try {
                theListView.Items.Clear();
                FillListView();
                if (!fBreak && fParent != null && !fParent.DisposedForm) {
                    fParent.TheListView.theHeaderBar.NumberFile = numberFile;
                    fParent.TheListView.theHeaderBar.NumberFolder = numberDir;
                    // fFolder differs from the requested folder after a fallback, or after a
                    // relative path was normalized, so the parent's folder name is updated.
                    if (fFolder != fFolderBase) {
                        fParent.SetFolderName = fFolder;
                    }
                    if (fParent != null && !fParent.DisposedForm) {
                        fParent.Invoke(fParent.RefreshItemControl, new object[] { index });
                    }
                }
            } catch (Exception ex) {
                // Failures other than a thread abort are reported as an error event with code 902,
                // the exception text and the stack trace. The counts gathered so far are still
                // shown and the list is refreshed.
                if (ex.GetType() != typeof(ThreadAbortException)) {
                    string estrMsg = Config.GetMemoryException(ex);
                    estrMsg += " - " + ex.StackTrace;
                    VELRETOREventClass.EventSetMsgFromCSharpFire(0, (int)TitleCommand.Error, 902, estrMsg);
                    if (fParent != null && !fParent.DisposedForm) {
                        if (fParent.TheListView != null
                            && fParent.TheListView.theHeaderBar != null) {
                            fParent.TheListView.theHeaderBar.NumberFile = numberFile;
                            fParent.TheListView.theHeaderBar.NumberFolder = numberDir;
                        }
                        fParent.Invoke(fParent.RefreshItemControl, new object[] { index });
                    }
                }
            }
            fRun = false;
        }
    }
}
