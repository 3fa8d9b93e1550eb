/*
 * Loads, saves, compiles, starts and stops the PLC program, and forwards menu clicks to command
 * methods. Opening runs through CopyFileToPlcPlace and OpenPlcFile into LoadPlc. LoadPlc shows a
 * modal LoadingForm whose PerformLoadPlcEvent handler marshals the load onto the form's thread
 * with Invoke. Saving goes from the Save commands through SaveImpl into SaveProcess, which reports
 * success back through fLastSaveOk. TintButton_Command compiles every ladder and shows the results
 * in an ErrorBox, and eBx_Closed turns GoodCompile into Compiled. startButton_Command only starts
 * the PLC after such a compile, and SetEnable switches the editing UI off while it runs.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using CalraDor;
using MelbeDor.Elements;
using MelbeDor.Undo;
using AlnoTo;
using AlnoTo.Common;
using AlnoTo.Direct.PLC;

using NCTlib;

namespace MelbeDor
{
    public partial class PlcForm:TouchForm
    {
        #region declarations

        #region ladderElementActions

        /// <summary>
        /// Wraps the deletion in an undoable action: ActiveLadder.Delete is the do step,
        /// ActiveLadder.UndoDelete the undo step, and the row of last is passed along. The undo
        /// engine runs it. If last or ActiveLadder is null, the NullReferenceException is caught
        /// before DoAction, so nothing is deleted or recorded.
        /// </summary>
        void DeleteItems(LadderElement[] deleteIt, LadderElement last)
        {
            try
            {
                DataBasedAction<ReadOnlyInfo<LadderElement[], LadderElement>> delAction;

                delAction = new DataBasedAction<ReadOnlyInfo<LadderElement[], LadderElement>>(new ReadOnlyInfo<LadderElement[], LadderElement>(deleteIt, last), "Delete Item", last.myIndex.Y);

                delAction.DataBasedEvent += new DataBasedAction<ReadOnlyInfo<LadderElement[], LadderElement>>.DataBasedDelegate(ActiveLadder.Delete);
                delAction.DataBasedUndoEvent += new DataBasedAction<ReadOnlyInfo<LadderElement[], LadderElement>>.DataBasedDelegate(ActiveLadder.UndoDelete);
                theUndoEngine.DoAction(delAction);
            }
            catch (NullReferenceException) { }
        }

        #endregion


        #endregion

        #region TLplcLoad

        /// <summary>
        /// Loads the whole program, because ladderOnly is false.
        /// </summary>
        bool LoadPlc(string plcName)
        {
            return LoadPlc(plcName, false);
        }

        /// <summary>
        /// StartThread is called before ShowDialog, and ShowDialog blocks until the LoadingForm
        /// closes. Only then is the load result read from lf.ret. The form's bounds are passed so
        /// the dialog can be placed over this form.
        /// </summary>
        bool LoadPlc(string plcName, bool ladderOnly)
        {
            LoadingForm lf = new LoadingForm(plcName, ladderOnly, this.Bounds);
            lf.PerformLoadPlcEvent += new PerformLoadPlcDelegate(lf_PerformLoadPlcEvent);
            lf.StartThread();
            lf.ShowDialog();
            return lf.ret;
        }

        /// <summary>
        /// Raised by the LoadingForm. Invoke runs fLoadPlcDelegate on this form's thread with the
        /// two arguments and unboxes its result as bool. Any exception, including one from the
        /// cast, shows error 07 and yields false.
        /// </summary>
        bool lf_PerformLoadPlcEvent(string plcName, bool ladderOnly)
        {
            bool ret;
            try
            {
                ret = (bool)this.Invoke(fLoadPlcDelegate, new object[] { plcName, ladderOnly });
            }
            catch (Exception ex)
            {
                VELRETORMessageBox.Show(this, "(07) " + PLC_Language.Err07 + ex.Message);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Returns false without touching the current program when the file does not exist.
        /// Otherwise the program is reset first and then read through PlcProgram.OpenAllLadder. The
        /// using block closes the reader and its stream on every path.
        /// </summary>
        bool PerformLoadPlc(string plcName, bool ladderOnly)
        {
            bool ret = false;
            try
            {
                if (File.Exists(plcName))
                {

                    // The current program is reset before reading, so a failed read does not bring
                    // the previous program back. A rejected file leads to newButton_Command, and
                    // an exception shows error 08.
                    newPlc(ladderOnly);


                    using (BinaryReader binReader = new BinaryReader(File.Open(plcName, FileMode.Open)))
                    {

                        if (PlcProgram.OpenAllLadder(binReader, ladderOnly))
                        {
                            ret = true;
                        }
                        else
                        {
                            newButton_Command();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                VELRETORMessageBox.Show(this, "(08) " + PLC_Language.Err08 + ex.Message);
            }
            return ret;
        }

        #endregion

        #region TLplcOpen

        /// <summary>
        /// Continues only when AskForSave returns true. On the machine version, access protection
        /// bit 11 blocks opening. The dialog starts in fPlcDirName.
        /// </summary>
        void OpenButton_Command()
        {
            //	Zuerst sichern, wenn nötig 

            if (AskForSave() == true) {
                if (!PCVersion && State.NCAccessProtect[11]) {
                    VELRETORMessageBox.Show(this, AlnoTo.Language.AccessPlc + "\r\n" + AlnoTo.Language.AccessPlc11_PLC);
                    return;
                }

                openFileDialogPlc.InitialDirectory = fPlcDirName;
                if (openFileDialogPlc.ShowDialog()==DialogResult.OK) {
                    string openFileName = openFileDialogPlc.FileName;

                    //	evtl. in /PLC/ Ordner kopieren

                    openFileName = CopyFileToPlcPlace(openFileName);
                    
                    // Scans backwards for the last backslash and keeps everything before it as
                    // WorkPath. For example, "C:\cfg\PLC\a.plc" gives "C:\cfg\PLC". With no
                    // backslash the index ends at -1 and WorkPath stays unchanged.
                    int	index = 0;
                    for (index = openFileName.Length-1;index >= 0;index--) {  
						//	Dateiname
                        if (openFileName.Substring(index, 1) == "\\") break;
                    }
                    if (index >= 0) WorkPath = openFileName.Substring(0, index);
                    
                    // Passing true adds the file to the recent-files menu when loading succeeds.
                    OpenPlcFile(openFileName, true);
                    
                    if (tabControl2.SelectedIndex == 1) {
                        RefreshPLCReview_tab2();
                    }
				// Modified and Compiled are cleared whatever OpenPlcFile reported. A later start
				// or compile request therefore compiles again.
				Modified = false;	//	20110922

                Compiled = false;                           //  20120713
				// On the machine version, Save and Save As are disabled after an open.
				if(!PCVersion) {
					miSave.Enabled = false;
					miSaveAs.Enabled = false;
				}
                }
			}
		}

        //	"openFileName" : neuer File-Name des PLC-Programmes

        /// <summary>
        /// Öffnet die PLC
        /// </summary>
        /// <param name="filename">Plc Datei mit Pfad</param>
        public void OpenFile(string filename)
        {
            // Runs the same sequence as OpenButton_Command for a path given by the caller instead
            // of one chosen in the dialog.
            if (AskForSave() == true)
            {
                if (!PCVersion && State.NCAccessProtect[11])
                {
                    VELRETORMessageBox.Show(this, AlnoTo.Language.AccessPlc + "\r\n" + AlnoTo.Language.AccessPlc11_PLC);
                    return;
                }

                string openFileName = filename;

                openFileName = CopyFileToPlcPlace(openFileName);
 

                int index = 0;
                for (index = openFileName.Length - 1; index >= 0; index--)
                {
                    //	Dateiname
                    if (openFileName.Substring(index, 1) == "\\") break;
                }
                if (index >= 0) WorkPath = openFileName.Substring(0, index);

                OpenPlcFile(openFileName, true);

                if (tabControl2.SelectedIndex == 1)
                {
                    RefreshPLCReview_tab2();
                }

                Modified = false;	//	20110922

                Compiled = false;                           //  20130308
                if (!PCVersion)
                {
                    miSave.Enabled = false;
                    miSaveAs.Enabled = false;
                }
            }
        }

        /// <summary>
        /// On the PC version the path is returned unchanged. Otherwise a file outside the
        /// configured PLC folder is copied into it, and the copied path is returned. For example,
        /// "D:\x.plc" with an existing PLC\x.plc first copies PLC\x.plc to PLC\x.plc.old, then
        /// overwrites PLC\x.plc. If any step throws, the original file's full path is returned.
        /// </summary>
        string CopyFileToPlcPlace(string plcname)
        {
            if (PCVersion) return plcname;
            FileInfo fInfo = new FileInfo(plcname);
            // The folder test matches either the exact "PLC" spelling or any casing of "plc". Only
            // when neither matches is the file copied.
            if (fInfo.DirectoryName != Config.PathNameConfig + "PLC" && fInfo.DirectoryName.ToLower() != Config.PathNameConfig.ToLower() + "plc")
            {
                myStatusBar.Text = PLC_Language.State_CopyPLCFile + ": " + Config.PathNameConfig + "PLC\\";
                myStatusBar.Refresh();

                try
                {
                    DirectoryInfo dInfo = new DirectoryInfo(Config.PathNameConfig + "PLC\\");
                    // Creates the PLC folder if it is missing, so the copies below have a target.
                    if (!dInfo.Exists) dInfo.Create();

                    string FileInfoData = fInfo.Name;
                    FileInfoData += ".old";

                    FileInfo lastOne = new FileInfo(Config.PathNameConfig + "PLC\\" + fInfo.Name);
                    if (lastOne.Exists)
                    {
                        File.Copy(Config.PathNameConfig + "PLC\\" + fInfo.Name, Config.PathNameConfig + "PLC\\" + FileInfoData, true);
                    }

                    File.Copy(plcname, Config.PathNameConfig + "PLC\\" + fInfo.Name, true);

                    return Config.PathNameConfig + "PLC\\" + fInfo.Name;
                }
                catch
                {
                }
            }

            return fInfo.FullName;
        }

        //	Datei in Arbeitsfenster laden

        protected void OpenPlcFile(string openFileName, bool bArrayWrite)
        {
            // Shows progress in the status bar and the wait cursor around the load. PlcFileName,
            // WorkPath and the recent list change only when LoadPlc succeeds; failure shows error
            // 09.
            myStatusBar.Text = PLC_Language.State_OpenPLCFile + "...";
            myStatusBar.Refresh();
            WaitCursorOn();
            if (LoadPlc(openFileName)==true) {
                PlcFileName = openFileName;
				int index = 0;
				for (index = openFileName.Length-1;index >= 0;index--) {  
					//	Dateiname
					if (openFileName.Substring(index, 1) == "\\") break;
				}
                if (index >= 0) WorkPath = openFileName.Substring(0, index);
                if (bArrayWrite) SetRecentMenuFile(openFileName);
            }
            else {
                VELRETORMessageBox.Show(this, "(09) " + PLC_Language.Err09);
            }

            WaitCursorOff();
            myStatusBar.Text = PLC_Language.State_Ready;
            myStatusBar.Refresh();

            myStatusBar.Text = PLC_Language.State_OpenPLCFile + "...";
            myStatusBar.Refresh();

			// Runs on success and on failure alike, because PerformLoadPlc may already have reset
			// the program. Undo steps recorded against the earlier ladders are dropped, and the
			// views are repainted.
			foreach(LadderDiagramCtrl ldc in this.LadderControls) {
				ldc.ResetHistory();
			}
			theUndoEngine.Reset();      // reset the Undo / Redo commands
            RefreshLadderDiagramCtrls();            

            myStatusBar.Text = PLC_Language.State_ReadyOpen + ": " + PlcFileName;
            myStatusBar.Refresh();
        }

        //	Rescent Menüeinträge aktualisieren

        void SetRecentMenuFile(string openFileName)
        {
            // Keeps strFileArray ordered most recent first, without exact-string duplicates. For
            // example, opening c with [a,b,c] finds it at index 2, removes it and inserts it at
            // the front, giving [c,a,b]. A new d gives [d,a,b,c]. An entry already at the front
            // leaves the list unchanged.
            bool newFile = true;
            int offs = -1;
            for (offs = 0; offs < strFileArray.Count; offs ++) {
                if (strFileArray[offs] == openFileName) {	//	schon in Liste
                    newFile = false;
                    break;
                }
            }
            if (newFile) {
                strFileArray.Insert(0, openFileName);
            } else if (offs != 0) {
                strFileArray.RemoveAt(offs);
                strFileArray.Insert(0, openFileName);
            }
 
            for (int i = 0; i < strFileArray.Count; i ++) {
                // Menu items are only added, never removed. The menu grows to the list's length,
                // and each item is relabelled "n path" with ItemIndex n-1 so miItem_Click can find
                // its entry.
                if (miRecent.MenuItems.Count < i + 1) {
                    VelretorMenuItem nmi = new VelretorMenuItem();
                    nmi.Click += new EventHandler(miItem_Click);
                    this.miRecent.MenuItems.Add(nmi);
                }
                this.miRecent.MenuItems[i].Text = (i + 1).ToString() + " " + strFileArray[i];
                ((VelretorMenuItem)this.miRecent.MenuItems[i]).ItemIndex = i;
            }
        }

        /// <summary>
        /// Repaints every ladder view returned by GetLadderDiagrams.
        /// </summary>
        protected void RefreshLadderDiagramCtrls()
        {
            List<LadderDiagramCtrl> ladderDiagrams = GetLadderDiagrams();
            foreach (LadderDiagramCtrl ldc in ladderDiagrams)
            {
                ldc.Refresh();
            }
        }

        #endregion

        #region TLplcSave

        /// <summary>
        /// cancel holds SaveImpl's result, which is true when a save was carried out. It is false
        /// when the dialog was dismissed or access was refused.
        /// </summary>
        void SaveButton_Command()
        {
            myStatusBar.Text = PLC_Language.State_SavePLCFile + "...";
            myStatusBar.Refresh();

            bool cancel = SaveImpl(false);

            foreach (LadderDiagramCtrl ldc in LadderControls)
            {
                // When bCreate is false the loop leaves on its first pass, so no history is reset.
                // The undo engine and status text are also left alone.
                if (!bCreate)
                    break;

                ldc.ResetHistory();
            }

            if (bCreate)
                theUndoEngine.Reset();      // reset the Undo / Redo commands
            if (bCreate)
                myStatusBar.Text = PLC_Language.State_Ready;
            if (bCreate)
                myStatusBar.Refresh();

            // 20130916 Compile every time
            if (!PCVersion)
            {
                // On the machine version each completed save triggers a compile. ReCompile is
                // ORed, so an earlier true survives until startButton_Command clears it.
                if (cancel)
                    ReCompile |= TintButton_Command();
            }
        }

        /// <summary>
        /// Histories and the undo engine are reset even when the dialog was dismissed. Compiled is
        /// cleared last, after any compile run here, so the next compile request compiles again.
        /// </summary>
        void SaveAsButton_Command()
        {
            bool cancel = SaveImpl(true);

            foreach (LadderDiagramCtrl ldc in LadderControls)
            {
                ldc.ResetHistory();
            }
			theUndoEngine.Reset();      // reset the Undo / Redo commands

            /// 20130916 Compile every time
			if(!PCVersion)  {
				if (cancel)
                    ReCompile |= TintButton_Command();
			}
			Compiled = false;
		}

		bool SaveImpl(bool SaveAs)
		{
			// Saves the whole program, because ladderOnly is false.
			return SaveImpl(false, SaveAs);
		}

        /// <summary>
        /// The dialog is shown for Save As, or when fPlcFileName has fewer than two characters (no
        /// usable name yet). The name is prefilled without a leading separator and with fPlcFileExt
        /// appended. For example, "\Main" with ".plc" becomes "Main.plc".
        /// </summary>
        bool SaveImpl(bool ladderOnly, bool SaveAs)
        {
            if (SaveAs || fPlcFileName.Length < 2)
            {
                saveFileDialogPlc.InitialDirectory = fPlcDirName;
                if (fPlcFileName.Length > 1)
                {
                    string FileName = fPlcFileName;
                    if (fPlcFileName[0] == Path.DirectorySeparatorChar)
                        FileName = fPlcFileName.Substring(1);
                    saveFileDialogPlc.FileName = FileName + fPlcFileExt;
                }

                DialogResult hallo = saveFileDialogPlc.ShowDialog();

                if (hallo == DialogResult.OK)
                {
                    bool fileExits = new FileInfo(saveFileDialogPlc.FileName).Exists;
					int	index = 0;
					for (index = saveFileDialogPlc.FileName.Length-1;index >= 0;index--) {  
						//	Dateiname
						if (saveFileDialogPlc.FileName.Substring(index, 1) == "\\") break;
					}
					if (index >= 0) WorkPath = saveFileDialogPlc.FileName.Substring(0, index);
                    if (!PCVersion)
                    {
                        // On the machine version, overwriting an existing file is refused when
                        // protection bit 0 is set, and false is returned.
                        if (fileExits && State.NCAccessProtect[0])
                        {
                            VELRETORMessageBox.Show(this, AlnoTo.Language.AccessPlc + "\r\n" + AlnoTo.Language.AccessPlc00_DIR);
                            return false;
                        }
                    }
                    // Returns true even when the write failed. Only fLastSaveOk shows whether the
                    // file was written, so Modified is cleared only after a real success.
                    SaveProcess(ladderOnly, saveFileDialogPlc);
                    if (!ladderOnly && fLastSaveOk) Modified = false;
                    return true;  // so it is a saveAs
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Saves without showing the dialog, using it only to carry the name prepared from
                // fPlcFileName. In this branch Modified is cleared on success even for a
                // ladder-only save.
                saveFileDialogPlc.InitialDirectory = fPlcDirName;
                if (fPlcFileName.Length > 1)
                {
                    string FileName = fPlcFileName;
                    if (fPlcFileName[0] == Path.DirectorySeparatorChar)
                        FileName = fPlcFileName.Substring(1);
                    saveFileDialogPlc.FileName = FileName + fPlcFileExt;
                }
                SaveProcess(ladderOnly, saveFileDialogPlc);
                if (fLastSaveOk) Modified = false;
                return true;

            }
        }

        /// <summary>
        /// Set by SaveProcess and read by SaveImpl straight after the call. It tells a failed write
        /// apart from a successful one.
        /// </summary>
        private bool fLastSaveOk = false;

        /// <summary>
        /// fLastSaveOk is reset first, so any exception leaves it false and shows error 10. Whether
        /// the file existed is read before FileMode.Create truncates it, and that flag goes to
        /// EventFileModifiedFire. PlcFileName is adopted only after a full-program save succeeds.
        /// </summary>
        void SaveProcess(bool ladderOnly, CalraDor.FileDialogSaveNew saveFileDialog1)
        {
            myStatusBar.Text = PLC_Language.State_SavePLCFile + "...";
            myStatusBar.Refresh();
            WaitCursorOn();
            fLastSaveOk = false;
            try
            {
                bool PLCexist = new FileInfo(saveFileDialog1.FileName).Exists;
                using (BinaryWriter bWriter = new BinaryWriter(File.Open(saveFileDialog1.FileName, FileMode.Create)))
                {
                    PlcProgram.SaveAllLadder(ladderOnly, bWriter, saveFileDialog1.FileName);
                }
                fLastSaveOk = true;
                VELRETOREventClass.EventFileModifiedFire(saveFileDialog1.FileName, PLCexist);
                SetRecentMenuFile(saveFileDialog1.FileName);           // List Update
            }
            catch (Exception ex)
            {
                VELRETORMessageBox.Show(this, "(10) " + PLC_Language.Err10 + ex.Message);
            }


            if (!ladderOnly && fLastSaveOk) PlcFileName = saveFileDialog1.FileName;

            WaitCursorOff();
            myStatusBar.Text = PLC_Language.State_Ready;
            myStatusBar.Refresh();
        }

        #endregion

        #region TLPlcExtras

        /// <summary>
        /// Runs only when AskForSave returns true and no unsaved changes remain. It compiles when
        /// the program is not marked Compiled, and always on the PC version. Returns true when a
        /// compile was attempted, including a failed one, and false when it was skipped.
        /// </summary>
        bool TintButton_Command()
        {
            if (AskForSave() == true && !Modified)
            {
                //	erst mal sichern

                if (!Compiled || PCVersion)        // Keine neuen Änderungen aber Complie-Flag nicht gesetzt
                {
                    ErrorBox eBx = new ErrorBox();
                    // Centres the error box over this form.
                    eBx.Location = new Point(Location.X + (Width - eBx.Width) / 2, Location.Y + (Height - eBx.Height) / 2);
                    eBx.Closed += new EventHandler(eBx_Closed);
                    eBx.ButtonOK.Enabled = false;
                    eBx.textBox1.Text = "";
                    eBx.ShowWindow();
                    eBx.Refresh();
                    errorList.Clear();
                    // Sets the step count for the progress display: three steps, or eight on the
                    // machine version.
                    eBx.NumbOfCompileStep = 3;  // 1 Ladder + 1 Symbole + 1 sonstiges
                    eBx.ProcessingStep = 1;     // Erster Schritt Übersetzen
                    int nrOfLdTomp = 0;
					if(!PCVersion) {
						eBx.NumbOfCompileStep = 8;  // 1 Ladder + 1 Symbole + 4 + 1 sonstiges(IL etc.)
					}

                    try
                    {
                        // Clears undo history before compiling.
                        theUndoEngine.Reset();      // reset the Undo / Redo commands

                        /// 20130916 Check for Symbol errors
                        eBx.textBox1.Text += PLC_Language.State_ChekingSymbols + "...\r\n";
                        eBx.RefreshStepNumb();
                        eBx.Refresh();
                        fSymbolicView.CheckDamaged();
                        // Removes the trailing "\r\n" from the last progress line so "OK" lands on
                        // the same line. For example, "Checking...\r\n" becomes
                        // "Checking...OK\r\n".
                        eBx.textBox1.Text = eBx.textBox1.Text.Remove(eBx.textBox1.Text.Length - 2, 2);
                        eBx.progressBar1.Value = 100;
                        eBx.textBox1.Text += PLC_Language.State_OK + "\r\n";
                        eBx.textBox1.ScrollToCaret();
                        eBx.textBox1.Refresh();

                        // Compiles the ladders in order. nrOfLdTomp counts the successful ones,
                        // and later selects the tab of the ladder that failed.
                        for (int i = 0; i < LadderControls.Count; i++)
                        {
                            eBx.textBox1.Text += PLC_Language.State_Compiling + " " + LadderControls[i].Text + "...\r\n";
                            eBx.textBox1.ScrollToCaret();
                            eBx.RefreshStepNumb();
                            eBx.Refresh();
                            eBx.progressBar1.Value = 0;

                            // Returning here still runs the finally block, so the error box is
                            // shown before the method reports that a compile took place.
                            if (LadderControls[i].Compile(PlcFileName, eBx) == false)
                            {
                                return true;
                            }
						    nrOfLdTomp ++;
                            eBx.progressBar1.Value = 100;
                            eBx.textBox1.Text = eBx.textBox1.Text.Remove(eBx.textBox1.Text.Length - 2, 2);
                            eBx.textBox1.Text += PLC_Language.State_OK + "\r\n";
                            eBx.textBox1.ScrollToCaret();
                            eBx.textBox1.Refresh();
                        }

                        // On the machine version the PLC directory and name go to the registry
                        // and, as two UTF-8 lines, to the config file. Failures here are ignored.
                        try
                        {
                            if (!PCVersion)
                            {
                                PlcNameToRegistry(fPlcDirName, fPlcFileName);

                                StreamWriter sw = new StreamWriter(Config.PathNameConfig + PcFileNameConfig, false, Encoding.UTF8, 512);
                                sw.WriteLine(fPlcDirName);
                                sw.WriteLine(fPlcFileName);
                                sw.Close();
                            }
                        }
                        catch { }

                        if (!PCVersion)
                        {

                            //percompile
                            PlcProgram.Compile(PlcFileName, eBx);

                            try
                            {
                                eBx.textBox1.Text += PLC_Language.State_CreateSummary + "...\r\n";
                                eBx.RefreshStepNumb();
                                eBx.textBox1.ScrollToCaret();
                                eBx.textBox1.Refresh();

                                // The summary file name comes from the registry values just
                                // written. The directory is created if missing, and existence is
                                // read before overwriting so the modified-file event gets the
                                // right flag.
                                string appPath = "";
                                string appName = "";
                                PlcNameFromRegistry(out appPath, out appName);
                                DirectoryInfo sumDirInfo = new DirectoryInfo(appPath);
                                if (sumDirInfo.Exists == false)
                                {
                                    sumDirInfo.Create();
                                }

                                bool SummaryExits = new FileInfo(sumDirInfo.FullName + appName + ".Summary.txt").Exists;

                                using (StreamWriter sw = new StreamWriter(sumDirInfo.FullName + appName + ".Summary.txt", false, Encoding.UTF8, 512))
                                    sw.WriteLine(summaryBox.Text);
                                VELRETOREventClass.EventFileModifiedFire(sumDirInfo.FullName + appName + ".Summary.txt", SummaryExits);
                                eBx.textBox1.Text = eBx.textBox1.Text.Remove(eBx.textBox1.Text.Length - 2, 2);
                                eBx.textBox1.Text += PLC_Language.State_OK + "\r\n";
                                eBx.textBox1.Refresh();
                            }
                            catch (Exception e2)
                            {
                                errorList.Add(e2.Message);
                            }
                        }
                    }
                    catch (Exception compilerException)
                    {
                        errorList.Add(PLC_Language.Err_Compile_Unhandled + ": " + compilerException.Message);
                    }
                    finally
                    {
                        // GoodCompile is true only when errorList is empty. Otherwise every error
                        // is listed, and the last one is split on brackets to find a line number.
                        if (errorList.Count == 0)
                        {
                            eBx.textBox1.Text += PLC_Language.State_NoError + "\r\n";
                            eBx.textBox1.ScrollToCaret();
                            eBx.textBox1.Refresh();
                            GoodCompile = true;
                        }
                        else
                        {
                            GoodCompile = false;

                            foreach (string s in errorList)
                            {
                                eBx.textBox1.Text += s + "\r\n";
                                eBx.textBox1.ScrollToCaret();
                                eBx.textBox1.Refresh();
                            }

                            char[] tok = { '[', ']' };
                            // For example, "E [12] text" splits into ["E ","12"," text"], giving
                            // errLine 12. A nrOfLdTomp of 0 or 1 selects the first or second
                            // ladder tab.
                            string[] sa = errorList[errorList.Count - 1].Split(tok);
                            try
                            {
                                if (sa.Length >= 3)
                                {
                                    int errLine = Convert.ToInt32(sa[1]);

                                    switch (nrOfLdTomp)
                                    {
                                        case 0: this.tabControl1.SelectedIndex = 0;
                                            this.SwitchChannel(ladderDiagram1);
                                            break;
                                        case 1: this.tabControl1.SelectedIndex = 1;
                                            this.SwitchChannel(ladderDiagram2);
                                            break;
                                    }

                                    // The row is used only if it lies within the element matrix's
                                    // second dimension. A failed number parse is swallowed.
                                    if (errLine <= ((int)this.ActiveLadder.Elements.GetUpperBound(1)))     // stay inside the matrix
                                    {
                                        ActiveLadder.AutoScrollPosition = new Point(0, errLine);
                                        ActiveLadder.YellowFocused = this.ActiveLadder.Elements[0, errLine];
                                    }
                                }
                            }
                            catch { }                           
                        }

                        eBx.textBox1.Text += PLC_Language.State_Ready + ".";
                        eBx.textBox1.ScrollToCaret();
                        eBx.textBox1.Refresh();
                        ladderDiagram1.FireWaitCursorOff();
                        ladderDiagram2.FireWaitCursorOff();
                        eBx.ButtonOK.Enabled = true;
                        eBx.ButtonOK.Focus();
                        // The box is hidden first because Form.ShowDialog throws on a form that is
                        // already visible. Reopening it modally lets the user read the results and
                        // confirm with OK.
                        eBx.Visible = false;
                        eBx.ShowDialog();
                    }
                    return true;                            // Complie	
                }
            }
            return false;                                   // Canceled
        }

        /// <summary>
        /// Fires when the compile result box closes. Only a good compile sets Compiled and raises
        /// EventNewCompileFire.
        /// </summary>
        void eBx_Closed(object sender, EventArgs e)
        {
            if (GoodCompile)
            {
                Compiled = true;
                EventNewCompileFire();                      // für PLC-Download
            }
        }
        #endregion



        #region TLplcEdit


        //	20101007 : PLC edit disabled

        bool fEditDisabled = false;
        /// <summary>
        /// The setter passes the inverted value to SetEnable, so disabling edit means
        /// SetEnable(false).
        /// </summary>
        public bool EditDisabled
        {
            get { return fEditDisabled; }
            set { fEditDisabled = value; SetEnable(!value); }
        }
        /// <summary>
        /// Does nothing once the form is disposed. The brushes are changed through their type
        /// names, so every ladder paints in the inactive colour, not only this form's. On the PC
        /// version context menus and sub-views stay editable whatever iEnable is.
        /// </summary>
        public void SetEnable(bool iEnable)
        {
            if (DisposedForm) return;
            if (iEnable) { 
				ScrollableControl.ScrClientArea.whiteBrush.Color = Color.White;
                LadderElement.WhiteBrush.Color = Color.White;
                foreach(LadderDiagramCtrl ldc in LadderControls) {
                    ldc.BackColor = Color.White;
                }
			}
            else
            {
                ScrollableControl.ScrClientArea.whiteBrush.Color = LadderElement.InactiveColor;
                LadderElement.WhiteBrush.Color = LadderElement.InactiveColor;
                foreach (LadderDiagramCtrl ldc in LadderControls)
                {
                    ldc.BackColor = LadderElement.InactiveColor;
                }
            }

            int i, j;
            foreach (LadderDiagramCtrl ldc in LadderControls)
            {
                ldc.LadderEnabled = iEnable;
                ldc.ClearEdgeValues();
                if(!PCVersion) {
                    for (i = 0; i < ldc.ContextMenu.MenuItems.Count; i ++) {
                        ldc.ContextMenu.MenuItems[i].Enabled = iEnable;
                    }
                }else{
                    for (j = 0; j < ldc.ContextMenu.MenuItems.Count; j ++) {
                        ldc.ContextMenu.MenuItems[j].Enabled = true;
                    }
                }
            }
			ActiveLadder.Invalidate();
			ActiveLadder.Refresh();

            miDelete.Enabled = iEnable;
            miInsLine.Enabled = iEnable;
            miDelLine.Enabled = iEnable;
            miNew.Enabled = iEnable;
            miOpen.Enabled = iEnable;
            miCopy.Enabled = iEnable;
            miPaste.Enabled = iEnable;
            miSymAdd.Enabled = iEnable;
            miSymCheck.Enabled = iEnable;
            miSymDelete.Enabled = iEnable;
            miSymEdit.Enabled = iEnable;

            // Stop is enabled exactly when editing is off. menuItemDelNC is disabled in both
            // states.
            miStop.Enabled = !iEnable;
            miStart.Enabled = iEnable;
            
            miLoadNC.Enabled = iEnable;
            menuItemDelNC.Enabled = false;
            menuDelImported.Enabled = iEnable;
            resetRemarkItem.Enabled = iEnable;

            miImport.Enabled = iEnable;
            importNCSymbols.Enabled = iEnable;
            miImpSymDefRef.Enabled = iEnable;
            miImportLadder.Enabled = iEnable;

            miEditCut.Enabled = iEnable;
			miUndo.Enabled = iEnable;
			miRedo.Enabled = iEnable;
			miDeleteSelectedLines.Enabled = iEnable;
			miCreateLinesAndPaste.Enabled = iEnable;
			miInsertColumn.Enabled = iEnable;
            miInvertCondition.Enabled = iEnable;                // 22.07.2004
            itemSelect.Enabled = iEnable;
            SetResetConv.Enabled = iEnable;
            MouseEventsEnable = iEnable;
            if(summaryBox != null) summaryBox.ReadOnly = !iEnable;
            
            if(!PCVersion) {
                plcButtons1.EditDisabled = !iEnable;
                plcMessageView1.EditDisabled = !iEnable;
                mCodesView1.EditDisabled = !iEnable;
                velretorKeyboard1.EditDisabled = !iEnable;

                miSaveAs.Enabled = iEnable;
                fSymbolicView.SetMenuEnable(iEnable);
            }else{
				plcButtons1.EditDisabled = false;
                plcMessageView1.EditDisabled = false;
                mCodesView1.EditDisabled = false;
                velretorKeyboard1.EditDisabled = false;
            }
			
            // Locks the recent-files entries together with the other editing commands.
            for (int k = 0; k < miRecent.MenuItems.Count; k ++) {
                miRecent.MenuItems[k].Enabled = iEnable;
            }
        }

        #endregion

        #region TLpcStartStopper

        /// <summary>
        /// Switches to run mode: editing off, timer on. stopDisplay does the reverse.
        /// </summary>
        public void runDisplay()
        {
            EditDisabled = true;
            TimerEnabled = true;
        }

        void stopDisplay()
        {
            EditDisabled = false;
            TimerEnabled = false;
        }

        //	extern: EVENT

        public event EventReloadPLCDelegate EventReloadPLC
        {
            // Exposes the private _ReloadPlcEv delegate as an event that startButton_Command
            // raises.
            add { _ReloadPlcEv += value; }
            remove { _ReloadPlcEv -= value; }
        }

        /// <summary>
        /// Editing is locked while compiling and unlocked afterwards. If the form was disposed
        /// during the compile, the method returns at once. The PLC starts only if bCreate and
        /// GoodCompile are set and StartPlc returns 1. An accumulated ReCompile raises
        /// EventReloadPLC once and is then cleared.
        /// </summary>
        void startButton_Command()
        {
            try
            {
                //  20121005 test for modified and not compiled                     
				if(AskForSave() && !Modified) {
                EditDisabled = true;

                ReCompile |= TintButton_Command();

                if (DisposedForm) return;
                
                EditDisabled = false;

                if (bCreate)    // no Errors and Macros in PLC  // bug Fixed 20060711    // 20130513 use without further checking
                {
                    if (GoodCompile)
                    {
                        if (AlnoTo.Direct.PLC.PLCStates.StartPlc(PlcFileName) == 1)      //  20130806 check library function too
                        {
                            if (ReCompile)
                            {   // tintButton_Command has been called
                                if (_ReloadPlcEv != null)
                                    _ReloadPlcEv(new EventArgs());
                                ReCompile = false;
                            }
                            runDisplay();
                        }
                    }
                }
            }
          }
            catch (Exception e)
            {
                // The error message is suppressed once the form has been disposed.
                if (this != null)
                    if (!DisposedForm)
                        VELRETORMessageBox.Show(this, "(11) " + PLC_Language.Err11 + e.Message);
            }
        }

		#region Stop

        /// <summary>
        /// A StopPlc result of 0 shows error 12 and leaves the display in run mode. Any other
        /// result leaves run mode, and exceptions show error 13.
        /// </summary>
        public void DoStop()
        {
            try
            {
                if (PLCStates.StopPlc() == 0)
                {
                    VELRETORMessageBox.Show(this, "(12) " + PLC_Language.Err12);
                    return;
                }
                else
                { stopDisplay(); }
            }
            catch (Exception e)
            {
                VELRETORMessageBox.Show(this, "(13) " + PLC_Language.Err13 + e.Message);
            }
        }

        /// <summary>
        /// On the machine version, protection bit 11 blocks stopping. Stopping is considered only
        /// while the machine is off or the NC is not ready, and enablecallback decides. A refusal
        /// keeps editing locked; otherwise CommonText.TextEMGrequired is shown.
        /// </summary>
        void stopButton_Command()
        {
            if (!PCVersion && State.NCAccessProtect[11])
            {
                VELRETORMessageBox.Show(this, AlnoTo.Language.AccessPlc + "\r\n" + AlnoTo.Language.AccessPlc11_PLC);
                return;
            }
            if (!AlnoTo.Common.State.MchOn || !AlnoTo.Common.State.NcReady)
            {
                if (enablecallback.Invoke())
                {
                    DoStop();
                    EditDisabled = false;
                }
                else
                {
                    EditDisabled = true;
                }
            }
            else
            {
				VELRETORMessageBox.Show(this, CommonText.TextEMGrequired);
			}
        }

		#endregion
        #endregion

        #region TLplcNavMiMouse

        #region TLplcEdit

        /// <summary>
        /// Edit menu clicks forward straight to their command methods.
        /// </summary>
        void miPaste_Click(object sender, EventArgs e)
        {
            PasteButton_Command();
        }

        void miCopy_Click(object sender, EventArgs e)
        {
            CopyButton_Command();
        }

        void miInsLine_Click(object sender, EventArgs e)
        {
            NewLineButton_Command();
        }

        void miDelLine_Click(object sender, EventArgs e)
        {
            delLineButton_Command();
        }
        #endregion

        #region TLplcStopStart
   
        void miStop_Click(object sender, EventArgs e)
        {
            stopButton_Command();
        }

        void miStart_Click(object sender, EventArgs e)
        {
            startButton_Command();
        }

        /// <summary>
        /// ORs the result into ReCompile so a later start raises EventReloadPLC.
        /// </summary>
        void miComp_Click(object sender, EventArgs e)
        {
            ReCompile |= TintButton_Command();
        }
       
        #endregion

        #region TLplcSymbols
        void miSymSortByPhys_Click(object sender, EventArgs e)
        {
            SortByPhysical_Command();
        }

        void miSymSortBySym_Click(object sender, EventArgs e)
        {
            SortBySymbol_Command();
        }


        void miSymCheck_Click(object sender, EventArgs e)
        {
            CheckSymBut_Command();
        }

        void miSymAdd_Click(object sender, EventArgs e)
        {
            // Opens the add dialog with an empty name.
            AddSymbolicNameBut_SubCommand("");
        }

        void miSymEdit_Click(object sender, EventArgs e)
        {
            EditSymbolicNameButton_Command();
        }

        void miSymDelete_Click(object sender, EventArgs e)
        {
            // sender must be a VelretorMenuItem, or the cast throws. Its text is passed as the
            // item to delete.
            DelItemBut_Command(((VelretorMenuItem)sender).Text);
        }

        void miSymFindAllRef_Click(object sender, EventArgs e)
        {
            FindAllRefButton_Command();
        }


        #endregion

        #region TLplcIEC
      
        void miInsertColumn_Click(object sender, EventArgs e)
        {
            InsertColumn();
        }

        void miInvertCondition_Click(object sender, EventArgs e)
        {
            miInvertCondition_Command();
        }

        void miCreateLinesAndPaste_Click(object sender, EventArgs e)
        {
            miCreateLinesAndPaste_Command();
        }

        void miDeleteSelectedLines_Click(object sender, EventArgs e)
        {
            miDeleteSelectedLines_Command();
        }

        #endregion

        #region TLPlcMiSearch

        void miFind_Click(object sender, EventArgs e)
        {
            FindButton_Command();
        }

        void miDelete_Click(object sender, EventArgs e)
        {
            // The Delete menu never deletes NPs.
            bool doDeleteNPs = false;
            DelButton_Command(doDeleteNPs);
        }

        #endregion

        #region TLplcMIUndo/Redo

        /// <summary>
        /// Undo and Redo menu clicks forward to the undo commands.
        /// </summary>
        void miRedo_Click(object sender, EventArgs e)
        {
            RedoButton_Command();
        }

        void miUndo_Click(object sender, EventArgs e)
        {
            UndoButton_Command();
        }
        #endregion
        #endregion
    }
}
