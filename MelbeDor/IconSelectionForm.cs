/*
 * Pop-up control that lays out a list of toolbar icons in a grid and asks to be closed when any
 * icon is clicked. The grid has 3 columns, or 4 when there are more than 9 icons. The client size
 * is computed to fit the icons exactly, and on every paint the control moves itself to loc.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using MelbeDor;
using MelbeDor.Icons;

namespace MelbeDor
{
    public class IconSelectionForm : UserControl
    {
        const int frameSize=3;
        public Point loc; // location of parent (usually a button)
        public ToolBarIcon SelectedIcon;

        #region Events

        public delegate void EventClosingAskDelegate(IconSelectionForm sender, EventArgs e);
        public EventClosingAskDelegate _rClosingAsk;

        protected override void OnPaint(PaintEventArgs e)
        {
            // The position comes from loc on every paint, so a caller moves the control by
            // changing loc.
            this.Location = loc; // this.location
            base.OnPaint(e);
        }

        public event EventClosingAskDelegate EventClosingAsk
        {
            add { _rClosingAsk += value; }
            remove { _rClosingAsk -= value; }
        }

        private void EventClosingAskFire()
        {
            if (_rClosingAsk != null)
            {
                _rClosingAsk(this, new EventArgs());
            }
        }

        #endregion

        /// <summary>
        /// Rounds up: 7 icons in 3 columns gives 7/3 = 2, but 2.33 is not 2, so 3 rows; 9 icons
        /// divide evenly and give 3 rows.
        /// </summary>
        private int CalculateRows(int cnt)
        {
            int rows = cnt / columns; // integer division

            double x = (double)cnt / (double)columns; // floating point division
            if (rows != x)
                return rows + 1;
            else
                return rows;
        }

        int  columns=3;
        
        public IconSelectionForm(List<ToolBarIcon> iconList)
        {
            // With 10 icons the grid switches to 4 columns, so CalculateRows gives 3 rows, and the
            // last row holds 2 icons.
            if (iconList.Count > 9)
                columns = 4;

            int rows = CalculateRows(iconList.Count);

            for (int j = 0; j < rows; ++j)
            {
                for (int i = 0; i < columns; ++i)
                {
                    // Icons are placed row by row; slots past the end of the list in the last row
                    // stay empty.
                    int k = columns * j + i;
                    if (k < iconList.Count)
                    {
                        ToolBarIcon currentIcon = iconList[k];
                        // Each cell is xySize square, with a frameSize gap before every column and
                        // row, so column i starts at i*xySize + (i+1)*3.
                        currentIcon.Location = new Point(i * ToolBarIconBase.xySize + (i + 1) * frameSize,
                            j * ToolBarIconBase.xySize + (j + 1) * frameSize);
                        currentIcon.Size = new Size(ToolBarIconBase.xySize, ToolBarIconBase.xySize);
                        currentIcon.Click += new EventHandler(currentIcon_Click);
                        this.Controls.Add(currentIcon);
                        
                    }
                    // With fewer icons than columns the width shrinks to the icon count. The size
                    // depends only on the count and rows, so every pass sets the same value. An
                    // empty list gives 0 rows, the loops never run, and the size stays at its
                    // default.
                    if (iconList.Count < columns)
                        this.ClientSize = new Size(iconList.Count * ToolBarIconBase.xySize + (iconList.Count + 1) * frameSize, rows * ToolBarIconBase.xySize + (rows + 1) * frameSize);
                    else
                        this.ClientSize = new Size(columns * ToolBarIconBase.xySize + (columns + 1) * frameSize, rows * ToolBarIconBase.xySize + (rows + 1) * frameSize);
                    BorderStyle = BorderStyle.None; ;
                }
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// A click on any icon fires EventClosingAsk with this control as sender; which icon was
        /// clicked is not recorded here.
        /// </summary>
        private void currentIcon_Click(object sender, EventArgs e)
        {

            EventClosingAskFire();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }
    }
}
