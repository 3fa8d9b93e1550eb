/*
 * Image button that shows one half of a side-by-side picture: the left half while Enabled and the
 * right half while disabled. DrawImage replaces the base Btn drawing. It picks an inset from the
 * border style and the pressed state, and it can shrink and centre the target to the half-image
 * size. It then draws with or without a transparent colour key. Both constructors centre the
 * caption text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace CalraDor
{
    public class BtnEnDis : CalraDor.Btn
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The designer container is disposed before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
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

        public BtnEnDis()
        {
            TextAlignment.Alignment = System.Drawing.StringAlignment.Center;
            TextAlignment.LineAlignment = System.Drawing.StringAlignment.Center;
            InitializeComponent();
        }

        public BtnEnDis(IContainer container)
        {
            // Adding the button to the container lets the container dispose it along with itself.
            container.Add(this);
            TextAlignment.Alignment = System.Drawing.StringAlignment.Center;
            TextAlignment.LineAlignment = System.Drawing.StringAlignment.Center;
            InitializeComponent();
        }

        /// <summary>
        /// With a double border the picture sits 2 pixels in and the area is 5 pixels smaller than
        /// the control; a plain border uses 1 and 3. While the button is down or held down, the
        /// inset grows by one pixel, so the picture shifts down and right.
        /// </summary>
        protected override void DrawImage(System.Drawing.Graphics gr)
        {
            int iWidthPos;
            System.Drawing.Rectangle rect;
            //	отступ в зависимости от того, внешний дизайн - кнопка или обычный
            if (fBorderStyle == tBorderStyle.Double)
            {
                if (down || fStayDown)
                    iWidthPos = 3;
                else
                    iWidthPos = 2;
                rect = new Rectangle(iWidthPos, iWidthPos, this.Width - 5, this.Height - 5);
            }
            else
            {
                if (down || fStayDown)
                    iWidthPos = 2;
                else
                    iWidthPos = 1;
                rect = new Rectangle(iWidthPos, iWidthPos, this.Width - 3, this.Height - 3);
            }
            // Without fit mode the area is cut to half the image width and the full image height,
            // then centred. For a 40-pixel area and a 32-pixel image, the half is 16 and the spare
            // 24 is split, so the left edge moves 12 pixels.
            if (!fImageFit)
            {
                int size;
                if (fButtonImage.Width / 2 < rect.Width)
                {
                    size = rect.Width - fButtonImage.Width / 2;
                    rect.Width = fButtonImage.Width / 2;
                    rect.Location = new System.Drawing.Point(rect.Left + size / 2, rect.Top);
                }
                if (fButtonImage.Height < rect.Height)
                {
                    size = rect.Height - fButtonImage.Height;
                    rect.Height = fButtonImage.Height;
                    rect.Location = new System.Drawing.Point(rect.Left, rect.Top + size / 2);
                }

            }
            if (fTransparentImage)
            {
                // A prepared imageAttrB is reused when present.
                if (imageAttrB != null)
                {
                    if (Enabled)
                        gr.DrawImage(fButtonImage, rect, 0, 0, (fButtonImage.Width / 2), fButtonImage.Height, GraphicsUnit.Pixel, imageAttrB);
                    else
                        gr.DrawImage(fButtonImage, rect, (fButtonImage.Width / 2), 0, (fButtonImage.Width / 2), fButtonImage.Height, GraphicsUnit.Pixel, imageAttrB);
                }
                else
                {
                    // Otherwise the top-left pixel colour, read from a temporary copy, becomes the
                    // transparent key, so pixels of that colour are not drawn. The copy is
                    // released as soon as the colour is read.
                    ImageAttributes imageAttr = new ImageAttributes();
                    Bitmap bp = new Bitmap(ButtonImage);
                    imageAttr.SetColorKey(bp.GetPixel(0, 0), bp.GetPixel(0, 0));
                    bp.Dispose();

                    if (Enabled)
                        gr.DrawImage(this.ButtonImage, rect, 0, 0, (ButtonImage.Width / 2), ButtonImage.Height, GraphicsUnit.Pixel, imageAttr);
                    else
                        gr.DrawImage(this.ButtonImage, rect, (ButtonImage.Width / 2), 0, (ButtonImage.Width / 2), ButtonImage.Height, GraphicsUnit.Pixel, imageAttr);
                    imageAttr.Dispose();
                }
            }
            else
            {
                // Without transparency the chosen half is drawn into the area as it is.
                if (Enabled)
                    gr.DrawImage(this.fButtonImage, rect, new Rectangle(0, 0, (fButtonImage.Width / 2), fButtonImage.Height), GraphicsUnit.Pixel);
                else
                    gr.DrawImage(this.fButtonImage, rect, new Rectangle((fButtonImage.Width / 2), 0, (fButtonImage.Width / 2), fButtonImage.Height), GraphicsUnit.Pixel);
            }
        }
    }
}
