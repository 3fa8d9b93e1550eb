/*
 * Fills the parent form's multi-column list view with the contents of one folder, showing only the
 * files whose name and extension match a wildcard pattern. The constructor copies settings from
 * the parent form and turns the pattern into two regular expressions. DoWork calls FillListView,
 * then writes the file and folder counts to the header bar and sends the final selection index
 * through the form's RefreshItemControl. For the root folder "\\", the logical drives are listed
 * first. The public WorkBreak flag is checked between steps, so setting it stops the fill early
 * without raising an error.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using NCTlib;

namespace CalraDor
{
    #region Class FillListViewClassFileType

    /// <summary>
    /// Klasse für das Listen der Dateien eines Dateityps
    /// </summary>
    public class FillListViewClassFileType
    {
        #region Constructors, Destructors, Dispose

        /// <summary>
        /// Owning form; it supplies the list view, texts, sort settings and the refresh delegate,
        /// and is checked against null and DisposedForm before each UI step.
        /// </summary>
        private TouchOpenForm fParent = null;

        private NCTlib.MultiListView theListView = null;
        /// <summary>
        /// fFolder can change during a fill (to the full path, a parent folder or "\\"), while
        /// fFolderBase keeps the requested value so DoWork can tell whether the folder was
        /// replaced.
        /// </summary>
        private string fFolder = "",
            fFolderBase = "",
            strPrevDir = "",
            strTempFile = "",
            strExt = "",
            filtered = "",
            filteredName = "",
            filteredExt = "";

        /// <summary>
        /// index is the list position to select once filling ends; iLoop counts inserted entries,
        /// and visItemNr sets how many of them pass between intermediate refreshes.
        /// </summary>
        private int index = 0,
            numberFile = 0,
            numberDir = 0,
            visItemNr = 3;

        /// <summary>
        /// fBreak is the cancel request, fRun is true while DoWork runs, bMain marks the drive-root
        /// listing, and bIncr is ascending (true) or descending sort order.
        /// </summary>
        private bool fBreak = false,
            fRun = false,
            bMain = false,
            bIncr = true;

        private byte bSecurity = 1;

        /// <summary>
        /// Sort key passed to the directory and file comparers; by-name descending also changes how
        /// drive entries are inserted.
        /// </summary>
        private NCTlib.SortByClass.SortBy sortby;

        #endregion //Constructors, Destructors, Dispose

        #region Form-Dispose

        /// <summary>
        /// Aufräumen
        /// </summary>
        public void DisposeParam()
        {
            // Drops both references. A fill that runs afterwards stops at its next fParent null
            // check.
            this.theListView = null;
            this.fParent = null;
        }

        #endregion

        /// <summary>
        /// SetBreak
        /// </summary>
        public bool WorkBreak
        {
            set
            {
                // Write-only cancel flag; the fill loops check it before each item and return
                // without finishing the list.
                this.fBreak = value;
            }
        }

        /// <summary>
        /// WorkRun
        /// </summary>
        public bool WorkRun
        {
            get
            {
                // True from the start of DoWork until its try/catch has finished.
                return this.fRun;
            }
        }

        #region Initialisierung

        /// <summary>
        /// Initialisierung
        /// </summary>
        /// <param name="parent">ObjectID of the parent form</param>
        /// <param name="Folder">Folder name</param>
        /// <param name="ext">Which extension</param>
        public FillListViewClassFileType(TouchOpenForm parent,
            string Folder, string ext)
        {
            this.fFolder = Folder;
            this.fFolderBase = this.fFolder;
            this.fParent = parent;
            // Only the exact string "\\" turns on the drive listing; FillListView then keeps this
            // value instead of resolving it through DirectoryInfo.FullName.
            if (this.fFolder == "\\")
            {//Sonderfall, falls "\\" gefordert ist, anzuheben, ohne den Zielordner zu erfassen.
                this.bMain = true;
            }
            else
            {
                this.bMain = false;
            }

            // The folder and parent fields are assigned before this check, but a null parent still
            // makes construction fail with an exception.
            if (fParent == null)
            {
                throw new System.Exception();
            }
            this.strPrevDir = fParent.TextPrevDir;
            this.strTempFile = fParent.TextTempFile;

            this.theListView = fParent.TheListView;

            if (Config.SecurityLevel < 0 ||
                Config.SecurityLevel > 255)
            {
                this.bSecurity = byte.MaxValue;
            }
            else
            {
                this.bSecurity = Config.SecurityLevel;
            }

            // A previous-directory value that contains ':' is compared with the drive strings,
            // which end in a backslash, so one is appended when it is missing.
            if (this.strPrevDir != "" && this.strPrevDir.IndexOf(":") != -1)
            {//wenn es eine Netzwerklaufwerkseingabe ist,
                if (strPrevDir[strPrevDir.Length - 1] != '\\')
                {//dann muss noch ein "\\" an den Namen dran angehängt werden.
                    strPrevDir = strPrevDir + "\\";
                }
            }

            this.bIncr = this.fParent.Increase;
            this.sortby = this.fParent.SortBy;

            this.strExt = ext;

            // Keeps only lowercase letters, digits, '*' and '.', so uppercase letters and any
            // other characters in the pattern are dropped.
            this.filtered = "";
            char o;
            for (int i = 0; i < this.strExt.Length; i++)
            {
                o = this.strExt[i];
                if (('a' <= o && o <= 'z') ||
                    ('0' <= o && o <= '9') ||
                    o == '*' ||
                    o == '.')
                {
                    this.filtered = filtered + o;
                }
            }
            // Dots must be escaped before '*' becomes ".*"; in the reverse order, the dot of ".*"
            // would also be escaped. For example "*.txt" becomes ".*\.txt".
            filtered = filtered.Replace(".", @"\.");
            filtered = filtered.Replace("*", @".*");

            this.filteredName = "^" + this.filtered + "$";
            this.filteredExt = "";

            // Splits at the last escaped dot: ".*\.txt" gives filteredName "^.*$" and filteredExt
            // "^\.txt$". With no dot, filteredExt stays empty, and an empty pattern matches every
            // extension.
            int iPosit = 0;
            iPosit = this.filtered.LastIndexOf(@"\.");
            if (iPosit != -1)
            {
                this.filteredName = "^" + this.filtered.Remove(iPosit, this.filtered.Length - iPosit) + "$";
                this.filteredExt = "^" + this.filtered.Remove(0, iPosit) + "$";
            }

            // Number of rows the item area can show; it becomes the batch size for intermediate
            // refreshes.
            this.visItemNr = fParent.TheListView.theItemArea.GetLineMax();

            if (this.visItemNr < 3)
            {//mindestens 3 Einträge wegen Ordnermanipulation (einfügen/löschen)
                this.visItemNr = 3;
            }
        }

        #endregion // Initialisierung

        #region FillListView

        /// <summary>
        /// FillListView
        /// </summary>
        private void FillListView()
        {
            // Returns at once if a cancel request is already set; the same check is repeated
            // before every later stage.
            if (this.fBreak)
            {
                return;
            }

            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(this.fFolder);

            // In drive mode fFolder stays "\\", because resolving it through FullName would add
            // the current drive.
            if (!this.bMain)
            {
                this.fFolder = di.FullName;
            }
            // Adds a trailing separator so later comparisons, such as with TextBackslash, see the
            // same form of path.
            if (fFolder.Length > 0)
            {
                if (this.fFolder[this.fFolder.Length - 1] != '\\' && this.fFolder[this.fFolder.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                {
                    fFolder += "\\";
                }
            }

            if (fBreak)
            {
                return;
            }

            if (fParent == null ||
                fParent.DisposedForm)
            {
                return;
            }
            // Set to true before reading; it is set back to false only if reading the folder
            // throws.
            this.fParent.NetPasswordNoError = true;
            this.numberFile = 0;
            this.numberDir = 0;

            System.IO.DirectoryInfo[] ListDir;
            System.IO.FileInfo[] ListFile;
            try
            {//alle Unterverzeichenisse und Verzeichnisinhalte einlesen
                // Both arrays are read inside one try, so a failure in either one leaves both
                // null.
                ListDir = di.GetDirectories();
                ListFile = di.GetFiles();
            }
            catch (System.Exception ex)
            {
                // A thread abort ends the fill at once, with no fallback to a parent folder.
                if (ex.GetType() == typeof(System.Threading.ThreadAbortException))
                {
                    return;
                }
                // When the folder is missing, the method retries with its parent; the recursion
                // climbs until a readable folder is found or no parent is left, and then it shows
                // "\\".
                if (!di.Exists)
                {//Falls er das letzte Verzeichnis nicht gefunden hat,
                    if (di.Parent != null)
                    {//dann probiere den Benutzer die übergeordnete Ebene zu zeigen
                        this.fFolder = di.Parent.FullName;
                        if (fFolder.Length > 0)
                        {
                            if (this.fFolder[this.fFolder.Length - 1] != '\\' && this.fFolder[this.fFolder.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                            {
                                fFolder += "\\";
                            }
                        }
                        this.FillListView();//läst das ganze remachen für das neue Stammverzeichnis
                        return;
                    }
                    else
                    {
                        this.fFolder = "\\";//Ansonsten setze das Stammverzeichnis ganz oben hin.
                    }
                }
                // For other failures, such as access denied, both lists are null, so only the
                // drive entries (in drive mode) and the "back" entry are built.
                this.fParent.NetPasswordNoError = false;
                ListDir = null;
                ListFile = null;
            }

            int SortQuantity;

            // Any sorting failure is swallowed, and the unsorted or partly sorted arrays are used
            // as they are.
            try
            {
                SortQuantity = 0;
                if (ListDir != null &&
                    fBreak == false)
                {//0. Alle Dir in der DirList sortieren
                    SortQuantity = SortQuantity + ListDir.Length;
                    #region sort by name
                    Array.Sort<DirectoryInfo>(ListDir,
                        (IComparer<DirectoryInfo>)new NCTlib.DirectoryComparer(sortby, this.bIncr));
                    #endregion //sort by name
                }
                if (fBreak)
                {
                    return;
                }
                if (fBreak == false &&
                    fParent != null &&
                    fParent.DisposedForm == false)
                {
                    // NumberMax is set first to the directory count and then to directories plus
                    // files, e.g. 4 folders and 10 files give 4 and then 14.
                    fParent.TheListView.theHeaderBar.NumberMax = SortQuantity;
                }
                if (ListFile != null &&
                    fBreak == false)
                {//1. Alle Files in der DirList sortieren
                    SortQuantity = SortQuantity + ListFile.Length;
                    #region sort by name
                    Array.Sort<FileInfo>(ListFile,
                        (IComparer<FileInfo>)new NCTlib.FileComparer(sortby, this.bIncr));
                    #endregion //sort by name
                }
                if (fBreak == false &&
                    fParent != null &&
                    fParent.DisposedForm == false)
                {
                    fParent.TheListView.theHeaderBar.NumberMax = SortQuantity;
                }
            }
            catch { }

            if (fBreak)
            {
                return;
            }

            if (fParent == null ||
                fParent.DisposedForm)
            {
                return;
            }

            NCTlib.MultiListViewItem mli = null;
            bool savestate = true;

            // Root mode: every logical drive becomes a list entry ahead of the folder contents.
            int iLoop = 0;
            if (bMain)
            {
                List<string> s = new List<string>();

                // When the drive query returns true, savestate becomes false and the folder/file
                // block below is skipped, so the root shows drives only.
                savestate = (NCTlib.WinCEAPI.GetLogicalDriveStrings(ref s) == false);
                string strDriveType = "";

                foreach (string strDrive in s)
                {//suche alle Speichermedien raus
                    if (fBreak)
                    {
                        return;
                    }

                    UInt32 FreeSize = 0, TotalSize = 0;
                    StringBuilder Label = new StringBuilder(256);
                    UInt32 SerialNumber = 0;
                    StringBuilder FileSystem = new StringBuilder(256);
                    NCTlib.WinCEAPI.GetVolumeInformations(
                        strDrive,
                        Label, Label.Capacity,
                        ref FreeSize, ref TotalSize,
                        ref SerialNumber,
                        FileSystem, FileSystem.Capacity);

                    // Drive row columns: "[name]", file system, "<DIR>", drive type, free size.
                    mli = new MultiListViewItem(
                        "[" + strDrive + "]", theListView);
                    mli.SubItems.Add(FileSystem.ToString());
                    strDriveType = "";
                    NCTlib.WinCEAPI.GetLogicalDriveType(ref strDriveType,
                        strDrive);
                    mli.SubItems.Add("<DIR>");
                    mli.SubItems.Add(strDriveType);
                    mli.SubItems.Add(FreeSize.ToString());

                    if (fBreak)
                    {
                        return;
                    }

                    if (fParent == null ||
                        fParent.DisposedForm)
                    {
                        return;
                    }
                    // For by-name descending, each drive is inserted at the top, so the drives
                    // appear in reverse order without a separate sort.
                    if (this.sortby ==
                        NCTlib.SortByClass.SortBy.SortByName &&
                        this.bIncr == false)
                    {
                        theListView.Items.Insert(0, mli);
                    }
                    else
                    {
                        theListView.Items.Add(mli);
                    }
                    if (strPrevDir != "")
                    {//wenn das übergebene ein nichtleerer Verzeichnispfad ist,
                        if (strDrive == strPrevDir)
                        {//dann suche das Verzeichnisobjekt aus der Liste raus
                            this.index = theListView.Items.IndexOf(mli);

                            // The match's position is not final while later drives are still
                            // inserted above it, so the count at match time is stored and
                            // converted after the loop.
                            if (this.sortby ==
                                NCTlib.SortByClass.SortBy.SortByName &&
                                this.bIncr == false)
                            {
                                this.index = theListView.Items.Count;
                            }
                        }
                    }

                    iLoop++;
                    // Every visItemNr inserted entries, RefreshItemControl receives the negative
                    // value -iLoop-1; with visItemNr 5 the calls pass -6 and -11.
                    if (fBreak == false &&
                        iLoop % visItemNr == 0)
                    {
                        if (fParent != null &&
                            fParent.DisposedForm == false)
                        {
                            fParent.Invoke(fParent.RefreshItemControl,
                                new object[] { -iLoop - 1 });
                        }
                    }
                } //foreach
                // Turns the stored count into the final position: with 3 drives and a match on the
                // second, the count at match time is 2, so the index is 3 - 2 = 1. Without a
                // match, index becomes Count and is later clipped.
                if (this.sortby ==
                    NCTlib.SortByClass.SortBy.SortByName &&
                    this.bIncr == false)
                {
                    this.index = theListView.Items.Count - this.index;
                }
                s.Clear();
            }
            {//aktuell letztes Laufwerk durchgesucht
                // Folder contents are listed in every mode unless the drive query set savestate to
                // false.
                if (savestate)
                {
                    // Every folder except the top one gets a leading "go back" entry labelled with
                    // TextFolderStr.
                    if (fFolder != fParent.TextBackslash)
                    {//einen Ordner zurück
                        if (fBreak)
                        {
                            return;
                        }
                        if (fParent == null ||
                            fParent.DisposedForm)
                        {
                            return;
                        }
                        theListView.Items.Add(new MultiListViewItem(
                            fParent.TextFolderStr, this.theListView));
                    }
                    bool bVerzOK = false;
                    if (ListDir != null)
                    {
                        foreach (DirectoryInfo feLoop in ListDir)
                        {
                            bVerzOK = false;
                            // Folders named like TextRecycle are skipped and are not counted.
                            if (feLoop.Name != fParent.TextRecycle)
                            {//der Papierkorb ist ein versteckter Ordner, der nicht angezeigt werden darf/soll
                                if (fBreak)
                                {
                                    return;
                                }
                                try
                                {
                                    mli = new MultiListViewItem(
                                        "[" + feLoop.Name + "]", theListView);
                                    // bVerzOK is set right after the item is built, so a later
                                    // failure on a column keeps the entry and only pads it.
                                    bVerzOK = true;
                                    mli.SubItems.Add(" ");
                                    mli.SubItems.Add("<DIR>");
                                    // Folders with the Temporary attribute are shown as mounted
                                    // media: "\\Network" as NETWORK, any other as USB-DISC,
                                    // instead of a date.
                                    if ((feLoop.Attributes & FileAttributes.Temporary) == FileAttributes.Temporary)
                                    {
                                        if (feLoop.FullName == "\\Network")
                                        {
                                            mli.SubItems.Add("NETWORK");
                                        }
                                        else
                                        {
                                            mli.SubItems.Add("USB-DISC");
                                        }
                                    }
                                    else
                                    {
                                        mli.SubItems.Add(feLoop.LastWriteTime.ToString(NCTlib.Language.GetDateTimeFormat));
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                    string strError = ex.Message;
                                    // Pads the row to four subitems so every row has the same
                                    // number of columns.
                                    if (mli != null && mli.SubItems.Count < 4)
                                    {
                                        for (int i = mli.SubItems.Count; i < 4; i++)
                                        {
                                            mli.SubItems.Add("");
                                        }
                                    }
                                }

                                if (fBreak)
                                {
                                    return;
                                }
                                if (fParent == null ||
                                    fParent.DisposedForm)
                                {
                                    return;
                                }
                                // Only rows that were built are added and counted in numberDir; a
                                // match on strPrevDir records the row's position as the selection.
                                if (bVerzOK)
                                {
                                    theListView.Items.Add(mli);
                                    this.numberDir++;
                                    if (strPrevDir != "")
                                    {//wenn das übergebene ein nichtleerer Verzeichnispfad ist,
                                        if (feLoop.Name == this.strPrevDir)
                                        {//dann suche das Verzeichnisobjekt aus der Liste raus
                                            index = theListView.Items.IndexOf(mli);
                                        }
                                    }
                                }

                                iLoop++;
                                if (fBreak == false &&
                                    iLoop % visItemNr == 0)
                                {
                                    if (fParent != null &&
                                        fParent.DisposedForm == false)
                                    {
                                        fParent.Invoke(fParent.RefreshItemControl,
                                            new object[] { -iLoop - 1 });
                                    }
                                }
                            }
                        }//foreach
                    }
                    if (ListFile != null)
                    {
                        string strExt = "";
                        String sX = "";
                        foreach (System.IO.FileInfo feLoop in ListFile)
                        {
                            bVerzOK = false;
                            if (fBreak)
                            {
                                return;
                            }
                            // The extension is lowercased for matching, and the name part without
                            // it is matched separately, e.g. "Report.TXT" gives "Report" and
                            // ".txt".
                            strExt = feLoop.Extension.ToLower();
                            sX = feLoop.Name.Remove(feLoop.Name.Length - strExt.Length, strExt.Length);
                            // A file with no extension is matched as ".", so a pattern such as
                            // "*." selects only extensionless files.
                            if (strExt == "")
                            {
                                strExt = ".";
                            }
                            // Both parts must match: with "*.txt", "a.txt" is listed and "a.log"
                            // is not.
                            if (Regex.IsMatch(sX, filteredName) &&
                                Regex.IsMatch(strExt, filteredExt))
                            {
                                try
                                {
                                    mli = new MultiListViewItem(
                                        Path.GetFileNameWithoutExtension(feLoop.FullName), theListView);
                                    bVerzOK = true;
                                    // The displayed extension keeps its original case; the size
                                    // uses grouped digits from Config.DirNumberFormat.
                                    mli.SubItems.Add(feLoop.Extension);
                                    mli.SubItems.Add(feLoop.Length.ToString("N0", Config.DirNumberFormat));
                                    string dt = feLoop.LastWriteTime.ToString(NCTlib.Language.GetDateTimeFormat);
                                    mli.SubItems.Add(dt);
                                }
                                catch (System.Exception ex)
                                {
                                    string strError = ex.Message;
                                    if (mli != null && mli.SubItems.Count < 4)
                                    {
                                        for (int i = mli.SubItems.Count; i < 4; i++)
                                        {
                                            mli.SubItems.Add("");
                                        }
                                    }
                                }

                                if (fBreak)
                                {
                                    return;
                                }

                                if (fParent == null ||
                                    fParent.DisposedForm)
                                {
                                    return;
                                }
                                if (bVerzOK)
                                {
                                    theListView.Items.Add(mli);
                                }
                                // numberFile counts every file that matches the filter, whether or
                                // not its row was built.
                                this.numberFile++;
                                if (strTempFile != "")
                                {//wenn das übergebene ein nichtleerer Dateiname ist,
                                    // When the file named by strTempFile is found, its row becomes
                                    // the selection, overriding an earlier folder match.
                                    if (feLoop.Name == strTempFile)
                                    {//dann suche das Dateiobjekt aus der Liste raus
                                        index = theListView.Items.IndexOf(mli);
                                    }
                                }

                                iLoop++;
                                if (fBreak == false &&
                                    iLoop % visItemNr == 0)
                                {
                                    if (fParent != null &&
                                        fParent.DisposedForm == false)
                                    {
                                        fParent.Invoke(fParent.RefreshItemControl,
                                            new object[] { -iLoop - 1 });
                                    }
                                }
                            }
                        }//foreach
                    }
                }
            }


            // Clips the selection to the last row; on an empty list this gives -1.
            if (this.index > this.theListView.Items.Count - 1)
            {
                this.index = this.theListView.Items.Count - 1;
            }
        }
        #endregion //FillListView

        #region DoWork

        /// <summary>
        /// DoWork
        /// </summary>
        public void DoWork()
        {
            // Runs the fill and publishes its result; fRun is reset after the try/catch.
            this.fRun = true;
            string strMsg;
            try
            {
                FillListView();

                if (fBreak == false &&
                    fParent != null &&
                    fParent.DisposedForm == false)
                {//damit er auch immer die richtige Ansicht hat
                    fParent.TheListView.theHeaderBar.NumberFile = this.numberFile;
                    fParent.TheListView.theHeaderBar.NumberFolder = this.numberDir;

                    // When FillListView fell back to a parent folder or to "\\", the form is told
                    // the folder that was really shown.
                    if (fFolder != fFolderBase)
                    {
                        fParent.SetFolderName = fFolder;
                    }
                    // The final refresh passes the non-negative selection index, unlike the
                    // negative batch values passed during the fill.
                    fParent.Invoke(fParent.RefreshItemControl,
                        new object[] { this.index });
                }
            }
            catch (System.Exception ex)
            {
                // Other errors are reported with their stack trace through the event call, and the
                // counts and list reached so far are still pushed to the form.
                if (ex.GetType() !=
                    typeof(System.Threading.ThreadAbortException))
                {
                    strMsg = NCTlib.Config.GetMemoryException(ex);
                    strMsg = strMsg + " - " + ex.StackTrace;
                    NCTlib.VELRETOREventClass.EventSetMsgFromCSharpFire(
                        0, 9, 902, strMsg);
                    if (fParent != null &&
                        fParent.DisposedForm == false)
                    {//in case of exception show as much as possible
                        if (fParent.TheListView != null)
                        {
                            if (fParent.TheListView.theHeaderBar != null)
                            {
                                fParent.TheListView.theHeaderBar.NumberFile = this.numberFile;
                                fParent.TheListView.theHeaderBar.NumberFolder = this.numberDir;
                            }
                        }

                        fParent.Invoke(fParent.RefreshItemControl,
                            new object[] { this.index });
                    }
                }
            }
            this.fRun = false;
        }
        #endregion
    }
    #endregion //Class FillListViewClassFileType
}
