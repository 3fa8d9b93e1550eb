/*
 * Shows a hover bubble over a scrollable client area. Moving the mouse over an element records it
 * and restarts a 500 ms timer; a tick marks the bubble visible and repaints, and painting draws
 * the parent BubbleControl's bubble on top of the elements. Any further move hides the current
 * bubble and starts over.
 */
namespace ScrollableControl
{
    public class BubbleClientArea : ScrClientArea
    {
        public System.Windows.Forms.Timer BubbleTimer = new System.Windows.Forms.Timer();
        public bool IsBubble;
        public BubbleElement BubbleElem;
        protected override void PaintAllElementOnScreen(System.Drawing.Graphics g, ref System.Drawing.Point LeftUpIndex, ref System.Drawing.Point RightDownIndex)
        {
            base.PaintAllElementOnScreen(g, ref LeftUpIndex, ref RightDownIndex);
            BubbleControl bc = (BubbleControl)Parent;
            // Control.MousePosition is in screen coordinates, and Parent must be a BubbleControl
            // or the cast throws.
            if (IsBubble && bc.Bubble != null)
                bc.Bubble.Paint(g, System.Windows.Forms.Control.MousePosition);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && BubbleTimer != null)
                BubbleTimer.Dispose();
            base.Dispose(disposing);
        }
        public void BubbleTimer_Tick()
        {
            if (BubbleElem != null)
            {
                IsBubble = true;
                BubbleElem.IsBubble = true;
                Invalidate();
            }
            // Disabling the timer here makes it fire only once per hover.
            BubbleTimer.Enabled = false;
        }
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            // The previous element's bubble is cleared first, and a repaint is requested only if
            // it was showing.
            if (BubbleElem != null)
            {
                BubbleElem.IsBubble = false;
                BubbleElem.OnBubbleDown();
                BubbleTimer.Interval = 500;
                BubbleTimer.Enabled = false;
                if (IsBubble)
                {
                    IsBubble = false;
                    Invalidate();
                }
                BubbleElem = null;
            }

            BubbleElement be = (BubbleElement)GetItem(e);
            if (be != null)
            {
                BubbleElem = be;
                BubbleElem.CurrentMousePosition = new System.Drawing.Point(e.X, e.Y);
                BubbleTimer.Interval = 500;
                BubbleTimer.Enabled = true;
                be.OnBubbleUp();
            }

            base.OnMouseMove(e);
        }
    }

}
