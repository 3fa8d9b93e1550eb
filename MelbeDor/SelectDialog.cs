/*
 * A dialog with four numeric boxes for the corner points X1, Y1, X2 and Y2 of a selection
 * rectangle. Select raises Accepted with the four texts and leaves the dialog open, while Cancel
 * only closes it. The constructor builds a desktop layout when PlcForm.PCVersion is true and the
 * touch form style otherwise.
 */
namespace MelbeDor
{
	// TouchFormBase:	abgeleitete Touch Form
	
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;
	using CalraDor;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Dialog zur Eingabe der Eckpunkte eines Auswahlrechtecks.
	/// </summary>
	public class SelectDialog : MelbeDor.AcceptForm
	{
		// Required designer variable.
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private NCTlib.NumericTextBox SelectX1box;
		private NCTlib.NumericTextBox SelectY1box;
		private NCTlib.NumericTextBox SelectX2Box;
		private NCTlib.NumericTextBox SelectY2Box;
        private CancelAcceptButton SelectButton;
        private CancelAcceptButton ButC;
		
		/// <summary>
		/// Receives the box texts unparsed, in the order X1, Y1, X2, Y2. If nothing is subscribed,
		/// Select has no effect.
		/// </summary>
		public event delAccepted Accepted;

		
		public SelectDialog()
		{
			InitializeComponent();

            // Enter triggers Select and Escape triggers Cancel, through the standard Form button
            // properties.
            AcceptButton = SelectButton;
			CancelButton = ButC;
			CloseReally = true;

            // On the PC version the caption bar is removed, the client panel fills the form, the
            // border becomes sizable and only the control box stays.
            if (PlcForm.PCVersion)
            {
                isTouchForm = false;
                this.Controls.Remove(this.captionBar);
                ClientPanel.Dock = DockStyle.Fill;
                ClientPanel.BackColor = SystemColors.Control;
                FormBorderStyle = FormBorderStyle.Sizable;
                OffsetSoftkeyHeight = -4;
                OffsetStatusHeight = -4;
                ControlBox = true;
                MinimizeBox = false;
                MaximizeBox = false;
                this.XPLocationExamine = false;
                CloseReally = true;
                // Shrinks the form by the menu bar height.
                Height = Height - CalraDor.Display.MenuBarHeight;
            }
            else
            {
                // Touch version: SetFormStyle here only calls the base style.
                this.SetFormStyle();
            }
		}


		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; the base disposes the rest.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    this.label1 = new System.Windows.Forms.Label();
		    this.label2 = new System.Windows.Forms.Label();
		    this.label3 = new System.Windows.Forms.Label();
		    this.label4 = new System.Windows.Forms.Label();
		    this.SelectX1box = new NCTlib.NumericTextBox();
		    this.SelectY1box = new NCTlib.NumericTextBox();
		    this.SelectX2Box = new NCTlib.NumericTextBox();
		    this.SelectY2Box = new NCTlib.NumericTextBox();
            this.SelectButton = new MelbeDor.CancelAcceptButton();
            this.ButC = new MelbeDor.CancelAcceptButton();
		    this.ClientPanel.SuspendLayout();
		    this.SuspendLayout();
		    //
		    // captionBar
		    //
            this.captionBar.Font = new System.Drawing.Font( "Arial", 10F, System.Drawing.FontStyle.Regular );
		    this.captionBar.Size = new System.Drawing.Size(304, 32);
		    this.captionBar.Text = "SelectDialog";
		    //
		    // ClientPanel
		    //
            this.ClientPanel.Controls.Add( this.ButC );
            this.ClientPanel.Controls.Add( this.SelectButton );
		    this.ClientPanel.Controls.Add(this.SelectY2Box);
		    this.ClientPanel.Controls.Add(this.SelectX2Box);
		    this.ClientPanel.Controls.Add(this.SelectY1box);
		    this.ClientPanel.Controls.Add(this.SelectX1box);
            this.ClientPanel.Controls.Add( this.label4 );
            this.ClientPanel.Controls.Add( this.label3 );
            this.ClientPanel.Controls.Add( this.label2 );
            this.ClientPanel.Controls.Add( this.label1 );
		    this.ClientPanel.Size = new System.Drawing.Size(304, 147);
		    //
		    // label1
		    //
		    this.label1.Text = "X1:";
		    this.label1.Size = new System.Drawing.Size(35, 20);
		    this.label1.Location = new System.Drawing.Point(16, 10);
		    this.label1.Name = "label1";
		    //
		    // label2
		    //
		    this.label2.Text = "Y1:";
		    this.label2.Size = new System.Drawing.Size(35, 20);
		    this.label2.Location = new System.Drawing.Point(16, 41);
		    this.label2.Name = "label2";
		    //
		    // label3
		    //
		    this.label3.Text = "X2:";
		    this.label3.Size = new System.Drawing.Size(35, 20);
		    this.label3.Location = new System.Drawing.Point(16, 75);
		    this.label3.Name = "label3";
		    //
		    // label4
		    //
			this.label4.Text = "Y2:";
			this.label4.Size = new System.Drawing.Size(35, 20);
			this.label4.Location = new System.Drawing.Point(16, 109);
			this.label4.Name = "label4";
		    //
		    // SelectX1box
		    //
			this.SelectX1box.Size = new System.Drawing.Size(100, 23);
			this.SelectX1box.Location = new System.Drawing.Point(74, 10);
			this.SelectX1box.Name = "SelectX1box";
		    this.SelectX1box.TabIndex = 4;
		    //
		    // SelectY1box
		    //
			this.SelectY1box.Size = new System.Drawing.Size(100, 23);
			this.SelectY1box.Location = new System.Drawing.Point(74, 41);
			this.SelectY1box.Name = "SelectY1box";
		    this.SelectY1box.TabIndex = 5;
		    //
		    // SelectX2Box
		    //
			this.SelectX2Box.Size = new System.Drawing.Size(100, 23);
			this.SelectX2Box.Location = new System.Drawing.Point(74, 75);
			this.SelectX2Box.Name = "SelectX2Box";
		    this.SelectX2Box.TabIndex = 6;
		    //
		    // SelectY2Box
		    //
			this.SelectY2Box.Size = new System.Drawing.Size(100, 23);
			this.SelectY2Box.Location = new System.Drawing.Point(74, 109);
			this.SelectY2Box.Name = "SelectY2Box";
		    this.SelectY2Box.TabIndex = 7;
		    //
		    // SelectButton
		    //
            this.SelectButton.Location = new System.Drawing.Point( 212, 10 );
		    this.SelectButton.Name = "SelectButton";
            this.SelectButton.Size = new System.Drawing.Size( 72, 20 );
		    this.SelectButton.TabIndex = 8;
		    this.SelectButton.Text = "Select";
		    this.SelectButton.Click += new System.EventHandler(this.SelectButton_Click);
		    //
		    // ButC
		    //
            this.ButC.Location = new System.Drawing.Point( 212, 41 );
		    this.ButC.Name = "ButC";
            this.ButC.Size = new System.Drawing.Size( 72, 20 );
		    this.ButC.TabIndex = 9;
		    this.ButC.Text = "Cancel";
		    this.ButC.Click += new System.EventHandler(this.ButC_Click);
		    //
		    // SelectDialog
		    //
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(308, 183);
		    this.ClientSizeMain = new System.Drawing.Size(304, 147);
		    this.Name = "SelectDialog";
		    this.Text = "SelectDialog";
			this.SavedBounds = new System.Drawing.Rectangle(15, 64, 308, 183);
			this.Location = new System.Drawing.Point(0, 0);
		    this.ClientPanel.ResumeLayout(false);
		    this.ResumeLayout(false);
		}

		/// <summary>
		/// Diese Funktion muss ueberschrieben werden,
		/// da unser MMI zwei Formtypen unterstuetzt
		/// </summary>
		public override void SetFormStyle()
		{
			// TouchFormStyle uebernehmen
			base.SetFormStyle();
		}

        /// <summary>
		/// Funktion zum Setzen der speziellen Formstyles
		/// </summary>
		private void SetMyFormStyle()
		{	
			SuspendLayout();
				
			ResumeLayout();
		}

        public override void SetControlsColor()
        {
            // Base colours apply only to the touch version; the PC version keeps the system
            // colours set in the constructor.
            if (!PlcForm.PCVersion)
            {
                base.SetControlsColor();
            }
        }

        /// <summary>
        /// No validation happens here; subscribers must parse the texts, which may be empty.
        /// </summary>
        private void SelectButton_Click(object sender, System.EventArgs e)
		{
			// Aufruf des Delegate bei Touch Eingabe
			if (Accepted != null)
				Accepted(SelectX1box.Text, SelectY1box.Text, SelectX2Box.Text, SelectY2Box.Text);
		}

		private void ButC_Click(object sender, System.EventArgs e)
		{
			// Closes without raising Accepted.
			Close();
		}

        public delegate void delAccepted(string sX1,
                                        string sY1,
                                        string sX2,
                                        string sY2);			
	}
} // namespace MelbeDor
