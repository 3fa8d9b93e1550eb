/*
 * A dialog with a numeric line-number box and three radio buttons that choose begin, current or
 * end, stored in SetToLine. OK, Cancel, or pressing Enter or Escape in any of its controls sets
 * DialogResult and closes the dialog. SetToLine and NudLnNr are both public, so they can be read
 * after it closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MelbeDor
{
	public class Question : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components;

        public enum ToLine
        {
            ToBegin,
            ToCurrent,
            ToEnd
        }
        /// <summary>
        /// Starts as ToCurrent, which matches RbToCurrent being checked in InitializeComponent, and
        /// is reset to ToCurrent on every Load.
        /// </summary>
        public ToLine SetToLine = ToLine.ToCurrent;


        private System.Windows.Forms.RadioButton RbToHome;
		private System.Windows.Forms.RadioButton RbToCurrent;
		private System.Windows.Forms.RadioButton RbToEnd;
		private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button CancelButton;
        public NCTlib.NumericTextBox NudLnNr;
		public Question(string iTitle)
		{
          InitializeComponent();
          Text = iTitle;
		}

        private void OKButton_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void RbToHome_CheckedChanged(object sender, System.EventArgs e)
        {
            // Shared by all three radio buttons; it rereads every button, so whichever event
            // fires, SetToLine ends up matching the checked one.
            if (RbToCurrent.Checked) SetToLine = ToLine.ToCurrent;
            if (RbToHome.Checked) SetToLine = ToLine.ToBegin;
            if (RbToEnd.Checked) SetToLine = ToLine.ToEnd;
        }

		private void Question_Load(object sender, System.EventArgs e)
		{
            SetToLine = ToLine.ToCurrent;            
            // Each load starts the box at "1", focused and with its text selected, so typing
            // replaces it.
            NudLnNr.Text = "1";
            NudLnNr.Focus();
            NudLnNr.SelectAll();
		}

        protected override void OnActivated(EventArgs e)
        {
            NudLnNr.Focus();
            NudLnNr.SelectAll();            
        }

        /// <summary>
        /// Hooked to KeyUp of every control, including both buttons and the number box: Return
        /// accepts and Escape cancels.
        /// </summary>
        private void RbToHome_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Question));
            this.RbToHome = new System.Windows.Forms.RadioButton();
            this.RbToCurrent = new System.Windows.Forms.RadioButton();
            this.RbToEnd = new System.Windows.Forms.RadioButton();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.NudLnNr = new NCTlib.NumericTextBox();
            this.SuspendLayout();
            // RbToHome
            resources.ApplyResources(this.RbToHome, "RbToHome");
            this.RbToHome.Name = "RbToHome";
            this.RbToHome.TabStop = false;
            this.RbToHome.CheckedChanged += new System.EventHandler(this.RbToHome_CheckedChanged);
            this.RbToHome.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RbToHome_KeyUp);
            // RbToCurrent
            resources.ApplyResources(this.RbToCurrent, "RbToCurrent");
            this.RbToCurrent.Checked = true;
            this.RbToCurrent.Name = "RbToCurrent";
            this.RbToCurrent.CheckedChanged += new System.EventHandler(this.RbToHome_CheckedChanged);
            this.RbToCurrent.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RbToHome_KeyUp);
            // RbToEnd
            resources.ApplyResources(this.RbToEnd, "RbToEnd");
            this.RbToEnd.Name = "RbToEnd";
            this.RbToEnd.TabStop = false;
            this.RbToEnd.CheckedChanged += new System.EventHandler(this.RbToHome_CheckedChanged);
            this.RbToEnd.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RbToHome_KeyUp);
            // OKButton
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Name = "OKButton";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            this.OKButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RbToHome_KeyUp);
            // CancelButton
            resources.ApplyResources(this.CancelButton, "CancelButton");
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            this.CancelButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RbToHome_KeyUp);
            // NudLnNr
            this.NudLnNr.AllEnabled = false;
            resources.ApplyResources(this.NudLnNr, "NudLnNr");
            this.NudLnNr.Name = "NudLnNr";
            this.NudLnNr.VisibleDecimal = true;
            this.NudLnNr.VisibleIncrement = false;
            this.NudLnNr.VisibleNegative = true;
            this.NudLnNr.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RbToHome_KeyUp);
            // Question
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.NudLnNr);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.RbToEnd);
            this.Controls.Add(this.RbToCurrent);
            this.Controls.Add(this.RbToHome);
            this.Name = "Question";
            this.Load += new System.EventHandler(this.Question_Load);
            this.ResumeLayout(false);

        }
	}
}
