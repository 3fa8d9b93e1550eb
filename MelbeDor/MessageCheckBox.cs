/*
 * Message form with an icon, a text line, an OK button and a "don't show again" check box. The
 * constructor removes the touch-style caption bar, fixes the border and centres the form on the
 * given rectangle. OK returns DialogResult.Ignore when the box is ticked and OK otherwise, so the
 * caller learns whether to suppress the message next time. The icon is painted by hand, with the
 * colour of its top-left pixel made transparent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalraDor;
using NCTlib;


namespace MelbeDor
{
    public class MessageCheckBox : TouchForm
    {
        private System.ComponentModel.Container components = null;
        private MainMenu mainMenu1;
        private System.Drawing.Image Image1;
        private Button button1;
        private Label label1;
        private CheckBox checkBox1;
        private PictureBox pictureBox1;

        /// <summary>
        /// iParent is the rectangle to centre on; a zero width or height leaves the form at its
        /// designer location.
        /// </summary>
        public MessageCheckBox(Rectangle iParent, string iMessage, string iCaption)
		{
            InitializeComponent();

            SuspendLayout();

            isTouchForm = false;

            Text = " ";
            label1.Text = iMessage;
            label1.TextAlign = ContentAlignment.TopCenter;
            checkBox1.Text = PLC_Language.Err_infuture_dontshow;

            // Changes a shared Config setting for the whole program, not only for this form.
            Config.EnableButttonClick = AudioByClick.Disable;

            Controls.Remove(captionBar);

            ClientPanel.Dock = DockStyle.Fill;
            ClientPanel.BackColor = SystemColors.Control;

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;

            OffsetSoftkeyHeight = -4;
            OffsetStatusHeight = -4;

            XPLocationExamine = false;
            CloseReally = true;

            Height -= Display.MenuBarHeight;

            // Centring example: a parent at X = 100 that is 800 wide and a form 560 wide give X =
            // 100 + (800 - 560) / 2 = 220; Y is computed the same way from the heights.
            if (iParent.Width != 0 && iParent.Height != 0)
                Location = new Point(iParent.Location.X + (iParent.Size.Width - this.Width) / 2, iParent.Location.Y + (iParent.Size.Height - this.Height) / 2);

            ResumeLayout(false);
            
            // The picture box takes the image's size; the image is drawn by the Paint handler
            // instead of being assigned to the box.
            pictureBox1.Width = Image1.Width;
            pictureBox1.Height = Image1.Height;
            pictureBox1.Paint += new PaintEventHandler(pictureBox1_Paint);
        }

        /// <summary>
        /// A copy of the image is made only to read its top-left pixel. That colour becomes the
        /// transparent key, so the icon's background is not drawn.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            if (Image1 != null)
            {
                Bitmap b = new Bitmap(Image1);
                System.Drawing.Imaging.ImageAttributes imgAttr = new System.Drawing.Imaging.ImageAttributes();
                imgAttr.SetColorKey(b.GetPixel(0, 0), b.GetPixel(0, 0));
                b.Dispose();
                e.Graphics.DrawImage(Image1, pictureBox1.ClientRectangle, 0, 0,
                    Image1.Width, Image1.Height, GraphicsUnit.Pixel, imgAttr);
                imgAttr.Dispose();
            }
        }


        /// <summary>
        /// Setting DialogResult closes the form when it is shown modally.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            if (checkBox1.Checked)
                this.DialogResult = DialogResult.Ignore; //uso la ignore per indicare check checkbox
            else
                this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Image1 is loaded from the form's resources and is only drawn by the Paint handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MessageCheckBox));
            mainMenu1 = new System.Windows.Forms.MainMenu();
            button1 = new System.Windows.Forms.Button();
            checkBox1 = new CheckBox();
            label1 = new Label();
            pictureBox1 = new PictureBox();
            Image1 = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
            this.ClientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cpationbar
            // 
            this.captionBar.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.captionBar.Size = new System.Drawing.Size(557, 32);
            this.captionBar.Text = "MessageCheckBox";
            // 
            // ClientPanel
            // 
            this.ClientPanel.BackColor = System.Drawing.SystemColors.Control;
            this.ClientPanel.Controls.Add(this.pictureBox1);
            this.ClientPanel.Controls.Add(this.label1);
            this.ClientPanel.Controls.Add(this.checkBox1);
            this.ClientPanel.Controls.Add(this.button1);
            this.ClientPanel.Size = new System.Drawing.Size(557, 106);
            this.button1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.button1.Location = new System.Drawing.Point(240, 61);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 35);
            this.button1.TabIndex = 0;
            this.button1.Text = "OK";
            this.button1.Click += new System.EventHandler(this.button1_Click);

            checkBox1.Location = new System.Drawing.Point(88, 35);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new System.Drawing.Size(394, 20);
            checkBox1.TabIndex = 1;
            checkBox1.Text = "checkBox1";

            label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            label1.Location = new System.Drawing.Point(60, 12);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(490, 20);
            label1.Text = "label1";

            pictureBox1.Location = new System.Drawing.Point(18, 26);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(36, 36);

            // 
            // MessageCheckBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(561, 142);
            this.ClientSizeMain = new System.Drawing.Size(557, 106);
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu1;
            this.Name = "MessageCheckBox";
            this.Text = "MessageCheckBox";
            this.TopMost = true;
            this.ClientPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
