/*
 * Builds a scrollable grid view with a vertical and a horizontal scroll bar, a client area that
 * draws the elements, and a numbered rail on the left that shows the row index of each visible
 * line. Every layout measure and both fonts are derived from bmpSize by SetScaleFactor, which must
 * run again whenever bmpSize changes. Scroll bar changes go through ScrollBar_ValueChanged: a jump
 * of more than one step repaints the whole client area, a one-step move asks the client area to
 * scroll in that direction, and then the derived-class hook and the rail redraw run.
 * AutoScrollPosition reports the horizontal position one-based and records each programmatic jump
 * that moves the view in backwardList. Resizing or changing AutoScrollMargin places the bars along
 * the right and bottom edges and gives the client area the space that is left.
 */
using System.Drawing;
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Drawing.Text;

namespace ScrollableControl
{
    /// <summary>
    /// Derived controls can override ClientArea, AfterScrollBarValueChanged and
    /// OnClientAreaDoubleClick to supply their own drawing surface and reactions.
    /// </summary>
    public class MyScrollableControl : Control
    {
        // CONSTANTS
        public const int InitialArraySizeX = 100;
        /// <summary>
        /// Row count used before any elements exist; the constructor adds LargeChange and 10 to it
        /// to get the first vertical maximum.
        /// </summary>
        public const int InitialArraySizeY = 3;

        // DATA MEMBERS - ARRAY SIZE, FONTS
        public int bmpSize = 75; // The size os the elements on the screen - SetScaleFactor
        // heights relative to bmpSize
        public int top = (int)Math.Ceiling(75 / 3.0); // SetScaleFactor
        /// <summary>
        /// The initial values use 75, the default bmpSize: bottom 60, left 5, right 70, mid 37 with
        /// integer division. SetScaleFactor recomputes all of them.
        /// </summary>
        public int bottom = 4 * 75 / 5; // SetScaleFactor
        public int left = 75 / 15; // SetScaleFactor
        public int right = 14 * 75 / 15; // SetScaleFactor
        public int mid = 75 / 2; // SetScaleFactor
        /// <summary>
        /// These are text offsets inside an element cell at size 75. SetScaleFactor replaces them
        /// with offsets scaled by bmpSize / 75.
        /// </summary>
        public Point[] StringPoint = new Point[] { new Point(1, -1), new Point(1, 11), 
            new Point(7, 24), new Point(7, 37), new Point(7, 49), new Point(1, 62), new Point(1, 74) }; // SetScaleFactor

        /// <summary>
        /// Both fonts are disposed and rebuilt by SetScaleFactor, so any reference kept elsewhere
        /// becomes invalid after a rescale.
        /// </summary>
        public Font LittleFont = new Font(FontFamily.GenericMonospace, 7.6f, FontStyle.Regular);
        public Font BigFont = new Font(FontFamily.GenericMonospace, 9.0f, FontStyle.Bold);
        // DATA MEMBERS - the components in it.

        private VScrollBar VerticalScrollBar = new VScrollBar();
        private HScrollBar HorizontalScrollBar = new HScrollBar();
        private ScrClientArea fClientArea = new ScrClientArea();

        /// <summary>
        /// Rounds to the nearest pixel: 75 * 0.6 + 0.5 = 45.5, truncated to 45.
        /// </summary>
        public int RailWidth = (int)(75 * 0.6 + 0.5);
        /// <summary>
        /// Last values seen by the scroll handler, compared with the new values to pick the scroll
        /// direction and the step size.
        /// </summary>
        private int oldVertical;
        private int oldHorizontal;

        // DATA MEMBER -- array of Elements
        // empty until the derived control sets its own: Mono paints the client area while this constructor creates the handle
        private ScrElement[,] fElements = new ScrElement[0, 0];

        // DATA MEMBERS -- PROPERTIES
        private bool fAutoScroll = true;
        /// <summary>
        /// Width is the width of the vertical bar and height is the height of the horizontal bar;
        /// RefreshMargin lays out both bars and the client area from these.
        /// </summary>
        private Size fAutoScrollMargin = new Size(20, 20);
        private bool fContextMenuPoppedUp = false;

        // PROGRAM - remember how the user scrolled - insert into the list.
        protected List<Point> backwardList = new List<Point>();
        /// <summary>
        /// Scroll history. AutoScrollPosition appends to backwardList, and ResetHistory clears both
        /// lists.
        /// </summary>
        protected List<Point> forwardList = new List<Point>();
        private Point fAutoScrollPosition = new Point(0, 0);

        public MyScrollableControl()
        {
            RailWidth = (int)(bmpSize * 0.6 + 0.5);

            // Must run before the client area is placed, because it sets RailWidth and moves the
            // client area to that x.
            SetScaleFactor();
            
            // First, add the child controls to the parent control
            Controls.Add(VerticalScrollBar);
            Controls.Add(HorizontalScrollBar);
            // Adds the control returned by the virtual ClientArea, so an override decides which
            // child is hosted.
            Controls.Add(ClientArea);

            // Process - Initialize scroll bar margin.
            RefreshMargin();
            // RefreshRail calls CreateGraphics, which creates the window handle during
            // construction.
            RefreshRail();
            BackColor = Color.White;
            ForeColor = Color.White;
            // Background color
            ClientArea.Location = new Point(RailWidth, 0);
            ClientArea.BackColor = Color.White;
            // Event handlers.
            VerticalScrollBar.ValueChanged +=
                new EventHandler(ScrollBar_ValueChanged);
            HorizontalScrollBar.ValueChanged +=
                new EventHandler(ScrollBar_ValueChanged);
            // Inflate the scroll bar maximum.
            VerticalScrollBar.Maximum = InitialArraySizeY + VerticalScrollBar.LargeChange + 10;

            ((BubbleClientArea)ClientArea).BubbleTimer.Tick += 
                new EventHandler(BubbleTimer_Tick);
        }

        /// <summary>
        /// Forwards the client area's own timer tick back to that client area.
        /// </summary>
        private void BubbleTimer_Tick(Object sender, EventArgs e)
        {
            ((BubbleClientArea)ClientArea).BubbleTimer_Tick();         
        }

        /// <summary>
        /// Example with bmpSize 75: top 25, bottom 60, left 5, right 70, mid 37, RailWidth 45.
        /// </summary>
        public void SetScaleFactor()
        {
            top = bmpSize / 3;
            bottom = 4 * bmpSize / 5;
            left = bmpSize / 15;
            right = 14 * bmpSize / 15;
            mid = bmpSize / 2;
            RailWidth = (int)(bmpSize * 0.6 + 0.5);
            
            ClientArea.Location = new Point(RailWidth, ClientArea.Location.Y);

            // Looks for an installed Tahoma family and falls back to the generic monospace family
            // when none is found.
            InstalledFontCollection installedFonts = new InstalledFontCollection();

            // Get the array of FontFamily objects.
            FontFamily[] fontFamilies = installedFonts.Families;
            FontFamily tahomaFamily = FontFamily.GenericMonospace;
            for (int j = 0; j < fontFamilies.Length; ++j)
            {
                if (fontFamilies[j].Name == "Tahoma")
                {
                    tahomaFamily = fontFamilies[j];
                }
            }
            // Each coordinate is multiplied before dividing to keep precision; with bmpSize 150
            // every 75-based offset doubles, e.g. the third point becomes (14, 48).
            StringPoint = new Point[] { new Point(bmpSize / 75, -1 * bmpSize / 75), new Point(bmpSize / 75, 11 * bmpSize / 75), 
            new Point(7 * bmpSize / 75, 24 * bmpSize / 75), new Point(7 * bmpSize / 75, 35 * bmpSize / 75), new Point(7 * bmpSize / 75, 46 * bmpSize / 75), new Point(bmpSize / 75, 62 * bmpSize / 75), new Point(bmpSize / 75, 74 * bmpSize / 75) };

            // The old fonts are released before being replaced, since Font holds a native
            // resource.
            if (LittleFont != null)
                LittleFont.Dispose();
            if (BigFont != null)
                BigFont.Dispose();
            // Font size must stay above 1, so sizes are clamped to 1. At 75 the little font is 75
            // / 9.53 ≈ 7.87 points and the big font is 150 / 16.5 ≈ 9.09 points.
            if (((bmpSize / 9.54f) > 1))//Fonts, we do not permit fonts smaller that 1
            {
                LittleFont = new Font(tahomaFamily, bmpSize / 9.53f, FontStyle.Regular); // bitmapsize 70.0    fonttahoma 7 32 pixels
            }
            else
            {
                LittleFont = new Font(tahomaFamily, 1, FontStyle.Regular); // bitmapsize 70.0    fonttahoma 7 32 pixels
            }
            if (((2 * bmpSize / 16.5f) > 1))
            {
                BigFont = new Font(tahomaFamily, (2 * bmpSize / 16.5f), FontStyle.Bold);// bitmapsize 70.0    fonttahoma 7 32 pixels
            }
            else
            {
                BigFont = new Font(tahomaFamily, 1, FontStyle.Bold);// bitmapsize 70.0    fonttahoma 7 32 pixels
            }
            installedFonts.Dispose();
        }

        /// <summary>
        /// Virtual so a derived control can host a different client area; everything in this class
        /// reaches the child through this property.
        /// </summary>
        virtual public ScrClientArea ClientArea
        {
            get { return fClientArea; }
        }

        // PROCESS - Scrollbar eventhandler. Either it refreshes all or re-draws the
        // scrolled area. It also determines the direction of the drag.
        //
        private void ScrollBar_ValueChanged(
            object sender, EventArgs e)
        {
            // A change of more than one step in either bar, e.g. a page click or thumb drag,
            // repaints everything. Otherwise the single-step direction is chosen, with vertical
            // checked before horizontal.
            if (Math.Abs(VerticalScrollBar.Value - oldVertical) > 1 ||
                Math.Abs(HorizontalScrollBar.Value - oldHorizontal) > 1)
            {
                ClientArea.Refresh();
            }
            else
                if (VerticalScrollBar.Value > oldVertical)
                {
                    ClientArea.ScrollDown();
                }
                else
                    if (VerticalScrollBar.Value < oldVertical)
                    {
                        ClientArea.ScrollUp();
                    }
                    else
                        if (HorizontalScrollBar.Value > oldHorizontal)
                        {
                            ClientArea.ScrollRight();
                        }
                        else
                            if (HorizontalScrollBar.Value < oldHorizontal)
                            {
                                ClientArea.ScrollLeft();
                            }
            // Saved only after the comparison, so the next event measures the step from this
            // position.
            oldVertical = VerticalScrollBar.Value;
            oldHorizontal = HorizontalScrollBar.Value;

            // The derived-class hook runs before the rail is redrawn with the new top row.
            AfterScrollBarValueChanged();
            RefreshRail();
        }

        /// <summary>
        /// Shared by every instance; its colour is switched to the background and back to black
        /// while the rail is drawn.
        /// </summary>
        private static SolidBrush BlackBrush =
            new SolidBrush(Color.Black);
        private static int RailLineWidth = 2;
        private static Pen DarkGreenPen = new Pen(Color.Green);
        /// <summary>
        /// Sets the number in the rail
        /// </summary>
        protected void RefreshRail()
        {
            // The rail is shown only at horizontal position 0. Otherwise the client area moves to
            // x 0 and takes the full width.
            if (HorizontalScrollBar.Value == 0)
            {
                ClientArea.Width = this.Size.Width - RailWidth - AutoScrollMargin.Width;
                ClientArea.Location = new Point(RailWidth, ClientArea.Location.Y);
                Graphics g = this.CreateGraphics();
                try
                {
                    // Line height is 1.35 times the font size converted for screen DPI: 7.87
                    // points at 96 DPI gives 10.6, rounded up to 11, and startPos is (75 - 11) / 2
                    // - 1 = 31.
                    int fontHeight = (int)Math.Ceiling(((1.35 * LittleFont.Size) * g.DpiX) / 96d);
                    int startPos = (bmpSize - fontHeight) / 2 - 1;

                    // One extra line covers a partly visible row at the bottom.
                    int linesOnTheScreen = Height / bmpSize + 1;
                    // With RailWidth 45: outMargin is 3 and the text box is 45 - 6 - 2 = 37 pixels
                    // wide.
                    int outMargin = (int)(RailWidth * 0.07);
                    int fontWidth = RailWidth - 2 * outMargin - RailLineWidth;
                    // rectangle for text
                    Rectangle rec = new Rectangle(outMargin, startPos, fontWidth, fontHeight);
                    StringFormat far = new StringFormat();
                    far.Alignment = StringAlignment.Far;

                    // Draws a separator RailLineWidth pixels wide along the right edge of the
                    // rail.
                    for (int i = 0; i < RailLineWidth; i++)
                    {
                        g.DrawLine(DarkGreenPen, RailWidth - (1 + i), 0, RailWidth - (1 + i), Height);
                    }
                    // real drawing
                    for (int i = 0; i < linesOnTheScreen; i++)
                    {
                        // Each number is drawn in its row's cell, after erasing the old number
                        // with the background colour, and shows the top visible row plus i,
                        // right-aligned.
                        int y = startPos + bmpSize * i;
                        if (y < this.Size.Height)
                        {
                            rec.Location = new Point(rec.Location.X, y);
                            BlackBrush.Color = this.BackColor;
                            g.FillRectangle(BlackBrush, rec);
                            BlackBrush.Color = Color.Black;

                            g.DrawString((VerticalScrollBar.Value + i).ToString(),
                                LittleFont, BlackBrush, rec, far);
                        }
                    }
                    far.Dispose();
                }
                finally
                {
                    if (g != null)
                        ((IDisposable)g).Dispose();
                }
            }
            else
            {
                // Only relocates when the rail is still reserved, so repeated calls do not resize
                // the client area again.
                if (ClientArea.Location.X != 0)
                {
                    ClientArea.Location = new Point(0, ClientArea.Location.Y);
                    ClientArea.Width = Size.Width - AutoScrollMargin.Width;
                }
            }
        }
        /// <summary>
        /// This virtual function is to be overriden by the derived classes to willingly
        /// handle the change of the scrollbar values.
        /// </summary>
        protected virtual void AfterScrollBarValueChanged()
        {
            
        }
        //  PROCESS - Refreshes the position of the scroll bars and
        //  refreshes the panel dimension.
        private void RefreshMargin()
        {
            // The vertical bar takes the right strip and the horizontal bar the bottom strip,
            // leaving their shared corner empty.
            VerticalScrollBar.Location =
                new Point(Size.Width - AutoScrollMargin.Width, 0);
            VerticalScrollBar.Size =
                new Size(AutoScrollMargin.Width,
                    Size.Height - AutoScrollMargin.Height);
            HorizontalScrollBar.Location =
                new Point(0, Size.Height - AutoScrollMargin.Height);
            HorizontalScrollBar.Size =
                new Size(Size.Width - AutoScrollMargin.Width,
                AutoScrollMargin.Height);

            // The client area is narrower by RailWidth while the rail is visible, i.e. at
            // horizontal position 0.
            int width = Size.Width - RailWidth - AutoScrollMargin.Width;
            if (0 < HorizontalScrollBar.Value)
                width = Size.Width - AutoScrollMargin.Width;

            ClientArea.Size = new Size(width, Size.Height
                    - AutoScrollMargin.Height);
        }
        // Horizontal scroll bar parameters

        public int HorizontalScrollBarMaxValue
        {
            get
            {
                // Highest value the user can reach by scrolling, since the thumb covers
                // LargeChange values.
                return HorizontalScrollBar.Maximum -
                    HorizontalScrollBar.LargeChange + 1;
            }
        }

        public int HorizontalScrollBarMinValue
        {
            get
            {
                return HorizontalScrollBar.Minimum;
            }
        }

        public int VerticalScrollBarMaxValue
        {
            get
            {
                return VerticalScrollBar.Maximum -
                    VerticalScrollBar.LargeChange + 1;
            }
        }

        public int VerticalScrollBarMinValue
        {
            get
            {
                return VerticalScrollBar.Minimum;
            }
        }

        /// <summary>
        /// Only stored; nothing in this class reads it.
        /// </summary>
        virtual public bool AutoScroll
        {
            get
            {
                return fAutoScroll;
            }

            set
            {
                fAutoScroll = value;
            }
        }


        public Size AutoScrollMargin
        {
            get
            {
                return fAutoScrollMargin;
            }

            set
            {
                // Re-lays out the bars and the client area immediately for the new margin.
                fAutoScrollMargin = value;
                RefreshMargin();
            }
        }

        public void ResetHistory()
        {
            backwardList.Clear();
            forwardList.Clear();
        }

        // PROCESS - Executes the scroll of the diagram if it is possible.
        protected bool ProtSetAutoScroll(Point p)
        {
            // p.X is one-based: p = (1, 5) sets horizontal 0 and vertical 5. X is used only within
            // 1..Maximum and counts as a change only when it differs; any in-range Y always counts
            // as a change. Setting Value raises ValueChanged, so the scroll handler runs too.
            bool repaint = false;
            if (p.X <= HorizontalScrollBar.Maximum && 0 < p.X)
            {
                //if the value from the scr bar is equal to the right postion in list we aren't repainting
                if (HorizontalScrollBar.Value != p.X - 1)
                    repaint = true;
                HorizontalScrollBar.Value = p.X - 1;
            }
            if (p.Y >= VerticalScrollBar.Minimum &&
                p.Y <= VerticalScrollBar.Maximum)
            {
                VerticalScrollBar.Value = p.Y;
                repaint = true;
            }
            if (repaint)
            {
                ClientArea.Invalidate();
            }
            return repaint;
        }

        public Point AutoScrollPosition
        {
            get
            {
                // Adds 1 to match the one-based X that the setter expects.
                return new Point(HorizontalScrollBar.Value + 1,
                    VerticalScrollBar.Value);
            }
            set
            {
                if (ProtSetAutoScroll(value))
                {
                    // Only positions that were applied are added to the history.
                    backwardList.Add(value);
                }
            }
        }

        /// <summary>
        /// Hides the base Size so that setting it through this type re-lays out; resizes through
        /// the base type are covered by OnResize.
        /// </summary>
        public new Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                base.Size = value;
                RefreshMargin();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            RefreshMargin();
            base.OnResize(e);
        }

        /// <summary>
        /// Gets and sets the array of elements.
        /// Also, after this function gets set,
        /// the dimension of the array gets set to the HorizontalScrollBar
        /// </summary>
        public ScrElement[,] Elements
        {
            // Setting a null array throws NullReferenceException from GetUpperBound.
            get
            {
                return fElements;
            }

            set
            {
                fElements = value;
                // For a 100 by 3 array with LargeChange 10: 99 + 10 + 10 = 119. An empty array
                // gives -1 + 20 = 19.
                HorizontalScrollBar.Maximum =
                    value.GetUpperBound(0) +
                    HorizontalScrollBar.LargeChange + 10;
            }
        }

        /// <summary>
        /// Sets the scroll depending on the HorizontalScrollBar.
        /// </summary>
        public void SetScroll(int elemIndex)
        {
            // Only grows the vertical maximum and never shrinks it; the margin uses the horizontal
            // bar's LargeChange.
            int max = elemIndex +
                HorizontalScrollBar.LargeChange + 10;
            if (max > VerticalScrollBar.Maximum)
            {
                VerticalScrollBar.Maximum = max;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The rail is redrawn on every paint because it is drawn straight onto the control and
            // is not kept.
            RefreshRail();
        }

        public bool ContextMenuPoppedUp
        {
            get
            {
                return fContextMenuPoppedUp;
            }
            set
            {
                fContextMenuPoppedUp = value;
            }
        }

        /// <summary>
        /// These Fire methods let code outside the class raise the control's protected mouse, click
        /// and key handlers.
        /// </summary>
        public void FireMouseDown(MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        public void FireClick(EventArgs e)
        {
            OnClick(e);
        }

        public void FireDoubleClick(EventArgs e)
        {
            OnDoubleClick(e);
        }

        public void FireMouseUp(MouseEventArgs e)
        {
            OnMouseUp(e);
        }

        public void FireMouseMove(MouseEventArgs e)
        {
            OnMouseMove(e);
        }

        public void FireOnKeyUp(KeyEventArgs e)
        {
            OnKeyUp(e);
        }

        public void FireOnKeyDown(KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        public bool NotOnTheScreen(int line)
        {
            // With bmpSize 75, height 300 and top row 10, rows 10 to 14 count as visible and row
            // 15 returns true.
            return ((line < AutoScrollPosition.Y) || (line > AutoScrollPosition.Y + (Size.Height / bmpSize)));
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the fonts, the scroll bars and the client area owned by this control before
            // the base cleanup.
            if (disposing)
            {
                if (LittleFont != null)
                    LittleFont.Dispose();
                if (BigFont != null)
                    BigFont.Dispose();
                if (VerticalScrollBar != null)
                    VerticalScrollBar.Dispose();
                if (HorizontalScrollBar != null)
                    HorizontalScrollBar.Dispose();
                if (BigFont != null)
                    BigFont.Dispose();
                if (LittleFont != null)
                    LittleFont.Dispose();
                if (fClientArea != null)
                    fClientArea.Dispose();
            }
            base.Dispose(disposing);
        }

        public virtual void OnClientAreaDoubleClick()
        {
        }

        /// <summary>
        /// Refreshes the child first, then the control itself, which repaints the rail through
        /// OnPaint.
        /// </summary>
        public override void Refresh()
        {
            ClientArea.Refresh();
            base.Refresh();
        }
    }
}
