/*
 * Shows a row of text items as child controls laid out from left to right, and every item after
 * the first gets a ", " prefix. AddItem measures each string in the control's font and moves
 * lastPos on by its width. ClearItems disposes the items and resets lastPos, so the next row
 * starts again at x = 0.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MelbeDor
{
	public class CrossReference : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Dpi;
		}
		#endregion

		public CrossReference( )
		{
			InitializeComponent();
		}
        private int lastPos;

	    public void ClearItems()
        {
            for (int i = this.Controls.Count - 1; i >= 0; i--)
                this.Controls[i].Dispose();
            this.Controls.Clear();
            lastPos = 0;
        }

        public void AddItem(string s)
        {
            if(this.Controls.Count > 0)
                s = ", " + s;
            
            CrossReferenceItem cri = new CrossReferenceItem(s);
            Graphics g = this.CreateGraphics();
            SizeF csz = g.MeasureString(s, this.Font);
            g.Dispose();

            // Example: "X1" measured 20.7 wide goes at x 0 and sets lastPos to 20. Next, ", Y2"
            // measured 30.4 wide goes at x 20, and lastPos becomes 50, because widths are
            // truncated to int.
            cri.Location = new Point(lastPos, 0);
            cri.Size = new Size((int)csz.Width,(int)csz.Height);
            lastPos += (int)csz.Width;
            this.Controls.Add(cri);
            this.Refresh();
        }
    }
}
