using System.Windows.Forms;
using VELRETOR2_0.DialogStripes.MiscCtrl;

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
