/*
 * Read-only program viewer of CalraDor.ViewerWnd. OpenText reads a program file and shows its
 * lines; the selected line is the program's current block, set by SetLine (by line or by the
 * character position in the file) and kept in view while ScrollAutoEnabled is set. Scrolling by
 * hand turns ScrollAutoEnabled off (EventScrollAutoChanged). In search mode (StatusSearchEnable)
 * the user moves the selected line and types a search text in the status line (StatusSearchVisible);
 * SearchString finds it by text (StatusSearchLower: any case) or as a line number
 * (StatusSearchRowNumber). ProgramLevel keeps the calling programs in GetOpenListItems: a higher
 * level remembers the program and line shown at that moment (the caller; the called program is
 * opened after it), a lower level returns to the program remembered for it. Programs O8000-O8999 and
 * O9000-O9999 are shown only with ListMD8 / ListMD9. A column of DataButtons can be shown on the
 * right.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NCTlib.Properties;

namespace NCTlib
{
    public class VELRETORViewer : Control
    {
        public delegate void EventErrorTextDelegate(string errorText, EventArgs e);
        public delegate void EventScrollAutoChangedDelegate(object sender, EventArgs e);
        public delegate void EventOpenChangeDelegate(string openFilename);

        /// <summary>
        /// A file could not be read or a search found nothing
        /// </summary>
        public event EventErrorTextDelegate EventErrorText;
        /// <summary>
        /// ScrollAutoEnabled changed
        /// </summary>
        public event EventScrollAutoChangedDelegate EventScrollAutoChanged;
        /// <summary>
        /// Another file is shown now
        /// </summary>
        public event EventOpenChangeDelegate EventOpenChange;
        /// <summary>
        /// A data button was pressed
        /// </summary>
        public event DataButtons.EventDataButtonStateChangeDelegate EventDataButtonStateChange;

        /// <summary>
        /// Set by the form while it is resized with the mouse; clicks do not select lines then
        /// </summary>
        public bool bMouseToResize;

        private string fileName = "";
        private readonly List<string> lines = new List<string>();
        private readonly List<int> lineChar = new List<int>();
        private DateTime fileTime;
        private long fileLength;
        private bool bHidden;

        private int actLine;
        private int topLine;
        private int pendingChar = -1;
        private int pendingTopChar = -1;

        private bool statusVisible;
        private bool statusOnlyRow;
        private bool statusSearchVisible;
        private bool statusSearchEnable;
        private bool statusSearchRowNumber;
        private bool statusSearchLower;
        private bool enableScrollSelectline;
        private bool scrollAuto = true;
        private bool disableListSub;
        private bool listMD8 = true;
        private bool listMD9 = true;
        private bool active = true;
        private string textTime = "";

        private int programLevel;
        private int programRepeat;
        private readonly List<OpenList> openList = new List<OpenList>();

        private string searchText = "";
        private int searchLine;
        private int searchChar = -1;
        private bool searchFailed;

        private Color colorSelectText = SystemColors.HighlightText;
        private Color colorSelectBack = SystemColors.Highlight;
        private Color colorInactiveBack = SystemColors.InactiveCaption;
        private Color colorStatusBack = SystemColors.Control;
        private Color colorError = Color.Red;
        private Color colorComment = Color.Green;
        private Color colorCommentSelect = Color.LightGreen;

        private readonly VScrollBar vScroll;
        private readonly DataButtons dataButtons;

        private const TextFormatFlags DrawFlags = TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding |
                                                  TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;

        public VELRETORViewer()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            vScroll = new VScrollBar();
            vScroll.Minimum = 0;
            vScroll.TabStop = false;
            vScroll.Scroll += vScroll_Scroll;
            dataButtons = new DataButtons();
            dataButtons.Visible = false;
            dataButtons.EventDataButtonStateChange += dataButtons_EventDataButtonStateChange;
            Controls.Add(vScroll);
            Controls.Add(dataButtons);
            Size = new Size(300, 200);
        }

        #region Properties

        /// <summary>
        /// [get,set] a status line is shown below the program
        /// </summary>
        public bool StatusVisible
        {
            get { return statusVisible; }
            set { statusVisible = value; LayoutParts(); }
        }

        /// <summary>
        /// [get,set] the status line shows only the line number
        /// </summary>
        public bool StatusOnlyRow
        {
            get { return statusOnlyRow; }
            set { statusOnlyRow = value; Invalidate(); }
        }

        /// <summary>
        /// [get,set] in search mode the status line shows the search text and keys type into it
        /// </summary>
        public bool StatusSearchVisible
        {
            get { return statusSearchVisible; }
            set { statusSearchVisible = value; Invalidate(); }
        }

        /// <summary>
        /// [get,set] search mode: the user moves the selected line and searches
        /// </summary>
        public bool StatusSearchEnable
        {
            get { return statusSearchEnable; }
            set { statusSearchEnable = value; searchFailed = false; Invalidate(); }
        }

        /// <summary>
        /// [get,set] the search text is a line number
        /// </summary>
        public bool StatusSearchRowNumber
        {
            get { return statusSearchRowNumber; }
            set { statusSearchRowNumber = value; }
        }

        /// <summary>
        /// [get,set] the search ignores upper and lower case
        /// </summary>
        public bool StatusSearchLower
        {
            get { return statusSearchLower; }
            set { statusSearchLower = value; }
        }

        /// <summary>
        /// [get,set] in search mode keys and wheel move the selected line, not only the view
        /// </summary>
        public bool EnableScrollSelectline
        {
            get { return enableScrollSelectline; }
            set { enableScrollSelectline = value; }
        }

        /// <summary>
        /// [get,set] the view follows the selected line
        /// </summary>
        public bool ScrollAutoEnabled
        {
            get { return scrollAuto; }
            set
            {
                if (scrollAuto == value)
                    return;
                scrollAuto = value;
                if (value)
                    EnsureVisible(actLine);
                if (EventScrollAutoChanged != null)
                    EventScrollAutoChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// [get,set] the calling programs are not kept (GetOpenListItems stays empty)
        /// </summary>
        public bool DisableListSub
        {
            get { return disableListSub; }
            set
            {
                disableListSub = value;
                if (value)
                    openList.Clear();
            }
        }

        /// <summary>
        /// [get,set] programs O8000-O8999 are shown
        /// </summary>
        public bool ListMD8
        {
            get { return listMD8; }
            set { listMD8 = value; }
        }

        /// <summary>
        /// [get,set] programs O9000-O9999 are shown
        /// </summary>
        public bool ListMD9
        {
            get { return listMD9; }
            set { listMD9 = value; }
        }

        /// <summary>
        /// [get,set] subprogram level of the shown program (0 = main program)
        /// </summary>
        public int ProgramLevel
        {
            get { return programLevel; }
            set
            {
                if (value < 0)
                    value = 0;
                if (value > programLevel && !disableListSub)
                {
                    OpenList caller = CurrentEntry();
                    while (openList.Count < value)
                        openList.Add(caller);
                }
                else if (value < programLevel)
                {
                    OpenList back = new OpenList();
                    bool popped = false;
                    while (openList.Count > value)
                    {
                        back = openList[openList.Count - 1];
                        openList.RemoveAt(openList.Count - 1);
                        popped = true;
                    }
                    programLevel = value;
                    if (popped && !string.IsNullOrEmpty(back.fileName) &&
                        !string.Equals(back.fileName, fileName, StringComparison.OrdinalIgnoreCase))
                    {
                        programRepeat = back.repeatNumber;
                        OpenText(back.fileName, false, back.rowNumber);
                    }
                }
                programLevel = value;
                Invalidate();
            }
        }

        /// <summary>
        /// [get,set] repeat count (L) of the shown program
        /// </summary>
        public int ProgramRepeat
        {
            get { return programRepeat; }
            set { programRepeat = value; Invalidate(); }
        }

        /// <summary>
        /// [get] the calling programs, outermost first
        /// </summary>
        public List<OpenList> GetOpenListItems
        {
            get { return new List<OpenList>(openList); }
        }

        /// <summary>
        /// [get,set] time text shown in the status line
        /// </summary>
        public string TextTime
        {
            get { return textTime; }
            set { textTime = value ?? ""; Invalidate(); }
        }

        /// <summary>
        /// [get,set] the window is the active one; the selected line is drawn in the inactive colour otherwise
        /// </summary>
        public bool Active
        {
            get { return active; }
            set { active = value; Invalidate(); }
        }

        /// <summary>
        /// [get,set] background of the selected line
        /// </summary>
        public Color SelectColor
        {
            get { return colorSelectBack; }
            set { colorSelectBack = value; Invalidate(); }
        }

        /// <summary>
        /// [get,set] first line shown, given by the position of one of its characters in the file
        /// </summary>
        public int FirstScrollChar
        {
            get { return lineChar.Count > 0 ? lineChar[topLine] : 0; }
            set
            {
                if (lines.Count == 0)
                {
                    pendingTopChar = value;
                    return;
                }
                SetTopLine(CharToLineNumber(value));
            }
        }

        public bool DataButtonsShow
        {
            get { return dataButtons.Visible; }
            set { dataButtons.Visible = value; LayoutParts(); }
        }

        public DataButtons.DataButtonsItemCollection DataButtonsItems
        {
            get { return dataButtons.Items; }
            set { dataButtons.Items = value; LayoutParts(); }
        }

        public bool DataButtonsEnabled
        {
            get { return dataButtons.Enabled; }
            set { dataButtons.Enabled = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Colours of the viewer
        /// </summary>
        public void SetColors(Color selectText, Color selectBack, Color inactiveBack, Color text, Color statusBack,
                              Color back, Color error, Color comment, Color commentSelect)
        {
            colorSelectText = selectText;
            colorSelectBack = selectBack;
            colorInactiveBack = inactiveBack;
            ForeColor = text;
            colorStatusBack = statusBack;
            BackColor = back;
            colorError = error;
            colorComment = comment;
            colorCommentSelect = commentSelect;
            dataButtons.BackColor = statusBack;
            dataButtons.ForeColor = text;
            dataButtons.SetColors(selectText, selectBack);
            Invalidate();
        }

        public void DataButtonsRefresh()
        {
            dataButtons.RefreshButtons();
            LayoutParts();
        }

        /// <summary>
        /// Shows a program file.
        /// </summary>
        /// <param name="filename">path and name; empty clears the viewer</param>
        /// <param name="keepPosition">the same file read again keeps its selected line</param>
        /// <param name="line">line to select (from 0); -1 the first line; -2 the line set before
        /// by SetActLineCharNr, or the kept one</param>
        /// <returns>true if the file is shown</returns>
        public bool OpenText(string filename, bool keepPosition, int line)
        {
            if (string.IsNullOrEmpty(filename))
            {
                bool changed = fileName != "";
                ClearText();
                fileName = "";
                Invalidate();
                if (changed)
                    OpenChanged();
                return false;
            }
            bool same = string.Equals(filename, fileName, StringComparison.OrdinalIgnoreCase);
            if (IsHiddenProgram(filename))
            {
                ClearText();
                bHidden = true;
                fileName = filename;
                Invalidate();
                if (!same)
                    OpenChanged();
                return false;
            }

            string text;
            try
            {
                FileInfo fi = new FileInfo(filename);
                Encoding enc;
                bool bom;
                text = VELRETOREditor.DecodeRaw(File.ReadAllBytes(filename), out enc, out bom);
                fileTime = fi.LastWriteTimeUtc;
                fileLength = fi.Length;
            }
            catch (Exception ex)
            {
                if (EventErrorText != null)
                    EventErrorText(ex.Message, EventArgs.Empty);
                return false;
            }

            int oldLine = actLine;
            ClearText();
            SplitLines(text);
            fileName = filename;

            if (line >= 0)
                actLine = line;
            else if (pendingChar >= 0)
                actLine = CharToLineNumber(pendingChar);
            else if (line == -2 && same && keepPosition)
                actLine = oldLine;
            else
                actLine = 0;
            pendingChar = -1;
            if (actLine > lines.Count - 1)
                actLine = lines.Count - 1;
            if (actLine < 0)
                actLine = 0;
            if (!same)
                DeleteSearchState();

            UpdateScroll();
            if (pendingTopChar >= 0)
            {
                SetTopLine(CharToLineNumber(pendingTopChar));
                pendingTopChar = -1;
            }
            else
                EnsureVisible(actLine);
            Invalidate();
            if (!same)
                OpenChanged();
            return true;
        }

        /// <summary>
        /// Reads the shown file again when it changed on disk, and draws the view again
        /// </summary>
        public void GetChangeViewText()
        {
            if (fileName != "" && !bHidden)
            {
                try
                {
                    FileInfo fi = new FileInfo(fileName);
                    if (fi.Exists && (fi.LastWriteTimeUtc != fileTime || fi.Length != fileLength))
                        OpenText(fileName, true, -2);
                }
                catch (Exception)
                {
                }
            }
            Invalidate();
        }

        /// <summary>
        /// Selects a line.
        /// </summary>
        /// <param name="rowNumber">line from 0; below 0 the line of charNr</param>
        /// <param name="scrollto">bring the line into view (while ScrollAutoEnabled)</param>
        /// <param name="charNr">position of a character in the file</param>
        public void SetLine(int rowNumber, bool scrollto, int charNr)
        {
            if (rowNumber < 0)
            {
                if (charNr < 0)
                    return;
                rowNumber = CharToLineNumber(charNr);
            }
            if (rowNumber > lines.Count - 1)
                rowNumber = lines.Count - 1;
            if (rowNumber < 0)
                rowNumber = 0;
            actLine = rowNumber;
            if (scrollto && scrollAuto)
                EnsureVisible(actLine);
            Invalidate();
        }

        /// <summary>
        /// Selects the line of a character position; beforeRead: in the file opened next
        /// </summary>
        public void SetActLineCharNr(int charNumber, bool beforeRead)
        {
            if (beforeRead)
                pendingChar = charNumber;
            else
                SetLine(-1, true, charNumber);
        }

        /// <summary>
        /// Line (from 0) that holds the character at position charNr of the file
        /// </summary>
        public int CharToLineNumber(int charNr)
        {
            if (lineChar.Count == 0 || charNr <= 0)
                return 0;
            int lo = 0, hi = lineChar.Count - 1;
            while (lo < hi)
            {
                int mid = (lo + hi + 1) / 2;
                if (lineChar[mid] <= charNr)
                    lo = mid;
                else
                    hi = mid - 1;
            }
            return lo;
        }

        /// <summary>
        /// Selected line, from 0
        /// </summary>
        public int GetLine()
        {
            return actLine;
        }

        /// <summary>
        /// Position of the first character of the selected line in the file
        /// </summary>
        public int GetLineChar()
        {
            return actLine < lineChar.Count ? lineChar[actLine] : 0;
        }

        /// <summary>
        /// Number of characters of the selected line
        /// </summary>
        public int GetLineActLength()
        {
            return actLine < lines.Count ? lines[actLine].Length : 0;
        }

        /// <summary>
        /// Sets the search text
        /// </summary>
        public void Settextbox(string sz)
        {
            searchText = sz ?? "";
            searchFailed = false;
            Invalidate();
        }

        /// <summary>
        /// Searches the search text forward, as Return in the status line does; nothing found is
        /// reported through EventErrorText
        /// </summary>
        public void GetSearchMessage()
        {
            if (searchText == "")
                return;
            if (!SearchString(true, false) && EventErrorText != null)
                EventErrorText(ResourceMain.EditorTextNotFound + ": " + searchText, EventArgs.Empty);
        }

        /// <summary>
        /// Searches the search text and selects the line where it stands.
        /// </summary>
        /// <param name="bFront">forward from the last find or the selected line; false backward</param>
        /// <param name="bWrap">go on from the other end of the program when nothing is found</param>
        /// <returns>true if found</returns>
        public bool SearchString(bool bFront, bool bWrap)
        {
            searchFailed = false;
            if (searchText == "" || lines.Count == 0)
            {
                searchFailed = searchText != "";
                Invalidate();
                return false;
            }
            if (statusSearchRowNumber)
            {
                int row;
                if (int.TryParse(searchText.Trim(), out row) && row >= 1 && row <= lines.Count)
                {
                    FoundAt(row - 1, -1);
                    return true;
                }
                searchFailed = true;
                Invalidate();
                return false;
            }

            StringComparison cmp = statusSearchLower ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            int startLine = searchLine, startChar = searchChar;
            if (startLine != actLine)
            {
                startLine = actLine;
                startChar = bFront ? -1 : int.MaxValue;
            }
            if (startLine >= lines.Count)
                startLine = lines.Count - 1;

            for (int pass = 0; pass < (bWrap ? 2 : 1); pass++)
            {
                if (bFront)
                {
                    for (int l = pass == 0 ? startLine : 0; l < lines.Count; l++)
                    {
                        int from = (pass == 0 && l == startLine) ? startChar + 1 : 0;
                        if (from > lines[l].Length)
                            continue;
                        int idx = lines[l].IndexOf(searchText, from, cmp);
                        if (idx >= 0)
                        {
                            FoundAt(l, idx);
                            return true;
                        }
                    }
                }
                else
                {
                    for (int l = pass == 0 ? startLine : lines.Count - 1; l >= 0; l--)
                    {
                        string s = lines[l];
                        int from = (pass == 0 && l == startLine) ? Math.Min(startChar - 1, s.Length - 1) : s.Length - 1;
                        int last = Math.Min(from + searchText.Length - 1, s.Length - 1);
                        if (from < 0 || last < 0)
                            continue;
                        int idx = s.LastIndexOf(searchText, last, cmp);
                        if (idx >= 0 && idx <= from)
                        {
                            FoundAt(l, idx);
                            return true;
                        }
                    }
                }
            }
            searchFailed = true;
            Invalidate();
            return false;
        }

        /// <summary>
        /// The next search starts at the first line and its first character
        /// </summary>
        public void DeleteSearchState()
        {
            searchLine = 0;
            searchChar = -1;
            searchFailed = false;
            Invalidate();
        }

        /// <summary>
        /// Mouse wheel: moves the selected line in search mode, else scrolls the view
        /// </summary>
        public void ScrollWheel(int Clicks, int Delta)
        {
            int steps = Delta != 0 ? -Delta / 40 : -Clicks * 3;
            if (steps == 0)
                steps = Delta > 0 ? -1 : 1;
            MoveOrScroll(steps);
        }

        #endregion

        #region internal

        private OpenList CurrentEntry()
        {
            OpenList e = new OpenList();
            e.fileName = fileName;
            e.rowNumber = actLine;
            e.repeatNumber = programRepeat;
            e.charNumber = GetLineChar();
            e.charNumberCall = GetLineActLength();
            return e;
        }

        private void OpenChanged()
        {
            if (EventOpenChange != null)
                EventOpenChange(fileName);
        }

        private bool IsHiddenProgram(string filename)
        {
            string name = filename;
            int i = name.LastIndexOfAny(new char[] { '\\', '/' });
            if (i >= 0)
                name = name.Substring(i + 1);
            i = name.LastIndexOf('.');
            if (i > 0)
                name = name.Substring(0, i);
            Match m = Regex.Match(name, @"^[Oo]?([0-9]+)$");
            if (!m.Success)
                return false;
            int nr;
            if (!int.TryParse(m.Groups[1].Value, out nr))
                return false;
            if (nr >= 8000 && nr <= 8999)
                return !listMD8;
            if (nr >= 9000 && nr <= 9999)
                return !listMD9;
            return false;
        }

        private void ClearText()
        {
            lines.Clear();
            lineChar.Clear();
            bHidden = false;
            actLine = 0;
            topLine = 0;
            UpdateScroll();
        }

        private void SplitLines(string text)
        {
            int start = 0;
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (c == '\r' || c == '\n')
                {
                    lines.Add(text.Substring(start, i - start));
                    lineChar.Add(start);
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                        i++;
                    start = i + 1;
                }
                i++;
            }
            if (start < text.Length || lines.Count == 0)
            {
                lines.Add(text.Substring(start));
                lineChar.Add(start);
            }
        }

        private void FoundAt(int line, int ch)
        {
            searchLine = line;
            searchChar = ch;
            actLine = line;
            EnsureVisible(line);
            Invalidate();
        }

        private void MoveOrScroll(int steps)
        {
            if (statusSearchEnable && enableScrollSelectline)
            {
                int line = actLine + steps;
                if (line > lines.Count - 1)
                    line = lines.Count - 1;
                if (line < 0)
                    line = 0;
                actLine = line;
                EnsureVisible(line);
                Invalidate();
            }
            else
            {
                SetTopLine(topLine + steps);
                ScrollAutoEnabled = false;
            }
        }

        private int LineHeight
        {
            get { return Font.Height + 2; }
        }

        private int StatusHeight
        {
            get { return statusVisible ? Font.Height + 6 : 0; }
        }

        private Rectangle TextArea
        {
            get
            {
                int right = ClientSize.Width - vScroll.Width - (dataButtons.Visible ? dataButtons.Width : 0);
                return new Rectangle(0, 0, Math.Max(0, right), Math.Max(0, ClientSize.Height - StatusHeight));
            }
        }

        private int VisibleLines
        {
            get { return Math.Max(1, TextArea.Height / LineHeight); }
        }

        private void LayoutParts()
        {
            int h = Math.Max(0, ClientSize.Height - StatusHeight);
            if (dataButtons.Visible)
            {
                dataButtons.Font = Font;
                dataButtons.Width = Math.Min(dataButtons.GetPreferredWidth(), Math.Max(60, ClientSize.Width / 2));
                dataButtons.Bounds = new Rectangle(ClientSize.Width - dataButtons.Width, 0, dataButtons.Width, h);
            }
            vScroll.Bounds = new Rectangle(ClientSize.Width - vScroll.Width - (dataButtons.Visible ? dataButtons.Width : 0), 0,
                                           vScroll.Width, h);
            UpdateScroll();
            Invalidate();
        }

        private void UpdateScroll()
        {
            int visible = VisibleLines;
            int maxTop = Math.Max(0, lines.Count - visible);
            if (topLine > maxTop)
                topLine = maxTop;
            if (topLine < 0)
                topLine = 0;
            vScroll.LargeChange = visible;
            vScroll.SmallChange = 1;
            vScroll.Maximum = Math.Max(0, lines.Count - 1);
            vScroll.Enabled = lines.Count > visible;
            vScroll.Value = Math.Min(topLine, vScroll.Maximum);
        }

        private void SetTopLine(int line)
        {
            topLine = line;
            UpdateScroll();
            Invalidate();
        }

        private void EnsureVisible(int line)
        {
            int visible = VisibleLines;
            if (line < topLine)
                topLine = line;
            else if (line >= topLine + visible)
                topLine = line - visible + 1;
            UpdateScroll();
        }

        private void vScroll_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.NewValue == topLine)
                return;
            topLine = e.NewValue;
            Invalidate();
            ScrollAutoEnabled = false;
        }

        private void dataButtons_EventDataButtonStateChange(object sender, int rowitem, int colSub, EventArgs e)
        {
            if (EventDataButtonStateChange != null)
                EventDataButtonStateChange(this, rowitem, colSub, e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutParts();
            if (scrollAuto)
                EnsureVisible(actLine);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            LayoutParts();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Home:
                case Keys.End:
                    return true;
                case Keys.Return:
                    return statusSearchEnable && statusSearchVisible;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                    MoveOrScroll(-1);
                    e.Handled = true;
                    break;
                case Keys.Down:
                    MoveOrScroll(1);
                    e.Handled = true;
                    break;
                case Keys.PageUp:
                    if (statusSearchEnable && statusSearchVisible) { MoveOrScroll(-VisibleLines); e.Handled = true; }
                    break;
                case Keys.PageDown:
                    if (statusSearchEnable && statusSearchVisible) { MoveOrScroll(VisibleLines); e.Handled = true; }
                    break;
                case Keys.Home:
                    if (statusSearchEnable && statusSearchVisible) { MoveOrScroll(-lines.Count); e.Handled = true; }
                    break;
                case Keys.End:
                    if (statusSearchEnable && statusSearchVisible) { MoveOrScroll(lines.Count); e.Handled = true; }
                    break;
                case Keys.Return:
                    if (statusSearchEnable && statusSearchVisible) { GetSearchMessage(); e.Handled = true; }
                    break;
                case Keys.Back:
                    if (statusSearchEnable && statusSearchVisible && searchText.Length > 0)
                    {
                        Settextbox(searchText.Substring(0, searchText.Length - 1));
                        e.Handled = true;
                    }
                    break;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (statusSearchEnable && statusSearchVisible && !char.IsControl(e.KeyChar))
            {
                Settextbox(searchText + e.KeyChar);
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            if (!bMouseToResize && statusSearchEnable && e.Button == MouseButtons.Left && TextArea.Contains(e.Location) && lines.Count > 0)
            {
                int line = topLine + e.Y / LineHeight;
                if (line < lines.Count)
                {
                    actLine = line;
                    Invalidate();
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            ScrollWheel(0, e.Delta);
            base.OnMouseWheel(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle area = TextArea;
            using (SolidBrush back = new SolidBrush(BackColor))
                g.FillRectangle(back, area);

            int lh = LineHeight;
            for (int i = topLine, y = area.Top; i < lines.Count && y < area.Bottom; i++, y += lh)
            {
                bool selected = i == actLine;
                Rectangle row = new Rectangle(area.Left, y, area.Width, lh);
                if (selected)
                {
                    using (SolidBrush sb = new SolidBrush(active ? colorSelectBack : colorInactiveBack))
                        g.FillRectangle(sb, row);
                }
                DrawLine(g, lines[i], row, selected, i == searchLine ? searchChar : -1);
            }

            if (statusVisible)
                DrawStatus(g, new Rectangle(0, ClientSize.Height - StatusHeight, ClientSize.Width, StatusHeight));
        }

        private void DrawLine(Graphics g, string line, Rectangle row, bool selected, int found)
        {
            Color textColor = selected ? colorSelectText : ForeColor;
            Color commentColor = selected ? colorCommentSelect : colorComment;
            Color rowBack = selected ? (active ? colorSelectBack : colorInactiveBack) : BackColor;
            int foundEnd = found >= 0 ? Math.Min(line.Length, found + searchText.Length) : -1;

            // kind of each character: 1 = comment ("( ... )" or ";" to the line end), 2 = found text
            int[] kind = new int[line.Length];
            char commentEnd = '\0';
            bool inComment = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (!inComment && (c == '(' || c == ';'))
                {
                    inComment = true;
                    commentEnd = c == '(' ? ')' : '\0';
                }
                kind[i] = (inComment ? 1 : 0) | (i >= found && i < foundEnd ? 2 : 0);
                if (inComment && c == commentEnd && commentEnd != '\0')
                    inComment = false;
            }

            int x = row.Left + 2;
            for (int pos = 0; pos < line.Length && x < row.Right; )
            {
                int end = pos + 1;
                while (end < line.Length && kind[end] == kind[pos])
                    end++;
                string part = line.Substring(pos, end - pos).Replace("\t", "    ");
                Color fore = (kind[pos] & 1) != 0 ? commentColor : textColor;
                x = DrawPart(g, part, x, row, fore, (kind[pos] & 2) != 0 ? rowBack : Color.Empty);
                pos = end;
            }
        }

        /// <summary>
        /// Draws part at x; with invertBack set the part is drawn in that colour on its own colour
        /// </summary>
        private int DrawPart(Graphics g, string part, int x, Rectangle row, Color color, Color invertBack)
        {
            int w = TextWidth(g, part);
            if (!invertBack.IsEmpty)
            {
                using (SolidBrush b = new SolidBrush(color))
                    g.FillRectangle(b, x, row.Top + 1, w + 3, row.Height - 2);
                color = invertBack;
            }
            TextRenderer.DrawText(g, part, Font, new Rectangle(x, row.Top, w + 3, row.Height), color, DrawFlags);
            return x + w;
        }

        /// <summary>
        /// Width of s with its blanks at the end (which MeasureText alone leaves out)
        /// </summary>
        private int TextWidth(Graphics g, string s)
        {
            if (s.Length == 0)
                return 0;
            return TextRenderer.MeasureText(g, s + "|", Font, Size.Empty, DrawFlags).Width -
                   TextRenderer.MeasureText(g, "|", Font, Size.Empty, DrawFlags).Width;
        }

        private void DrawStatus(Graphics g, Rectangle r)
        {
            using (SolidBrush sb = new SolidBrush(colorStatusBack))
                g.FillRectangle(sb, r);
            string right = "N: " + (lines.Count > 0 ? (actLine + 1).ToString() : "-");
            if (!statusOnlyRow)
            {
                right += "  L" + programRepeat;
                if (programLevel > 0)
                    right += "  P" + programLevel;
                if (textTime != "")
                    right += "  " + textTime;
            }
            int rw = TextRenderer.MeasureText(g, right, Font, Size.Empty, DrawFlags).Width + 4;
            TextRenderer.DrawText(g, right, Font, new Rectangle(r.Right - rw, r.Top, rw, r.Height), ForeColor, DrawFlags);

            string left;
            Color leftColor = ForeColor;
            if (statusSearchEnable && statusSearchVisible)
            {
                left = "> " + searchText + "_";
                if (searchFailed)
                    leftColor = colorError;
            }
            else
            {
                left = fileName;
                int i = left.LastIndexOfAny(new char[] { '\\', '/' });
                if (i >= 0)
                    left = left.Substring(i + 1);
            }
            TextRenderer.DrawText(g, left, Font, new Rectangle(r.Left + 2, r.Top, Math.Max(0, r.Width - rw - 4), r.Height), leftColor,
                                  DrawFlags | TextFormatFlags.EndEllipsis);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                vScroll.Scroll -= vScroll_Scroll;
                dataButtons.EventDataButtonStateChange -= dataButtons_EventDataButtonStateChange;
                openList.Clear();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
