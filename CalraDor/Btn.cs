/*
 * Draws a push button entirely by hand. Each paint renders the background, optional images, text
 * and a bevelled frame into an off-screen bitmap, then copies that bitmap to the screen in one
 * step. The look depends on Enabled and on two flags: down, which is set between mouse down and
 * mouse up, and fStayDown, which is persistent. Together they pick the colour set and flip the
 * bevel between raised and sunken. Property setters store a value and call Invalidate only when it
 * really changes. Setting an image also builds colour-key attributes from sampled pixels, and the
 * virtual draw steps reuse them for transparency.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace CalraDor
{

	/// <summary>
	/// VELRETOR 的修改GR的Control顏色
	/// </summary>
	public class Btn : System.Windows.Forms.Control
	{
		// Fields Variable
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// A single pen is shared by every line in DrawFrame, which resets its width, dash style
		/// and colour before drawing. OnHandleDestroyed disposes it and sets it to null.
		/// </summary>
		protected Pen fBorderPen = new Pen(System.Drawing.Color.Gray);
		/// <summary>
		/// Draw sets this brush's colour to the one for the current state before DrawText runs, so
		/// the text always follows the background state.
		/// </summary>
		protected SolidBrush fTextBrush = new SolidBrush(Color.White);

		/// <summary>
		/// The main image is stretched over the whole area inside the border. The second image is
		/// drawn centred at its own size, or shrunk to fit.
		/// </summary>
		protected Image fButtonImage = null;
		protected Image fButtonSecImage = null;

		/// <summary>
		/// The Selected colours are used while down or fStayDown is set. The Inactive colours are
		/// used while Enabled is false. Otherwise Control's ForeColor and BackColor apply.
		/// fBorderColor is the base from which every bevel shade is derived.
		/// </summary>
		protected Color  fSelectedForeColor       = SystemColors.HighlightText;
		protected Color  fSelectedBackColor       = SystemColors.Highlight;
		protected Color  fBorderColor             = SystemColors.ControlLight;
		protected Color  fInactiveForeColor       = SystemColors.GrayText;
		protected Color  fInactiveBackColor       = SystemColors.ControlLight;
		protected Color  fInactiveBorderColor     = SystemColors.ControlLight;

		/// <summary>
		/// Both constructors centre the text on both axes. BtnOnOff reads LineAlignment back to
		/// place multi-line text.
		/// </summary>
		protected StringFormat TextAlignment     = new StringFormat();

		/// <summary>
		/// Double draws a three-pixel bevel and Single a two-pixel one. The style also decides how
		/// far images are inset.
		/// </summary>
		public enum tBorderStyle : int { Single = 0,
							  Double = 1 };

		protected bool    fImageFit        = true;
		/// <summary>
		/// When true, DrawImage draws the main image through a colour key so that the keyed colour
		/// is not painted.
		/// </summary>
		protected bool    fTransparentImage= false;
		protected tBorderStyle fBorderStyle   = tBorderStyle.Double;

		/// <summary>
		/// down is true only between OnMouseDown and OnMouseUp. fStayDown keeps the pressed look
		/// whatever the mouse does.
		/// </summary>
		protected bool	down;
		protected bool	fStayDown;

		/// <summary>
		/// These hold the last size that OnResize acted on. Both start at 0, so the first real
		/// resize is always processed.
		/// </summary>
		protected int oldWidth;
        protected int oldHeight;

		/// <summary>
		/// The outer frame lines stop this many pixels short of each corner, so the corner pixels
		/// keep the parent's colour. It is only ever 2 or 0, switched through BorderRounded.
		/// </summary>
		protected int iCorner = 2;

		/// <summary>
		/// imageAttrB keys out the colour at pixel (0,0) of ButtonImage. imageAttrBhalf keys out
		/// the colour at the top pixel of its middle column, which is the first pixel of the right
		/// half of a two-state image. imageAttrBS keys out pixel (0,0) of the second image.
		/// </summary>
		protected ImageAttributes imageAttrB;
		protected ImageAttributes imageAttrBhalf;
		private ImageAttributes imageAttrBS;


		// Constructor
		public Btn()
		{
			// Centers the alignment of the text within the control
			TextAlignment.Alignment = StringAlignment.Center;
			TextAlignment.LineAlignment = StringAlignment.Center;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		/// <summary>
		/// Adding the control to the container lets the container dispose it along with its other
		/// components.
		/// </summary>
		public Btn(IContainer container)
		{
			/// Required for Windows.Forms Class Composition Designer support
			container.Add(this);

			// Centers the alignment of the text within the control
			TextAlignment.Alignment = StringAlignment.Center;
			TextAlignment.LineAlignment = StringAlignment.Center;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		// Properties
		public bool StayDown
		{
			get
			{
				return fStayDown;
			}
			set
			{
				if(fStayDown != value)
				{
					fStayDown = value;
					Invalidate();
				}
			}
		}

		public Image ButtonImage
		{
			get
			{
				return fButtonImage;
			}
			set
			{
				if(fButtonImage!=value)
				{
					fButtonImage = value;

					// Any exception while sampling pixels is swallowed. The image is still stored
					// and repainted, and the attributes keep whatever key they had before.
					try
					{
						if(value != null)
						{
							// Transparent color on the button image
							if(imageAttrB==null)
								imageAttrB = new ImageAttributes();
							if(imageAttrBhalf==null)
								imageAttrBhalf = new ImageAttributes();

							// The image is copied into a Bitmap so that GetPixel works whatever
							// Image subtype was assigned. The copy is disposed right after
							// sampling.
							Bitmap btmp = new Bitmap(fButtonImage);
							// The same colour is passed as both the low and the high bound, so
							// exactly that one colour becomes transparent.
							imageAttrB.SetColorKey(btmp.GetPixel(0,0), btmp.GetPixel(0,0));
							// Integer halving picks the column. For an image 80 pixels wide it
							// samples x = 40, the first column of the right half.
							imageAttrBhalf.SetColorKey(btmp.GetPixel(btmp.Width/2,0), btmp.GetPixel(btmp.Width/2,0));
							btmp.Dispose();
						}
					}
					catch
					{
					}

					Invalidate();
				}
			}
		}

		public Image ButtonSecondImage
		{
			get
			{
				return fButtonSecImage;
			}
			set
			{
				if(fButtonSecImage!=value)
				{
					fButtonSecImage = value;

					try
					{
						if(value != null)
						{
							// Transparent color on the button image
							if(imageAttrBS==null)
								imageAttrBS = new ImageAttributes();

							Bitmap btmp = new Bitmap(fButtonSecImage);
							// The second image always gets its own key, taken from its top-left
							// pixel.
							imageAttrBS.SetColorKey(btmp.GetPixel(0,0), btmp.GetPixel(0,0));
							btmp.Dispose();
						}
					}
					catch
					{
					}

					Invalidate();
				}
			}
		}

		public bool ButtonImageFit
		{
			get
			{
				return fImageFit;
			}
			set
			{
				if(fImageFit != value)
				{
					fImageFit = value;
					Invalidate();
				}
			}
		}

		public bool TransparentImage
		{
			get
			{
				return fTransparentImage;
			}
			set
			{
				if(fTransparentImage != value)
				{
					fTransparentImage = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Sets all eight colours together and then repaints once. ForeColor and BackColor go
		/// through Control's own setters rather than fields.
		/// </summary>
		public void SetColors(Color SelectFore, Color SelectBack,
							  Color Fore,       Color Back,       Color Border,
							  Color InactiveText, Color InactiveBack, Color InactiveBorder)
		{
			fSelectedForeColor  = SelectFore;
			fSelectedBackColor  = SelectBack;
			this.ForeColor      = Fore;
			this.BackColor      = Back;
			fBorderColor		= Border;
			fInactiveForeColor  = InactiveText;
			fInactiveBackColor  = InactiveBack;
			fInactiveBorderColor= InactiveBorder;
			Invalidate();
		}

		public Color BorderColor
		{
			get
			{
				return fBorderColor;
			}
			set
			{
				if(fBorderColor != value)
				{
					fBorderColor = value;
					Invalidate();
				}
			}
		}
		public Color SelectedForeColor
		{
			get
			{
				return fSelectedForeColor;
			}
			set
			{
				if(fSelectedForeColor != value)
				{
					fSelectedForeColor = value;
					Invalidate();
				}
			}
		}
		public Color SelectedBackColor
		{
			get
			{
				return fSelectedBackColor;
			}
			set
			{
				if(fSelectedBackColor != value)
				{
					fSelectedBackColor = value;
					Invalidate();
				}
			}
		}
		public Color InactiveForeColor
		{
			get
			{
				return fInactiveForeColor;
			}
			set
			{
				if(fInactiveForeColor != value)
				{
					fInactiveForeColor = value;
					Invalidate();
				}
			}
		}
		public Color InactiveBackColor
		{
			get
			{
				return fInactiveBackColor;
			}
			set
			{
				if(fInactiveBackColor != value)
				{
					fInactiveBackColor = value;
					Invalidate();
				}
			}
		}
		public Color InactiveBorderColor
		{
			get
			{
				return fInactiveBorderColor;
			}
			set
			{
				if(fInactiveBorderColor != value)
				{
					fInactiveBorderColor = value;
					Invalidate();
				}
			}
		}

		public bool BorderRounded
		{
			get
			{
				return (iCorner != 0);
			}
			set
			{
				// The state changes only when it actually flips. For example, setting true while
				// iCorner is already 2 leaves everything alone and does not repaint.
				if(((value==true && iCorner==0) || (value==false && iCorner!=0)))
				{
					if(value)
						iCorner = 2;
					else
						iCorner = 0;

					Invalidate();
				}
			}
		}

		public tBorderStyle BorderStyle
		{
			get
			{
				return fBorderStyle;
			}
			set
			{
				if(fBorderStyle != value)
				{
					fBorderStyle = value;
					Invalidate();
				}
			}
		}

		// Override Functions / Methods
		protected override void OnPaintBackground( PaintEventArgs e )
		{
		}

        /// <summary>
        /// Allocates a bitmap the size of the control on every paint, draws into it, and blits it
        /// in one call. OnPaintBackground is empty because Draw clears the buffer itself, and
        /// erasing the window first would show through. base.OnPaint runs after the blit, so Paint
        /// handlers draw on top of the button.
        /// </summary>
        protected override void OnPaint( System.Windows.Forms.PaintEventArgs e )
		{
		    // Image BackBuffering to reduce graphics flickering.
			Bitmap graphicsBuffer=new Bitmap(Width,Height);
			Graphics gr=Graphics.FromImage(graphicsBuffer);
			try
			{
				Draw(gr);
				e.Graphics.DrawImage(graphicsBuffer,0,0);
			    // Image BackBuffering
				base.OnPaint( e );
			}
			finally
			{
				// The bitmap and its Graphics are freed after every paint, so nothing is kept between
				// paints.
				gr.Dispose();
				graphicsBuffer.Dispose();
			}
        }

		/// <summary>
		/// Builds the frame in a fixed order: background, main image, second image, text, and
		/// finally the frame, so the bevel lies over any image edges. The frame reads
		/// Parent.BackColor, so the control must have a parent when it paints.
		/// </summary>
		protected virtual void Draw(Graphics graphicsBuffer)
		{
			// Background drawing
			if(Enabled)
			{
				// Pressed or stay-down uses the Selected colours. These are checked only while
				// Enabled, so a disabled button never looks pressed.
				if(down || fStayDown) // Selected
				{
					fTextBrush.Color = SelectedForeColor;
					graphicsBuffer.Clear( SelectedBackColor );
				}
				else
				{
					fTextBrush.Color = ForeColor;
					graphicsBuffer.Clear( BackColor );
				}
			}
			else
			{
				// A disabled button always uses the Inactive colours, whatever down and fStayDown
				// hold.
				Color InactiveColor = InactiveBackColor;
				graphicsBuffer.Clear( InactiveColor );
				fTextBrush.Color = InactiveForeColor;
			}
			// End Background Drawing

			// Pictorial/Iconic representation drawing
			if(fButtonImage!=null)
				DrawImage(graphicsBuffer);
			if(fButtonSecImage!=null)
				DrawImageSecond(graphicsBuffer);

			// Text drawing
			if(Text!=null && Text!=string.Empty)
				DrawText(graphicsBuffer);

			// Border frame drawing
			DrawFrame(graphicsBuffer, Parent.BackColor );
		}

        /// <summary>
        /// First paints a one-pixel outer ring in the parent's background colour, then draws the
        /// bevel rings over it. Because the outer bevel lines stop iCorner pixels short, the ring's
        /// colour is what shows at the corners.
        /// </summary>
        protected virtual void DrawFrame(Graphics graphicsBuffer, Color parenBackColor)
		{
			// This will be for the General Border Frame, without effects on this stage
			fBorderPen.Width = 1;
			fBorderPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			fBorderPen.Color = parenBackColor;
			// The right and bottom edges are at Width-1 and Height-1, the last pixel column and
			// row inside the bitmap.
			graphicsBuffer.DrawLine(fBorderPen,         0,       0,    Width,       0);
			graphicsBuffer.DrawLine(fBorderPen,         0,       0, 	   0,  Height);
			graphicsBuffer.DrawLine(fBorderPen,         0, Height-1,  Width, Height-1);
			graphicsBuffer.DrawLine(fBorderPen,     Width-1,  Height,  Width-1,       0);
			// End General Border Frame drawing

			// This will be for the real Button Border Frame with the effects
			Color tcolor1, tcolor2, tcolor3, tcolor4;
			// Shades are derived from the border colour with integer arithmetic. For a border of
			// (200,160,80), 5/8 gives (125,100,50), 6/8 gives (150,120,60) and 7/8 gives
			// (175,140,70). FromArgb with three values yields an opaque colour. When pressed, the
			// top and left lines get the darker shades, so the button looks sunken.
			if(down || fStayDown)
			{
				tcolor1 = Color.FromArgb(fBorderColor.R * 5/8, fBorderColor.G * 5/8, fBorderColor.B * 5/8);
				tcolor2 = Color.FromArgb(fBorderColor.R * 6/8, fBorderColor.G * 6/8, fBorderColor.B * 6/8);
				tcolor3 = Color.FromArgb(fBorderColor.R * 7/8, fBorderColor.G * 7/8, fBorderColor.B * 7/8);
				tcolor4 = fBorderColor;
			}
			else
			{
				// When released, the order is reversed: top and left are lighter than bottom and
				// right, so the button looks raised.
				tcolor1 = fBorderColor;
				tcolor2 = Color.FromArgb(fBorderColor.R * 7/8, fBorderColor.G * 7/8, fBorderColor.B * 7/8);
				tcolor3 = Color.FromArgb(fBorderColor.R * 6/8, fBorderColor.G * 6/8, fBorderColor.B * 6/8);
				tcolor4 = Color.FromArgb(fBorderColor.R * 5/8, fBorderColor.G * 5/8, fBorderColor.B * 5/8);
			}

			// Double draws three nested rings. Only the outermost one is shortened by iCorner, and
			// the inner rings run their full length.
			if(fBorderStyle == tBorderStyle.Double)
			{
				fBorderPen.Color = tcolor3;
				graphicsBuffer.DrawLine(fBorderPen,         iCorner,       0,    Width-1-iCorner,       0);
				graphicsBuffer.DrawLine(fBorderPen,               0, iCorner, 	   0,  Height-1-iCorner);

				fBorderPen.Color = tcolor4;
				graphicsBuffer.DrawLine(fBorderPen,     Width-1, iCorner,  Width-1,  Height-1-iCorner);
				graphicsBuffer.DrawLine(fBorderPen,     iCorner,  Height-1,  Width-1-iCorner, Height-1);

				fBorderPen.Color = tcolor2;
				graphicsBuffer.DrawLine(fBorderPen,         1,       1,    Width-2,       1);
				graphicsBuffer.DrawLine(fBorderPen,         1,       1, 	   1,  Height-2);

				fBorderPen.Color = tcolor3;
				graphicsBuffer.DrawLine(fBorderPen,     Width-2,       1,  Width-2,  Height-2);
				graphicsBuffer.DrawLine(fBorderPen,         1, Height-2,  Width-2, Height-2);

				// This is the innermost ring. Its bottom line starts at x = 3 so it does not
				// overwrite the left line's end pixel at x = 2.
				fBorderPen.Color = tcolor1;
				graphicsBuffer.DrawLine(fBorderPen,         2,       2,    Width-3,       2);
				graphicsBuffer.DrawLine(fBorderPen,         2,       2, 	   2,  Height-3);

				fBorderPen.Color = tcolor2;
				graphicsBuffer.DrawLine(fBorderPen,     Width-3,       2,  Width-3,  Height-3);				  
				graphicsBuffer.DrawLine(fBorderPen,         3, Height-3,  Width-3, Height-3);
			}
			else
			{
				// Single draws only two rings, using the middle shades on the outside and the
				// extreme shade on the inside.
				fBorderPen.Color = tcolor2;
				graphicsBuffer.DrawLine(fBorderPen,         iCorner,       0,    Width-1-iCorner,       0);
				graphicsBuffer.DrawLine(fBorderPen,               0, iCorner, 	   0,  Height-1-iCorner);

				fBorderPen.Color = tcolor3;
				graphicsBuffer.DrawLine(fBorderPen,     Width-1, iCorner,  Width-1,  Height-1-iCorner);
				graphicsBuffer.DrawLine(fBorderPen,     iCorner,  Height-1,  Width-1-iCorner, Height-1);

				fBorderPen.Color = tcolor1;
				graphicsBuffer.DrawLine(fBorderPen,         1,       1,    Width-2,       1);
				graphicsBuffer.DrawLine(fBorderPen,         1,       1, 	   1,  Height-2);

				fBorderPen.Color = tcolor2;
				graphicsBuffer.DrawLine(fBorderPen,     Width-2,       1,  Width-2,  Height-2);
				graphicsBuffer.DrawLine(fBorderPen,         1, Height-2,  Width-2, Height-2);
			}

		}

		/// <summary>
		/// Stretches the whole image into a rectangle inset by the border. Pressing adds one pixel
		/// to the offset but keeps the size, so the image moves one pixel right and down. For a
		/// 100×60 Double button the rectangle is (2,2,95,55) when released and (3,3,95,55) when
		/// pressed.
		/// </summary>
		protected virtual void DrawImage(Graphics gr)
		{
			// Image drawing
			int tborder = 0;
			Rectangle rec;
			if(fBorderStyle == tBorderStyle.Double)
			{
				if(down || fStayDown)
					tborder = 3;
				else
					tborder = 2;
				rec = new Rectangle(tborder,tborder,Width-5,Height-5);
			}
			else
			{
				if(down || fStayDown)
					tborder = 2;
				else
					tborder = 1;
				rec = new Rectangle(tborder,tborder,Width-3,Height-3);
			}
			if(fTransparentImage)
			{
				// If no cached key exists yet, a temporary key is built from pixel (0,0) on every
				// paint instead.
				if(imageAttrB!=null)
					gr.DrawImage(fButtonImage, rec , 0, 0, fButtonImage.Width, fButtonImage.Height, GraphicsUnit.Pixel , imageAttrB);
				else
				{
					ImageAttributes imageAttrBhalf = new ImageAttributes();
					Bitmap btmp = new Bitmap(ButtonImage);
					imageAttrBhalf.SetColorKey(btmp.GetPixel(0,0), btmp.GetPixel(0,0));
					btmp.Dispose();
					gr.DrawImage(fButtonImage, rec , 0, 0, fButtonImage.Width, fButtonImage.Height, GraphicsUnit.Pixel , imageAttrBhalf);
					imageAttrBhalf.Dispose();
				}
			}
			else
				gr.DrawImage(fButtonImage, rec, new Rectangle(0,0,fButtonImage.Width,fButtonImage.Height), GraphicsUnit.Pixel);
		}
		/// <summary>
		/// The second image is always colour-keyed, whatever TransparentImage says. It is centred
		/// at its own size when it fits strictly inside the bordered area; otherwise it is scaled
		/// by the smaller of the two ratios, which keeps its aspect. Example: a 100×40 button with
		/// tborder 2 has a 96×36 area. A 48×48 image gives ratios 2.0 and 0.75, so it is drawn at
		/// 36×36 from (32,2).
		/// </summary>
		protected virtual void DrawImageSecond(Graphics gr)
		{
			// Image drawing
			int tborder = 0;
			if(fBorderStyle == tBorderStyle.Double)
			{
				if(down || fStayDown)
					tborder = 3;
				else
					tborder = 2;
			}
			else
			{
				if(down || fStayDown)
					tborder = 2;
				else
					tborder = 1;
			}
			Rectangle rec;
			// tborder<<1 is the border width counted on both sides. An image exactly as large as
			// the area falls into the scaling branch, with scale 1.
			if(Width-(tborder<<1)>fButtonSecImage.Width && Height-(tborder<<1)>fButtonSecImage.Height)
				rec = new Rectangle(tborder + (Width-(tborder<<1)-fButtonSecImage.Width)/2,tborder + (Height-(tborder<<1)-fButtonSecImage.Height)/2,fButtonSecImage.Width,fButtonSecImage.Height);
			else
			{
				float fscale_H = (float)(Width-(tborder<<1))/(float)fButtonSecImage.Width;
				float fscale_V = (float)(Height-(tborder<<1))/(float)fButtonSecImage.Height;
				if(fscale_V < fscale_H)
					fscale_H = fscale_V;
				// Convert.ToInt32 rounds to the nearest integer instead of truncating.
				int iW = Convert.ToInt32(fButtonSecImage.Width*fscale_H);
				int iH = Convert.ToInt32(fButtonSecImage.Height*fscale_H);
				rec = new Rectangle(tborder + (Width-(tborder<<1)-iW)/2,tborder + (Height-(tborder<<1)-iH)/2,iW,iH);
			}
			if(imageAttrBS!=null)
				gr.DrawImage(fButtonSecImage, rec , 0, 0, fButtonSecImage.Width, fButtonSecImage.Height, GraphicsUnit.Pixel , imageAttrBS);
			else
			{
				ImageAttributes imageAttrBhalf = new ImageAttributes();
				Bitmap btmp = new Bitmap(fButtonSecImage);
				imageAttrBhalf.SetColorKey(btmp.GetPixel(0,0), btmp.GetPixel(0,0));
				btmp.Dispose();
				gr.DrawImage(fButtonSecImage, rec , 0, 0, fButtonSecImage.Width, fButtonSecImage.Height, GraphicsUnit.Pixel , imageAttrBhalf);
				imageAttrBhalf.Dispose();
			}
			// Image drawing
		}

		/// <summary>
		/// When pressed, the text rectangle moves one pixel right and down to match the image
		/// shift. Its size stays Width by Height, so it runs one pixel past the right and bottom
		/// edges.
		/// </summary>
		protected virtual void DrawText(Graphics gr)
		{
			if(down || fStayDown) // Selected
			{
				gr.DrawString(Text, Font, fTextBrush, new Rectangle(1, 1, Width, Height), TextAlignment); //ver 1.0.0.9 修正文字置中問題--做出XY軸偏移,增加中心感
			}
			else
			{
				gr.DrawString(Text, Font, fTextBrush, new Rectangle(0, 0, Width, Height), TextAlignment);
			}
		}

		// Events Respond
		protected override void OnResize(System.EventArgs e)
		{
			// Works only when the size actually changed. It forces at least 12×12 pixels, records
			// the resulting size, and then lets the base raise Resize and repaint.
			if(oldWidth!=Width || oldHeight!=Height)
			{
				if(Width<12)
					Width=12;
				if(Height<12)
					Height=12;
				oldHeight=Height;
				oldWidth=Width;
				base.OnResize (e);
				Invalidate();
			}
		}

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			// down is set before Invalidate so that the repaint shows the sunken state.
			// NCTlib.Config.EnableButttonClick decides whether a click sound plays on press, on
			// release or on both, and each sound plays through a new NCTlib.Sound object.
			down = true;
			if(NCTlib.Config.EnableButttonClick==NCTlib.AudioByClick.atMouseDown || NCTlib.Config.EnableButttonClick==NCTlib.AudioByClick.atbothMouseActions)
				new NCTlib.Sound(NCTlib.AudioFiles.ButtonClickAudio).Play();
            Invalidate();
            base.OnMouseDown (e);
		}

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// On release the button returns to raised unless fStayDown holds it down.
			down = false;
			if(NCTlib.Config.EnableButttonClick==NCTlib.AudioByClick.atMouseUp || NCTlib.Config.EnableButttonClick==NCTlib.AudioByClick.atbothMouseActions)
				new NCTlib.Sound(NCTlib.AudioFiles.ButtonClickAudio).Play();
			Invalidate();
			base.OnMouseUp (e);
		}

		/// <summary>
		/// Unless the handle is being recreated, frees the pen and brush and drops the references
		/// to the images and colour-key attributes. The images themselves are not disposed here.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e)
		{
			if(!RecreatingHandle)
			{
				if(fBorderPen!=null)
					fBorderPen.Dispose();
				fBorderPen = null;

				if(fTextBrush!=null)
					fTextBrush.Dispose();
				fTextBrush = null;

				if(fButtonImage!=null)
					fButtonImage = null;
				if(fButtonSecImage!=null)
					fButtonSecImage = null;

				imageAttrBS = null;
				imageAttrB = null;
				imageAttrBhalf = null;
			}

			base.OnHandleDestroyed(e);
		}

		/// <summary>
		/// Text feeds DrawText, and Enabled picks the colour set, so a change to either needs a
		/// repaint.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			Invalidate();
			base.OnTextChanged(e);
		}
		protected override void OnEnabledChanged(EventArgs e)
		{
			Invalidate();
			base.OnEnabledChanged(e);
		}

    #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here. The pen and brush are released in
			// OnHandleDestroyed.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
	}
}; // End Namespace CalraDor
