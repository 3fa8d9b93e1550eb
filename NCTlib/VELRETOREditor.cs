/*
 * Text editor control of the NC program editor (CalraDor.EditorWnd): a multi-line TextBox that
 * holds one program file, with a message line below it. OpenFile reads the file (its encoding is
 * kept for the save), SaveFile writes it back, CloseFile empties the editor. Modified is the
 * editor's own flag: it is set by every change of the text and cleared by open, save and close.
 * EventTextChanged is raised on every change of the text after the file was loaded. Search, select
 * and insert members work on character positions of the text, where a line break counts as the two
 * characters "\r\n". Undo goes back through the earlier states of the text; a run of typed
 * characters is one step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace NCTlib
{
    public class VELRETOREditor : Control
    {
        /// <summary>
        /// Raised after every change of the text that was not made by OpenFile or CloseFile.
        /// </summary>
        public event EventHandler EventTextChanged;

        protected EditorTextBox textBox;
        private Label labelMessage;

        private bool bModified;
        private bool bLoading;
        private bool bAutoNumber;
        private int initStartPos;
        private string textError = "";
        private string textMessage = "";
        protected string fileName = "";
        protected Encoding fileEncoding;
        private bool fileBom;

        /// <summary>
        /// Text before the last change, the source of the next undo step.
        /// </summary>
        private string prevText = "";
        private int prevSelStart;
        private bool bTyping;
        private bool bLastTyping;
        private readonly List<KeyValuePair<string, int>> undoList = new List<KeyValuePair<string, int>>();
        private const int UndoMax = 30;

        public VELRETOREditor()
        {
            textBox = new EditorTextBox(this);
            textBox.Multiline = true;
            textBox.AcceptsReturn = true;
            textBox.AcceptsTab = false;
            textBox.HideSelection = false;
            textBox.MaxLength = int.MaxValue;
            textBox.WordWrap = false;
            textBox.ScrollBars = ScrollBars.Both;
            textBox.BorderStyle = BorderStyle.FixedSingle;
            textBox.TextChanged += textBox_TextChanged;
            textBox.KeyDown += textBox_KeyDown;
            textBox.KeyUp += textBox_KeyUp;
            textBox.KeyPress += textBox_KeyPress;
            textBox.MouseDown += textBox_MouseDown;

            labelMessage = new Label();
            labelMessage.Height = 20;
            labelMessage.TextAlign = ContentAlignment.MiddleLeft;
            labelMessage.Visible = false;

            Controls.Add(textBox);
            Controls.Add(labelMessage);
            TabStop = false;
            Size = new Size(200, 150);
            fileEncoding = Latin1;
        }

        private static Encoding Latin1
        {
            get { return Encoding.GetEncoding(28591); }
        }

        #region Properties

        /// <summary>
        /// [get] true when the text was changed since it was opened, saved or closed
        /// </summary>
        public bool Modified
        {
            get { return bModified; }
        }

        /// <summary>
        /// [get] message of the last failed open or save
        /// </summary>
        public string TextError
        {
            get { return textError; }
            protected set { textError = value; }
        }

        /// <summary>
        /// [get,set] message shown in the line below the text; empty hides the line
        /// </summary>
        public string TextMessage
        {
            get { return textMessage; }
            set
            {
                textMessage = value ?? "";
                labelMessage.Text = textMessage;
                labelMessage.Visible = textMessage != "";
                LayoutParts();
            }
        }

        /// <summary>
        /// [get,set] line (from 0) on which the caret stands after the next OpenFile
        /// </summary>
        public int InitStartPos
        {
            get { return initStartPos; }
            set { initStartPos = value; }
        }

        /// <summary>
        /// [get,set] break long lines at the window edge; without it a horizontal scroll bar is shown
        /// </summary>
        public bool WordWrap
        {
            get { return textBox.WordWrap; }
            set
            {
                textBox.WordWrap = value;
                textBox.ScrollBars = value ? ScrollBars.Vertical : ScrollBars.Both;
            }
        }

        /// <summary>
        /// [get,set] background colour of the text; BackColor colours the message line
        /// </summary>
        public Color ColorTextBack
        {
            get { return textBox.BackColor; }
            set { textBox.BackColor = value; }
        }

        /// <summary>
        /// [get,set] colour of the text; ForeColor colours the message line
        /// </summary>
        public Color ColorTextFore
        {
            get { return textBox.ForeColor; }
            set { textBox.ForeColor = value; }
        }

        /// <summary>
        /// [get,set] a new line started with Return begins with "N" and its line number
        /// </summary>
        public bool TextAutoNumber
        {
            get { return bAutoNumber; }
            set { bAutoNumber = value; }
        }

        /// <summary>
        /// [get] number of the line with the caret, counted from 1
        /// </summary>
        public int GetRowNumber
        {
            get { return LineOfChar(textBox.Text, textBox.SelectionStart) + 1; }
        }

        public int SelectionStart
        {
            get { return textBox.SelectionStart; }
            set { textBox.SelectionStart = value; }
        }

        public int SelectionLength
        {
            get { return textBox.SelectionLength; }
            set { textBox.SelectionLength = value; }
        }

        public int TextLength
        {
            get { return textBox.TextLength; }
        }

        /// <summary>
        /// [get,set] selected text; setting it replaces the selection
        /// </summary>
        public string SelectedText
        {
            get { return textBox.SelectedText; }
            set
            {
                prevSelStart = textBox.SelectionStart;
                textBox.SelectedText = value ?? "";
            }
        }

        public new bool Focused
        {
            get { return textBox.Focused; }
        }

        #endregion

        #region Methods

        public new bool Focus()
        {
            return textBox.Focus();
        }

        public void Select(int start, int length)
        {
            int len = textBox.TextLength;
            if (start < 0)
                start = 0;
            if (start > len)
                start = len;
            if (length < 0)
                length = 0;
            if (start + length > len)
                length = len - start;
            textBox.Select(start, length);
        }

        public void SelectAll()
        {
            textBox.SelectAll();
        }

        public void ScrollToCaret()
        {
            textBox.ScrollToCaret();
        }

        /// <summary>
        /// Character at position index, or '\0' outside the text
        /// </summary>
        public char GetCharText(int index)
        {
            string text = textBox.Text;
            if (index < 0 || index >= text.Length)
                return '\0';
            return text[index];
        }

        /// <summary>
        /// First position at or after start where text stands (exact case), or -1
        /// </summary>
        public int IndexOf(string text, int start)
        {
            string all = textBox.Text;
            if (string.IsNullOrEmpty(text))
                return -1;
            if (start < 0)
                start = 0;
            if (start > all.Length)
                return -1;
            return all.IndexOf(text, start, StringComparison.Ordinal);
        }

        /// <summary>
        /// Last position at or before start where text begins (exact case), or -1
        /// </summary>
        public int IndexOfLast(string text, int start)
        {
            string all = textBox.Text;
            if (string.IsNullOrEmpty(text) || start < 0 || all.Length < text.Length)
                return -1;
            int last = start + text.Length - 1;
            if (last > all.Length - 1)
                last = all.Length - 1;
            return all.LastIndexOf(text, last, StringComparison.Ordinal);
        }

        /// <summary>
        /// Replaces the selection with text (an empty text deletes it); the caret stands behind it
        /// </summary>
        public void TextInsert(string text)
        {
            prevSelStart = textBox.SelectionStart;
            textBox.SelectedText = text ?? "";
            textBox.ScrollToCaret();
        }

        /// <summary>
        /// Puts text at the start of the line with the caret; the caret keeps its place in the line
        /// </summary>
        public void TextForefrontInsert(string text)
        {
            if (string.IsNullOrEmpty(text))
                return;
            int selStart = textBox.SelectionStart;
            int selLength = textBox.SelectionLength;
            int lineStart = LineStart(textBox.Text, selStart);
            prevSelStart = selStart;
            textBox.Select(lineStart, 0);
            textBox.SelectedText = text;
            textBox.Select(selStart + text.Length, selLength);
            textBox.ScrollToCaret();
        }

        /// <summary>
        /// Goes back to the text before the last change
        /// </summary>
        public void Undo()
        {
            if (undoList.Count == 0)
                return;
            KeyValuePair<string, int> step = undoList[undoList.Count - 1];
            undoList.RemoveAt(undoList.Count - 1);
            bLoading = true;
            textBox.Text = step.Key;
            bLoading = false;
            prevText = step.Key;
            Select(step.Value, 0);
            textBox.ScrollToCaret();
            bLastTyping = false;
            bModified = true;
            OnEventTextChanged();
        }

        /// <summary>
        /// Loads a file; an empty name starts a new, empty text. The caret goes to line InitStartPos.
        /// </summary>
        /// <returns>false if the file could not be read (TextError tells why)</returns>
        public virtual bool OpenFile(string filename)
        {
            if (filename == null)
                filename = "";
            string text = "";
            Encoding enc = Latin1;
            bool bom = false;
            if (filename != "")
            {
                try
                {
                    byte[] data = File.ReadAllBytes(filename);
                    text = Decode(data, out enc, out bom);
                }
                catch (Exception ex)
                {
                    textError = ex.Message;
                    return false;
                }
            }
            SetLoadedText(text);
            fileName = filename;
            fileEncoding = enc;
            fileBom = bom;

            int line = initStartPos < 0 ? 0 : initStartPos;
            textBox.Select(LineStartOfLine(text, line), 0);
            return true;
        }

        /// <summary>
        /// Writes the text to filename. saveUser: a save asked for by the user, after which the text
        /// counts as unchanged; otherwise the file is written and Modified stays as it is.
        /// </summary>
        /// <returns>false if the file could not be written (TextError tells why)</returns>
        public virtual bool SaveFile(bool saveUser, string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                textError = "No file name";
                return false;
            }
            try
            {
                File.WriteAllBytes(filename, Encode(textBox.Text));
            }
            catch (Exception ex)
            {
                textError = ex.Message;
                return false;
            }
            SaveDone(saveUser, filename);
            return true;
        }

        /// <summary>
        /// Empties the editor without saving
        /// </summary>
        public void CloseFile()
        {
            SetLoadedText("");
            fileName = "";
            fileEncoding = Latin1;
            fileBom = false;
        }

        #endregion

        #region for derived editors

        protected void SaveDone(bool saveUser, string filename)
        {
            if (saveUser)
            {
                bModified = false;
                fileName = filename;
            }
        }

        /// <summary>
        /// The text as the file holds it, in the encoding it was read with
        /// </summary>
        protected byte[] Encode(string text)
        {
            byte[] data = fileEncoding.GetBytes(text);
            if (!fileBom)
                return data;
            byte[] pre = fileEncoding.GetPreamble();
            byte[] all = new byte[pre.Length + data.Length];
            Buffer.BlockCopy(pre, 0, all, 0, pre.Length);
            Buffer.BlockCopy(data, 0, all, pre.Length, data.Length);
            return all;
        }

        protected string GetText()
        {
            return textBox.Text;
        }

        /// <summary>
        /// Replaces the whole text as one change that can be undone
        /// </summary>
        protected void ReplaceText(string text, int caret)
        {
            PushUndo(textBox.Text, textBox.SelectionStart);
            bLoading = true;
            textBox.Text = text;
            bLoading = false;
            prevText = text;
            bLastTyping = false;
            Select(caret, 0);
            bModified = true;
            OnEventTextChanged();
        }

        protected static int LineOfChar(string text, int pos)
        {
            int line = 0;
            if (pos > text.Length)
                pos = text.Length;
            for (int i = 0; i < pos; i++)
                if (text[i] == '\n')
                    line++;
            return line;
        }

        protected static int LineStart(string text, int pos)
        {
            if (pos > text.Length)
                pos = text.Length;
            if (pos <= 0)
                return 0;
            return text.LastIndexOf('\n', pos - 1) + 1;
        }

        protected static int LineStartOfLine(string text, int line)
        {
            int pos = 0;
            for (int i = 0; i < line; i++)
            {
                int n = text.IndexOf('\n', pos);
                if (n < 0)
                    break;
                pos = n + 1;
            }
            return pos;
        }

        #endregion

        #region internal

        /// <summary>
        /// The text fills the control, above the message line while it is shown
        /// </summary>
        private void LayoutParts()
        {
            int h = labelMessage.Visible ? labelMessage.Height : 0;
            labelMessage.Bounds = new Rectangle(0, Math.Max(0, ClientSize.Height - h), ClientSize.Width, h);
            textBox.Bounds = new Rectangle(0, 0, ClientSize.Width, Math.Max(0, ClientSize.Height - h));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutParts();
        }

        private void SetLoadedText(string text)
        {
            bLoading = true;
            textBox.Text = text;
            bLoading = false;
            prevText = text;
            prevSelStart = 0;
            undoList.Clear();
            bLastTyping = false;
            bModified = false;
        }

        /// <summary>
        /// Bytes of a file to text with "\r\n" line ends
        /// </summary>
        private static string Decode(byte[] data, out Encoding enc, out bool bom)
        {
            string text = DecodeRaw(data, out enc, out bom);
            return text.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", "\r\n");
        }

        /// <summary>
        /// Bytes of a file to text: a byte order mark names the encoding, bytes that are valid
        /// UTF-8 are read as UTF-8, all else as Latin-1. Line ends stay as they are.
        /// </summary>
        internal static string DecodeRaw(byte[] data, out Encoding enc, out bool bom)
        {
            bom = false;
            string text;
            if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF)
            {
                bom = true;
                enc = new UTF8Encoding(true);
                return new UTF8Encoding(false).GetString(data, 3, data.Length - 3);
            }
            if (data.Length >= 2 && data[0] == 0xFF && data[1] == 0xFE)
            {
                bom = true;
                enc = new UnicodeEncoding(false, true);
                return new UnicodeEncoding(false, false).GetString(data, 2, data.Length - 2);
            }
            bool ascii = true;
            foreach (byte b in data)
                if (b > 0x7F) { ascii = false; break; }
            if (ascii)
            {
                enc = Latin1;
                return enc.GetString(data);
            }
            try
            {
                text = new UTF8Encoding(false, true).GetString(data);
                enc = new UTF8Encoding(false);
            }
            catch (DecoderFallbackException)
            {
                enc = Latin1;
                text = enc.GetString(data);
            }
            return text;
        }

        private void PushUndo(string text, int selStart)
        {
            undoList.Add(new KeyValuePair<string, int>(text, selStart));
            if (undoList.Count > UndoMax)
                undoList.RemoveAt(0);
        }

        private void OnEventTextChanged()
        {
            if (EventTextChanged != null)
                EventTextChanged(this, EventArgs.Empty);
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            if (bLoading)
                return;
            string text = textBox.Text;
            if (text == prevText)
                return;
            if (!(bTyping && bLastTyping))
                PushUndo(prevText, prevSelStart);
            bLastTyping = bTyping;
            bTyping = false;
            prevText = text;
            prevSelStart = textBox.SelectionStart;
            bModified = true;
            OnEventTextChanged();
        }

        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (textBox.ReadOnly)
                return;
            if (e.KeyChar == '\r' && bAutoNumber)
            {
                e.Handled = true;
                int row = GetRowNumber + 1;
                TextInsert("\r\n" + "N" + row + " ");
                return;
            }
            // printable characters typed one after another make one undo step
            bTyping = !char.IsControl(e.KeyChar) && textBox.SelectionLength == 0;
            if (!bTyping)
                bLastTyping = false;
            OnKeyPress(e);
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.ShiftKey && e.KeyCode != Keys.ControlKey)
            {
                prevSelStart = textBox.SelectionStart;
                if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Up ||
                    e.KeyCode == Keys.Down || e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
                    bLastTyping = false;
            }
            OnKeyDown(e);
        }

        private void textBox_KeyUp(object sender, KeyEventArgs e)
        {
            OnKeyUp(e);
        }

        private void textBox_MouseDown(object sender, MouseEventArgs e)
        {
            bLastTyping = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                textBox.TextChanged -= textBox_TextChanged;
                textBox.KeyDown -= textBox_KeyDown;
                textBox.KeyUp -= textBox_KeyUp;
                textBox.KeyPress -= textBox_KeyPress;
                textBox.MouseDown -= textBox_MouseDown;
                undoList.Clear();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// The TextBox inside the editor: Ctrl+Z goes to the editor's Undo
        /// </summary>
        protected class EditorTextBox : TextBox
        {
            private readonly VELRETOREditor owner;

            public EditorTextBox(VELRETOREditor owner)
            {
                this.owner = owner;
            }

            protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
            {
                if (keyData == (Keys.Control | Keys.Z))
                {
                    owner.Undo();
                    return true;
                }
                return base.ProcessCmdKey(ref msg, keyData);
            }

            /// <summary>
            /// Scrolls the text as the mouse wheel does
            /// </summary>
            public void Wheel(int delta)
            {
                OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, 0, 0, delta));
            }
        }
    }
}
