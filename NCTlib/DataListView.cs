/*
 * Table with editable cells (VELRETORCoordSelectForm, WatchTest). Columns holds the column heads
 * and the kind of their cells (CellType), Items the rows: column c of a row shows SubItems[c], and
 * Text of the row is its row head (shown with RowHeadersVisible). A click on a check box cell
 * switches it between "1" and "0"; a text, number or list cell is edited after a second click,
 * a double click, Return or F2 (not while ReadOnly). Every new value goes first to ValidatingData,
 * whose handler may cancel it; only then is it stored in the cell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NCTlib
{
    /// <summary>
    /// Kind of the cells of a DataListView column
    /// </summary>
    public enum CellType
    {
        Text,
        Numeric,
        Checkbox,
        Combo
    }

    /// <summary>
    /// Horizontal alignment of a DataListView column
    /// </summary>
    public enum TextAlignH
    {
        Left,
        Center,
        Right
    }

    /// <summary>
    /// One row of a DataListView
    /// </summary>
    public class DataListViewItem
    {
        public class DataListViewSubItem
        {
            private string text;

            public DataListViewSubItem(string text)
            {
                this.text = text ?? "";
            }

            public string Text
            {
                get { return text; }
                set { text = value ?? ""; }
            }
        }

        public class DataListViewSubItemCollection : List<DataListViewSubItem>
        {
            public DataListViewSubItem Add(string text)
            {
                DataListViewSubItem sub = new DataListViewSubItem(text);
                Add(sub);
                return sub;
            }
        }

        private string text = "";
        private readonly DataListViewSubItemCollection subItems = new DataListViewSubItemCollection();

        public DataListViewItem()
        {
        }

        public DataListViewItem(string text)
        {
            Text = text;
        }

        /// <summary>
        /// [get,set] text of the row head
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value ?? ""; }
        }

        /// <summary>
        /// [get] the cells, one for each column
        /// </summary>
        public DataListViewSubItemCollection SubItems
        {
            get { return subItems; }
        }
    }

    public class DataListView : Control
    {
        /// <summary>
        /// A cell is to get value; id is the index of value in the column's ComboList (else -1)
        /// </summary>
        public delegate void CancelDataEventHandler(object sender, string value, int id, int row, int col, CancelEventArgs e);

        /// <summary>
        /// Raised before a new cell value is stored; Cancel keeps the old value
        /// </summary>
        public event CancelDataEventHandler ValidatingData;

        public class DataComboList : List<string>
        {
        }

        public class DataColumnItem
        {
            private string text = "";
            private int width = 80;

            public string Text
            {
                get { return text; }
                set { text = value ?? ""; }
            }

            public int Width
            {
                get { return width; }
                set { width = value < 0 ? 0 : value; }
            }

            public TextAlignH TextAlign = TextAlignH.Left;
            public CellType CellType = CellType.Text;
            public DataComboList ComboList = new DataComboList();
        }

        public class DataColumnCollection : List<DataColumnItem>
        {
        }

        public class DataListViewItemCollection : List<DataListViewItem>
        {
            public DataListViewItem Add(string text)
            {
                DataListViewItem item = new DataListViewItem(text);
                Add(item);
                return item;
            }
        }

        private readonly DataColumnCollection columns = new DataColumnCollection();
        private readonly DataListViewItemCollection items = new DataListViewItemCollection();

        private Color backColorAlternating = SystemColors.ControlLight;
        private Color backgroundColor = SystemColors.AppWorkspace;
        private Color captionBackColor = SystemColors.ActiveCaption;
        private Color captionForeColor = SystemColors.ActiveCaptionText;
        private Color selectText = SystemColors.HighlightText;
        private Color selectBack = SystemColors.Highlight;
        private Color inactiveSelectBack = SystemColors.InactiveCaption;
        private Color gridColor = SystemColors.ControlDark;
        private Color headerBorder = SystemColors.ControlDark;
        private Color headerText = SystemColors.ControlText;
        private Color headerBack = SystemColors.Control;
        private Color headerBackAlternating = SystemColors.Control;

        private string captionText = "";
        private string captionTextUnit = "";
        private bool captionVisible;
        private bool readOnly;
        private int rowHeadersCommon;
        private string rowHeadersText = "";
        private string rowHeadersTextMax = "";
        private bool rowHeadersVisible = true;
        private bool selectFullRow;

        private int currentRow = -1;
        private int currentCol;
        private int topRow;

        private readonly VScrollBar vScroll;
        private TextBox editBox;
        private ComboBox editCombo;
        private int editRow = -1, editCol = -1;

        public DataListView()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            vScroll = new VScrollBar();
            vScroll.TabStop = false;
            vScroll.Visible = false;
            vScroll.Scroll += vScroll_Scroll;
            Controls.Add(vScroll);
            Size = new Size(200, 150);
        }

        #region Properties

        public DataColumnCollection Columns
        {
            get { return columns; }
        }

        public DataListViewItemCollection Items
        {
            get { return items; }
        }

        public Color BackColorAlternating
        {
            get { return backColorAlternating; }
            set { backColorAlternating = value; Invalidate(); }
        }

        /// <summary>
        /// [get,set] colour of the area without rows
        /// </summary>
        public Color BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; Invalidate(); }
        }

        public Color CaptionBackColor
        {
            get { return captionBackColor; }
            set { captionBackColor = value; Invalidate(); }
        }

        public Color CaptionForeColor
        {
            get { return captionForeColor; }
            set { captionForeColor = value; Invalidate(); }
        }

        public string CaptionText
        {
            get { return captionText; }
            set { captionText = value ?? ""; Invalidate(); }
        }

        /// <summary>
        /// [get,set] unit shown behind CaptionText
        /// </summary>
        public string CaptionTextUnit
        {
            get { return captionTextUnit; }
            set { captionTextUnit = value ?? ""; Invalidate(); }
        }

        public bool CaptionVisible
        {
            get { return captionVisible; }
            set { captionVisible = value; InvalidateAll(); }
        }

        /// <summary>
        /// [get,set] selected row, -1 for none
        /// </summary>
        public int CurrentRowIndex
        {
            get { return currentRow; }
            set
            {
                EndEdit(false);
                currentRow = value < -1 ? -1 : value;
                if (currentRow >= 0)
                    EnsureVisible(currentRow);
                Invalidate();
            }
        }

        /// <summary>
        /// [get,set] the cells cannot be changed
        /// </summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; if (value) EndEdit(false); }
        }

        /// <summary>
        /// [get,set] width of the row heads in pixels; 0 fits them to their texts
        /// </summary>
        public int RowHeadersCommon
        {
            get { return rowHeadersCommon; }
            set { rowHeadersCommon = value; InvalidateAll(); }
        }

        /// <summary>
        /// [get,set] head of the row head column
        /// </summary>
        public string RowHeadersText
        {
            get { return rowHeadersText; }
            set { rowHeadersText = value ?? ""; Invalidate(); }
        }

        /// <summary>
        /// [get,set] longest row head expected; the row heads are at least as wide as it
        /// </summary>
        public string RowHeadersTextMax
        {
            get { return rowHeadersTextMax; }
            set { rowHeadersTextMax = value ?? ""; Invalidate(); }
        }

        public bool RowHeadersVisible
        {
            get { return rowHeadersVisible; }
            set { rowHeadersVisible = value; Invalidate(); }
        }

        /// <summary>
        /// [get,set] the whole selected row is marked, else only the selected cell
        /// </summary>
        public bool SelectFullRow
        {
            get { return selectFullRow; }
            set { selectFullRow = value; Invalidate(); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Colours of the table
        /// </summary>
        public void SetColors(Color selectTextColor, Color selectBackColor, Color inactiveSelectBackColor, Color textColor,
                              Color backColor, Color backAlternatingColor, Color background, Color captionFore,
                              Color captionBack, Color grid, Color headerBorderColor, Color headerTextColor,
                              Color headerBackColor, Color headerBackAlternatingColor)
        {
            selectText = selectTextColor;
            selectBack = selectBackColor;
            inactiveSelectBack = inactiveSelectBackColor;
            ForeColor = textColor;
            BackColor = backColor;
            backColorAlternating = backAlternatingColor;
            backgroundColor = background;
            captionForeColor = captionFore;
            captionBackColor = captionBack;
            gridColor = grid;
            headerBorder = headerBorderColor;
            headerText = headerTextColor;
            headerBack = headerBackColor;
            headerBackAlternating = headerBackAlternatingColor;
            Invalidate();
        }

        /// <summary>
        /// Columns or rows were added or removed: lays the table out again
        /// </summary>
        public void InvalidateColumn()
        {
            InvalidateAll();
        }

        /// <summary>
        /// Cell texts changed: draws them again
        /// </summary>
        public void InvalidateData()
        {
            Invalidate();
        }

        public void InvalidateAll()
        {
            if (editRow >= items.Count || editCol >= columns.Count)
                EndEdit(false);
            if (currentRow >= items.Count)
                currentRow = items.Count - 1;
            UpdateScroll();
            Invalidate();
        }

        /// <summary>
        /// Sets the scroll bar to the number of rows; toTop scrolls to the first row
        /// </summary>
        public void InvalidateScrollbar(bool toTop)
        {
            if (toTop)
                topRow = 0;
            UpdateScroll();
            Invalidate();
        }

        /// <summary>
        /// Scrolls the rows as the mouse wheel does
        /// </summary>
        public void ScrollWheel(int Clicks, int Delta)
        {
            int steps = Delta != 0 ? -Delta / 40 : -Clicks * 3;
            if (steps == 0)
                steps = Delta > 0 ? -1 : 1;
            EndEdit(true);
            SetTopRow(topRow + steps);
        }

        #endregion

        #region layout

        private int RowHeight
        {
            get { return Font.Height + 6; }
        }

        private int CaptionHeight
        {
            get { return captionVisible ? Font.Height + 6 : 0; }
        }

        private int HeaderTop
        {
            get { return CaptionHeight; }
        }

        private int RowsTop
        {
            get { return CaptionHeight + RowHeight; }
        }

        private int VisibleRows
        {
            get { return Math.Max(1, (ClientSize.Height - RowsTop) / RowHeight); }
        }

        private int RowHeaderWidth
        {
            get
            {
                if (!rowHeadersVisible)
                    return 0;
                if (rowHeadersCommon > 0)
                    return rowHeadersCommon;
                int w = Math.Max(TextRenderer.MeasureText(rowHeadersText, Font).Width, TextRenderer.MeasureText(rowHeadersTextMax, Font).Width);
                foreach (DataListViewItem item in items)
                    w = Math.Max(w, TextRenderer.MeasureText(item.Text, Font).Width);
                return w + 8;
            }
        }

        private Rectangle CellRect(int row, int col)
        {
            int x = RowHeaderWidth;
            for (int c = 0; c < col; c++)
                x += columns[c].Width;
            int y = RowsTop + (row - topRow) * RowHeight;
            return new Rectangle(x, y, columns[col].Width, RowHeight);
        }

        private bool HitCell(Point p, out int row, out int col)
        {
            row = -1;
            col = -1;
            if (p.Y < RowsTop)
                return false;
            row = topRow + (p.Y - RowsTop) / RowHeight;
            if (row >= items.Count)
                return false;
            int x = RowHeaderWidth;
            for (int c = 0; c < columns.Count; c++)
            {
                if (p.X >= x && p.X < x + columns[c].Width)
                {
                    col = c;
                    return true;
                }
                x += columns[c].Width;
            }
            return false;
        }

        private void UpdateScroll()
        {
            int visible = VisibleRows;
            int maxTop = Math.Max(0, items.Count - visible);
            if (topRow > maxTop)
                topRow = maxTop;
            if (topRow < 0)
                topRow = 0;
            bool need = items.Count > visible;
            vScroll.Bounds = new Rectangle(ClientSize.Width - vScroll.Width, RowsTop, vScroll.Width, Math.Max(0, ClientSize.Height - RowsTop));
            vScroll.Maximum = Math.Max(0, items.Count - 1);
            vScroll.LargeChange = visible;
            vScroll.Value = Math.Min(topRow, vScroll.Maximum);
            vScroll.Visible = need;
        }

        private void SetTopRow(int row)
        {
            topRow = row;
            UpdateScroll();
            Invalidate();
        }

        private void EnsureVisible(int row)
        {
            if (row < topRow)
                topRow = row;
            else if (row >= topRow + VisibleRows)
                topRow = row - VisibleRows + 1;
            UpdateScroll();
        }

        private string CellText(int row, int col)
        {
            DataListViewItem item = items[row];
            return col < item.SubItems.Count ? item.SubItems[col].Text : "";
        }

        #endregion

        #region editing

        private void SetCellValue(int row, int col, string value, int id)
        {
            if (row < 0 || row >= items.Count || col < 0 || col >= columns.Count)
                return;
            CancelEventArgs ce = new CancelEventArgs();
            if (ValidatingData != null)
                ValidatingData(this, value, id, row, col, ce);
            if (ce.Cancel || row >= items.Count)
                return;
            DataListViewItem item = items[row];
            while (item.SubItems.Count <= col)
                item.SubItems.Add("");
            item.SubItems[col].Text = value;
            Invalidate();
        }

        private void ToggleCheck(int row, int col)
        {
            SetCellValue(row, col, CellText(row, col) == "1" ? "0" : "1", -1);
        }

        private void BeginEdit(int row, int col)
        {
            if (readOnly || row < 0 || row >= items.Count || col < 0 || col >= columns.Count)
                return;
            DataColumnItem column = columns[col];
            if (column.CellType == CellType.Checkbox)
            {
                ToggleCheck(row, col);
                return;
            }
            EndEdit(true);
            EnsureVisible(row);
            Rectangle r = CellRect(row, col);
            editRow = row;
            editCol = col;
            if (column.CellType == CellType.Combo)
            {
                editCombo = new ComboBox();
                editCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                editCombo.Font = Font;
                foreach (string s in column.ComboList)
                    editCombo.Items.Add(s);
                editCombo.SelectedIndex = column.ComboList.IndexOf(CellText(row, col));
                editCombo.Bounds = r;
                editCombo.SelectionChangeCommitted += editCombo_SelectionChangeCommitted;
                editCombo.KeyDown += edit_KeyDown;
                editCombo.LostFocus += edit_LostFocus;
                Controls.Add(editCombo);
                editCombo.Focus();
                editCombo.DroppedDown = true;
            }
            else
            {
                editBox = new TextBox();
                editBox.BorderStyle = BorderStyle.FixedSingle;
                editBox.Font = Font;
                editBox.Text = CellText(row, col);
                editBox.TextAlign = column.TextAlign == TextAlignH.Center ? HorizontalAlignment.Center :
                                    (column.TextAlign == TextAlignH.Right ? HorizontalAlignment.Right : HorizontalAlignment.Left);
                editBox.Bounds = r;
                editBox.KeyDown += edit_KeyDown;
                editBox.KeyPress += editBox_KeyPress;
                editBox.LostFocus += edit_LostFocus;
                Controls.Add(editBox);
                editBox.Focus();
                editBox.SelectAll();
            }
        }

        /// <summary>
        /// Ends editing a cell; commit stores the edited value
        /// </summary>
        private void EndEdit(bool commit)
        {
            int row = editRow, col = editCol;
            string value = null;
            int id = -1;
            if (editBox != null)
            {
                TextBox box = editBox;
                editBox = null;
                value = box.Text;
                box.KeyDown -= edit_KeyDown;
                box.KeyPress -= editBox_KeyPress;
                box.LostFocus -= edit_LostFocus;
                Controls.Remove(box);
                box.Dispose();
            }
            if (editCombo != null)
            {
                ComboBox combo = editCombo;
                editCombo = null;
                id = combo.SelectedIndex;
                value = id >= 0 ? (string)combo.Items[id] : null;
                combo.SelectionChangeCommitted -= editCombo_SelectionChangeCommitted;
                combo.KeyDown -= edit_KeyDown;
                combo.LostFocus -= edit_LostFocus;
                Controls.Remove(combo);
                combo.Dispose();
            }
            editRow = -1;
            editCol = -1;
            if (commit && value != null && row >= 0 && row < items.Count && value != CellText(row, col))
                SetCellValue(row, col, value, id);
        }

        private void editCombo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            BeginInvokeEnd(true);
        }

        private void edit_LostFocus(object sender, EventArgs e)
        {
            BeginInvokeEnd(true);
        }

        private void BeginInvokeEnd(bool commit)
        {
            if (IsHandleCreated)
                BeginInvoke((MethodInvoker)delegate { EndEdit(commit); });
            else
                EndEdit(commit);
        }

        private void edit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                EndEdit(true);
                Focus();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                EndEdit(false);
                Focus();
            }
        }

        private void editBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (editCol < 0 || editCol >= columns.Count || columns[editCol].CellType != CellType.Numeric)
                return;
            char c = e.KeyChar;
            if (!(char.IsControl(c) || char.IsDigit(c) || c == '-' || c == '+' || c == '.' || c == ','))
                e.Handled = true;
        }

        private void vScroll_Scroll(object sender, ScrollEventArgs e)
        {
            EndEdit(true);
            topRow = e.NewValue;
            Invalidate();
        }

        #endregion

        #region input

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Return:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || items.Count == 0)
                return;
            switch (e.KeyCode)
            {
                case Keys.Up:
                    CurrentRowIndex = Math.Max(0, currentRow - 1);
                    break;
                case Keys.Down:
                    CurrentRowIndex = Math.Min(items.Count - 1, currentRow + 1);
                    break;
                case Keys.Left:
                    if (currentCol > 0)
                        currentCol--;
                    Invalidate();
                    break;
                case Keys.Right:
                    if (currentCol < columns.Count - 1)
                        currentCol++;
                    Invalidate();
                    break;
                case Keys.Return:
                case Keys.F2:
                case Keys.Space:
                    if (currentRow >= 0)
                        BeginEdit(currentRow, currentCol);
                    break;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            int row, col;
            if (e.Button != MouseButtons.Left || e.Clicks > 1 || !HitCell(e.Location, out row, out col))
                return;
            bool again = row == currentRow && col == currentCol;
            EndEdit(true);
            if (row >= items.Count)
                return;
            currentRow = row;
            currentCol = col;
            EnsureVisible(row);
            Invalidate();
            if (columns[col].CellType == CellType.Checkbox)
            {
                if (!readOnly)
                    ToggleCheck(row, col);
            }
            else if (again)
                BeginEdit(row, col);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (currentRow >= 0 && currentCol < columns.Count && columns[currentCol].CellType != CellType.Checkbox && editRow < 0)
                BeginEdit(currentRow, currentCol);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            ScrollWheel(0, e.Delta);
            base.OnMouseWheel(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScroll();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            InvalidateAll();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        #endregion

        #region painting

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(backgroundColor);
            int width = ClientSize.Width - (vScroll.Visible ? vScroll.Width : 0);
            TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter |
                                    TextFormatFlags.EndEllipsis;

            if (captionVisible)
            {
                Rectangle cr = new Rectangle(0, 0, width, CaptionHeight);
                using (SolidBrush b = new SolidBrush(captionBackColor))
                    g.FillRectangle(b, cr);
                string cap = captionText + (captionTextUnit != "" ? " " + captionTextUnit : "");
                TextRenderer.DrawText(g, cap, Font, cr, captionForeColor, flags | TextFormatFlags.Left);
            }

            int rh = RowHeight;
            int rhw = RowHeaderWidth;
            using (Pen headerPen = new Pen(headerBorder))
            using (Pen gridPen = new Pen(gridColor))
            {
                // heads of the columns
                int x = 0;
                if (rhw > 0)
                {
                    DrawHeader(g, new Rectangle(0, HeaderTop, rhw, rh), rowHeadersText, TextAlignH.Center, headerBackAlternating, headerPen, flags);
                    x = rhw;
                }
                for (int c = 0; c < columns.Count; c++)
                {
                    DrawHeader(g, new Rectangle(x, HeaderTop, columns[c].Width, rh), columns[c].Text, columns[c].TextAlign, headerBack, headerPen, flags);
                    x += columns[c].Width;
                }

                // rows
                bool focused = ContainsFocus;
                for (int row = topRow, y = RowsTop; row < items.Count && y < ClientSize.Height; row++, y += rh)
                {
                    DataListViewItem item = items[row];
                    if (rhw > 0)
                        DrawHeader(g, new Rectangle(0, y, rhw, rh), item.Text, TextAlignH.Center, headerBackAlternating, headerPen, flags);
                    x = rhw;
                    for (int c = 0; c < columns.Count; c++)
                    {
                        Rectangle r = new Rectangle(x, y, columns[c].Width, rh);
                        bool selected = row == currentRow && (selectFullRow || c == currentCol);
                        Color back = selected ? (focused ? selectBack : inactiveSelectBack) : (row % 2 == 1 ? backColorAlternating : BackColor);
                        Color fore = selected ? selectText : ForeColor;
                        using (SolidBrush b = new SolidBrush(back))
                            g.FillRectangle(b, r);
                        DrawCell(g, r, columns[c], CellText(row, c), fore, flags);
                        g.DrawRectangle(gridPen, r.X, r.Y, r.Width - 1, r.Height - 1);
                        x += columns[c].Width;
                    }
                }
            }
        }

        private void DrawHeader(Graphics g, Rectangle r, string text, TextAlignH align, Color back, Pen border, TextFormatFlags flags)
        {
            using (SolidBrush b = new SolidBrush(back))
                g.FillRectangle(b, r);
            g.DrawRectangle(border, r.X, r.Y, r.Width - 1, r.Height - 1);
            Rectangle tr = Rectangle.Inflate(r, -3, 0);
            TextRenderer.DrawText(g, text, Font, tr, headerText, flags | AlignFlags(align));
        }

        private void DrawCell(Graphics g, Rectangle r, DataColumnItem column, string text, Color fore, TextFormatFlags flags)
        {
            if (column.CellType == CellType.Checkbox)
            {
                int size = Math.Min(r.Height - 6, 16);
                int cx = column.TextAlign == TextAlignH.Left ? r.X + 4 :
                         (column.TextAlign == TextAlignH.Right ? r.Right - size - 4 : r.X + (r.Width - size) / 2);
                ControlPaint.DrawCheckBox(g, new Rectangle(cx, r.Y + (r.Height - size) / 2, size, size),
                                          text == "1" ? ButtonState.Checked : ButtonState.Normal);
                return;
            }
            Rectangle tr = Rectangle.Inflate(r, -3, 0);
            TextRenderer.DrawText(g, text, Font, tr, fore, flags | AlignFlags(column.TextAlign));
        }

        private static TextFormatFlags AlignFlags(TextAlignH align)
        {
            if (align == TextAlignH.Center)
                return TextFormatFlags.HorizontalCenter;
            if (align == TextAlignH.Right)
                return TextFormatFlags.Right;
            return TextFormatFlags.Left;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                EndEdit(false);
                vScroll.Scroll -= vScroll_Scroll;
            }
            base.Dispose(disposing);
        }
    }
}
