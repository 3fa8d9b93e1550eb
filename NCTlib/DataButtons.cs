/*
 * Column of data buttons beside the program viewer (VELRETORViewer.DataButtons*). Each item is one
 * row: an item without sub items is one switch button (State 0 = off, 1 = on); an item with sub
 * items shows its Text and one button per sub item, of which the pressed one is State. A press
 * changes State and raises EventDataButtonStateChange with the row and the sub button (0 for a
 * switch).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NCTlib
{
    public class DataButtons : Control
    {
        public delegate void EventDataButtonStateChangeDelegate(object sender, int rowitem, int colSub, EventArgs e);

        /// <summary>
        /// Raised after a press changed the State of an item
        /// </summary>
        public event EventDataButtonStateChangeDelegate EventDataButtonStateChange;

        public class DataButtonsItem
        {
            public string Text = "";
            public List<string> SubItems = new List<string>();
            public int State;

            public DataButtonsItem()
            {
            }

            public DataButtonsItem(string text, params string[] subItems)
            {
                Text = text ?? "";
                SubItems.AddRange(subItems);
                State = subItems.Length > 0 ? -1 : 0;
            }
        }

        public class DataButtonsItemCollection : List<DataButtonsItem>
        {
        }

        private DataButtonsItemCollection items = new DataButtonsItemCollection();
        private Color colorPressedBack = SystemColors.Highlight;
        private Color colorPressedText = SystemColors.HighlightText;

        public DataButtons()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Width = 120;
        }

        /// <summary>
        /// [get,set] the rows of buttons
        /// </summary>
        public DataButtonsItemCollection Items
        {
            get { return items; }
            set
            {
                items = value ?? new DataButtonsItemCollection();
                RefreshButtons();
            }
        }

        /// <summary>
        /// Colours of a pressed button
        /// </summary>
        public void SetColors(Color pressedText, Color pressedBack)
        {
            colorPressedText = pressedText;
            colorPressedBack = pressedBack;
            Invalidate();
        }

        /// <summary>
        /// Draws the buttons again after their items changed
        /// </summary>
        public void RefreshButtons()
        {
            Invalidate();
        }

        /// <summary>
        /// Width that shows all texts of the items
        /// </summary>
        public int GetPreferredWidth()
        {
            int label = 0, sub = 0, subCount = 0;
            foreach (DataButtonsItem item in items)
            {
                int w = TextRenderer.MeasureText(item.Text ?? "", Font).Width + 12;
                if (item.SubItems.Count == 0)
                {
                    sub = Math.Max(sub, w);
                    subCount = Math.Max(subCount, 1);
                    continue;
                }
                label = Math.Max(label, w);
                subCount = Math.Max(subCount, item.SubItems.Count);
                foreach (string s in item.SubItems)
                    sub = Math.Max(sub, TextRenderer.MeasureText(s ?? "", Font).Width + 12);
            }
            return Math.Max(60, label + sub * subCount + 4);
        }

        private int RowHeight
        {
            get { return Font.Height + 12; }
        }

        private int LabelWidth
        {
            get
            {
                int w = 0;
                foreach (DataButtonsItem item in items)
                    if (item.SubItems.Count > 0)
                        w = Math.Max(w, TextRenderer.MeasureText(item.Text ?? "", Font).Width + 12);
                return w;
            }
        }

        /// <summary>
        /// Rectangle of button col in row; a switch has the whole row
        /// </summary>
        private Rectangle ButtonRect(int row, int col, int labelWidth)
        {
            DataButtonsItem item = items[row];
            int top = row * RowHeight + 2;
            int h = RowHeight - 4;
            if (item.SubItems.Count == 0)
                return new Rectangle(2, top, ClientSize.Width - 4, h);
            int w = (ClientSize.Width - labelWidth - 2) / item.SubItems.Count;
            return new Rectangle(labelWidth + col * w, top, w - 2, h);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            int labelWidth = LabelWidth;
            for (int row = 0; row < items.Count; row++)
            {
                DataButtonsItem item = items[row];
                if (item.SubItems.Count == 0)
                {
                    DrawButton(g, ButtonRect(row, 0, labelWidth), item.Text, item.State == 1);
                    continue;
                }
                Rectangle lr = new Rectangle(2, row * RowHeight, labelWidth - 2, RowHeight);
                TextRenderer.DrawText(g, item.Text ?? "", Font, lr, Enabled ? ForeColor : SystemColors.GrayText,
                                      TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                for (int col = 0; col < item.SubItems.Count; col++)
                    DrawButton(g, ButtonRect(row, col, labelWidth), item.SubItems[col], item.State == col);
            }
        }

        private void DrawButton(Graphics g, Rectangle r, string text, bool pressed)
        {
            Color back = pressed ? colorPressedBack : BackColor;
            Color fore = !Enabled ? SystemColors.GrayText : (pressed ? colorPressedText : ForeColor);
            using (SolidBrush b = new SolidBrush(back))
                g.FillRectangle(b, r);
            ControlPaint.DrawBorder3D(g, r, pressed ? Border3DStyle.Sunken : Border3DStyle.Raised);
            TextRenderer.DrawText(g, text ?? "", Font, r, fore,
                                  TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Enabled || e.Button != MouseButtons.Left)
                return;
            int row = e.Y / RowHeight;
            if (row < 0 || row >= items.Count)
                return;
            DataButtonsItem item = items[row];
            int labelWidth = LabelWidth;
            int col = -1;
            if (item.SubItems.Count == 0)
            {
                if (ButtonRect(row, 0, labelWidth).Contains(e.Location))
                {
                    col = 0;
                    item.State = item.State == 1 ? 0 : 1;
                }
            }
            else
            {
                for (int i = 0; i < item.SubItems.Count; i++)
                    if (ButtonRect(row, i, labelWidth).Contains(e.Location))
                        col = i;
                if (col >= 0)
                    item.State = col;
            }
            if (col < 0)
                return;
            Invalidate();
            if (EventDataButtonStateChange != null)
                EventDataButtonStateChange(this, row, col, EventArgs.Empty);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }
    }
}
