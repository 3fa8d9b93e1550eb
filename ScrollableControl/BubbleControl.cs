/*
 * A scrollable control that always returns one BubbleClientArea instance, created with the
 * control, as its client area. It also holds a Bubble reference that stays null until assigned.
 */
using System.Windows.Forms;

namespace ScrollableControl
{
    public class BubbleControl : MyScrollableControl
    {
        public BubbleControl()
        {

        }
        Bubble fBubble;
        BubbleClientArea fBubbleClientArea = new BubbleClientArea();
        public override ScrClientArea ClientArea
        {
            get
            {
                return fBubbleClientArea;
            }
        }
        public Bubble Bubble
        {
            get
            {
                return fBubble;
            }
            set
            {
                fBubble = value;
            }
        }
    }
}
