/*
 * Draws a button with an optional icon beside or above its text into a buffer Graphics. Draw first
 * lays out imageRect and textRect from the button size, the image size and whether the button is
 * pressed. It then clears the background in the colors for the current state and calls DrawImage,
 * DrawText and DrawFrame, which read those two rectangles. A wide button puts the icon at the left
 * with the text to its right, and a tall or square one puts the icon on top with the text below.
 * Pressed or stay-down drawing shifts the content by one pixel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.ComponentModel;

namespace CalraDor
{
    public class BtnIcon : Btn
    {
        /// <summary>
        /// Both rectangles are recomputed on every Draw and are read only by DrawImage and DrawText
        /// during that same call.
        /// </summary>
        System.Drawing.Rectangle imageRect;
        System.Drawing.Rectangle textRect;

        public BtnIcon()
        {
            fTransparentImage = true;
            TextAlignment.Alignment = StringAlignment.Center;
            TextAlignment.LineAlignment = StringAlignment.Center;

            InitializeComponent();
        }

        public BtnIcon(IContainer container)
        {
            // Adding the button to the container ties its disposal to the container's.
            container.Add(this);
            fTransparentImage = true;
            TextAlignment.Alignment = StringAlignment.Center;
            TextAlignment.LineAlignment = StringAlignment.Center;

            InitializeComponent();
        }
        #region Component Designer generated code
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        protected override void Draw(Graphics graphicsBuffer)
        {
            if (this.ButtonImage == null)
            {  //  アイコンがない時は文字列をボタン位置に表示
                // Text keeps a 3-pixel margin, and the pressed state moves it one pixel right and
                // down for a sunken look.
                if (down || fStayDown)
                    textRect = new Rectangle(4, 4, Width - 6, Height - 6);
                else
                    textRect = new Rectangle(3, 3, Width - 6, Height - 6);

                // The image rectangle is empty because nothing is drawn without an image.
                imageRect = new Rectangle(0, 0, 0, 0);
            }
            else
            {  //  アイコン+文字列
                int posX, posY, imgSizeX, imgSizeY;
                if (Width > Height)
                {
                    // A too-tall image is scaled to Height-6, keeping its aspect ratio with
                    // integer division. For example, a 64x48 image on a 40-high button becomes
                    // 45x34, since 64*34/48 = 45.33 is truncated.
                    if (Height - 6 < ButtonImage.Height)
                    {  //  画像をボタンの上下に収める
                        imgSizeY = Height - 6;
                        imgSizeX = ButtonImage.Width * imgSizeY / ButtonImage.Height;
                        if (down || fStayDown)
                        {
                            posX = 4;
                            posY = 4;
                        }
                        else
                        {
                            posX = 3;
                            posY = 3;
                        }
                    }
                    else
                    {  //  画像をイメージサイズ表示上下センター
                        // An image that fits keeps its size and is centered vertically: on a
                        // 40-high button, a 32-high image sits at y 4, or y 5 when pressed.
                        imgSizeY = ButtonImage.Height;
                        imgSizeX = ButtonImage.Width;
                        if (down || fStayDown)
                        {
                            posX = 4;
                            posY = (Height - ButtonImage.Height) / 2 + 1;
                        }
                        else
                        {
                            posX = 3;
                            posY = (Height - ButtonImage.Height) / 2;
                        }
                    }
                    // Text starts 3 pixels right of the image and takes the remaining width.
                    textRect = new Rectangle(posX + imgSizeX + 3, posX, Width - imgSizeX - posX - 6, Height - 6);
                }
                else
                {
                    // The same rules apply with the axes swapped: a too-wide image is scaled to
                    // Width-6, and one that fits is centered horizontally. For example, a 32-wide
                    // image on an 80-wide button sits at x 24, or x 25 when pressed.
                    if (Width - 6 < ButtonImage.Width)
                    {  //  画像をボタンの上下に収める
                        imgSizeX = Width - 6;
                        imgSizeY = ButtonImage.Height * imgSizeX / ButtonImage.Width;
                        if (down || fStayDown)
                        {
                            posX = 4;
                            posY = 4;
                        }
                        else
                        {
                            posX = 3;
                            posY = 3;
                        }
                    }
                    else
                    {  //  画像をイメージサイズ表示上下センター
                        imgSizeY = ButtonImage.Height;
                        imgSizeX = ButtonImage.Width;
                        if (down || fStayDown)
                        {
                            posX = (Width - ButtonImage.Width) / 2 + 1;
                            posY = 4;
                        }
                        else
                        {
                            posX = (Width - ButtonImage.Width) / 2;
                            posY = 3;
                        }
                    }
                    // Text starts 3 pixels below the image and fills the remaining height.
                    textRect = new Rectangle(posY, posY + imgSizeY + 3, Width - 6, Height - imgSizeY - posY - 6);
                }
                imageRect = new Rectangle(posX, posY, imgSizeX, imgSizeY);
            }

            // A disabled button uses the inactive colors whatever its pressed state. The brush
            // color set here is the one DrawText uses.
            if (this.Enabled)
            {
                graphicsBuffer.Clear(BackColor);

                if (down || fStayDown)
                {
                    fTextBrush.Color = this.SelectedForeColor;
                    graphicsBuffer.Clear(this.SelectedBackColor);
                }
                else
                {
                    fTextBrush.Color = ForeColor;
                    graphicsBuffer.Clear(BackColor);
                }
            }
            else
            {
                graphicsBuffer.Clear(this.InactiveBackColor);
                fTextBrush.Color = this.InactiveForeColor;
            }

            if (ButtonImage != null)
                DrawImage(graphicsBuffer);
            if ((Text != null) && (Text != String.Empty))
                DrawText(graphicsBuffer);
            // The frame is drawn last so it lies over the edges of the image and text, and it is
            // passed the parent's back color.
            DrawFrame(graphicsBuffer, Parent.BackColor);
        }
        protected override void DrawImage(Graphics gr)
        {
            if (this.fTransparentImage)
            {
                // A prepared imageAttrB, when set, is used instead of building a color key on
                // every draw.
                if (imageAttrB != null)
                {
                    gr.DrawImage(fButtonImage, imageRect, 0, 0, fButtonImage.Width, fButtonImage.Height, GraphicsUnit.Pixel, imageAttrB);
                    return;
                }
                ImageAttributes imgAttr = new ImageAttributes();
                // The top-left pixel's color becomes transparent throughout the image. A temporary
                // Bitmap copy is used to read that pixel and is disposed right after.
                Bitmap bmp = new Bitmap(ButtonImage);
                imgAttr.SetColorKey(bmp.GetPixel(0, 0), bmp.GetPixel(0, 0));
                bmp.Dispose();
                gr.DrawImage(ButtonImage, imageRect, 0, 0, ButtonImage.Width, ButtonImage.Height, GraphicsUnit.Pixel, imgAttr);
                imgAttr.Dispose();
                return;
            }
            // Without transparency, the full image is scaled into imageRect as it is.
            gr.DrawImage(ButtonImage, imageRect, new Rectangle(0, 0, ButtonImage.Width, ButtonImage.Height), GraphicsUnit.Pixel);
        }
        protected override void DrawText(Graphics gr)
        {
            string text = this.Text;

            string[] splitText = text.Split('\n');
            if (splitText.Length > 1)
            {  // 改行文字があれば複数表示
                float center = (splitText.Length - 1) / 2f;
                for (int i = 0; i < splitText.Length; i++)
                {
                    SizeF sz = gr.MeasureString(splitText[i], Font);
                    gr.DrawString(splitText[i], Font, fTextBrush
                        , textRect.X + (textRect.Width - sz.Width) / 2, textRect.Y + (textRect.Height - sz.Height) / 2 - sz.Height * (center - i));
                }
            }
            else
            {
                // A single line uses TextAlignment, which both constructors set to center in both
                // directions.
                gr.DrawString(Text, Font, fTextBrush, textRect, TextAlignment);
            }
        }
        #region Component Designer generated code
        /// <summary> 
        ///  デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// InitializeComponent always creates components, so this releases that container before
        /// the base button is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
