/*
 * Draws a label's whole appearance into an off-screen bitmap and copies that bitmap to the screen
 * when painted. Each property or colour setter that changes what is shown calls InvalidateAll to
 * redraw the buffer and then Invalidate to schedule OnPaint. InvalidateAll chooses the enabled or
 * inactive colour set, clears the buffer, draws the text and then draws the border on top.
 * OnResize replaces the buffer at the new size, and Dispose releases it together with
 * the pen, brush and scroll bar.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NCTlib;

namespace CalraDor
{
	public class TouchLabel : System.Windows.Forms.Control
	{
		public enum tTextAlign
		{
			TopLeft,
			TopCenter,
			TopRight,
			MiddleLeft,
			MiddleCenter,
			MiddleRight,
			BottomLeft,
			BottomCenter,
			BottomRight
		}

		public enum tBorderStyle
		{
			None,
			Single,
			Raised,
			Lowered
		}

        /// <summary>
        /// When true and the lines are taller than the client area, DrawText creates a scroll bar
        /// on demand; it also makes lines stack from the top regardless of alignment.
        /// </summary>
        private bool bScrollEnable = false;
        private System.Windows.Forms.VScrollBar vscrollBar;
        /// <summary>
        /// Height of "..." in the current font, used as the line pitch for the overflow test and
        /// for scrolled layout.
        /// </summary>
        private int lineHeight = 0;
        /// <summary>
        /// The bitmap and its Graphics are always replaced or disposed together; the bitmap is only
        /// ever read in OnPaint.
        /// </summary>
        private Bitmap bitmapBuffer;
        private Graphics graphicsBuffer;
        private bool multiLine = false;

		private Pen fBorderPen = new Pen(SystemColors.ControlLight); 
		private SolidBrush fTextBrush  = new SolidBrush(SystemColors.GrayText);

		private bool visibleAllText = true;
		private tTextAlign fTextAlign = tTextAlign.MiddleCenter;
		private tBorderStyle fBorderStyle = tBorderStyle.Lowered;

		private Color fBorderColor       = SystemColors.ControlLight;
		private Color fInactiveForeColor = SystemColors.GrayText;
		private Color fInactiveBackColor = SystemColors.ControlLight;
		private Color fInactiveBorderColor = SystemColors.ControlLight;

		/// <summary>
		/// Size the buffer was last built for, so OnResize rebuilds only when width or height
		/// really changes.
		/// </summary>
		private int oldWidth,oldHeight;
		/// <summary>
		/// Pixel width of "..." in the current font, reserved when a long line is trimmed.
		/// </summary>
		private int trimWidthPoint;

		public TouchLabel()
		{
			if (this.Height < 6)
			{
				this.Height = 6;
			}
			
			if (this.Width < 6)
			{
				this.Width = 6;
			}
			
			// バッファイメージ
			if (bitmapBuffer != null) bitmapBuffer.Dispose();
			if (graphicsBuffer != null) graphicsBuffer.Dispose();
			bitmapBuffer  = new Bitmap(10,10);
			// MeasureString below needs a Graphics, and only font metrics are read, so the small
			// placeholder buffer is enough.
			graphicsBuffer = Graphics.FromImage(bitmapBuffer);
			
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
			
			// The Font setter repeats this measurement so both values follow font changes.
			SizeF f = graphicsBuffer.MeasureString("...",this.Font);
			trimWidthPoint = (int)f.Width;
			lineHeight     = (int)f.Height;
		}

        public event EventHandler ColorChanged;

		protected virtual void OnColorChanged(EventArgs e)
		{
			if (ColorChanged != null)
				ColorChanged(this, e);
		}

		public bool VisibleAllText
		{
			get{return visibleAllText;}
			set{
				// Redrawing the buffer before Invalidate matters, because OnPaint only copies the
				// bitmap; Invalidate alone would repaint the old image.
				if (visibleAllText != value )
				{
					visibleAllText = value;
					InvalidateAll();
					Invalidate();
				}
			}
		}

        public bool ScrollEnable
        {
            get { return bScrollEnable; }
            set
            {
                if (bScrollEnable != value)
                {
                    bScrollEnable = value;
                    InvalidateAll();
                    Invalidate();
                }
            }
        }

        public bool MultiLine
        {
            get { return multiLine; }
            set
            {
                if (multiLine != value)
                {
                    multiLine = value;
                    InvalidateAll();
                    Invalidate();
                }
            }
        }


		public override string Text
		{
		    get{return base.Text;}
		    set{if (base.Text != value) { base.Text = value; InvalidateAll();Invalidate();}}
		}

		public tTextAlign TextAlign
		{
			get{return fTextAlign;}
			set{if (fTextAlign != value) { fTextAlign = value;InvalidateAll();Invalidate();}}
		}

		public tBorderStyle BorderStyle
		{
			get{return fBorderStyle;}
			set{if (fBorderStyle != value) { fBorderStyle = value;InvalidateAll();Invalidate();}}
		}

		/// <summary>
		/// Assigns through base so the overridden setters do not each redraw; the single
		/// InvalidateAll below redraws once for all three colours.
		/// </summary>
		public void SetColors(Color Text,Color Back,Color Border)
		{
			// 有効、無効両方の値を変更
			base.ForeColor    = Text; 
			base.BackColor    = Back;
			fBorderColor      = Border;

			InvalidateAll();Invalidate();
		}

		public void SetColors(Color Text,Color Back,Color Border,Color InactiveText,Color InactiveBack,Color InactiveBorder)
		{
			base.ForeColor    = Text; 
			base.BackColor    = Back;
			fBorderColor      = Border;

			fInactiveForeColor     = InactiveText; 
			fInactiveBackColor     = InactiveBack;
			fInactiveBorderColor   = InactiveBorder;

			InvalidateAll();Invalidate();
		}

		public Color BorderColor
		{
			get{return fBorderColor;}
			set
			{
				if (fBorderColor != value) 
				{ 
					fBorderColor = value;
					InvalidateAll();Invalidate();
				}
			}
		}

		public override Color ForeColor
		{
			get{return base.ForeColor;}
			set
			{
				if (base.ForeColor != value) 
				{ 
					base.ForeColor = value;
					InvalidateAll();Invalidate();
				}
			}
		}

		public override Color BackColor
		{
			get{return base.BackColor;}
			set
			{
				if (base.BackColor != value)
				{
					base.BackColor = value;
					InvalidateAll();Invalidate();
				}
			}
		}

		public Color InactiveForeColor
		{
			get{return fInactiveForeColor;}
			set
			{
				if (fInactiveForeColor != value) 
				{ 
					fInactiveForeColor = value;
					InvalidateAll();Invalidate();
				}
			}
		}

		public Color InactiveBackColor
		{
			get{return fInactiveBackColor;}
			set
			{
				if (fInactiveBackColor != value)
				{
					fInactiveBackColor = value;
					InvalidateAll();Invalidate();
				}
			}
		}

		public Color InactiveBorderColor
		{
			get{return fInactiveBorderColor;}
			set
			{
				if (fInactiveBorderColor != value)
				{
					fInactiveBorderColor = value;
					InvalidateAll();Invalidate();
				}
			}
		}

		public override Font Font 
		{
			get{return base.Font;}
			set
			{
				// When Config.GetPlatformCE is false the font is always applied; otherwise it is
				// applied only if name, size or style differ.
				if (!Config.GetPlatformCE || base.Font.Name != value.Name || base.Font.Size != value.Size || base.Font.Style != value.Style)
				{
					base.Font = value;
					SizeF f = graphicsBuffer.MeasureString("...",this.Font);
					trimWidthPoint  = (int)f.Width;
					lineHeight = (int)f.Height;
					InvalidateAll();Invalidate();
				}
			}
		}
		
		/// <summary>
		/// Draws a one-pixel rectangle on the outermost pixels; Width-1 and Height-1 are the last
		/// pixel column and row.
		/// </summary>
		protected virtual void DrawSFrame(Graphics graphicsBuffer,Color bordercolor)
		{
			fBorderPen.Color = bordercolor;
			fBorderPen.Width = 1;
			
			// 上
			graphicsBuffer.DrawLine(fBorderPen,0,0,Width-1,0);
			// 左
			graphicsBuffer.DrawLine(fBorderPen,0,0,0,Height-1);
			// 右
			graphicsBuffer.DrawLine(fBorderPen,Width-1  ,0,Width-1,Height-1);
			// 下
			graphicsBuffer.DrawLine(fBorderPen,0,Height-1,Width-1,Height-1);
		}
		
		/// <summary>
		/// Draws two nested one-pixel rings: c1 is the outer top and left, c4 the outer bottom and
		/// right, c2 the inner top and left, and c3 the inner bottom and right.
		/// </summary>
		protected virtual void DrawFrame(Graphics graphicsBuffer,Color c1,Color c2,Color c3,Color c4)
		{
			// 外
			fBorderPen.Color = c1;
			// 上
			graphicsBuffer.DrawLine(fBorderPen,0,0,Width-1,0);
			// 左
			graphicsBuffer.DrawLine(fBorderPen,0,0,0,Height-1);
		
			fBorderPen.Color = c4;
			// 下
			graphicsBuffer.DrawLine(fBorderPen,1,Height-1,Width-1,Height-1);  
			// 右
			graphicsBuffer.DrawLine(fBorderPen,Width-1  ,Height-1,Width-1,1);

			// 内
			fBorderPen.Color = c2;
			// 上
			graphicsBuffer.DrawLine(fBorderPen,1,1,Width-2,1);
			// 左
			graphicsBuffer.DrawLine(fBorderPen,1,1,1,Height-2);
		
			fBorderPen.Color = c3;
			// 下
			graphicsBuffer.DrawLine(fBorderPen,2  ,Height-2,Width-2,Height-2);
			// 右
			graphicsBuffer.DrawLine(fBorderPen,Width-2,Height-2,Width-2,2);
		}

		protected virtual void DrawText(Graphics graphicsBuffer,Color textcolor)
		{
			if (this.Text != null && this.Text != "")
			{
				fTextBrush.Color = textcolor;
				
				SizeF f;
				int posx,posy;
				int borderWidth;
				int v;
				string [] sp;
	            int scroll_y = 0;
	            int scroll_width = 0;

                if (multiLine)
                {
                    // Each line is measured, positioned and drawn on its own.
                    sp = Text.ToString().Split("\n".ToCharArray());
                }
                else
                {
                    sp = new string[1];
                    sp[0] = Text;
                    // In single-line mode CR and LF are shown as a box character, so the text
                    // stays on one line.
                    sp[0] = sp[0].Replace("\r", "□");
                    sp[0] = sp[0].Replace("\n", "□");
                }
					
				// mn is the index of the centre line: 3 lines give 1 and 4 lines give 1.5; v later
				// shifts each line away from that centre.
				float mn = sp.Length-1;
				mn /= 2;
	
	            // Example: 10 lines at a lineHeight of 15 need 150 pixels, so a 100-pixel-high
	            // client area gets a scroll bar.
	            if (bScrollEnable && (lineHeight * sp.Length) > ClientSize.Height)
	            {
	                if (vscrollBar == null)
	                {
	                    vscrollBar = new VScrollBar();
	                    // 17 pixels wide at the right edge, inset one pixel at top and bottom.
	                    vscrollBar.Bounds = new Rectangle(ClientSize.Width - 18, 1, 17, ClientSize.Height - 2);
	                    vscrollBar.ValueChanged += new EventHandler(vscrollBar_ValueChanged);
	                    Controls.Add(vscrollBar);
	                }
	                vscrollBar.Bounds = new Rectangle(ClientSize.Width - 18, 1, 17, ClientSize.Height - 2);
	                vscrollBar.Maximum = sp.Length - (ClientSize.Height / lineHeight) + 9;
	            }
	            else
	            {
	                // Without overflow the bar is removed and disposed, so scroll_width stays 0
	                // and text uses the full width.
	                if (Controls.Contains(vscrollBar)) Controls.Remove(vscrollBar);
	                if (vscrollBar != null) {
	                    vscrollBar.Dispose();
	                    vscrollBar = null;
	                }
	            }
	            if (vscrollBar != null)
	            {
	                scroll_y = vscrollBar.Value;
	                scroll_width = 17;
	            }
	            // A scroll position past the last line falls back to the first line.
	            if (scroll_y > sp.Length) scroll_y = 0;
	                
	            for (int i = scroll_y; i < sp.Length; i++)
	            {
					f          = graphicsBuffer.MeasureString(sp[i],this.Font);
					
				    if (!visibleAllText)
				    {
						// Average character width gives the cut point: a 200-pixel line of 20
						// characters averages 10; with a 120-pixel client area and a 12-pixel
						// "...", (120-2-12)/10 keeps 10 characters and appends "...". If no
						// character fits, the line is left whole.
						if (f.Width > ClientSize.Width-2) 
						{
							int len         = sp[i].Length;
							float charwidth = f.Width/len;
							
							int length = (int)((ClientSize.Width - 2 - trimWidthPoint) / charwidth);
							
							if (length > 0)
							{
								sp[i] = sp[i].Substring(0,length) + "...";
							}
							f          = graphicsBuffer.MeasureString(sp[i],this.Font);
						}
					}
					
					posx = (int)f.Width;
					posy = (int)f.Height;
					
					// Inset from the edge: 2 pixels with no border, 3 for the single frame and 4
					// for the two-pixel raised or lowered frame.
					switch (fBorderStyle)
					{
						case tBorderStyle.None:borderWidth=2;break;
						case tBorderStyle.Single:borderWidth=3;break;
						default:borderWidth=4;break;
					}
					
					v = (int)(f.Height*(mn-i));
					
					// Each line's own measured height is its pitch: Top stacks downward from the
					// border, Bottom stacks upward so the last line meets the bottom border, and
					// Middle centres the block through v. Centred and right positions leave room
					// for the scroll bar.
					switch(fTextAlign)
					{
						case tTextAlign.TopLeft:
							posx = borderWidth;
							posy = borderWidth+posy*i;break;
						case tTextAlign.TopCenter:
							posx = (ClientRectangle.Width - posx - scroll_width)/2;
							posy = borderWidth+posy*i;break;
						case tTextAlign.TopRight:
							posx = ClientRectangle.Width - posx - borderWidth - scroll_width;
							posy = borderWidth+posy*i;break;
						case tTextAlign.MiddleLeft:
							posx = borderWidth;
							posy = (ClientRectangle.Height - posy)/2 - v;break;
						case tTextAlign.MiddleCenter:
							posx = (ClientRectangle.Width - posx - scroll_width)/2;
							posy = (ClientRectangle.Height - posy)/2 - v;break;
						case tTextAlign.MiddleRight:
							posx = ClientRectangle.Width - posx - borderWidth - scroll_width;
							posy = (ClientRectangle.Height - posy)/2 - v;break;
						case tTextAlign.BottomLeft:
							posx = borderWidth;
							posy = ClientRectangle.Height - posy - borderWidth-(int)(posy*(sp.Length-i-1));
							break;
						case tTextAlign.BottomCenter:
							posx = (ClientRectangle.Width - posx - scroll_width)/2;
							posy = ClientRectangle.Height - posy - borderWidth-(int)(posy*(sp.Length-i-1));
							break;
						case tTextAlign.BottomRight:
							posx = ClientRectangle.Width - posx - borderWidth - scroll_width;
							posy = ClientRectangle.Height - posy - borderWidth-(int)(posy*(sp.Length-i-1));
							break;
					}
					if (bScrollEnable)
					{
						// Scrolling overrides the vertical alignment: the first visible line sits
						// at the top border and each further line is lineHeight lower.
						posy = borderWidth + lineHeight*(i-scroll_y);
					}
					graphicsBuffer.DrawString(sp[i],this.Font,fTextBrush,posx,posy);
				}
			}
		}

        /// <summary>
        /// Moving the scroll bar changes the first drawn line, so the buffer is redrawn.
        /// </summary>
        void vscrollBar_ValueChanged(object sender, EventArgs e)
        {
            InvalidateAll();
            Invalidate();
        }

		/// <summary>
		/// Left empty because the buffer covers the whole control, so erasing the background first
		/// would only cause flicker.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.DrawImage(bitmapBuffer,0,0);
			base.OnPaint(e);
		}


		/// <summary>
		/// The enabled state decides which colour set InvalidateAll uses, so the buffer is redrawn.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			InvalidateAll();Invalidate();
			base.OnEnabledChanged(e);
		}
		
		/// <summary>
		/// Clears, then draws the text, then draws the border, so the border always lies on top of
		/// any text reaching the edges.
		/// </summary>
		private void InvalidateAll()
		{
			Color bordercolor;
			Color textcolor;
			Color backcolor;
			
			if (Enabled)
			{
				bordercolor = BorderColor;
				textcolor   = ForeColor;
				backcolor   = BackColor;
			}
			else
			{
				bordercolor = InactiveBorderColor;
				textcolor   = InactiveForeColor;
				backcolor   = InactiveBackColor;
			}
			
			if (graphicsBuffer != null)
			{
				// バックグラウンドの描画
				graphicsBuffer.Clear(backcolor);
				
				// テキストの描画
				DrawText(graphicsBuffer,textcolor);
				
				switch (fBorderStyle)
				{
					case tBorderStyle.None:
					break;
					case tBorderStyle.Single:
						DrawSFrame(graphicsBuffer,bordercolor);
					break;
					default:
					// Shades are 7/8 and 5/8 of each channel, e.g. (200,160,80) gives (175,140,70)
					// and (125,100,50). Lowered puts the darkest shade on the inner top and left
					// and full colour on the outer bottom and right; raised reverses this.
					// FromArgb with three values makes the shades opaque.
					if (fBorderStyle == tBorderStyle.Lowered)
					{
						DrawFrame(graphicsBuffer,
							Color.FromArgb(bordercolor.R*7/8,bordercolor.G*7/8,bordercolor.B*7/8),
							Color.FromArgb(bordercolor.R*5/8,bordercolor.G*5/8,bordercolor.B*5/8),
							Color.FromArgb(bordercolor.R*7/8,bordercolor.G*7/8,bordercolor.B*7/8),
							bordercolor
							);
					}
					else
					{
						DrawFrame(graphicsBuffer,
							Color.FromArgb(bordercolor.R*7/8,bordercolor.G*7/8,bordercolor.B*7/8),
							bordercolor,
							Color.FromArgb(bordercolor.R*7/8,bordercolor.G*7/8,bordercolor.B*7/8),
							Color.FromArgb(bordercolor.R*5/8,bordercolor.G*5/8,bordercolor.B*5/8)
							);
					}
					break;
				}
			}
		}
		
		
		protected override void OnResize(EventArgs e)
		{
			// Location-only changes do not reach the rebuild.
			if ( this.Width != oldWidth || this.Height != oldHeight )
			{
				oldWidth  = this.Width;
				oldHeight = this.Height;
				
				if (this.Width < 6)
				{
					this.Width = 6;
				}
				
				if (this.Height < 6)
				{
					this.Height = 6;
				}
				
				// バッファイメージ
				if (bitmapBuffer != null)
				{
					bitmapBuffer.Dispose();
					bitmapBuffer = null;
				}
				
				if (graphicsBuffer != null)
				{
					graphicsBuffer.Dispose();
					graphicsBuffer = null;
				}
				
				// バッファイメージ
				bitmapBuffer  = new Bitmap(this.Width,this.Height);
				graphicsBuffer = Graphics.FromImage(bitmapBuffer);
				
				base.OnResize(e);
				
				InvalidateAll();Invalidate();
			}
		}

		/// <summary>
		/// Only passes the event on; redrawing for new text happens in the Text setter.
		/// </summary>
		protected override void OnTextChanged(System.EventArgs e)
		{
			base.OnTextChanged(e);
		}

		/// <summary>
		/// Disposes the designer container together with the drawing buffers, pen, brush and
		/// scroll bar.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// Nulling the buffer makes InvalidateAll skip drawing.
				if (bitmapBuffer != null)
				{
					bitmapBuffer.Dispose();
					bitmapBuffer = null;
				}
				if (graphicsBuffer != null)
				{
					graphicsBuffer.Dispose();
					graphicsBuffer = null;
				}
				if (fBorderPen != null) fBorderPen.Dispose();
				if (vscrollBar != null) vscrollBar.Dispose();
				if (fTextBrush != null) fTextBrush.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Gives the control an initial size of 10 by 10.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Size     = new Size(10,10);
		}
		#endregion
	}
}
