/*
 * Handles rectangular selection of cells on a grid of SelectionControlItem elements. A mouse press
 * converts the pixel position to a grid cell (pixel divided by bmpSize, plus AutoScrollPosition),
 * stores it in DownLocation and clears the old selection. Moving the mouse and releasing it both
 * rebuild the rectangle between DownLocation and the current cell. SelectedItems holds the shared
 * selection, and its first entry serves as YellowFocused. Assigning YellowFocused replaces the
 * selection with that one item and raises EventYellowFocusedChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MelbeDor
{
	public class SelectionControl : ScrollableControl.BubbleControl
	{
        /// <summary>
        /// Grid cell (column, row) that forms one corner of every selection rectangle; it is set by
        /// a mouse press or by SelectFromDialog.
        /// </summary>
        public Point DownLocation;
        private bool pbMouseDown;
        /// <summary>
        /// Set true by any mouse move made without Shift, and cleared whenever the mouse is
        /// pressed.
        /// </summary>
        public bool bMouseMove;
        /// <summary>
        /// The current selection, whose first entry is YellowFocused; each rectangle refresh swaps
        /// in a new list.
        /// </summary>
        public List<SelectionControlItem> SelectedItems = new List<SelectionControlItem>();
        public SelectionControl()
        {
            this.DownLocation = new Point(this.Size.Width, this.Size.Height);
        }
        public override void OnClientAreaDoubleClick()
        {
            // Makes the item under the last press the only selected item, which also raises the
            // focus-changed event, before the base double-click handling runs.
            YellowFocused = (SelectionControlItem)this.ClientArea.MouseDownItem;
            base.OnClientAreaDoubleClick();
        }
        #region Less order items
        /// <summary>
        /// Setting true deselects everything and resets bMouseMove so a new drag starts empty;
        /// setting false only stores the flag and keeps the selection.
        /// </summary>
        public bool bMouseDown
        {
            get { return this.pbMouseDown; }
            set
            {
                this.pbMouseDown = value;
                if (value)
                {
                    // Remove all element before selecting it again
                    foreach (SelectionControlItem item in this.SelectedItems)
                    {
                        item.SetIsSelected(false);
                    }
                    this.SelectedItems.Clear();
                    this.ClientArea.Update();
                    this.bMouseMove = false;
                }
            }
        }
        public SelectionControlItem[,] Elements
        {
            get { return (SelectionControlItem[,])base.Elements; }
            set { base.Elements = value; }
        }
        
        /// <summary>
        /// Converts a pixel position to a cell and refreshes the selection only while the button is
        /// down; for example, with bmpSize 20, pixel (45, 70) and scroll (0, 0) the cell is (2, 3).
        /// </summary>
        public void RefreshSelectionLoc(Point eLoc)
        {
            if (bMouseDown)
            {
                Point EndLocation = new Point(eLoc.X / this.bmpSize + this.AutoScrollPosition.X, eLoc.Y / this.bmpSize + this.AutoScrollPosition.Y);
                this.RefreshSelection(EndLocation);
            }
        }
        
        /// <summary>
        /// Selects the rectangle between two cells without a mouse press; if any coordinate is
        /// negative, nothing is changed.
        /// </summary>
        public void SelectFromDialog(Point p1, Point p2)
        {
            if (p1.X < 0 || p1.Y < 0 || p2.X < 0 || p2.Y < 0)
            {
                return;
            }

            DownLocation = p1;
            RefreshSelectionWithoutCheckingMouseDown(p2);
        }

        /// <summary>
        /// Used for the selection insted of drag-drop
        /// </summary>
        /// <param name="EndLocation">The last mouse position</param>
        public void RefreshSelection(Point EndLocation)
        {
            if (bMouseDown)
            {
                EndLocation = RefreshSelectionWithoutCheckingMouseDown(EndLocation);
            }
        }

        /// <summary>
        /// Orders the corners so that both loops count upward; for example, DownLocation (5, 2) and
        /// end (3, 4) give x 3..5 and y 2..4, which is nine cells, and null cells are skipped.
        /// Cells still in range are removed from PrevSelected, so only cells that fell out of the
        /// rectangle get deselected. Returns the end corner after the swap.
        /// </summary>
        public Point RefreshSelectionWithoutCheckingMouseDown(Point EndLocation)
        {
            try
            {
                // Construct a list. Store all highlited element. Then light it only if it's in the selection range.
                Point StartLocation = this.DownLocation;
                List<SelectionControlItem> PrevSelected = this.SelectedItems;
                this.SelectedItems = new List<SelectionControlItem>();

                // x1 and x2 must be ordered
                if (StartLocation.X > EndLocation.X)
                {
                    int Tmp = StartLocation.X;
                    StartLocation.X = EndLocation.X;
                    EndLocation.X = Tmp;
                }
                // y1 and y2 must be ordered
                if (StartLocation.Y > EndLocation.Y)
                {
                    int Tmp = StartLocation.Y;
                    StartLocation.Y = EndLocation.Y;
                    EndLocation.Y = Tmp;
                }
                // Light the elements in range
                for (int x = Math.Max(StartLocation.X, 0); x <= Math.Min(EndLocation.X, this.Elements.GetLength(0) - 1); x++)
                {
                    for (int y = Math.Max(StartLocation.Y, 0); y <= Math.Min(EndLocation.Y, this.Elements.GetLength(1) - 1); y++)
                    {
                        if (this.Elements[x, y] != null)
                        {
                            this.Elements[x, y].SetIsSelected(true);
                            SelectedItems.Add(this.Elements[x, y]);
                            PrevSelected.Remove(this.Elements[x, y]);
                        }
                    }
                }
                // Remove highlight from previous selection
                foreach (SelectionControlItem item in PrevSelected)
                {
                    item.SetIsSelected(false);
                }
                // Update the view
                this.ClientArea.Update();
            }
            catch { }

            return EndLocation; ;
        }
        #endregion
        #region Events
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // With Shift held while an item is already focused, the old start corner is kept, so
            // the release extends the rectangle from the previous anchor.
            if ((PlcForm.SHIFTKey && YellowFocused == null) || (!PlcForm.SHIFTKey))
            {
                /// Is mouse is down, store the first position. We use this to calc selection as mouse moves
                this.DownLocation = new Point(e.X / this.bmpSize + this.AutoScrollPosition.X, e.Y / this.bmpSize + this.AutoScrollPosition.Y);
            }
            this.bMouseDown = true;
            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Refresh must come before clearing the flag, because RefreshSelectionLoc acts only
            // while bMouseDown is true.
            this.RefreshSelectionLoc(new Point(e.X, e.Y));
            this.bMouseDown = false;

            base.OnMouseUp(e);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // With Shift held, moving the mouse leaves the selection alone and the rectangle is
            // set on release.
            if (!PlcForm.SHIFTKey)
            {
                this.RefreshSelectionLoc(new Point(e.X, e.Y));
                bMouseMove = true;
            }
            base.OnMouseMove(e);
        }
        #endregion

        public SelectionControlItem YellowFocused
        {
            get {
                if (SelectedItems.Count > 0)
                    return this.SelectedItems[0];
                else
                    return null;
            }
            set {
                //if only item is selected and the instance is equal
                if (SelectedItems.Count == 1 && SelectedItems[0] == value)
                {
                    EventYellowFocusedChangedFire(value);
                    return;
                }
                //deselect all
                foreach (SelectionControlItem item in this.SelectedItems)
                {
                    item.SetIsSelected(false);
                }
                this.SelectedItems.Clear();
                if(value != null )
                {
                    //select new item
                    this.SelectedItems.Add(value);
                    value.SetIsSelected(true);
                }
                this.ClientArea.Update();
                EventYellowFocusedChangedFire(value);
            }
        }
        public delegate void EventYellowFocusedChangedDelegate(SelectionControlItem Item, EventArgs e);
        EventYellowFocusedChangedDelegate _rYellowFocusedChanged;
        public event EventYellowFocusedChangedDelegate EventYellowFocusedChanged
        {
            add { _rYellowFocusedChanged += value; }
            remove { _rYellowFocusedChanged -= value; }
        }

        /// <summary>
        /// Raises the event with a new EventArgs, and does nothing when there is no subscriber.
        /// </summary>
        public void EventYellowFocusedChangedFire(SelectionControlItem Item)
        {
            // If there is no event handler, we skip the event call part.
            if (_rYellowFocusedChanged != null)
                _rYellowFocusedChanged(Item, new EventArgs());
        }
	}
}
