namespace MelbeDor
{
using System;
using System.Drawing;
using System.Windows.Forms;
using CalraDor;
	/// <summary>
	/// Shows the mnemonic code that the compiler made from a ladder (LadderDiagramCtrl.Compile with "code box" on).
	/// </summary>
	public class CodeDialog : TouchForm
	{
		private System.Windows.Forms.TextBox textBox1;
		private Button ButtonOK;

		private void InitializeComponent()
		{
			this.ButtonOK = new System.Windows.Forms.Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.ClientPanel.SuspendLayout();
			this.SuspendLayout();
			this.captionBar.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
			this.captionBar.Size = new System.Drawing.Size(394, 32);
			this.ClientPanel.Controls.Add(this.textBox1);
			this.ClientPanel.Controls.Add(this.ButtonOK);
			this.ClientPanel.Size = new System.Drawing.Size(394, 374);
			this.ButtonOK.Dock = DockStyle.Bottom;
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.Size = new System.Drawing.Size(72, 24);
			this.ButtonOK.TabIndex = 0;
			this.ButtonOK.Text = "OK";
			this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			this.textBox1.Dock = DockStyle.Fill;
			this.textBox1.Multiline = true;
			this.textBox1.ReadOnly = true;
			this.textBox1.Font = new Font(FontFamily.GenericMonospace, 9F);
			this.textBox1.Name = "textBox1";
			this.textBox1.ScrollBars = ScrollBars.Both;
			this.textBox1.WordWrap = false;
			this.textBox1.TabIndex = 1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(398, 410);
			this.ClientSizeMain = new Size(394, 374);
			this.Name = "CodeDialog";
			this.ClientPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public CodeDialog(string title)
		{
			this.InitializeComponent();
			this.CloseReally = true;
			this.Text = title;
			this.captionBar.Text = title;

			if (PlcForm.PCVersion)
			{
				this.isTouchForm = false;
				this.Controls.Remove(this.captionBar);
				base.ControlBox = true;
				base.MinimizeBox = false;
				base.MaximizeBox = false;
				this.ClientPanel.Dock = DockStyle.Fill;
				this.FormBorderStyle = FormBorderStyle.Sizable;
				this.XPLocationExamine = false;
			}
			else
				this.SetFormStyle();
		}

		public string Code
		{
			get { return textBox1.Text; }
			set { textBox1.Text = value; }
		}

		private void ButtonOK_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
