/*
 * Lets an operator resize a panel through a modal touch dialog: the caller hands in the current
 * pixel bounds, the operator edits width and height, and the caller reads back the adjusted
 * rectangle. All handlers share two rectangles: originRect keeps the bounds as they were passed
 * in, and saveRect holds the working result. Each text box writes its value into saveRect only
 * when it loses focus, converting a percentage of the usable screen to pixels and clamping it to
 * that screen. The percent check box only redisplays saveRect in the chosen unit, and
 * GetFormBounds applies a 100 by 30 pixel minimum on the way out. SetFormBounds has to run before
 * the form loads, because loading centers the dialog on saveRect and fills the boxes from it.
 */
namespace CalraDor
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using NCTlib;
    using NCTlib.Properties;

    public class SetSizeForm : TouchForm
    {
        private IContainer components;
        private CheckBox checkBox1;
        /// <summary>
        /// Bounds as passed to SetFormBounds; a zero or negative entry restores the matching
        /// dimension from here.
        /// </summary>
        private Rectangle originRect = new Rectangle();
        /// <summary>
        /// Working bounds in pixels; edits change only Width and Height, so Location stays as it
        /// was passed in.
        /// </summary>
        private Rectangle saveRect = new Rectangle();
        private Label labelWidth;
        private NumericTextBox textBoxHeight;
        private Label labelHeight;
        private NumericTextBox textBoxWidth;
        private VELRETORButton buttonOk;
        private VELRETORButton buttonCancel;
        private Label labelUnit2;
        private Label labelUnit1;

        public SetSizeForm()
        {
            // The controls must exist before the texts and colors below replace the designer
            // defaults with shared resource strings and display colors.
            this.InitializeComponent();
            this.CloseReally = true;
            this.captionBar.MoveBtnVisible = false;
            this.buttonCancel.Text = CommonText.TextMenuCancel;
            this.buttonOk.Text = CommonText.TextMenuOk;
            this.buttonOk.SetColors(Display.ColorActiveBack, Display.ColorActiveText, Display.ColorActiveBorder, Display.ColorSelectedText);
            this.buttonCancel.SetColors(Display.ColorActiveBack, Display.ColorActiveText, Display.ColorActiveBorder, Display.ColorSelectedText);
            this.textBoxHeight.ForeColor = Display.ColorEditText;
            this.textBoxWidth.ForeColor = Display.ColorEditText;
            this.textBoxHeight.BackColor = Display.ColorEditBack;
            this.textBoxWidth.BackColor = Display.ColorEditBack;
            this.labelHeight.Text = ResourceMain.TextHeight + ":";
            this.labelWidth.Text = ResourceMain.TextWidth + ":";
            this.Text = ResourceMain.TextSetSize;
            this.checkBox1.Text = ResourceMain.TextPercent;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // A zero width means SetFormBounds has not been called, so the dialog centers on the
            // usable screen instead. Example: saveRect at 100,50 sized 800x600 with a 328x225 form
            // gives the location 336,237.
            if (this.saveRect.Width != 0)
            {
                this.Location = new Point(this.saveRect.Left + (this.saveRect.Width - base.Width) / 2, this.saveRect.Top + (this.saveRect.Height - base.Height) / 2);
            }
            else
            {
                this.Location = new Point(Display.UserScreen.Left + (Display.UserScreen.Width - base.Width) / 2, Display.UserScreen.Top + (Display.UserScreen.Height - base.Height) / 2);
            }
            base.OnHandleCreated(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Same centering rule as in OnHandleCreated, applied again as the form loads.
            if (this.saveRect.Width != 0)
            {
                this.Location = new Point(this.saveRect.Left + (this.saveRect.Width - base.Width) / 2, this.saveRect.Top + (this.saveRect.Height - base.Height) / 2);
            }
            else
            {
                this.Location = new Point(Display.UserScreen.Left + (Display.UserScreen.Width - base.Width) / 2, Display.UserScreen.Top + (Display.UserScreen.Height - base.Height) / 2);
            }
            //~ TopMost kell legyen grafikus dialogoknak
            this.TopMost = true;
            // The dialog opens in percent mode with both boxes filled from saveRect; Mono does
            // not raise CheckStateChanged here, so the handler is called directly.
            this.checkBox1.Checked = true;
            this.checkBox1_CheckStateChanged(this.checkBox1, EventArgs.Empty);
            base.OnLoad(e);
        }
        /// <summary>
        /// Bemenetként a kiválasztott rajzobjektum pixelméreteiben,
        /// kimenetként is, hiszen itt változtatja
        /// </summary>
        public void SetFormBounds(Rectangle rect)                                   
        {
            // Both copies start equal, and only saveRect is edited afterwards.
            this.saveRect = rect;
            this.originRect = rect;
        }
        //~ visszadja a kiválasztott objektum pixelkoordinátáit
        public Rectangle GetFormBounds()
        {
            // The minimums are written back into saveRect, so the returned and stored bounds
            // agree; for example, a 60x20 entry comes back as 100x30.
            if (this.saveRect.Width < 100)
            {
                this.saveRect.Width = 100;
            }
            if (this.saveRect.Height < 30)
            {
                this.saveRect.Height = 30;
            }
            return this.saveRect;
        }

        private void checkBox1_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.checkBox1.Checked)
            {
                // Integer division truncates: 700 px on a 1366 px wide area gives 70000/1366 = 51
                // percent.
                this.textBoxWidth.Text = ((this.saveRect.Width * 100) / Display.UserScreenClosedSideForm.Width ).ToString();
                this.textBoxHeight.Text = ((this.saveRect.Height * 100) / Display.UserScreenClosedSideForm.Height).ToString();
                this.labelUnit1.Text = "[%]";
                this.labelUnit2.Text = "[%]";
            }
            else
            {
                // Pixel mode shows saveRect as it is, so switching units never changes saveRect
                // itself.
                this.textBoxWidth.Text = this.saveRect.Width.ToString();
                this.textBoxHeight.Text = this.saveRect.Height.ToString();
                this.labelUnit1.Text = "[pixel]";
                this.labelUnit2.Text = "[pixel]";
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void textBoxWidth_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void textBoxHeight_KeyDown(object sender, KeyEventArgs e)
        {
            this.textBoxWidth_KeyDown(sender, e);
        }

        private void textBoxWidth_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing Return in either box confirms the dialog through the same handler as the
            // OK button.
            this.buttonOk_KeyUp(sender, e);
        }

        private void textBoxHeight_KeyUp(object sender, KeyEventArgs e)
        {
            this.buttonOk_KeyUp(sender, e);
        }

        private void buttonOk_KeyUp(object sender, KeyEventArgs e)
        {
            // Only a plain Return confirms; Alt+Return is ignored.
            if (!e.Alt && (e.KeyCode == Keys.Return))
            {
                // buttonOk_Click does not read its sender or its event args, so passing the width
                // box and null is enough.
                buttonOk_Click(this.textBoxWidth, null);
            }
        }

        private void buttonCancel_KeyUp(object sender, KeyEventArgs e)
        {
            if (!e.Alt && (e.KeyCode == Keys.Return))
            {
                buttonCancel_Click(this.buttonCancel, null);
            }
        }

        private void textBoxWidth_TextChanged(object sender, EventArgs e)
        {
        }

        private void textBoxWidth_LostFocus(object sender, EventArgs e)
        {
            try
            {
                // Text that is not an integer throws here, and the catch leaves saveRect.Width as
                // it was.
                int i = Convert.ToInt32(this.textBoxWidth.Text);
                // Zero or negative input falls back to the width passed in, not to the last valid
                // entry.
                if (i <= 0)
                {
                    this.saveRect.Width = this.originRect.Width;
                }
                else
                {
                    if (this.checkBox1.Checked)
                    {
                        // A percentage equal to the one shown for the current width keeps that
                        // width as it is.
                        if (i == (this.saveRect.Width * 100) / Display.UserScreenClosedSideForm.Width)
                        {
                            return;
                        }
                        // A percentage above 100 is capped at the full usable width, and the box
                        // text is corrected to match.
                        if (i > 100)
                        {
                            this.textBoxWidth.Text = "100";
                            i = Display.UserScreenClosedSideForm.Width;
                        }
                        else
                        {
                            // Float division, then truncation: 33 percent of 1366 is 450.78, which
                            // is stored as 450.
                            i = (int)((Display.UserScreenClosedSideForm.Width * i) / 100f);
                        }
                    }
                    else if (i > Display.UserScreenClosedSideForm.Width)
                    {
                        // Pixel input wider than the usable area is cut to that width, and the box
                        // shows the cut value.
                        this.textBoxWidth.Text = Display.UserScreenClosedSideForm.Width.ToString();
                        i = Display.UserScreenClosedSideForm.Width;
                    }
                    this.saveRect.Width = i;
                }
            }
            catch (Exception exception)
            {
                exception.Message.ToString();
            }
        }

        /// <summary>
        /// Same rules as the width handler, applied to Height against the height of the usable
        /// area.
        /// </summary>
        private void textBoxHeight_LostFocus(object sender, EventArgs e)
        {
            try
            {
                int i = Convert.ToInt32(this.textBoxHeight.Text);
                if (i <= 0)
                {
                    this.saveRect.Height = this.originRect.Height;
                }
                else
                {
                    if (this.checkBox1.Checked)
                    {
                        if (i == (this.saveRect.Height * 100) / Display.UserScreenClosedSideForm.Height)
                        {
                            return;
                        }
                        if (i > 100)
                        {
                            this.textBoxHeight.Text = "100";
                            i = Display.UserScreenClosedSideForm.Height;
                        }
                        else
                        {
                            i = (int)((Display.UserScreenClosedSideForm.Height * i) / 100f);
                        }
                    }
                    else if (i > Display.UserScreenClosedSideForm.Height)
                    {
                        this.textBoxHeight.Text = Display.UserScreenClosedSideForm.Height.ToString();
                        i = Display.UserScreenClosedSideForm.Height;
                    }
                    this.saveRect.Height = i;
                }
            }
            catch (Exception exception)
            {
                exception.Message.ToString();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls in a 324x199 client panel and wires their events; the texts set
        /// here are defaults that the constructor overwrites with resource strings.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.labelWidth = new System.Windows.Forms.Label();
            this.textBoxWidth = new NCTlib.NumericTextBox();
            this.textBoxHeight = new NCTlib.NumericTextBox();
            this.labelHeight = new System.Windows.Forms.Label();
            this.buttonOk = new NCTlib.VELRETORButton();
            this.buttonCancel = new NCTlib.VELRETORButton();
            this.labelUnit1 = new System.Windows.Forms.Label();
            this.labelUnit2 = new System.Windows.Forms.Label();
            this.ClientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionBar
            // 
            this.captionBar.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.captionBar.Size = new System.Drawing.Size(324, 22);
            this.captionBar.Text = "Set Form Size";
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.labelUnit2);
            this.ClientPanel.Controls.Add(this.labelUnit1);
            this.ClientPanel.Controls.Add(this.buttonCancel);
            this.ClientPanel.Controls.Add(this.buttonOk);
            this.ClientPanel.Controls.Add(this.textBoxHeight);
            this.ClientPanel.Controls.Add(this.labelHeight);
            this.ClientPanel.Controls.Add(this.textBoxWidth);
            this.ClientPanel.Controls.Add(this.labelWidth);
            this.ClientPanel.Controls.Add(this.checkBox1);
            this.ClientPanel.Size = new System.Drawing.Size(324, 199);
            // 
            // checkBox1
            // 
            this.checkBox1.Font = new System.Drawing.Font("Tahoma", 20F);
            this.checkBox1.Location = new System.Drawing.Point(74, 0);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(238, 38);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Százalékos";
            this.checkBox1.CheckStateChanged += new System.EventHandler(this.checkBox1_CheckStateChanged);
            // 
            // labelWidth
            // 
            this.labelWidth.Font = new System.Drawing.Font("Tahoma", 20F);
            this.labelWidth.Location = new System.Drawing.Point(2, 40);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Size = new System.Drawing.Size(145, 44);
            this.labelWidth.Text = "Szélesség:";
            // 
            // textBoxWidth
            // 
            this.textBoxWidth.AllEnabled = false;
            this.textBoxWidth.Font = new System.Drawing.Font("Tahoma", 20F);
            this.textBoxWidth.Location = new System.Drawing.Point(150, 40);
            this.textBoxWidth.Name = "textBoxWidth";
            this.textBoxWidth.Size = new System.Drawing.Size(96, 39);
            this.textBoxWidth.TabIndex = 2;
            this.textBoxWidth.VisibleDecimal = true;
            this.textBoxWidth.VisibleNegative = true;
            this.textBoxWidth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxWidth_KeyDown);
            this.textBoxWidth.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxWidth_KeyUp);
            this.textBoxWidth.LostFocus += new System.EventHandler(this.textBoxWidth_LostFocus);
            this.textBoxWidth.TextChanged += new System.EventHandler(this.textBoxWidth_TextChanged);
            // 
            // textBoxHeight
            // 
            this.textBoxHeight.AllEnabled = false;
            this.textBoxHeight.Font = new System.Drawing.Font("Tahoma", 20F);
            this.textBoxHeight.Location = new System.Drawing.Point(150, 90);
            this.textBoxHeight.Name = "textBoxHeight";
            this.textBoxHeight.Size = new System.Drawing.Size(96, 39);
            this.textBoxHeight.TabIndex = 4;
            this.textBoxHeight.VisibleDecimal = true;
            this.textBoxHeight.VisibleNegative = true;
            this.textBoxHeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxHeight_KeyDown);
            this.textBoxHeight.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxHeight_KeyUp);
            this.textBoxHeight.LostFocus += new System.EventHandler(this.textBoxHeight_LostFocus);
            // 
            // labelHeight
            // 
            this.labelHeight.Font = new System.Drawing.Font("Tahoma", 20F);
            this.labelHeight.Location = new System.Drawing.Point(2, 90);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new System.Drawing.Size(145, 44);
            this.labelHeight.Text = "Magasság:";
            // 
            // buttonOk
            // 
            this.buttonOk.Font = new System.Drawing.Font("Tahoma", 20F);
            this.buttonOk.Location = new System.Drawing.Point(21, 145);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(137, 50);
            this.buttonOk.TabIndex = 7;
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            this.buttonOk.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonOk_KeyUp);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 20F);
            this.buttonCancel.Location = new System.Drawing.Point(164, 145);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(137, 50);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.buttonCancel.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonCancel_KeyUp);
            // 
            // labelUnit1
            // 
            this.labelUnit1.Font = new System.Drawing.Font("Tahoma", 16F);
            this.labelUnit1.Location = new System.Drawing.Point(248, 44);
            this.labelUnit1.Name = "labelUnit1";
            this.labelUnit1.Size = new System.Drawing.Size(74, 33);
            this.labelUnit1.Text = "[pixel]";
            // 
            // labelUnit2
            // 
            this.labelUnit2.Font = new System.Drawing.Font("Tahoma", 16F);
            this.labelUnit2.Location = new System.Drawing.Point(248, 96);
            this.labelUnit2.Name = "labelUnit2";
            this.labelUnit2.Size = new System.Drawing.Size(74, 33);
            this.labelUnit2.Text = "[pixel]";
            // 
            // SetSizeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(328, 225);
            this.ClientSizeMain = new System.Drawing.Size(324, 199);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "SetSizeForm";
            this.Text = "Set Form Size";
            this.ClientPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
