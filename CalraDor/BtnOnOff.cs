/*
 * Turns the bevelled button into a two-state toggle whose look also follows the On flag.
 * ButtonImage is treated as a strip of two equal halves. The left half shows while the button is
 * on or pressed, and the right half otherwise. Each half uses the base class's colour key sampled
 * for it: imageAttrB for the left and imageAttrBhalf for the right. While on, OnText can replace
 * Text. When the Config platform flag is set, multi-line text is split and laid out one line at a
 * time.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace CalraDor
{
	public class BtnOnOff : Btn
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// fOn holds the toggle state and only triggers repaints. An empty fOnText means Text is
		/// shown even while on.
		/// </summary>
		protected bool	fOn;
		protected string fOnText= string.Empty;

		public BtnOnOff()
		{
			// Centers the text within the control
			TextAlignment.Alignment = StringAlignment.Center;
			TextAlignment.LineAlignment = StringAlignment.Center;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		public BtnOnOff(IContainer container)
		{
			/// Required for Windows.Forms Class Composition Designer support
			container.Add(this);

			// Centers the text within the control
			TextAlignment.Alignment = StringAlignment.Center;
			TextAlignment.LineAlignment = StringAlignment.Center;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public bool On
		{
			get
			{
				return fOn;
			}
			set
			{
				if(fOn != value)
				{
					fOn = value;
					Invalidate();
				}
			}
		}
		public string OnText
		{
			get
			{
				return fOnText;
			}
			set
			{
				if(fOnText != value)
				{
					fOnText = value;
					Invalidate();
				}
			}
		}


		/// <summary>
		/// Follows the same drawing order as the base class. The background counts as selected when
		/// down or On is set; fStayDown affects only the image, the text and the frame. Parent must
		/// be set for the frame colour.
		/// </summary>
		protected override void Draw(Graphics graphicsBuffer)
		{
			// Background drawing
			if(this.Enabled)
			{
				graphicsBuffer.Clear( BackColor );
				if(down || On) // Selected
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
				Color InactiveColor = InactiveBackColor;
				graphicsBuffer.Clear( InactiveColor );
				fTextBrush.Color = InactiveForeColor;
			}
			// End Background Drawing

			// Pictorial/Iconic representation drawing
			if(ButtonImage!=null)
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
		/// Uses the same inset rectangle as the base class, but copies only half of the source
		/// image, stretched to fill it. For an 80×40 image, the on half is source (0,0,40,40) and
		/// the off half is (40,0,40,40).
		/// </summary>
		protected override void DrawImage(Graphics gr)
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
				if(imageAttrB!=null)
				{
					// Each half gets the key sampled from its own first pixel. The left half uses
					// pixel (0,0) and the right half uses pixel (Width/2, 0).
					if(On || down || fStayDown)
						gr.DrawImage(fButtonImage, rec, 0, 0, fButtonImage.Width/2, fButtonImage.Height, GraphicsUnit.Pixel , imageAttrB);
					else
						gr.DrawImage(fButtonImage, rec, fButtonImage.Width/2, 0, fButtonImage.Width/2, fButtonImage.Height, GraphicsUnit.Pixel , imageAttrBhalf);
				}
				else
				{
					// If no cached keys exist, the key for the half being drawn is sampled anew on
					// every paint.
					ImageAttributes imageAttrBhalf = new ImageAttributes();
					Bitmap btmp = new Bitmap(ButtonImage);
					if(On || down || fStayDown)
						imageAttrBhalf.SetColorKey(btmp.GetPixel(0,0), btmp.GetPixel(0,0));
					else
						imageAttrBhalf.SetColorKey(btmp.GetPixel(btmp.Width/2,0), btmp.GetPixel(btmp.Width/2,0));
					btmp.Dispose();
					if(On || down || fStayDown)
						gr.DrawImage(ButtonImage, rec, 0, 0, ButtonImage.Width/2, ButtonImage.Height, GraphicsUnit.Pixel , imageAttrBhalf);
					else
						gr.DrawImage(ButtonImage, rec, ButtonImage.Width/2, 0, ButtonImage.Width/2, ButtonImage.Height, GraphicsUnit.Pixel , imageAttrBhalf);
					imageAttrBhalf.Dispose();
				}
			}
			else
			{
				if(On || down || fStayDown)
					gr.DrawImage(ButtonImage, rec, new Rectangle(0,0,ButtonImage.Width/2,ButtonImage.Height), GraphicsUnit.Pixel);
				else
					gr.DrawImage(ButtonImage, rec, new Rectangle(ButtonImage.Width/2,0,ButtonImage.Width/2,ButtonImage.Height), GraphicsUnit.Pixel);
			}
			// Image drawing
		}

		/// <summary>
		/// Chooses the text and its colour. OnText replaces Text only while On is set and OnText is
		/// not empty. The brush colour is set again here so that fStayDown also selects it. A
		/// disabled button keeps the Inactive colour that Draw set.
		/// </summary>
		protected override void DrawText(Graphics gr)
		{
			string sDrawtext = Text;
			if(On && OnText!=string.Empty)
				sDrawtext = OnText;

			if(this.Enabled)
			{
				if(down || On || fStayDown) // Selected
				{
					fTextBrush.Color = SelectedForeColor;
				}
				else
				{
					fTextBrush.Color = ForeColor;
				}
			}
			if(NCTlib.Config.GetPlatformCE)
			{
				string[] strtmp = sDrawtext.Split('\n');
				if(down || fStayDown) // Selected
				{
					if(strtmp.Length != 1)
					{
						System.Drawing.SizeF sizf = gr.MeasureString("W", Font);
						int iFh = Convert.ToInt32(sizf.Height);
						int iVerStart = Height - iFh*strtmp.Length;
						if(TextAlignment.LineAlignment==StringAlignment.Center)
							iVerStart = iVerStart/2;
						if(TextAlignment.LineAlignment==StringAlignment.Near)
							iVerStart = 0;
						// When pressed, each line is offset by one pixel right and down, like the
						// single-line case.
						for(int i=0; i<strtmp.Length; i++)
                            gr.DrawString(strtmp[i].Replace("\r", ""), Font, fTextBrush, new Rectangle(1, iVerStart+1+i*iFh, Width, iFh), TextAlignment); //ver 1.0.0.9 修正文字置中問題--做出XY軸偏移,增加中心感
					}
					else //ver 1.0.0.9 修正文字置中問題--做出XY軸偏移,增加中心感
						gr.DrawString(sDrawtext, Font, fTextBrush, new Rectangle(1, 1, Width, Height), TextAlignment); 
				}
				else
				{
					if(strtmp.Length != 1)
					{
						int iFh = Convert.ToInt32(gr.MeasureString("W", Font).Height);
						int iVerStart = Height - iFh*strtmp.Length;
						if(TextAlignment.LineAlignment==StringAlignment.Center)
							iVerStart = iVerStart/2;
						if(TextAlignment.LineAlignment==StringAlignment.Near)
							iVerStart = 0;
						for(int i=0; i<strtmp.Length; i++)
						    gr.DrawString(strtmp[i].Replace("\r", ""), Font, fTextBrush, new Rectangle(0, iVerStart+i*iFh, Width, iFh), TextAlignment);
					}
					else
						gr.DrawString(sDrawtext, Font, fTextBrush, new Rectangle(0, 0, Width, Height), TextAlignment);
				}
			}
			else
			{
				// On other platforms the whole string, line breaks included, is handed to
				// DrawString in one call.
				if(down || fStayDown) // Selected
				{
					gr.DrawString(sDrawtext, Font, fTextBrush, new Rectangle(1, 1, Width, Height), TextAlignment); //ver 1.0.0.9 修正文字置中問題--做出XY軸偏移,增加中心感
				}
				else
				{
					gr.DrawString(sDrawtext, Font, fTextBrush, new Rectangle(0, 0, Width, Height), TextAlignment);
				}
			}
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
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
	}
} // End Namespace CalraDor
