/*
 * Text editor control of CalraDor.BigEditorWnd, for large program files: the VELRETOREditor with
 * a save that runs on a worker thread. While it runs, saving_wnd is set, n1 counts the written part
 * in percent (1..100) and the text cannot be edited; at the end the form with the handle
 * EditorWnd_Handle gets EventSaveFile (a save asked for by the user) or EventShowErrorText with
 * TextError. Replace-all and renumbering change the whole text in one step, on the caller's thread.
 * closing_wnd is kept here for the form, which sets and reads it while it closes.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using NCTlib.Properties;

namespace NCTlib
{
    public class VELRETORBigTextBox : VELRETOREditor
    {
        /// <summary>
        /// Raised when a save asked for by the user has been written to the file
        /// </summary>
        public event EventHandler EventSaveFile;
        /// <summary>
        /// Raised when a background open, save or replace has a message in TextError
        /// </summary>
        public event EventHandler EventShowErrorText;

        /// <summary>
        /// Handle of the form the save results are sent to
        /// </summary>
        public IntPtr EditorWnd_Handle;
        /// <summary>
        /// Set by the form while it closes
        /// </summary>
        public bool closing_wnd;
        /// <summary>
        /// true while a save runs on the worker thread
        /// </summary>
        public bool saving_wnd;
        /// <summary>
        /// Part of the running save already written, in percent (1..100); 0 when no save runs
        /// </summary>
        public int n1;
        /// <summary>
        /// Search text of the last replace-all
        /// </summary>
        public string find_next = "";
        /// <summary>
        /// Replacement text of the last replace-all
        /// </summary>
        public string find_next_with = "";

        private Thread saveThread;

        /// <summary>
        /// Loads a file; a file that cannot be read is reported through EventShowErrorText.
        /// </summary>
        public override bool OpenFile(string filename)
        {
            if (saving_wnd)
                return false;
            if (base.OpenFile(filename))
                return true;
            ShowErrorText();
            return false;
        }

        /// <summary>
        /// Starts writing the text to filename on a worker thread.
        /// </summary>
        /// <returns>false if no save could be started (TextError tells why)</returns>
        public override bool SaveFile(bool saveUser, string filename)
        {
            if (saving_wnd)
            {
                TextError = "Save in progress";
                return false;
            }
            if (string.IsNullOrEmpty(filename))
            {
                TextError = "No file name";
                return false;
            }
            byte[] data = Encode(GetText());
            saving_wnd = true;
            n1 = 1;
            textBox.ReadOnly = true;
            saveThread = new Thread(delegate() { SaveWork(data, saveUser, filename); });
            saveThread.IsBackground = true;
            saveThread.Name = "BigTextBoxSave";
            saveThread.Start();
            return true;
        }

        /// <summary>
        /// Empties the editor; closeReally also waits for a running save to end.
        /// </summary>
        public void CloseFile(bool closeReally)
        {
            if (closeReally && saveThread != null && saveThread.IsAlive)
                saveThread.Join();
            CloseFile();
        }

        /// <summary>
        /// Replaces every occurrence of what by with (exact case); the number of replacements, or
        /// that none was found, is reported through EventShowErrorText.
        /// </summary>
        public void repl_change_all(string what, string with)
        {
            if (with == null)
                with = "";
            if (with.Length == 4 && with.ToLower() == "\\r\\n")
                with = "\r\n";
            find_next = what ?? "";
            find_next_with = with;
            if (textBox.ReadOnly || find_next == "")
                return;

            string text = GetText();
            StringBuilder sb = new StringBuilder(text.Length);
            int count = 0, pos = 0, caret = SelectionStart, newCaret = caret;
            while (true)
            {
                int i = text.IndexOf(find_next, pos, StringComparison.Ordinal);
                if (i < 0)
                    break;
                sb.Append(text, pos, i - pos).Append(with);
                if (i < caret)
                    newCaret += with.Length - find_next.Length;
                pos = i + find_next.Length;
                count++;
            }
            if (count == 0)
            {
                TextError = ResourceMain.EditorTextNotFound;
            }
            else
            {
                sb.Append(text, pos, text.Length - pos);
                ReplaceText(sb.ToString(), newCaret);
                TextError = string.Format(ResourceMain.EditorChangeHappened, count);
            }
            ShowErrorText();
        }

        /// <summary>
        /// Numbers the lines of the selection, or all lines without a selection: a number
        /// chStart+digits at the line start is taken away and chStart, the next number and
        /// nextString are put in its place. Numbers run iNrStart, iNrStart+iNrStep, ... Empty lines,
        /// '%' lines and program number lines (O1234, :1234) keep no number.
        /// </summary>
        public void TextRenumbering(char chStart, string nextString, int iNrStart, int iNrStep)
        {
            if (textBox.ReadOnly)
                return;
            if (nextString == null)
                nextString = "";
            string text = GetText();
            int selStart = SelectionStart, selLength = SelectionLength;
            int firstLine = 0, lastLine = int.MaxValue;
            if (selLength > 0)
            {
                firstLine = LineOfChar(text, selStart);
                lastLine = LineOfChar(text, selStart + selLength - 1);
            }

            Regex old = new Regex("^" + Regex.Escape(chStart.ToString()) + "[0-9]+" + (nextString != "" ? "[ \t]*" : ""));
            Regex progNr = new Regex(@"^(%|[O:][0-9])");
            string[] lines = text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            int number = iNrStart, count = 0;
            int caretLine = LineOfChar(text, selStart);
            for (int i = firstLine; i < lines.Length && i <= lastLine; i++)
            {
                string line = lines[i];
                if (line.Trim() == "" || progNr.IsMatch(line))
                    continue;
                line = old.Replace(line, "", 1);
                lines[i] = chStart + number.ToString() + nextString + line;
                number += iNrStep;
                count++;
            }
            if (count == 0)
                return;
            string newText = string.Join("\r\n", lines);
            ReplaceText(newText, LineStartOfLine(newText, caretLine));
        }

        /// <summary>
        /// Scrolls the text as clicks turns of the mouse wheel of delta each do
        /// </summary>
        public void ScrollWheel(int clicks, int delta)
        {
            if (delta != 0)
                textBox.Wheel(delta);
        }

        private void SaveWork(byte[] data, bool saveUser, string filename)
        {
            string error = null;
            try
            {
                using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
                {
                    const int block = 64 * 1024;
                    for (int pos = 0; pos < data.Length; pos += block)
                    {
                        fs.Write(data, pos, Math.Min(block, data.Length - pos));
                        n1 = 1 + (int)(99L * (pos + Math.Min(block, data.Length - pos)) / data.Length);
                    }
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            n1 = 100;
            PostToForm(delegate() { SaveEnd(saveUser, filename, error); });
        }

        private void SaveEnd(bool saveUser, string filename, string error)
        {
            saving_wnd = false;
            n1 = 0;
            if (!IsDisposed)
                textBox.ReadOnly = false;
            if (error != null)
            {
                TextError = error;
                ShowErrorText();
                return;
            }
            SaveDone(saveUser, filename);
            if (saveUser && EventSaveFile != null)
                EventSaveFile(this, EventArgs.Empty);
        }

        private void PostToForm(MethodInvoker action)
        {
            Control target = EditorWnd_Handle != IntPtr.Zero ? Control.FromHandle(EditorWnd_Handle) : null;
            if (target == null || !target.IsHandleCreated || target.IsDisposed)
                target = this;
            try
            {
                if (target.IsHandleCreated && !target.IsDisposed)
                {
                    target.BeginInvoke(action);
                    return;
                }
            }
            catch (InvalidOperationException)
            {
            }
            // no window any more to report to
            saving_wnd = false;
            n1 = 0;
        }

        private void ShowErrorText()
        {
            if (EventShowErrorText != null)
                EventShowErrorText(this, EventArgs.Empty);
        }
    }
}
