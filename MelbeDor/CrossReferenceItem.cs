/*
 * A cross-reference entry drawn as black text. Double-clicking it scrolls the active ladder of the
 * owning PlcForm to the number it shows.
 */
namespace MelbeDor
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public class CrossReferenceItem : System.Windows.Forms.UserControl
	{
		string fText;
		
		public  CrossReferenceItem(string s)
		{
			fText = s;
			this.DoubleClick +=new EventHandler(CrossReferenceItem_DoubleClick);
		}

		private void CrossReferenceItem_DoubleClick(object sender, EventArgs e)
		{
			string str = fText;

			// A text such as ", 120" loses its first two characters and scrolls to 120; text that
			// does not parse as an integer does nothing.
			if(fText[0] == ',') str = fText.Substring(2);
			int num = 0;
			try
			{
				num = Convert.ToInt32(str);
			}
			catch
			{
				return;
			}
			LadderDiagramCtrl l = ((PlcForm)Parent.Parent).ActiveLadder;
			
			l.AutoScrollPosition = new Point(0,num);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear( this.BackColor );
			SolidBrush b = new SolidBrush(Color.Black);
			
			e.Graphics.DrawString(fText, this.Font, b, 0,0);

			b.Dispose();
			base.OnPaint (e);
		}
	}
}
