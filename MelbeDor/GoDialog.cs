/*
 * Modal dialog asking where to jump in the ladder program. Go closes with OK and stores the typed
 * text in Line. Go End closes with OK and sets GoEnd. Cancel closes with Cancel. Callers check
 * DialogResult, then GoEnd, then Line. The text is not validated here, so Line can be empty. On
 * the PC version the caption bar is removed and the form becomes a normal window with system
 * colors; otherwise the touch style is applied through SetFormStyle.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NCTlib;
using CalraDor;

namespace MelbeDor
{
    public class GoDialog : AcceptForm
    {
        /// <summary>
        /// Stays empty after Go End, because only the Go button writes it.
        /// </summary>
        private string fLine = "";
        public string Line
        {
            get { return fLine; }
        }

        private bool FirstPaint = true;

        private System.ComponentModel.IContainer components;

        private NumericTextBox GoBox;
        private CancelAcceptButton GoButton;
        private CancelAcceptButton GoEndButton;
        private CancelAcceptButton Canc;
        private bool fGoEnd;

        protected override void Dispose( bool disposing )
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.GoBox = new NumericTextBox();
            this.GoButton = new CancelAcceptButton();
            this.GoEndButton = new CancelAcceptButton();
            this.Canc = new CancelAcceptButton();
            this.ClientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionBar
            // 
            this.captionBar.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.captionBar.Size = new System.Drawing.Size(395, 32);
            this.captionBar.Text = "GoDialog";
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.GoBox);
            this.ClientPanel.Controls.Add(this.Canc);
            this.ClientPanel.Controls.Add(this.GoEndButton);
            this.ClientPanel.Controls.Add(this.GoButton);            
            this.ClientPanel.Size = new System.Drawing.Size(395, 54);
            // 
            // GoBox
            // 
            this.GoBox.Location = new System.Drawing.Point(23, 20);
            this.GoBox.Name = "GoBox";
            this.GoBox.Size = new System.Drawing.Size(100, 23);
            this.GoBox.TabIndex = 4;
            // 
            // GoButton
            // 
            this.GoButton.Location = new System.Drawing.Point(148, 23);
            this.GoButton.Name = "GoButton";
            this.GoButton.Size = new System.Drawing.Size(72, 20);
            this.GoButton.TabIndex = 1;
            this.GoButton.Text = "Go";
            this.GoButton.Click += new System.EventHandler(this.GoButton_Click);
            // 
            // GoEndButton
            // 
            this.GoEndButton.Location = new System.Drawing.Point(226, 23);
            this.GoEndButton.Name = "GoEndButton";
            this.GoEndButton.Size = new System.Drawing.Size(72, 20);
            this.GoEndButton.TabIndex = 2;
            this.GoEndButton.Text = "Go End";
            this.GoEndButton.Click += new System.EventHandler(this.GoEndButton_Click);
            // 
            // Canc
            // 

            this.Canc.Location = new System.Drawing.Point(304, 23);
            this.Canc.Name = "Canc";
            this.Canc.Size = new System.Drawing.Size(72, 20);
            this.Canc.TabIndex = 3;
            this.Canc.Text = "Cancel";
            this.Canc.Click += new System.EventHandler(this.Canc_Click);
            // 
            // GoDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(399, 90);
            this.ClientSizeMain = new System.Drawing.Size(395, 54);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "GoDialog";
            this.SavedBounds = new System.Drawing.Rectangle(15, 64, 399, 90);
            this.Text = "GoDialog";
            this.ClientPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        public GoDialog() 
        {
            InitializeComponent();
            // Enter triggers Go and Escape triggers Cancel.
            AcceptButton = GoButton;
            CancelButton = Canc;
            CloseReally = true;

            // PC layout: the client panel fills the form, and the window gets a sizable border and
            // a control box without minimize or maximize buttons.
            if (PlcForm.PCVersion)
            {
                isTouchForm = false;

                Controls.Remove(captionBar);

                ClientPanel.Dock = DockStyle.Fill;
                ClientPanel.BackColor = Color.FromKnownColor(KnownColor.Control);

                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;

                OffsetSoftkeyHeight = -4;
                OffsetStatusHeight = -4;

                this.ControlBox = true;
                this.MinimizeBox = false;
                this.MaximizeBox = false;

                XPLocationExamine = false;
                CloseReally = true;

                Height -= Display.MenuBarHeight;
            }
            else
            {
                SetFormStyle();
            }
        }

        public override void SetFormStyle()
        {
            base.SetFormStyle();
            SetMyFormStyle();
        }

        private void SetMyFormStyle()
        {
            this.SuspendLayout();

            this.ResumeLayout();
        }

        /// <summary>
        /// On the PC version the base coloring is skipped, so the system colors set in the
        /// constructor remain.
        /// </summary>
        public override void SetControlsColor()
        {
            if (!PlcForm.PCVersion)
                base.SetControlsColor();
        }

        /// <summary>
        /// The line box receives focus on the first paint only, once the form is visible and able
        /// to take focus.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (FirstPaint)
            {
                GoBox.Focus();
                FirstPaint = false;
            }
        }


        private void GoButton_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK;
            // Resets GoEnd so a reused dialog does not keep an earlier Go End choice.
            fGoEnd = false;
            fLine = GoBox.Text;
            Close();
        }

        private void GoEndButton_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK;
            fGoEnd = true;
            Close();
        }

        public bool GoEnd
        {
            get
            {
                return fGoEnd;
            }
        }

        private void Canc_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
