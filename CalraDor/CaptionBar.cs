/*
 * Draws a caption bar with a close button, an optional menu button and an optional move button,
 * and turns mouse input on those buttons into the bar's own events. OnResize sizes the three
 * buttons from the bar height. OnPaint lays out the text area and sets each button's Enabled state
 * from the active flag and the Config freezing switches. It then renders everything into an
 * off-screen bitmap and copies that to the screen in one step. The mouse handlers share the
 * buttons' Down flags: OnMouseDown sets one, OnClick fires only for a button that is still down,
 * and OnMouseUp raises the up event and clears the flag.
 */
namespace CalraDor
{
	using NCTlib;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Caption bar with close, menu and move buttons.
	/// </summary>
	public class CaptionBar : Control
	{
		/// <summary>
		/// When true and Config.EnabledFreezingSaveWindows is on, OnPaint disables the close and
		/// move buttons even while the bar is active.
		/// </summary>
		private bool fSavedWindows;
		/// <summary>
		/// Text and image areas are rebuilt on every paint, so these only hold the layout of the
		/// last paint.
		/// </summary>
		private Rectangle textRect = new  Rectangle(0,0,0,0);
		private Rectangle imageRect = new Rectangle(0,0,0,0);
		/// <summary>
		/// Shared drawing objects are reused across paints and released in OnHandleDestroyed, not
		/// in Dispose.
		/// </summary>
		protected Pen fBorderPen = new Pen(Color.Gray);
		protected SolidBrush fTextBrush = new SolidBrush(Color.White);
		/// <summary>
		/// Near/Center keeps the caption left-aligned and vertically centred; Cuttext copies the
		/// vertical setting for its right-aligned draw.
		/// </summary>
		protected StringFormat TextAlignment = new StringFormat();
		protected Color fBorderColor = SystemColors.ControlLight;
		protected Color fInactiveForeColor = SystemColors.GrayText;
		protected Color fInactiveBackColor = SystemColors.ControlLight;
		protected Color fInactiveBorderColor = SystemColors.ControlLight;
		/// <summary>
		/// When true, Cuttext shortens a backslash path caption that is wider than the text area.
		/// </summary>
		public bool EnableCaptionTextCutoff;


#region protected member's
		
		/// <summary>
		/// OnResize sets the button geometry, except closeBtn.Left, which OnPaint sets because it
		/// depends on whether the move button is shown.
		/// </summary>
		protected BtnEnDisDrw menuBtn;
		protected BtnEnDisDrw moveBtn;
		protected BtnEnDisDrw closeBtn;
		/// <summary>
		/// The visibility flags gate drawing and hit tests; all three buttons exist whether or not
		/// they are visible.
		/// </summary>
		protected bool fMenuBtnVisible;
		protected bool fMoveBtnVisible;
		protected Image fBackgroundImage;
		/// <summary>
		/// Starts false, so a new bar paints in the inactive colours with every button disabled
		/// until Active is set.
		/// </summary>
		protected bool fActive;
		
#endregion
		
		private System.ComponentModel.Container components = null;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if(components != null)
					components.Dispose();
			
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		
		public CaptionBar()
		{
			Init(false,false);
		}
		
		/// <summary>
		/// Both constructors go through Init; the flags only decide visibility.
		/// </summary>
		public CaptionBar(bool MenuButton, bool MoveButton)
		{
			Init(MenuButton,MoveButton);
		}
		

		
		private void Init(bool MenuButton, bool MoveButton)
		{
			InitializeComponent();
			TextAlignment.Alignment = StringAlignment.Near;
			TextAlignment.LineAlignment = StringAlignment.Center;
			
			// Bold Arial 12 is the largest size the Font setter lets through.
			this.Font = new Font("Arial",12,FontStyle.Bold);
			closeBtn = new BtnEnDisDrw();
			menuBtn = new BtnEnDisDrw();
			moveBtn = new BtnEnDisDrw();


			closeBtn.CenterFit = true;
			moveBtn.CenterFit = true;
			fMenuBtnVisible = MenuButton;
			fMoveBtnVisible = MoveButton;

		}
		
	
		/// <summary>
		/// Raised from OnResize with null event args whenever the bar's width differs from the
		/// parent's client width less 4, so the owner can correct the width.
		/// </summary>
		public event EventHandler EventSizeDifference;
		
		// CloseBtn
		public event MouseEventHandler CloseBtnMouseDown;
		
		/// <summary>
		/// Every raiser passes the bar, not the inner button, as sender; handlers tell the buttons
		/// apart by which event fires.
		/// </summary>
		protected virtual void OnCloseBtnMouseDown(MouseEventArgs e)
		{
			if( CloseBtnMouseDown != null )
			{
				CloseBtnMouseDown( this, e );
			}
		}
		
		public event MouseEventHandler CloseBtnMouseUp;
		
		protected virtual void OnCloseBtnMouseUp(MouseEventArgs e)
		{
			if( CloseBtnMouseUp != null )
			{
				CloseBtnMouseUp( this, e );
			}
		}
		
		public event EventHandler CloseBtnClick;
		
		protected virtual void OnCloseBtnClick(EventArgs e)
		{
			if( CloseBtnClick != null )
			{
				CloseBtnClick( this, e );
			}
		}
		
		// MenuBtn
		public event MouseEventHandler MenuBtnMouseDown;
		
		protected virtual void OnMenuBtnMouseDown(MouseEventArgs e)
		{
			if( MenuBtnMouseDown != null )
			{
				MenuBtnMouseDown( this, e );
			}
		}
		
		public event MouseEventHandler MenuBtnMouseUp;
		
		protected virtual void OnMenuBtnMouseUp(MouseEventArgs e)
		{
			if( MenuBtnMouseUp != null )
			{
				MenuBtnMouseUp( this, e );
			}
		}
		
		public event EventHandler MenuBtnClick;
		
		protected virtual void OnMenuBtnClick(EventArgs e)
		{
			if( MenuBtnClick != null )
			{
				MenuBtnClick( this, e );
			}
		}
		
		
		// MoveBtn
		public event MouseEventHandler MoveBtnMouseDown;
		
		protected virtual void OnMoveBtnMouseDown(MouseEventArgs e)
		{
			if( MoveBtnMouseDown != null )
			{
				MoveBtnMouseDown( this, e );
			}
		}
		
		public event MouseEventHandler MoveBtnMouseUp;
		
		protected virtual void OnMoveBtnMouseUp(MouseEventArgs e)
		{
			if( MoveBtnMouseUp != null )
			{
				MoveBtnMouseUp( this, e );
			}
		}
		
		public event EventHandler MoveBtnClick;
		
		protected virtual void OnMoveBtnClick(EventArgs e)
		{
			if( MoveBtnClick != null )
			{
				MoveBtnClick( this, e );
			}
		}	
		
		/// <summary>
		/// Only the move button has a double-click event; OnDoubleClick swallows double clicks on
		/// the menu and close buttons.
		/// </summary>
		public event EventHandler MoveBtnDoubleClick;
		
		protected virtual void OnMoveBtnDoubleClick(EventArgs e)
		{
			if( MoveBtnDoubleClick != null )
			{
				MoveBtnDoubleClick( this, e );
			}
		}


		/// <summary>
		/// Use Font property of CaptionBar. Font size using more then 12 
		/// are blocked
		/// </summary>
		public override Font Font
		{
			get { return base.Font; }
			set
			{
				// An equal name, size and style returns early, so an equal font is never set
				// again.
				if ((this.Font.Name == value.Name)
					&& (this.Font.Size == value.Size)
					&& (this.Font.Style == value.Style)) return;
				// Add restriction on the increase in font sizes
				if (value.Size > 12) value = new Font(value.Name,12,value.Style);
				// Sizes above 12 are clamped, so a 14 pt bold font becomes a 12 pt bold font with
				// the same name and style.
				base.Font = value;
			}
		}

		/// <summary>
		/// Caption text.
		/// </summary>
		public override string Text
		{
			get { return base.Text; }
			set
			{
				// These setters compare first and invalidate only on a real change, so repeated
				// equal assignments cause no repaint.
				if (base.Text != value)
				{
					base.Text = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Menu button text.
		/// </summary>
		public string MenuBtnText
		{
			get { return menuBtn.Text; }
			set
			{
				if (menuBtn.Text != value)
				{
					menuBtn.Text = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Visible of menu button flag.
		/// </summary>
		public bool MenuBtnVisible
		{
			get { return fMenuBtnVisible; }
			set
			{
				if( fMenuBtnVisible != value )
				{				
					fMenuBtnVisible = value;

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Visible of move button flag.
		/// </summary>
		public bool MoveBtnVisible
		{
			get { return fMoveBtnVisible; }
			set
			{
				if( fMoveBtnVisible != value )
				{
					fMoveBtnVisible = value;

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Activate and inactivate caption bar.
		/// </summary>
		public bool Active
		{
			get { return fActive; }
			set
			{
				if( fActive != value )
				{
					fActive = value;
					// Deactivation clears every Down flag, so a pending press cannot pass the Down
					// test in OnClick and OnMouseUp raises no up event for it.
					if (value == false)
					{
						closeBtn.Down = false;
						menuBtn.Down = false;
						moveBtn.Down = false;
					}

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Set ON/OFF of state saved windows is checked.
		/// This is work in pair with Config.EnabledFreezingSaveWindows
		/// </summary>
		public bool SavedWindows
		{
			get { return fSavedWindows; }
			set
			{
				if (fSavedWindows != value)
				{
					fSavedWindows = value;

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Image of close button.
		/// </summary>
		public Image CloseBtnImage
		{
			get { return closeBtn.ButtonImage; }
			set
			{
				if( closeBtn.ButtonImage != value )
				{
					closeBtn.ButtonImage = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Image of menu button.
		/// </summary>
		public Image MenuBtnImage
		{
			get { return menuBtn.ButtonImage; }
			set
			{
				if( menuBtn.ButtonImage != value )
				{
					menuBtn.ButtonImage = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Image of move button.
		/// </summary>
		public Image MoveBtnImage
		{
			get { return moveBtn.ButtonImage; }
			set
			{
				if( moveBtn.ButtonImage != value )
				{
					moveBtn.ButtonImage = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Backgroung image. 
		/// This image consists of two images.
		/// First image - it's using where caption bar is active.
		/// Second image - where caption bar is inactive.
		/// Images merging in one with width image's width 1/2.
		/// </summary>
		public Image BackgroundImage
		{
			// The left half of the image is the active look and the right half the inactive look;
			// OnPaint stretches the chosen half over the image area. For example, with a
			// 400-pixel-wide image the active source is x 0 to 199 and the inactive source starts
			// at 200.
			get { return fBackgroundImage; }
			set
			{
				if( fBackgroundImage != value )
				{
					fBackgroundImage = value;

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Set caption bar colors.
		/// </summary>
		/// <param name="Fore"> Text color.</param>
		/// <param name="Back"> Client and caption bar background color.</param>
		/// <param name="Border"> Caption bar border color.</param>
		/// <param name="InactiveText"> Text color and buttons images color of inactive caption bar.</param>
		/// <param name="InactiveBack"> Background color of inactive caption bar.</param>
		/// <param name="InactiveBorder"> Border color of inactive caption bar.</param>
		public void SetColors(Color Fore, Color Back, Color Border,
			Color InactiveText, Color InactiveBack, Color InactiveBorder)
		{
			this.ForeColor = Fore;
			this.BackColor = Back;
			fBorderColor = Border;
			fInactiveForeColor = InactiveText;
			fInactiveBackColor = InactiveBack;
			fInactiveBorderColor = InactiveBorder;

			// Each button gets the bar's palette, with Fore and Back passed twice, so buttons and
			// bar change colour together in both states.
			closeBtn.SetColors(Fore,Back,Fore,Back,Border,InactiveText,InactiveBack,InactiveBorder);
			menuBtn.SetColors(Fore,Back,Fore,Back,Border,InactiveText,InactiveBack,InactiveBorder);
			moveBtn.SetColors(Fore,Back,Fore,Back,Border,InactiveText,InactiveBack,InactiveBorder);
			Invalidate();
		}
	

		/// <summary>
		/// Get or set filling color.
		/// </summary>
		public override Color BackColor
		{
			get { return base.BackColor; }
			set
			{
				base.BackColor = value;
			}
		}

		/// <summary>
		/// Get or set border color.
		/// </summary>
		public Color BorderColor
		{
			get { return fBorderColor; }
			set
			{
				if( fBorderColor != value )
				{
					fBorderColor = value;

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Get or set inactive for color.
		/// </summary>
		public Color InactiveForeColor
		{
			get { return fInactiveForeColor; }
			set
			{
				if( fInactiveForeColor != value )
				{
					fInactiveForeColor = value;

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Get or set inactive back color.
		/// </summary>
		public Color InactiveBackColor
		{
			get { return fInactiveBackColor; }
			set
			{
				if( fInactiveBackColor != value )
				{
					fInactiveBackColor = value;

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Get or set inactive border color.
		/// </summary>
		public Color InactiveBorderColor
		{
			get { return fInactiveBorderColor; }
			set
			{
				if( fInactiveBorderColor != value )
				{
					fInactiveBorderColor = value;

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Handle event change control "Enabled" property
		/// </summary>
		/// <param name="e"></param>
		protected override void OnEnabledChanged(EventArgs e)
		{
			// Enabled false sends OnPaint into the inactive branch, so a repaint is needed even
			// when the active flag is unchanged.
			Invalidate();
			base.OnEnabledChanged(e);
		}

		/// <summary>
		/// Handle event change control size
		/// </summary>
		/// <param name="e"></param>
		protected override void OnResize(EventArgs e)
		{
			// Change sizes btns
			closeBtn.Height = Height - 4;
			// Worked: Height 30 gives close and move buttons 26 by 52, and a menu button 104 wide;
			// all sit at Top 2, and the move button's Left is Width-54.
			closeBtn.Width  = closeBtn.Height  * 2;
			closeBtn.Top    = 2;

			moveBtn.Width = closeBtn.Width;
			moveBtn.Height = closeBtn.Height;
			moveBtn.Top = 2;
			moveBtn.Left = Width - moveBtn.Width - 2;

			menuBtn.Width = closeBtn.Width + closeBtn.Width;
			menuBtn.Height = closeBtn.Height;
			menuBtn.Top = 2;
			menuBtn.Left = 2;

			base.OnResize (e);

			Invalidate();

			if( Parent != null )
			{
				// Any width other than the parent's client width less 4 raises
				// EventSizeDifference.
				if( Parent.ClientSize.Width - 4 != Width )
				{
					if( EventSizeDifference != null )
					{
						EventSizeDifference( this, null );
					}
				}
			}
		}


		/// <summary>
		/// For fight against flicker.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// Skip for fight against flicker
		}

		/// <summary>
		/// Paint caption bar.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{			
			// All drawing goes to an off-screen bitmap the size of the bar and is copied in one
			// DrawImage; together with the skipped background paint this avoids flicker. The
			// bitmap and its Graphics are disposed at the end.
			Bitmap bmp = new Bitmap(Width, Height);
			Graphics bufferGraphics = Graphics.FromImage(bmp);

			// Calculate size text field
			textRect = new Rectangle(6,2,Width - 10,Height - 4);
			imageRect = new Rectangle(2,2,Width - 4,Height - 4);
			//Reserve space for buttons Menu and Close.
			if( fMenuBtnVisible )
			{
				// Worked: with Width 400, Height 30, menu and move shown (close and move 52 wide,
				// menu 104), textRect gets X 110 and Width 390-104-52-52=182. imageRect gets X 106
				// and Width 396-52=344, and the close button's Left is 400-52-2-52=294.
				textRect.X += menuBtn.Width;
				imageRect.X += menuBtn.Width;
				textRect.Width -= menuBtn.Width;
			}

			textRect.Width -= closeBtn.Width;
			// While Config.EnabledFreezingAllWindows is on, the move button is hidden and the
			// close button moves to the right edge. The same test guards drawing, mouse-down and
			// double-click.
			if( fMoveBtnVisible && !Config.EnabledFreezingAllWindows )
			{
				textRect.Width -= moveBtn.Width;
				imageRect.Width -= moveBtn.Width;
				closeBtn.Left = Width - closeBtn.Width - 2 - moveBtn.Width;
			}
			else
			{
				closeBtn.Left = Width - closeBtn.Width - 2;
			}

			Color fBorder;

			// Paint caption bar
			if( Enabled && fActive )
			{
				bufferGraphics.Clear(BackColor);
				if( fBackgroundImage != null )
				{
					bufferGraphics.DrawImage(fBackgroundImage, imageRect,
						new Rectangle(0, 0, fBackgroundImage.Width/2, fBackgroundImage.Height),
						GraphicsUnit.Pixel);
				}

				// Button Enabled states are set here, during painting, so the tests in OnClick see
				// the state from the latest paint.
				if (fSavedWindows && Config.EnabledFreezingSaveWindows)
				{
					closeBtn.Enabled = false;
				}
				else
				{
					closeBtn.Enabled = true;
				}
				menuBtn.Enabled = true;
				if (fSavedWindows && Config.EnabledFreezingSaveWindows)
				{
					moveBtn.Enabled = false;
				}
				else
				{
					moveBtn.Enabled = true;
				}

				fBorder = BorderColor;
				fTextBrush.Color = ForeColor;
			}
			else
			{
				// When the bar is inactive or disabled it uses the inactive colours and the right
				// half of the image, and it disables all three buttons, so OnClick raises no
				// button clicks.
				bufferGraphics.Clear(InactiveBackColor);
				if( fBackgroundImage != null )
				{
					bufferGraphics.DrawImage(fBackgroundImage, imageRect,
						new Rectangle(fBackgroundImage.Width/2, 0, fBackgroundImage.Width/2, fBackgroundImage.Height),
						GraphicsUnit.Pixel);
				}

				closeBtn.Enabled = false;
				menuBtn.Enabled = false;
				moveBtn.Enabled = false;
				fBorder = InactiveBorderColor;
				fTextBrush.Color = InactiveForeColor;
			}

			// Write caption text
			if( (Text != null) && (Text != string.Empty) && (textRect.Width > 0) )
			{
				bufferGraphics.DrawString(Cuttext(bufferGraphics, Text, textRect), Font, fTextBrush, textRect, TextAlignment);
			}
			
			closeBtn.Draw(bufferGraphics);
			if( fMenuBtnVisible ) menuBtn.Draw(bufferGraphics);

			if( fMoveBtnVisible && !Config.EnabledFreezingAllWindows )
			{
				moveBtn.Draw(bufferGraphics);
			}



			// The frame shades are integer fractions of the border colour. A border of
			// (160,160,160) gives 140 (7/8) for the outer top-left and inner bottom-right lines
			// and 100 (5/8) for the inner top-left line; the outer bottom-right line uses the
			// border colour itself.
			DrawFrame(bufferGraphics, 0,0,Width,Height,
				Color.FromArgb(fBorder.R*7/8,fBorder.G*7/8,fBorder.B*7/8),
				Color.FromArgb(fBorder.R*5/8,fBorder.G*5/8,fBorder.B*5/8),
				Color.FromArgb(fBorder.R*7/8,fBorder.G*7/8,fBorder.B*7/8),
				fBorder);

			// base.OnPaint runs after the copy, so Paint handlers draw over the finished bar.
			e.Graphics.DrawImage(bmp,0,0);
			base.OnPaint(e);

			bufferGraphics.Dispose();
			bmp.Dispose();
		}

		/// <summary>
		/// Cut caption text by width
		/// </summary>
		/// <param name="graphicsBuffer"></param>
		/// <param name="stText"></param>
		/// <param name="textrect"></param>
		/// <returns></returns>
		private string Cuttext(Graphics graphicsBuffer, string stText, Rectangle textrect)
		{
			// Returns stText unchanged unless cutoff is on, the text is too wide, it contains a
			// backslash, and the first segment plus "..." fits.
			string reText = stText;

			if (this.EnableCaptionTextCutoff)
			{
				float textWidth;
				string[] subStringtext;
				string str;

				// Remove long text from right. And replacement name to dots.
				SizeF baseRenderText = graphicsBuffer.MeasureString(stText, Font);
				textWidth = baseRenderText.Width;
				
				if ( textWidth > textrect.Width)
				{
					subStringtext = stText.Split('\\');
					if (subStringtext.Length > 1)
					{
						// Only segment 0 is used afterwards, so a first segment ending in ':'
						// loses its last two characters here: "Disk C:" becomes "Disk " and the
						// prefix becomes "Disk ...". This step is skipped when
						// Config.GetPlatformCE is true.
						if (!Config.GetPlatformCE && (subStringtext[0].Length>0) && (subStringtext[0][subStringtext[0].Length-1] == ':'))
						{
							str = subStringtext[0].Substring(subStringtext[0].Length-2);
							subStringtext[0] = subStringtext[0].Remove(subStringtext[0].Length-2,2);
							subStringtext[1] = str + "\\" + subStringtext[1];
						}

						// Build new text
						reText = subStringtext[0] + "...";
						textWidth = graphicsBuffer.MeasureString(reText, Font).Width;
						if (textWidth < textrect.Width)
						{
							// The full text is drawn right-aligned at the text area's right edge,
							// with no wrap and no clip, so its tail ends at that edge and its head
							// runs off to the left.
							StringFormat fTextAlignment = new StringFormat();
							fTextAlignment.Alignment = StringAlignment.Far;
							fTextAlignment.FormatFlags |= StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
							fTextAlignment.LineAlignment = this.TextAlignment.LineAlignment;

							// Extend last visible char by remains sting
							graphicsBuffer.DrawString(stText, Font, fTextBrush,
								textrect.X+textrect.Width, textrect.Y+textrect.Height/2, 
								fTextAlignment);
							fTextAlignment.Dispose();

							// textrect is a local copy of the caller's rectangle; it is stretched
							// to span from x 0 to the prefix's right end (Left 110 and prefix
							// width 40 give X 0, Width 150). Repainting the background there hides
							// the head of the full text, leaving the prefix with "..." drawn by
							// OnPaint, followed by the path tail.
							textrect.Width = (int)textWidth+textrect.Left;
							textrect.Location = new Point(0,textrect.Top);

							// Background sting text image (or color) restore
							SolidBrush fBackgroundBrush = null;
							if( Enabled && fActive )
							{
								if (fBackgroundImage != null)
								{
									// Uses the same image half as OnPaint uses for the current
									// state.
									graphicsBuffer.DrawImage(fBackgroundImage, textrect,
										new Rectangle(0, 0, fBackgroundImage.Width/2-2, fBackgroundImage.Height),
										GraphicsUnit.Pixel);
								}
								else
								{
									fBackgroundBrush = new SolidBrush(BackColor);
									graphicsBuffer.FillRectangle(fBackgroundBrush, textrect);
								}

							}
							else
							{
								if (fBackgroundImage != null)
								{
									graphicsBuffer.DrawImage(fBackgroundImage, textrect,
										new Rectangle(fBackgroundImage.Width/2, 0, fBackgroundImage.Width/2-2, fBackgroundImage.Height),
										GraphicsUnit.Pixel);
								}
								else
								{
									fBackgroundBrush = new SolidBrush(InactiveBackColor);
									graphicsBuffer.FillRectangle(fBackgroundBrush, textrect);
								}
							}
							// Only the brush created here is disposed; fTextBrush stays shared.
							if (fBackgroundBrush != null) fBackgroundBrush.Dispose();
						}
					}
				}
			}
			return reText;
		}


		/// <summary>
		/// Draws a frame.
		/// </summary>
		/// <param name="graphicsBuffer"></param>
		/// <param name="X1"> X position the first point.</param>
		/// <param name="Y1"> Y position the first point.</param>
		/// <param name="X2"> X position the last point.</param>
		/// <param name="Y2"> Y position the last point.</param>
		/// <param name="c1"> The first internal color.</param>
		/// <param name="c2"> The second internal color.</param>
		/// <param name="c3"> The third internal color.</param>
		/// <param name="c4"> The fourth internal color.</param>
		protected virtual void DrawFrame(Graphics graphicsBuffer, int X1, int Y1, int X2, int Y2, Color c1, Color c2, Color c3, Color c4)
		{
			// Width and dash style are reset on every call because the pen is a shared field. The
			// outer ring is at X1/Y1 and X2-1/Y2-1, with c1 for top and left and c4 for bottom and
			// right. The inner ring sits one pixel in, with c2 and c3. Passing Width and Height
			// frames the whole control.
			fBorderPen.Width = 1;
			fBorderPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

			fBorderPen.Color = c1;
			graphicsBuffer.DrawLine(fBorderPen, X1, Y1, X2 - 1, Y1);
			graphicsBuffer.DrawLine(fBorderPen, X1, Y1, X1, Y2 - 1);

			fBorderPen.Color = c4;
			graphicsBuffer.DrawLine(fBorderPen, X1+1, Y2 - 1, X2 - 1, Y2 - 1);
			graphicsBuffer.DrawLine(fBorderPen, X2 - 1, Y2 - 1, X2 - 1, Y1+1);

			fBorderPen.Color = c2;
			graphicsBuffer.DrawLine(fBorderPen, X1 + 1, Y1 + 1, X2 - 2, Y1 + 1);
			graphicsBuffer.DrawLine(fBorderPen, X1 + 1, Y1 + 1, X1 + 1, Y2 - 2);

			fBorderPen.Color = c3;
			graphicsBuffer.DrawLine(fBorderPen, X1 + 2, Y2 - 2, X2 - 2, Y2 - 2);
			graphicsBuffer.DrawLine(fBorderPen, X2 - 2, Y2 - 2, X2 - 2, Y1 + 2);
		}



		/// <summary>
		/// Handle event click.
		/// </summary>
		// ReSharper disable RedundantOverridenMember
		protected override void OnClick(EventArgs e)
		{
			// Click carries no coordinates, so the pointer position is read and converted to
			// client space. A button fires only when it is enabled (as set at the last paint) and
			// still Down from OnMouseDown. Clicks outside the buttons reach base.OnClick; clicks
			// on a button that fails those tests are swallowed.
			Point pt = PointToClient(MousePosition);

			if( closeBtn.Contains(pt.X, pt.Y) )
			{
				if( closeBtn.Enabled && closeBtn.Down)
				{
					OnCloseBtnClick(e);
					return;
				}
			}
			else if( fMoveBtnVisible && moveBtn.Contains(pt.X, pt.Y) )
			{
				if( moveBtn.Enabled && moveBtn.Down)
				{
					OnMoveBtnClick(e);
					return;
				}
			}
			else if( fMenuBtnVisible && menuBtn.Contains(pt.X, pt.Y) )
			{
				if( menuBtn.Enabled && menuBtn.Down)
				{
					OnMenuBtnClick(e);
					return;
				}
			}
			else
			{
				base.OnClick(e);
			}
		}
		
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Hits are tested in the order close, move, menu. The first hit marks its button Down,
			// repaints and raises its event, and the base handler is not called.
			if( closeBtn.Contains(e.X, e.Y) )
			{
				closeBtn.Down = true;
				Invalidate();
				OnCloseBtnMouseDown(e);
				return;
			}

			if( fMoveBtnVisible && !Config.EnabledFreezingAllWindows && moveBtn.Contains(e.X, e.Y) )
			{
				moveBtn.Down = true;
				Invalidate();
				OnMoveBtnMouseDown(e);
				return;
			}

			if( fMenuBtnVisible && menuBtn.Contains(e.X, e.Y) )
			{
				menuBtn.Down = true;
				Invalidate();
				OnMenuBtnMouseDown(e);
				return;
			}

			// A press outside the buttons reaches base.OnMouseDown only when no button is already
			// down.
			if( !menuBtn.Down && !moveBtn.Down && !closeBtn.Down)
			{
				base.OnMouseDown (e);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Up events go to every button that is still down, wherever the pointer is released,
			// and each Down flag is cleared afterwards; the base handler runs only when no button
			// is down.
			if( !closeBtn.Down && !moveBtn.Down && !menuBtn.Down  )
			{
				base.OnMouseUp (e);
				return;
			}

			if(closeBtn.Down)
			{
				OnCloseBtnMouseUp(e);
				closeBtn.Down = false;
				Invalidate();
			}

			if(moveBtn.Down)
			{
				OnMoveBtnMouseUp(e);
				moveBtn.Down = false;
				Invalidate();
			}

			if(menuBtn.Down)
			{
				OnMenuBtnMouseUp(e);
				menuBtn.Down = false;
				Invalidate();
			}
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			// A double click on the move button raises MoveBtnDoubleClick, one on the menu or
			// close button is swallowed, and the rest go to the base handler.
			Point pt = PointToClient(MousePosition);

			if( fMoveBtnVisible && !Config.EnabledFreezingAllWindows && moveBtn.Contains(pt.X, pt.Y) )
			{
				OnMoveBtnDoubleClick(e);
				return;
			}

			if( fMenuBtnVisible && menuBtn.Contains(pt.X, pt.Y) )
			{
				return;
			}

			if( closeBtn.Contains(pt.X, pt.Y) )
			{
				return;
			}

			base.OnDoubleClick(e);
		}
		// ReSharper restore RedundantOverridenMember

		protected override void OnHandleDestroyed(EventArgs e)
		{
			// Drawing objects and the buttons' resources are released on handle destruction, not
			// on recreation; the fields are nulled so a second call skips them.
			if (RecreatingHandle) { base.OnHandleDestroyed(e); return; }
			fBackgroundImage = null;
			if (fBorderPen != null) { fBorderPen.Dispose(); } fBorderPen = null;
			if (fTextBrush != null) { fTextBrush.Dispose(); } fTextBrush = null;
			if (TextAlignment != null) { TextAlignment.Dispose(); } TextAlignment = null;
			if (menuBtn != null) { menuBtn.DisposeControls(); }
			if (closeBtn != null) { closeBtn.DisposeControls(); }
			if (moveBtn != null) { moveBtn.DisposeControls(); }
			base.OnHandleDestroyed (e);
		}
	}
}
