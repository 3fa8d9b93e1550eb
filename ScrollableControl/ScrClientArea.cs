/*
 * Paints the parent MyScrollableControl's grid of elements through offscreen bitmaps, using square
 * cells of bmpSize pixels with AutoScrollPosition used as the index of the first visible cell. A
 * normal paint redraws the clip area into one buffer and copies it to the screen. After ScrollUp,
 * ScrollDown, ScrollLeft or ScrollRight, OnPaint instead shifts the previous frame by one cell,
 * repaints only the uncovered strip and swaps the two buffers. Mouse and key input is mapped to
 * cells through GetItem and passed to that element, or to the parent when there is none.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MelbeDor.Elements;

namespace ScrollableControl
{
    /// <summary>
    /// A Helper Class , that is required, since the parent control's OnPaint method cannot
    /// be overridden to fake the double buffering. So by adding a child control we can
    /// override the OnPaint method & implement a fake double buffering, in the process handling
    /// the code required for the ScrollableControl too. Offcourse, we can always avoid
    /// creating the child control, but this work around is used to make sure that
    /// there isn't too much unwanted scrolling & flickering when we mouse over some elements
    /// rendered by the control.
    /// </summary>

    public class ScrClientArea : Control
    {
        /// <summary>
        /// Holds the most recently composed frame; scroll paints shift it, so it must always match
        /// what is on screen.
        /// </summary>
        private Bitmap m_bmpOffscreen;
        /// <summary>
        /// Scratch buffer that a scroll paint composes into; it then trades places with
        /// m_bmpOffscreen.
        /// </summary>
        private Bitmap m_scrollOffScreen;

        /// <summary>
        /// Last mouse-down arguments. Click and double-click events carry no position, so those
        /// handlers and MouseDownItem locate the cell from these.
        /// </summary>
        private MouseEventArgs fMouseDownArg;
        /// <summary>
        /// Shared by every instance; StaticDispose releases it and StaticInit recreates it only
        /// when it is null.
        /// </summary>
        public static SolidBrush whiteBrush = new SolidBrush(Color.White);

        // these values guide the OnPaint routine
        // when to paint from scratch, when to draw the horizontal and
        // vertical gaps for the scrollable region
        private enum eScrollEvent { None, Up, Down, Left, Right };

        /// <summary>
        /// Set by the Scroll methods and reset to None at the end of every OnPaint, so it affects
        /// only the next paint.
        /// </summary>
        private eScrollEvent ScrollEvent;

        #region Drawing


        // to avoid flickering..!
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Never paint the background - this is what is
            // causing the flicker.
            return;
        }

        /// <summary>
        /// Ceiling of pixel / bmpSize plus RailWidth. With bmpSize 32 and RailWidth 1, pixel 64
        /// gives 2 + 1 = 3, and pixel 65 gives 3 + 1 = 4.
        /// </summary>
        private int ConvertToIndexRoundUp(int pixel)
        {
            MyScrollableControl msc = (MyScrollableControl)Parent;
            if ((pixel % msc.bmpSize) != 0)
                return (pixel / msc.bmpSize + 1) + msc.RailWidth;
            return (pixel / msc.bmpSize) + msc.RailWidth;
        }


        private int Min(int a, int b, int c)
        {
            return Math.Min(a, Math.Min(b, c));
        }

        public static void StaticDispose()
        {
            whiteBrush.Dispose();
            whiteBrush = null;
        }

        public static void StaticInit()
        {
            if (whiteBrush == null)
                whiteBrush = new SolidBrush(Color.White);
        }



        /// <summary>
        /// Finds the cell range covered by the clip, whitens the control area past the grid's last
        /// column and row, and then paints the cells.
        /// </summary>
        private void PaintWithoutDoubleBuffering(Graphics g, Rectangle clipRect)
        {
            MyScrollableControl msc = (MyScrollableControl)Parent;
            Point LeftUpIndex = GetLeftUpIndex(ref clipRect);

            Point mSize = ArraySize;
            Point RightDownIndex = GetRightDownIndex(ref clipRect, ref LeftUpIndex, mSize);

            // Pixel width of the columns from the first visible one to the grid's end. With 20
            // columns, a scroll of 5 and bmpSize 32, this is 480, so on a control 600 wide the
            // strip from x 480 to 600 is filled white.
            int pictureSizeX = (mSize.X - msc.AutoScrollPosition.X) * msc.bmpSize;
            if (pictureSizeX < this.Size.Width)
            {
                g.FillRectangle(
                    whiteBrush,
                    new Rectangle(pictureSizeX, 0, (this.Size.Width - pictureSizeX), this.Size.Height));
            }

            int pictureSizeY = (mSize.Y - msc.AutoScrollPosition.Y) * msc.bmpSize;
            if (pictureSizeY < this.Size.Height)
            {
                g.FillRectangle(
                    whiteBrush,
                    new Rectangle(0, pictureSizeY, this.Size.Width, (this.Size.Height - pictureSizeY)));
            }

            //draw on Graphics g, all the elements inside the Screen 
            //first we draw the white background then all the items
            PaintAllElementOnScreen(g, ref LeftUpIndex, ref RightDownIndex);
        }

        /// <summary>
        /// Grid dimensions as (columns, rows), taken from the upper bounds of Elements plus one.
        /// </summary>
        private Point ArraySize
        {
            get
            {
                MyScrollableControl msc = (MyScrollableControl)Parent;
                Point mSize = new Point(msc.Elements.GetUpperBound(0) + 1, msc.Elements.GetUpperBound(1) + 1);
                return mSize;
            }
        }

        /// <summary>
        /// Exclusive end index, the smallest of three limits. With clip X 0 and width 100, bmpSize
        /// 32, RailWidth 1 and LeftUp.X 5, the limits are 100/32+1+5 = 9, the grid width, and
        /// ConvertToIndexRoundUp(100)+5 = 10, which gives 9. It is never left below LeftUpIndex, so
        /// the paint loops get an empty range rather than a negative one.
        /// </summary>
        private Point GetRightDownIndex(ref Rectangle clipRect, ref Point LeftUpIndex, Point mSize)
        {
            MyScrollableControl msc = (MyScrollableControl)Parent;
            Point res = new Point(Min(clipRect.Width / msc.bmpSize + 1 + LeftUpIndex.X, mSize.X, ConvertToIndexRoundUp(clipRect.Right) + LeftUpIndex.X),
                Min(clipRect.Height / msc.bmpSize + 1 + LeftUpIndex.Y, mSize.Y, ConvertToIndexRoundUp(clipRect.Bottom) + LeftUpIndex.Y));

            if (res.Y < LeftUpIndex.Y)
                res.Y = LeftUpIndex.Y;
            if (res.X < LeftUpIndex.X)
                res.X = LeftUpIndex.X;
            return res;
        }

        /// <summary>
        /// Truncating division: clip X 70, bmpSize 32 and scroll 5 give column 5 + 2 = 7.
        /// </summary>
        private Point GetLeftUpIndex(ref Rectangle clipRect)
        {
            MyScrollableControl msc = (MyScrollableControl)Parent;
            Point LeftUpIndex;
            Point x = msc.AutoScrollPosition;
            LeftUpIndex = new Point(x.X + clipRect.X / msc.bmpSize,
                msc.AutoScrollPosition.Y + clipRect.Y / msc.bmpSize);

            return LeftUpIndex;
        }

        /// <summary>
        /// Three passes over the same range: empty or out-of-grid cells are whitened, then elements
        /// are painted, then bubbles, so every bubble lands on top of all main images in the range.
        /// </summary>
        protected virtual void PaintAllElementOnScreen(Graphics g, ref Point LeftUpIndex, ref Point RightDownIndex)
        {
            MyScrollableControl msc = (MyScrollableControl)Parent;
            Point mSize = ArraySize;
            for (int x = RightDownIndex.X - 1; x >= LeftUpIndex.X; x--)
            {
                for (int y = RightDownIndex.Y - 1; y >= LeftUpIndex.Y; y--)
                {
                    // Cell x is drawn at pixel (x - scroll) * bmpSize, the inverse of the mapping
                    // in GetLeftUpIndex.
                    if (x >= mSize.X || y >= mSize.Y || msc.Elements[x, y] == null)
                        g.FillRectangle(whiteBrush,
                            new Rectangle((x - msc.AutoScrollPosition.X) * msc.bmpSize,
                            (y - msc.AutoScrollPosition.Y) * msc.bmpSize, msc.bmpSize, msc.bmpSize));
                }
            }

            //draw Main Elements
            for (int x = RightDownIndex.X - 1; x >= LeftUpIndex.X; x--)
            {
                for (int y = RightDownIndex.Y - 1; y >= LeftUpIndex.Y; y--)
                {
                    if (x < mSize.X && y < mSize.Y && msc.Elements[x, y] != null)
                        msc.Elements[x, y].Paint(g, new Point(-1, 0));
                }
            }

            // draw Bubble Elements 
            for (int x = RightDownIndex.X - 1; x >= LeftUpIndex.X; x--)
            {
                for (int y = RightDownIndex.Y - 1; y >= LeftUpIndex.Y; y--)
                {
                    if (x < mSize.X && y < mSize.Y && msc.Elements[x, y] != null)
                        msc.Elements[x, y].PaintBubble(g, new Point(-1, 0));
                }
            }
        }
        #endregion

        #region Drawing

        protected override void OnPaint(PaintEventArgs e)
        {
            MyScrollableControl msc = (MyScrollableControl)Parent;
            // check if we need to construct the offscreen graphic context
            if (m_bmpOffscreen == null)
                m_bmpOffscreen = new Bitmap(Size.Width, Size.Height);
            if (m_scrollOffScreen == null)
                m_scrollOffScreen = new Bitmap(Size.Width, Size.Height);

            // draw the image to offscreen graphic context
            Graphics offscreen;

            //draw all the elements without double buffering
            if (ScrollEvent == eScrollEvent.None)
            {
                // Without a pending scroll the clip is repainted fresh, and then the whole buffer
                // is copied to the screen, not just the clip.
                offscreen = Graphics.FromImage(m_bmpOffscreen);

                PaintWithoutDoubleBuffering(offscreen, e.ClipRectangle);

                // copy the offscreen buffer to the screen
                e.Graphics.DrawImage(m_bmpOffscreen, 0, 0);
            }

            else
            {
                offscreen = Graphics.FromImage(m_scrollOffScreen);
                //
                // copy the offscreen buffer to the screen with an appropriate offset
                // for Scrolling, & draw only the Gap that has resulted from the
                // resulting scroll.
                //

                switch (ScrollEvent)
                {
                    // The bottom strip is painted first, then the previous frame, shifted up one
                    // cell, is drawn over it. Order matters: with height 100 and bmpSize 32,
                    // cRect.Y is 68, so rows scroll+2 and scroll+3 are painted at pixels 64 to
                    // 128, and the shifted frame then covers 0 to 68, leaving the fresh cells
                    // visible from 68 to 100.
                    case eScrollEvent.Down:
                        Rectangle cRect = new Rectangle(e.ClipRectangle.X,
                            e.ClipRectangle.Bottom - msc.bmpSize,
                            e.ClipRectangle.Width, msc.bmpSize);

                        Point LeftUpIndex = GetLeftUpIndex(ref cRect);
                        Point RightDownIndex = GetRightDownIndex(ref cRect, ref LeftUpIndex, ArraySize);
                        // Two rows, so the strip still reaches the bottom edge when the height is
                        // not a multiple of bmpSize.
                        RightDownIndex.Y = LeftUpIndex.Y + 2;

                        PaintAllElementOnScreen(offscreen, ref LeftUpIndex, ref RightDownIndex);

                        offscreen.DrawImage(m_bmpOffscreen, 0, -1 * msc.bmpSize);
                        break;
                    // The previous frame moves down one cell, and then a strip one cell high along
                    // the top of the clip is redrawn.
                    case eScrollEvent.Up:
                        offscreen.DrawImage(m_bmpOffscreen, 0, msc.bmpSize);
                        PaintWithoutDoubleBuffering(offscreen, new Rectangle(e.ClipRectangle.X,
                            e.ClipRectangle.Y, e.ClipRectangle.Width, msc.bmpSize));
                        break;
                    // The previous frame moves left one cell, and then the column along the clip's
                    // right edge is redrawn.
                    case eScrollEvent.Right:
                        offscreen.DrawImage(m_bmpOffscreen, -1 * msc.bmpSize, 0);
                        PaintWithoutDoubleBuffering(offscreen, new Rectangle(e.ClipRectangle.Right - msc.bmpSize,
                            e.ClipRectangle.Y, msc.bmpSize, e.ClipRectangle.Height));
                        break;
                    // The previous frame moves right one cell, and then the column along the
                    // clip's left edge is redrawn.
                    case eScrollEvent.Left:
                        offscreen.DrawImage(m_bmpOffscreen, msc.bmpSize, 0);
                        PaintWithoutDoubleBuffering(offscreen, new Rectangle(e.ClipRectangle.X, e.ClipRectangle.Y, msc.bmpSize, e.ClipRectangle.Height));
                        break;
                }

                e.Graphics.DrawImage(m_scrollOffScreen, 0, 0);

                // Swapping makes the frame just shown the base for the next one-cell shift.
                Bitmap tmp = m_scrollOffScreen;
                m_scrollOffScreen = m_bmpOffscreen;
                m_bmpOffscreen = tmp;
            }

            ScrollEvent = eScrollEvent.None;
            // Only the Graphics wrapper is released; both bitmaps stay for later paints.
            offscreen.Dispose();
        }
        #endregion

        #region Window Management

        /// <summary>
        /// Both buffers are recreated together whenever the size changes, and a zero or negative
        /// size keeps the old ones. The control then repaints before base handling.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if ((Size.Width > 0) && (Size.Height > 0))
            {
                if (m_bmpOffscreen == null)
                {
                    m_bmpOffscreen = new Bitmap(Size.Width, Size.Height);
                    m_scrollOffScreen = new Bitmap(Size.Width, Size.Height);
                }
                else if ((m_bmpOffscreen.Width != Width) || (m_bmpOffscreen.Height != Height))
                {
                    m_bmpOffscreen.Dispose();
                    m_scrollOffScreen.Dispose();
                    m_bmpOffscreen = new Bitmap(Size.Width, Size.Height);
                    m_scrollOffScreen = new Bitmap(Size.Width, Size.Height);
                }
            }

            // repaint control
            Refresh();

            base.OnResize(e);
        }

        /// <summary>
        /// Releases both buffers when disposing from code; the static brush is left to
        /// StaticDispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // now is the time to remove change handlers and managed windows handles
                if (m_bmpOffscreen != null)
                    m_bmpOffscreen.Dispose();
                if (m_scrollOffScreen != null)
                    m_scrollOffScreen.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Uses the whole control rather than a clip, with two extra cells of margin clamped to the
        /// grid. With width 100, bmpSize 32, scroll 5 and 20 columns, RightDownIndex.X is min(3 + 2
        /// + 5, 20) = 10, an exclusive bound.
        /// </summary>
        public void GetItemsToOnDisplay(out Point mSize, out Point LeftUpIndex, out Point RightDownIndex)
        {
            MyScrollableControl msc = (MyScrollableControl)Parent;
            mSize = new Point(msc.Elements.GetUpperBound(0) + 1, msc.Elements.GetUpperBound(1) + 1);
            LeftUpIndex = new Point(msc.AutoScrollPosition.X, msc.AutoScrollPosition.Y);
            RightDownIndex = new Point(
                (Math.Min(Size.Width / msc.bmpSize + 2 + LeftUpIndex.X, mSize.X)),
                (Math.Min(Size.Height / msc.bmpSize + 2 + LeftUpIndex.Y, mSize.Y)));
        }


        /// <summary>
        /// Pixel to cell: e.X 70, bmpSize 32 and scroll 5 give column 7. Positions outside the grid
        /// return null.
        /// </summary>
        protected ScrElement GetItem(MouseEventArgs e)
        {
            MyScrollableControl msc = (MyScrollableControl)Parent;
            int x = e.X / msc.bmpSize + msc.AutoScrollPosition.X;
            int y = e.Y / msc.bmpSize + msc.AutoScrollPosition.Y;
            if (x >= 0 && y >= 0
            && x < (msc.Elements.GetUpperBound(0) + 1)
            && y < (msc.Elements.GetUpperBound(1) + 1))
            {
                return msc.Elements[x, y];
            }
            else
                return null;
        }

        /// <summary>
        /// Looked up again with the current scroll position, not the one in effect at mouse-down.
        /// </summary>
        public ScrElement MouseDownItem
        {
            get
            {
                if (fMouseDownArg == null)
                    return null;
                return GetItem(fMouseDownArg);
            }
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (Parent is MyScrollableControl)
                (Parent as MyScrollableControl).FireOnKeyDown(e);
        }
        protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (Parent is MyScrollableControl)
                (Parent as MyScrollableControl).FireOnKeyUp(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Takes focus so that the key handlers below receive input, and records the arguments
            // for later clicks.
            Focus();
            fMouseDownArg = e;

            ScrElement current = GetItem(e);
            // An EmptyElement receives only right-button presses; a left press on one, or any
            // press outside the grid, goes to the parent instead.
            if ((current != null)
                && ((!(current is EmptyElement)) || (e.Button == System.Windows.Forms.MouseButtons.Right)))
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                    current.OnMouseRightDown();
                else
                    current.OnMouseDown();
            }
            else
            {
                (Parent as MyScrollableControl).FireMouseDown(e);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Moves over a cell, including an empty one, go to that element; only positions
            // outside the grid reach the parent.
            ScrElement current = GetItem(e);
            if (current != null)
                current.OnMouseMove();
            else
                (Parent as MyScrollableControl).FireMouseMove(e);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            ScrElement current = GetItem(e);
            if (current != null)
                current.OnMouseUp();
            else
                (Parent as MyScrollableControl).FireMouseUp(e);
        }

        /// <summary>
        /// True when the press was in the left half of its cell: with bmpSize 32, e.X 70 gives 70 %
        /// 32 = 6, which is below 16.
        /// </summary>
        protected bool GetClickLeft(MouseEventArgs e)
        {
            MyScrollableControl msc = (MyScrollableControl)Parent;
            return ((e.X % msc.bmpSize) < (msc.bmpSize / 2));
        }

        protected bool GetClickTop(MouseEventArgs e)
        {
            MyScrollableControl msc = (MyScrollableControl)Parent;
            return ((e.Y % msc.bmpSize) < (msc.bmpSize / 2));
        }


        /// <summary>
        /// Left-half clicks first get OnClickTop or OnClickBottom, chosen by the vertical half, and
        /// then OnClick; right-half clicks get only OnClick. A click outside the grid is forwarded
        /// to the parent as its own click.
        /// </summary>
        protected override void OnClick(System.EventArgs e)
        {
            if (fMouseDownArg != null)
            {
                ScrElement current = GetItem(fMouseDownArg);
                if (current != null)
                {
                    if (GetClickLeft(fMouseDownArg))
                    {
                        if (GetClickTop(fMouseDownArg))
                            current.OnClickTop();
                        else
                            current.OnClickBottom();
                    }
                    current.OnClick();
                }
                else
                {
                    InvokeOnClick(Parent, e);
                }
            }
        }

        /// <summary>
        /// The parent is told first, and then the element under the last mouse-down receives the
        /// double click.
        /// </summary>
        protected override void OnDoubleClick(System.EventArgs e)
        {
            (Parent as MyScrollableControl).OnClientAreaDoubleClick();
            if (fMouseDownArg != null)
            {
                ScrElement current = GetItem(fMouseDownArg);
                if (current != null)
                    current.OnDoubleClick();
            }
        }
        #endregion

        #region Scroll Methods
        /// <summary>
        /// Refresh repaints immediately, and OnPaint shifts the view by exactly one cell, so each
        /// call stands for a single one-cell scroll.
        /// </summary>
        public void ScrollUp()
        {
            ScrollEvent = eScrollEvent.Up;
            Refresh();
        }

        public void ScrollDown()
        {
            ScrollEvent = eScrollEvent.Down;
            Refresh();
        }

        public void ScrollLeft()
        {
            ScrollEvent = eScrollEvent.Left;
            Refresh();
        }

        public void ScrollRight()
        {
            ScrollEvent = eScrollEvent.Right;
            Refresh();
        }
        #endregion

    }
}
