/*
 * Draws a small filled triangle pointing down, centred in the control, by painting into an
 * off-screen bitmap and then copying that bitmap to the screen with one DrawImage call. Background
 * painting is suppressed, so each paint clears the buffer with BackColor itself. OnResize replaces
 * the bitmap and its Graphics whenever the size changes. Dispose releases them together with the
 * shared pen and brush. DrawFrame draws a three-pixel bevelled border into a supplied Graphics
 * using the shared pen.
 */
using System;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Resources;

namespace MelbeDor
{
	internal class ComboButton : System.Windows.Forms.UserControl 
	{
		public enum tButtonState 
		{
			Up,
			Down
		}
		
		private System.Drawing.Pen fBorderPen = new System.Drawing.Pen(System.Drawing.SystemColors.GrayText);
		private System.Drawing.SolidBrush fTextBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
		private System.Drawing.Graphics  graphicsBuffer;
		private System.Drawing.Bitmap bitmapBuffer;
		private int oldWidth = 0;
		private int oldHeight = 0;
		private System.Drawing.Color fBorderColor = System.Drawing.SystemColors.GrayText; 
		protected tButtonState fButtonState;
		
		public ComboButton() : base() 
		{
			// Gives OnPaint a buffer to draw into until OnResize allocates one of the control's
			// real size.
			this.bitmapBuffer = new Bitmap(10, 10);
			this.graphicsBuffer = Graphics.FromImage(this.bitmapBuffer);
		}
		
		/// <summary>
		/// Scales each RGB channel of fBorderColor by multiplier/divisor with integer division,
		/// e.g. a channel of 120 with 3 and 2 gives 180. A result above 255 makes Color.FromArgb
		/// throw, and a zero divisor throws DivideByZeroException.
		/// </summary>
		private System.Drawing.Color CreateColor(int multiplier, int divisor) 
		{
			return System.Drawing.Color.FromArgb(this.fBorderColor.R * multiplier / divisor,
			                              this.fBorderColor.G * multiplier / divisor,
			                              this.fBorderColor.B * multiplier / divisor);
		}
		
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) 
		{
			this.graphicsBuffer.Clear(this.BackColor);
			//triangle
			double sinPiPer3 = Math.Sin(2 * Math.PI / 3);
			// Here a is min(Width, Height) / (3 * sin(2π/3)), about min/2.598. For a 30 by 20
			// control a is 7, giving corners (22,6), (15,13) and (8,6): a triangle 14 wide and 7
			// tall around the centre.
			int a = (int)(Math.Min(this.Width, this.Height) / (3 * sinPiPer3));
			this.graphicsBuffer.FillPolygon(this.fTextBrush, 
				new Point[] {new Point(this.Width / 2 + a, (this.Height - a) / 2), // top right
				             new Point(this.Width / 2, (this.Height + a) / 2), // down
				             new Point(this.Width / 2 - a, (this.Height - a) / 2), // top left
				            });
			//output onto the screen
			e.Graphics.DrawImage(this.bitmapBuffer, 0, 0);
		}
		
		protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e) 
		{
			//do not paint background in order to prevent flickering
		}
		
		/// <summary>
		/// Draws the outer top and left lines in c1, the next two rows in c2, the outer two right
		/// and bottom rows in c4, and the third right and bottom row in c3. It recolours the shared
		/// fBorderPen, which is left holding c3.
		/// </summary>
		protected virtual void DrawFrame(System.Drawing.Graphics graphicsBuffer, 
			System.Drawing.Color c1, System.Drawing.Color c2, System.Drawing.Color c3, System.Drawing.Color c4) 
		{
			//draw it to the buffer
			this.fBorderPen.Width = 1;
			//1
			this.fBorderPen.Color = c1;
			graphicsBuffer.DrawLine(this.fBorderPen, 0, 0, this.Width - 1, 0);
			graphicsBuffer.DrawLine(this.fBorderPen, 0, 0, 0, this.Height - 1);
			//2
			this.fBorderPen.Color = c2;
			graphicsBuffer.DrawLine(this.fBorderPen, 1, 1, this.Width - 2, 1);
			graphicsBuffer.DrawLine(this.fBorderPen, 1, 1, 1, this.Height - 2);
			graphicsBuffer.DrawLine(this.fBorderPen, 2, 2, this.Width - 3, 2);
			graphicsBuffer.DrawLine(this.fBorderPen, 2, 2, 2, this.Height - 3);
			//3
			this.fBorderPen.Color = c4;
			graphicsBuffer.DrawLine(this.fBorderPen, this.Width - 1, 0, this.Width - 1, this.Height - 1);
			graphicsBuffer.DrawLine(this.fBorderPen, 0, this.Height - 1, this.Width - 1, this.Height - 1);
			graphicsBuffer.DrawLine(this.fBorderPen, this.Width - 2, 1, this.Width - 2, this.Height - 2);
			graphicsBuffer.DrawLine(this.fBorderPen, 1, this.Height - 2, this.Width - 2, this.Height - 2);
			//4
			this.fBorderPen.Color = c3;
			graphicsBuffer.DrawLine(this.fBorderPen, this.Width - 3, 2, this.Width - 3, this.Height - 3);
			graphicsBuffer.DrawLine(this.fBorderPen, 3, this.Height - 3, this.Width - 3, this.Height - 3);
		}

		protected override void OnMouseDown(MouseEventArgs e) 
		{
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e) 
		{
			base.OnMouseUp(e);
		}
		
		protected override void OnResize(System.EventArgs e) 
		{
			// Reallocates only on a real size change; when the size is unchanged, base.OnResize
			// (which raises Resize) and Invalidate are skipped as well.
			if (this.oldWidth != this.Width || this.oldHeight != this.Height) 
			{
				this.oldWidth = this.Width;
				this.oldHeight = this.Height;
				if (this.bitmapBuffer != null) 
				{
					this.bitmapBuffer.Dispose();
				}
				if (this.graphicsBuffer != null) 
				{
					this.graphicsBuffer.Dispose();
				}
				// Width and Height must both be positive here, since Bitmap rejects a zero
				// dimension.
				this.bitmapBuffer = new Bitmap(this.Width, this.Height);
				this.graphicsBuffer = Graphics.FromImage(this.bitmapBuffer);
				base.OnResize(e);
				this.Invalidate();
			}
		}
		
		protected override void Dispose(bool disposing) 
		{
			if (disposing)
			{
				if (this.bitmapBuffer != null) 
				{
					this.bitmapBuffer.Dispose();
				}
				if (this.graphicsBuffer != null) 
				{
					this.graphicsBuffer.Dispose();
				}
				if(this.fBorderPen != null)
				{
					this.fBorderPen.Dispose();
				}
				if(this.fTextBrush != null)
				{
					this.fTextBrush.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
