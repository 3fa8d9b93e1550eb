/*
 * Shows read-only text in a multiline box, with a status line and a progress bar beneath it, and
 * closes when OK is pressed. On PC builds the constructor removes the touch caption bar and makes
 * the window a sizable standard one; otherwise it applies the touch form style. Callers set
 * NumbOfCompileStep and then call RefreshStepNumb once per step: each call shows the current
 * ProcessingStep against that total and then advances the counter.
 */
namespace MelbeDor
{
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using CalraDor;
using NCTlib;
	/// <summary>
	/// Descrizione di riepilogo per ErrorBox.
	/// </summary>
	public class ErrorBox : TouchForm
	{
		/// <summary>
		/// Variabile di progettazione necessaria.
		/// </summary>
		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.TextBox textBox1;
		public Button ButtonOK;
		public System.Windows.Forms.ProgressBar progressBar1;
		public System.Windows.Forms.Label StatusSext;
		public int NumbOfCompileStep;
		public int ProcessingStep;
		/// <summary>
		/// Pulire le risorse in uso.
		/// </summary>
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

		#region Codice generato da Progettazione API Windows Form
		/// <summary>
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
			this.ButtonOK = new System.Windows.Forms.Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.StatusSext = new System.Windows.Forms.Label();
			this.ClientPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// captionBar
			// 
			this.captionBar.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
			this.captionBar.Size = new System.Drawing.Size(394, 32);
			this.captionBar.Text = "ErrorBox";
			this.ClientPanel.Controls.Add(this.StatusSext);
			this.ClientPanel.Controls.Add(this.progressBar1);
			this.ClientPanel.Controls.Add(this.textBox1);
			this.ClientPanel.Controls.Add(this.ButtonOK);
			this.ClientPanel.Size = new System.Drawing.Size(394, 274);
			this.ButtonOK.Location = new System.Drawing.Point(161, 244);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.Size = new System.Drawing.Size(72, 20);
			this.ButtonOK.TabIndex = 0;
			this.ButtonOK.Text = "OK";
			this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			this.textBox1.Dock = DockStyle.Top;
			this.textBox1.Location = new System.Drawing.Point(0, 0);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ScrollBars = ScrollBars.Vertical;
			this.textBox1.Size = new Size(394,187);
			this.textBox1.TabIndex = 1;
			this.progressBar1.Location = new Point(10, 214);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new Size(374,20);

			this.StatusSext.Location = new Point(10, 193);
			this.StatusSext.Name = "StatusSext";
			this.StatusSext.Size = new Size(374, 16);


			// 
			// ErrorBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(398, 310);
			this.ClientSizeMain = new Size(394,274);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "ErrorBox";
			this.SavedBounds = new Rectangle(15,64,398, 310);
			this.Text = "ErrorBox";
			this.ClientPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		#region Eventi
		#endregion
		#region Metodi
		public ErrorBox()
		{

			// Necessario per il supporto di Progettazione Windows Form
			this.InitializeComponent();
			
			this.CloseReally = true;
			this.textBox1.ReadOnly = true;
			// Aligns the PLC string culture with the UI culture so the localized step label in
			// RefreshStepNumb matches the rest of the interface.
			PLC_Language.Culture = Language.Culture;
			
			if (PlcForm.PCVersion)
			{
				this.isTouchForm = false;
				this.Controls.Remove(this.captionBar);
				base.ControlBox = true;
				base.MinimizeBox = false;
				base.MaximizeBox = false;
				this.ClientPanel.Dock = DockStyle.Fill;
				this.ClientPanel.BackColor = System.Drawing.SystemColors.Control;
				this.FormBorderStyle = FormBorderStyle.Sizable;
				this.OffsetSoftkeyHeight = -4;
				this.OffsetStatusHeight = -4;
				this.XPLocationExamine = false;
				this.CloseReally = true;
				// With the caption bar gone, the window is made shorter by the display's menu bar
				// height.
				this.Height -= Display.MenuBarHeight;
			}
			else
				this.SetFormStyle();
		}


		// Mono shows a form that was shown, hidden and then shown modal (TintButton_Command) disabled: OK could not be pressed
		protected override void OnVisibleChanged(EventArgs e)
		{
			if (Visible) Enabled = true;
			base.OnVisibleChanged(e);
		}

		private void ButtonOK_Click(object sender, System.EventArgs e)
		{
			Close();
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
		public override void SetControlsColor()
		{
			// In the PC layout the base coloring is skipped, so the system colors set in the
			// constructor stay.
			if (!PlcForm.PCVersion)
				base.SetControlsColor();
		}
		public void RefreshStepNumb()
		{
			// The value shown is the one before the increment: with ProcessingStep 0 and
			// NumbOfCompileStep 5 the label reads "...: 0/5", and the counter becomes 1.
			StatusSext.Text = PLC_Language.State_ProcessingStep
				+ ": " 
				+ ProcessingStep.ToString()
				+ "/"
				+ NumbOfCompileStep.ToString();
			ProcessingStep++;
		}


		/// <summary>
		/// Left empty, so this form does no resizing or size storing of its own when these are
		/// called.
		/// </summary>
		public override void DoResizeControls()
		{

		}

		public override void StoreOriginalSizes()
		{
			
		}
		#endregion
	}
}
