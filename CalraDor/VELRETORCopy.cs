/*
 * Copies or moves one source path, or several named entries under a common source folder, to a
 * destination, and reports every step to a VELRETORCopyForm through Invoke. DoWork first counts
 * the files to set the progress maximum. It then walks each source with CopyRecursive, which
 * creates directories and hands each file to CopyOneFile for a 1 MiB chunked binary copy. Across
 * these calls the instance shares the cancel flag fBreak, the remembered overwrite answer result,
 * and one reusable buffer. BtnDrw paints a flat button with a two-tone frame, an optional image
 * and text into an off-screen bitmap, then draws that bitmap onto a caller's Graphics.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using NCTlib;
using NCTlib.Properties;
using AlnoTo;

namespace CalraDor
{
    /// <summary>
    /// Each instance runs one copy job, and DoWork can run only once, because it clears fCf at the
    /// end. All user-visible output goes through delegates on the form, and each call is guarded so
    /// nothing is sent once the form reports DisposedForm or the job is cancelled.
    /// </summary>
    public class CopyClass
    {
        /// <summary>
        /// Chunk size in bytes (1 MiB). It is both the read size and the unit of the per-file
        /// progress count that CopyOneFile passes to SetFile.
        /// </summary>
        private const int oneStep = 1048576;
        private string sSrc;
        private string sDest;
        /// <summary>
        /// True when the current file replaced an existing one after a plain Yes answer; it is
        /// passed to SetLogModified.
        /// </summary>
        private bool bReWrite;
        /// <summary>
        /// Set true only after a copy finishes without cancellation; it gates timestamp copying,
        /// logging, move deletion and removal of a partial destination.
        /// </summary>
        private bool bReady;
        private bool bMove;
        /// <summary>
        /// Names appended directly to sSrc and sDest by plain string concatenation; null entries
        /// are skipped in both loops of DoWork.
        /// </summary>
        private string[] dirArray;
        private bool bOnlyOne;
        private VELRETORCopyForm fCf;
        /// <summary>
        /// Starts as None. It becomes NoNoAll or YesNoAll once the user picks an "all" answer, and
        /// from then on it decides every later existing destination without asking.
        /// </summary>
        private VELRETORDialogResult result;
        private bool fBreak = false;
        /// <summary>
        /// Mask of allowed attributes. A file whose attributes contain any bit outside this mask is
        /// skipped, both as a source and as a destination to overwrite.
        /// </summary>
        private FileAttributes fAttrib = FileAttributes.Normal;
        /// <summary>
        /// One buffer reused for every chunk of every file, so CopyOneFile must not run twice at
        /// the same time on one instance.
        /// </summary>
        private byte[] buffer = new byte[oneStep];

        /// <summary>
        /// Write-only cancel switch. The copy loop checks it between chunks, and the directory
        /// walks check it between entries.
        /// </summary>
        public bool Break
        { set { fBreak = value; } }

        /// <summary>
        /// Single-source job: sSrc and sDest are the full paths. The one-slot dirArray is never
        /// read, because bOnlyOne is true.
        /// </summary>
        public CopyClass(string Src, string Dest, VELRETORCopyForm cf)
        {
            sSrc = Src;
            sDest = Dest;
            if (cf == null)
            {
                throw new Exception();
            }
            dirArray = new string[1];
            bOnlyOne = true;
            fCf = cf;
            bMove = cf.GetMovedState;
            fAttrib = cf.GetFileAttributes;
        }

        /// <summary>
        /// Multi-entry job: each non-null copyDir entry is appended to Src and Dest as written, so
        /// any separator between them has to be part of the strings already.
        /// </summary>
        public CopyClass(string Src, string Dest, VELRETORCopyForm cf, string[] copyDir)
        {
            sSrc = Src;
            sDest = Dest;
            if (cf == null)
            {
                throw new Exception();
            }
            fCf = cf;
            bMove = cf.GetMovedState;
            dirArray = copyDir;
            bOnlyOne = false;
            fAttrib = cf.GetFileAttributes;
        }

        /// <summary>
        /// Returns a count of files, not bytes, for use as the progress maximum. For example, a
        /// folder with 3 files and a subfolder holding 2 gives 5, and an empty folder gives 0. If
        /// the path is not an existing directory, or listing it throws, the path counts as 1 when
        /// it is an existing file and 0 otherwise.
        /// </summary>
        private int SumFileSize(string dirFullName)
        {
            int sum = 0;
            DirectoryInfo theFolder = new DirectoryInfo(dirFullName);
            DirectoryInfo[] dirInfo = null;
            FileInfo[] fileInfo = null;
            try
            {
                if (theFolder.Exists)
                {
                    dirInfo = theFolder.GetDirectories();
                    fileInfo = theFolder.GetFiles();
                }
            }
            catch
            {
                dirInfo = null;
                fileInfo = null;
            }
            if (dirInfo != null)
            {
                foreach (DirectoryInfo NextFolder in dirInfo)
                {
                    sum += SumFileSize(NextFolder.FullName);
                }
            }
            if (fileInfo != null)
            {
                // Length is the number of entries in the FileInfo array here.
                sum += fileInfo.Length;
            }
            else
            {
                FileInfo theFile = new FileInfo(dirFullName);
                if (theFile.Exists)
                {
                    sum++;
                }
            }

            return sum;
        }

        /// <summary>
        /// Copies one file. It skips same-path and disallowed-attribute cases, settles the
        /// overwrite question, streams the data in chunks, then copies the time stamps and
        /// attributes. It logs, deletes the source in move mode, and removes the destination again
        /// on failure or cancel. Every exit path ends a file's progress with StepItMAX, except the
        /// last one, which resets the bar.
        /// </summary>
        private void CopyOneFile(string src, string dest)
        {
            FileInfo srcInfo;
            int fileLength;
            FileInfo destInfo;
            bool dExists = false;
            VELRETORDialogResult srcReply = VELRETORDialogResult.None; ;
            // Ordinal string equality, so two differently spelled paths to the same file do not
            // match here.
            if (src == dest)
            {
                if (!fBreak && !fCf.DisposedForm)
                {
                    fCf.Invoke(fCf.SetMessage, new object[2] { src + "\r\n" + ResourceMain.CopyNOSelf, ResourceMain.Warning });
                }
                if (!fBreak)
                {
                    fCf.Invoke(fCf.StepItMAX);
                }
                return;
            }
            srcInfo = new FileInfo(src);
            // The test finds bits outside the mask. For example, with a mask of Archive|Normal, a
            // ReadOnly|Archive file gives Archive, which is not equal to its attributes, so the
            // file is skipped.
            if ((srcInfo.Attributes & fAttrib) != srcInfo.Attributes)
            {
                if (!fBreak && !fCf.DisposedForm)
                {
                    fCf.Invoke(fCf.SetMessage, new object[2] { src + "\r\n" + ResourceMain.CopyDontCopy + " " + ResourceMain.CopyNoAuthorization, ResourceMain.Warning });
                }
                if (!fBreak && !fCf.DisposedForm)
                {
                    fCf.Invoke(fCf.StepItMAX);
                }
                return;
            }
            // Ceiling of length over chunk size, giving one progress step per chunk. For example,
            // 2621440 bytes gives 2, and 2*1048576 < 2621440 raises it to 3. An empty file gives
            // 0.
            fileLength = Convert.ToInt32(srcInfo.Length / oneStep);
            if (fileLength * oneStep < srcInfo.Length)
            {
                fileLength++;
            }
            destInfo = new FileInfo(dest);
            dExists = false;
            // Default answer is Cancel, unless a remembered all-answer applies. If the block below
            // is skipped because the form is gone or the job is cancelled, srcReply keeps this
            // value.
            srcReply = VELRETORDialogResult.Cancel;
            if (result == VELRETORDialogResult.NoNoAll)
            {
                srcReply = VELRETORDialogResult.No;
            }
            if (result == VELRETORDialogResult.YesNoAll)
            {
                srcReply = VELRETORDialogResult.Yes;
            }
            if (!fBreak && !fCf.DisposedForm)
            {
                fCf.Invoke(fCf.SetDesFileName, new object[1] { destInfo });
                fCf.Invoke(fCf.SetSrcFileName, new object[1] { srcInfo });
                // An existing destination prompts only while no all-answer is stored; a missing
                // destination is always copied.
                if (destInfo.Exists)
                {
                    dExists = true;
                    if (result == VELRETORDialogResult.None)
                    {
                        bReWrite = false;
                        // SetOverWrite runs on the form's thread and returns the user's choice.
                        // The choice is stored in result only when it is one of the two
                        // all-answers.
                        srcReply = (VELRETORDialogResult)fCf.Invoke(fCf.SetOverWrite);
                        if (srcReply == VELRETORDialogResult.NoNoAll || srcReply == VELRETORDialogResult.YesNoAll)
                        {
                            result = srcReply;
                        }
                        // Turns a stored yes-to-all into a plain Yes for this file.
                        if (result == VELRETORDialogResult.YesNoAll)
                        {
                            srcReply = VELRETORDialogResult.Yes;
                        }
                        if (srcReply == VELRETORDialogResult.Yes)
                        {
                            bReWrite = true;
                            // When the first NCAccessProtect flag is set, an extra notice is shown
                            // on overwrite. The same flag later blocks source deletion in move
                            // mode.
                            if (AlnoTo.Common.State.NCAccessProtect[0])
                            {
                                fCf.Invoke(fCf.SetMessage, new object[2] { CommonText.TextAccessPlc + "\r\n" + CommonText.TextAccessPlcDIR + " - " + ResourceMain.CopyOverwrite, null });
                            }
                        }
                    }
                }
                else
                {
                    srcReply = VELRETORDialogResult.Yes;
                    bReWrite = false;
                }
            }

            if (srcReply == VELRETORDialogResult.Yes)
            {
                // The existing destination must also pass the attribute mask before it is
                // truncated.
                if (destInfo.Exists && (destInfo.Attributes & fAttrib) != destInfo.Attributes)
                {
                    if (!fBreak && !fCf.DisposedForm)
                    {
                        fCf.Invoke(fCf.SetMessage, new object[2] { src + "\r\n" + ResourceMain.CopyDontChange + " " + ResourceMain.CopyNoAuthorization, ResourceMain.Warning });
                    }
                    if (!fBreak && !fCf.DisposedForm)
                    {
                        fCf.Invoke(fCf.StepItMAX);
                    }
                    return;
                }
                if (!fBreak)
                {
                    fCf.Invoke(fCf.SetFile, new object[1] { fileLength });
                }
                // The naming is reversed: outStream reads the source and inStream writes the
                // destination. inOpen marks that the source was opened and outOpen that the
                // destination was created. The FileNotFound handler and the cleanup below rely on
                // them.
                BinaryReader outStream = null;
                BinaryWriter inStream = null;
                bool inOpen = false;
                bool outOpen = false;
                bReady = false;
                try
                {
                    outStream = new BinaryReader(File.OpenRead(src));
                    outStream.BaseStream.Position = 0;
                    inOpen = true;
                    // FileMode.Create truncates an existing destination at this point, before any
                    // data is read.
                    inStream = new BinaryWriter(File.Open(dest, FileMode.Create));
                    outOpen = true;
                    int reply = oneStep;
                    long toCopyLength = oneStep;
                    long alreadyCopiedLength = 0;
                    // The loop ends when Read returns 0, when nothing remains, or on cancel. For
                    // example, a 2621440-byte file reads 1048576, 1048576, then a clamped 524288,
                    // and the next pass finds 0 remaining and exits. An empty file exits at once
                    // with an empty destination and bReady true.
                    while (reply != 0 && !fBreak)
                    {
                        if (toCopyLength > (srcInfo.Length - alreadyCopiedLength))
                        {
                            toCopyLength = srcInfo.Length - alreadyCopiedLength;
                        }
                        if (toCopyLength > 0)
                        {
                            reply = outStream.Read(buffer, 0, (int)toCopyLength);
                            alreadyCopiedLength += reply;
                            inStream.Write(buffer, 0, reply);
                            if (!fBreak && !fCf.DisposedForm)
                            {
                                fCf.Invoke(fCf.StepIt);
                            }
                        }
                        else
                        {
                            reply = 0;
                        }
                    }
                    if (!fBreak && !fCf.DisposedForm)
                    {
                        fCf.Invoke(fCf.StepItMAX);
                    }
                    // A cancel during the loop leaves bReady false, which later triggers deletion
                    // of the partial destination.
                    bReady = !fBreak;
                }
                catch (System.UnauthorizedAccessException)
                {
                    if (!fCf.DisposedForm)
                    {
                        fCf.Invoke(fCf.SetMessage, new object[2] { ResourceMain.ExceptionUnauthorizedAccess, ResourceMain.Warning });
                    }
                }
                catch (System.ArgumentNullException)
                {
                    if (!fCf.DisposedForm)
                    {
                        fCf.Invoke(fCf.SetMessage, new object[2] { ResourceMain.ExceptionArgumentNull, ResourceMain.Warning });
                    }
                }
                catch (System.ArgumentException)
                {
                    if (!fCf.DisposedForm)
                    {
                        fCf.Invoke(fCf.SetMessage, new object[2] { ResourceMain.ExceptionArgument, ResourceMain.Warning });
                    }
                }
                catch (System.IO.PathTooLongException)
                {
                    if (!fCf.DisposedForm)
                    {
                        fCf.Invoke(fCf.SetMessage, new object[2] { ResourceMain.ExceptionPathTooLong, ResourceMain.Warning });
                    }
                }
                catch (System.IO.DirectoryNotFoundException)
                {
                    if (!fCf.DisposedForm)
                    {
                        fCf.Invoke(fCf.SetMessage, new object[2] { ResourceMain.ExceptionDirectoryNotFound, ResourceMain.Warning });
                    }
                }
                catch (System.IO.FileNotFoundException)
                {
                    string sorgente = src;
                    // Once the source is open, a missing file can only be the destination, so that
                    // path is the one reported.
                    if (inOpen == true)
                    {
                        sorgente = dest;
                    }

                    if (!fCf.DisposedForm)
                    {
                        fCf.Invoke(fCf.SetMessage, new object[2] { "'" + sorgente + "'\r\n" + ResourceMain.ExceptionFileNotFound, ResourceMain.Warning });
                    }
                }
                catch (System.IO.IOException)
                {
                    if (!fCf.DisposedForm)
                    {
                        fCf.Invoke(fCf.SetMessage, new object[2] { ResourceMain.ExceptionIO, ResourceMain.Warning });
                    }
                }
                catch (System.NotSupportedException)
                {
                    if (!fCf.DisposedForm)
                    {
                        fCf.Invoke(fCf.SetMessage, new object[2] { ResourceMain.ExceptionNotSupported, ResourceMain.Warning });
                    }
                }
                finally
                {
                    // Each stream is closed in its own try, so a failure closing the reader still
                    // lets the writer close.
                    try
                    {
                        if (outStream != null)
                        {
                            outStream.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        string message = ex.Message;
                        if (ex.InnerException != null)
                        {
                            message += " - " + ex.InnerException.Message;
                        }
                        if (fCf != null && !fCf.DisposedForm)
                        {
                            fCf.Invoke(fCf.SetMessage, new object[2] { message, ResourceMain.Warning });
                        }
                    }
                    try
                    {
                        if (inStream != null)
                        {
                            inStream.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        string message = ex.Message;
                        if (ex.InnerException != null)
                        {
                            message += " - " + ex.InnerException.Message;
                        }
                        if (fCf != null && !fCf.DisposedForm)
                        {
                            fCf.Invoke(fCf.SetMessage, new object[2] { message, ResourceMain.Warning });
                        }
                    }

                    // Fresh FileInfo objects, so existence reflects the state after the copy.
                    destInfo = new FileInfo(dest);
                    FileInfo fi = new FileInfo(src);
                    if (fi.Exists && bReady)
                    {
                        if (destInfo.Exists)
                        {
                            // try to copy time of creation/last write/last access
                            try
                            {
                                IntPtr hFile;
                                long cTime;
                                long aTime;
                                long wTime;
                                // Opens the finished destination through WinCEAPI to stamp the
                                // source's creation, access and write times, converted with
                                // ToFileTime. Attributes are copied after the handle is closed.
                                // Any failure here only produces a warning and does not undo the
                                // copy.
                                hFile = WinCEAPI.CreateFile(destInfo.FullName, 0xc0000000, 0, 0, 3, 0, 0);
                                cTime = fi.CreationTime.ToFileTime();
                                aTime = fi.LastAccessTime.ToFileTime();
                                wTime = fi.LastWriteTime.ToFileTime();
                                WinCEAPI.SetFileTime(hFile, ref cTime, ref aTime, ref wTime);
                                WinCEAPI.CloseHandle(hFile);
                                destInfo.Attributes = fi.Attributes;
                            }
                            catch (System.Exception ex)
                            {
                                string message = ex.Message;
                                if (ex.InnerException != null)
                                {
                                    message += " - " + ex.InnerException.Message;
                                }
                                if (!fCf.DisposedForm)
                                {
                                    fCf.Invoke(fCf.SetMessage, new object[2] { message, ResourceMain.Warning });
                                }
                            }
                        }
                    }
                    // SetEventModified is sent for every attempted file that was not cancelled,
                    // even a failed one. Logging and move deletion need bReady.
                    if (!fBreak && !fCf.DisposedForm)
                    {
                        fCf.CopiedSomething = true;
                        fCf.Invoke(fCf.SetEventModified, new object[] { dest, dExists, true });
                        if (bReady)
                        {
                            fCf.Invoke(fCf.SetLogModified, new object[] { bReWrite, src, dest });
                            // In move mode the source is deleted only when the protection flag is
                            // clear and the source still passes the attribute mask.
                            if (bMove && !AlnoTo.Common.State.NCAccessProtect[0])
                            {
                                srcInfo = new FileInfo(src);
                                if (srcInfo.Exists && ((srcInfo.Attributes & fAttrib) == srcInfo.Attributes))
                                {
                                    try
                                    {
                                        if ((srcInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                                        {
                                            // XOR toggles the bit, and the check above makes sure
                                            // it was set, so this clears ReadOnly before deleting.
                                            srcInfo.Attributes = srcInfo.Attributes ^ FileAttributes.ReadOnly;
                                        }
                                        srcInfo.Delete();
                                    }
                                    catch (System.Exception dex)
                                    {
                                        string message = dex.Message;
                                        if (dex.InnerException != null)
                                        {
                                            message += " - " + dex.InnerException.Message;
                                        }
                                        if (!fCf.DisposedForm)
                                        {
                                            fCf.Invoke(fCf.SetMessage, new object[2] { message, ResourceMain.Warning });
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // On cancel or failure, a destination this call created or truncated is reset to
                // Normal attributes and deleted. Errors during that are ignored.
                if (fBreak || !bReady)
                {
                    if (outOpen)
                    {
                        try
                        {
                            FileInfo nfile = new FileInfo(dest);
                            nfile.Attributes = FileAttributes.Normal;
                            nfile.Delete();
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
            }
            // Runs after every outcome that did not return early, including a No answer, so the
            // per-file bar starts fresh for the next file.
            if (!fBreak && !fCf.DisposedForm)
            {
                fCf.Invoke(fCf.ResetProgressBar);
            }
        }

        /// <summary>
        /// Walks a source path. A directory gets backslash-terminated paths, a check that dest is
        /// not inside src, a created dest directory with the source's attributes, and a recursive
        /// call for each entry. Anything else is passed to CopyOneFile.
        /// </summary>
        private void CopyRecursive(string src, string dest)
        {
            DirectoryInfo sourceInfo = new DirectoryInfo(src);
            if (sourceInfo.Exists)
            {
                // Trailing separators make the prefix test exact. For example, "C:\AB\" does not
                // start with "C:\A\", but "C:\A\B\" does, so only the real nested case is refused.
                if ((dest.Length > 0) && dest.LastIndexOf(@"\") != dest.Length - 1)
                {
                    dest += @"\";
                }
                if ((src.Length > 0) && src.LastIndexOf(@"\") != src.Length - 1)
                {
                    src += @"\";
                }
                int find = dest.IndexOf(src, 0);
                if (find == 0)
                {
                    if (!fBreak && !fCf.DisposedForm)
                    {
                        fCf.Invoke(fCf.SetMessage, new object[2] { src + "\r\n" + ResourceMain.CopyNOSelf, ResourceMain.Warning });
                    }
                    // Copying into itself stops the whole job. The form is flagged and closed, and
                    // fBreak makes every caller up the recursion return.
                    fCf.BreakProcess = true;
                    if (!fBreak && !fCf.DisposedForm)
                    {
                        fCf.Invoke(fCf.theCloseDelegate);
                    }
                    fBreak = true;
                    return;
                }
                else
                {
                    try
                    {
                        // A failure to create the directory is reported, but the walk still goes
                        // on into its entries.
                        Directory.CreateDirectory(dest);
                    }
                    catch (System.Exception newex)
                    {
                        if (!fBreak && !fCf.DisposedForm)
                        {
                            fCf.Invoke(fCf.SetMessage, new object[2] { dest + "\r\n" + newex.Message, ResourceMain.Warning });
                        }
                    }
                }
                if (!fBreak && !fCf.DisposedForm)
                {
                    fCf.Invoke(fCf.SetEventModified, new object[] { dest, false, false });
                }
                if (!fBreak && !fCf.CopiedSomething)
                {
                    fCf.CopiedSomething = true;
                }
                DirectoryInfo destinationInfo = new DirectoryInfo(dest);
                if ((destinationInfo != null) && destinationInfo.Exists)
                {
                    // Directory attributes are copied before the entries are written into the
                    // directory.
                    destinationInfo.Attributes = sourceInfo.Attributes;
                }
                try
                {
                    FileSystemInfo[] entries = sourceInfo.GetFileSystemInfos();
                    foreach (FileSystemInfo sourceEntryInfo in entries)
                    {
                        // dest already ends with a backslash, so appending the entry name forms
                        // the child path. A cancel stops the remaining entries at every level.
                        CopyRecursive(sourceEntryInfo.FullName, dest + sourceEntryInfo.Name);
                        if (fBreak)
                        {
                            return;
                        }
                    }
                }
                catch (System.Exception recex)
                {
                    if (!fBreak && !fCf.DisposedForm)
                    {
                        fCf.Invoke(fCf.SetMessage, new object[2] { sourceInfo.FullName + "\r\n" + recex.Message, ResourceMain.Warning });
                    }
                }
            }
            else
            {
                CopyOneFile(src, dest);
            }
        }

        /// <summary>
        /// Sets the progress maximum first, then runs the copy, then closes the form unless the job
        /// was cancelled or the form is gone. SetMaxFile is posted with BeginInvoke, so this thread
        /// does not wait for it.
        /// </summary>
        public void DoWork()
        {
            int dirSize = 0;
            DirectoryInfo tryDir = null;
            if (bOnlyOne)
            {
                tryDir = new DirectoryInfo(sSrc);
                if (tryDir.Exists)
                {
                    dirSize += SumFileSize(sSrc);
                }
                else
                {
                    // A source that is not a directory counts as one file, whether or not it
                    // exists.
                    dirSize += 1;
                }
            }
            else
            {
                for (int iii = 0; iii < dirArray.Length; iii++)
                {
                    if (dirArray[iii] != null)
                    {
                        tryDir = new DirectoryInfo(sSrc + dirArray[iii]);
                        if (tryDir.Exists)
                        {
                            dirSize += SumFileSize(sSrc + dirArray[iii]);
                        }
                        else
                        {
                            dirSize += 1;
                        }
                    }
                }
            }
            if (!fBreak)
            {
                fCf.BeginInvoke(fCf.SetMaxFile, dirSize);
            }
            if (bOnlyOne)
            {
                CopyRecursive(sSrc, sDest);
            }
            else
            {
                for (int iii = 0; iii < dirArray.Length; iii++)
                {
                    if (dirArray[iii] != null)
                    {
                        CopyRecursive(sSrc + dirArray[iii], sDest + dirArray[iii]);
                    }
                    // A cancel stops before the next entry; entries already copied stay in place.
                    if (fBreak)
                    {
                        break;
                    }
                }
            }
            if (!fBreak && !fCf.DisposedForm)
            {
                fCf.Invoke(fCf.theCloseDelegate);
            }
            // Dropping the form reference makes any later use of this instance fail.
            fCf = null;

            return;
        }
    }

    class BtnIconDrw
    {
        public BtnIconDrw()
        {
        }
    }

    /// <summary>
    /// An owner-drawn button that is not a Control. The owner keeps its position in fBounds,
    /// hit-tests clicks with Contains, sets Down and Enabled, and calls Draw to paint it.
    /// </summary>
    public class BtnDrw
    {
        public BtnDrw()
        {
            // Centres the text both ways in the layout rectangle that DrawText uses.
            TextAlignment.Alignment = StringAlignment.Center;
            TextAlignment.LineAlignment = StringAlignment.Center;
        }

        /// <summary>
        /// Disposes the pen, brush, font and string format this object owns, and only drops the
        /// reference to ButtonImage. Draw cannot be called afterwards, because it uses fTextBrush.
        /// </summary>
        internal void DisposeControls()
        {
            if (ButtonImage != null)
            {
                ButtonImage = null;
            }
            Text = "";
            if (TextAlignment != null)
            {
                TextAlignment.Dispose();
            }
            TextAlignment = null;
            if (TextFont != null)
            {
                TextFont.Dispose();
            }
            TextFont = null;
            if (fTextBrush != null)
            {
                fTextBrush.Dispose();
            }
            fTextBrush = null;
            if (fBorderPen != null)
            {
                fBorderPen.Dispose();
            }
            fBorderPen = null;
        }

        /// <summary>
        /// The getter returns a new Rectangle. The setter clamps the size to at least 10, so
        /// setting 5x40 stores 10x40.
        /// </summary>
        public System.Drawing.Rectangle Bounds
        {
            get { return new Rectangle(fBounds.X, fBounds.Y, fBounds.Width, fBounds.Height); }
            set
            {
                fBounds.X = value.X;
                fBounds.Y = value.Y;
                if (value.Width < 10)
                {
                    fBounds.Width = 10;
                }
                else
                {
                    fBounds.Width = value.Width;
                }
                if (value.Height < 10)
                {
                    fBounds.Height = 10;
                }
                else
                {
                    fBounds.Height = value.Height;
                }
            }
        }

        public Int32 Left
        {
            get { return fBounds.X; }
            set { fBounds.X = value; }
        }

        public Int32 Top
        {
            get { return fBounds.Y; }
            set { fBounds.Y = value; }
        }

        /// <summary>
        /// Any value of 10 or less becomes 10, the same minimum that Bounds enforces; Height
        /// behaves the same way.
        /// </summary>
        public Int32 Width
        {
            get { return fBounds.Width; }
            set
            {
                if (value > 10)
                {
                    fBounds.Width = value;
                }
                else
                {
                    fBounds.Width = 10;
                }
            }
        }

        public Int32 Height
        {
            get { return fBounds.Height; }
            set
            {
                if (value > 10)
                {
                    fBounds.Height = value;
                }
                else
                {
                    fBounds.Height = 10;
                }
            }
        }

        public void SetColors(Color Select, Color SelectBack, Color Fore, Color Back, Color Border, Color InactiveFore, Color InactiveBack, Color InactiveBorder)
        {
            SelectedForeColor = Select;
            SelectedBackColor = SelectBack;
            ForeColor = Fore;
            BackColor = Back;
            BorderColor = Border;
            InactiveForeColor = InactiveFore;
            InactiveBackColor = InactiveBack;
            InactiveBorderColor = InactiveBorder;
        }

        /// <summary>
        /// Uses the owner's coordinates, the same ones Draw uses for placement. Rectangle.Contains
        /// excludes the right and bottom edges.
        /// </summary>
        public bool Contains(Int32 X, Int32 Y)
        {
            if (fBounds.Contains(X, Y))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Paints into a bitmap the size of the button, in this order: background, image, text,
        /// then the frame on top. It then draws the bitmap at fBounds.X and fBounds.Y. fBounds must
        /// have a non-zero size first, or the Bitmap constructor throws. Disabled buttons use the
        /// inactive colours, and Down selects the selected colours.
        /// </summary>
        public virtual void Draw(Graphics Gr)
        {
            System.Drawing.Color col;
            Bitmap bmp = new Bitmap(fBounds.Width, fBounds.Height);
            System.Drawing.Graphics gfx = System.Drawing.Graphics.FromImage(bmp);

            if (Enabled)
            {
                gfx.Clear(BackColor);
                col = BorderColor;
                if (Down)
                {
                    fTextBrush.Color = SelectedForeColor;
                    gfx.Clear(SelectedBackColor);
                }
                else
                {
                    fTextBrush.Color = ForeColor;
                    gfx.Clear(BackColor);
                }
            }
            else
            {
                gfx.Clear(InactiveBackColor);
                col = InactiveBorderColor;
                fTextBrush.Color = InactiveForeColor;
            }
            if (ButtonImage != null)
            {
                DrawImage(gfx);
            }
            if (Text != null && Text != string.Empty)
            {
                DrawText(gfx);
            }
            if (Down)
            {
                // The shades are integer fractions of the border colour. For example, grey 200
                // gives 175 (7/8) and 125 (5/8). Pressed, the inner top-left is dark and the outer
                // bottom-right is full colour, which looks sunken. Unpressed, the order is
                // reversed, which looks raised.
                DrawFrame(gfx, Color.FromArgb((int)col.R * 7 / 8, (int)col.G * 7 / 8, (int)col.B * 7 / 8), Color.FromArgb((int)col.R * 5 / 8, (int)col.G * 5 / 8, (int)col.B * 5 / 8), Color.FromArgb((int)col.R * 7 / 8, (int)col.G * 7 / 8, (int)col.B * 7 / 8), col);
            }
            else
            {
                DrawFrame(gfx, Color.FromArgb((int)col.R * 7 / 8, (int)col.G * 7 / 8, (int)col.B * 7 / 8), col, Color.FromArgb((int)col.R * 7 / 8, (int)col.G * 7 / 8, (int)col.B * 7 / 8), Color.FromArgb((int)col.R * 5 / 8, (int)col.G * 5 / 8, (int)col.B * 5 / 8));
            }
            Gr.DrawImage(bmp, fBounds.X, fBounds.Y);
            gfx.Dispose();
            bmp.Dispose();
        }

        #region Memberdata
        /// <summary>
        /// A single pen recoloured for each edge in DrawFrame.
        /// </summary>
        protected System.Drawing.Pen fBorderPen = new Pen(Color.Gray);
        /// <summary>
        /// Its colour is reset on every Draw before any text is drawn.
        /// </summary>
        protected System.Drawing.SolidBrush fTextBrush = new SolidBrush(Color.White);

        public Image ButtonImage;
        public Font TextFont = new Font("Arial", 12, FontStyle.Bold);
        public StringFormat TextAlignment = new StringFormat();
        public Color ForeColor = SystemColors.GrayText;
        public Color BackColor = SystemColors.ControlLight;
        public Color BorderColor = SystemColors.ControlLight;
        public Color SelectedForeColor = SystemColors.HighlightText;
        public Color SelectedBackColor = SystemColors.Highlight;
        public Color InactiveForeColor = SystemColors.GrayText;
        public Color InactiveBackColor = SystemColors.ControlLight;
        public Color InactiveBorderColor = SystemColors.ControlLight;
        public string Text = string.Empty;
        public bool Down = false;
        public bool Enabled = true;
        protected System.Drawing.Rectangle fBounds;
        #endregion

        #region Members
        /// <summary>
        /// Draws a two-pixel frame in bitmap coordinates. c1 is the outer top and left, c4 the
        /// outer bottom and right, c2 the inner top and left, and c3 the inner bottom and right.
        /// </summary>
        protected virtual void DrawFrame(Graphics graphicsBuffer, Color c1, Color c2, Color c3, Color c4)
        {
            fBorderPen.Width = 1;
            fBorderPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            fBorderPen.Color = c1;
            graphicsBuffer.DrawLine(fBorderPen, 0, 0, this.Width - 1, 0);
            graphicsBuffer.DrawLine(fBorderPen, 0, 0, 0, this.Height - 1);

            fBorderPen.Color = c4;
            graphicsBuffer.DrawLine(fBorderPen, 1, this.Height - 1, this.Width - 1, this.Height - 1);
            graphicsBuffer.DrawLine(fBorderPen, this.Width - 1, this.Height - 1, this.Width - 1, 1);
            fBorderPen.Color = c2;
            graphicsBuffer.DrawLine(fBorderPen, 1, 1, this.Width - 2, 1);
            graphicsBuffer.DrawLine(fBorderPen, 1, 1, 1, this.Height - 2);
            fBorderPen.Color = c3;
            graphicsBuffer.DrawLine(fBorderPen, 2, this.Height - 2, this.Width - 2, this.Height - 2);
            graphicsBuffer.DrawLine(fBorderPen, this.Width - 2, this.Height - 2, this.Width - 2, 2);
        }

        /// <summary>
        /// Stretches the whole image into a box 3 pixels smaller than the button. The box is offset
        /// by 1, or by 2 when Down, so the image shifts when pressed.
        /// </summary>
        protected virtual void DrawImage(Graphics gr)
        {
            int move;
            if (Down)
            {
                move = 2;
            }
            else
            {
                move = 1;
            }
            gr.DrawImage(ButtonImage, new Rectangle(move, move, this.fBounds.Width - 3, this.fBounds.Height - 3), new Rectangle(0, 0, ButtonImage.Width, ButtonImage.Height), GraphicsUnit.Pixel);
        }

        /// <summary>
        /// The text is shifted one pixel right and down while Down, matching the image shift.
        /// </summary>
        protected virtual void DrawText(Graphics gr)
        {
            if (Down)
            {
                gr.DrawString(Text, TextFont, fTextBrush, new Rectangle(1, 1, this.fBounds.Width, this.fBounds.Height), TextAlignment);
            }
            else
            {
                gr.DrawString(Text, TextFont, fTextBrush, new Rectangle(0, 0, this.fBounds.Width, this.fBounds.Height), TextAlignment);
            }
        }

        #endregion

    }
}
