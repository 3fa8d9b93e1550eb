/*
 * Dialog that edits a refresh interval as a non-negative integer. The caller sets RefreshInterval,
 * and the box is reloaded from it whenever the form is activated. OK parses the text and rejects
 * negative or unparsable input with a message; otherwise it stores the value and closes with
 * DialogResult.OK. Cancel closes without storing. On the PC version the constructor removes the
 * caption bar and uses a sizable standard window; otherwise it calls SetFormStyle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalraDor;
using NCTlib;

namespace MelbeDor
{
	public class SetRefresh : AcceptForm
	{
	  private System.ComponentModel.IContainer components = null;

    private MelbeDor.CancelAcceptButton bOk;
    private MelbeDor.CancelAcceptButton bCanc;
    private System.Windows.Forms.Label label1;
  private NCTlib.NumericTextBox intervalBox;
  private int fRefreshInterval;
    protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.bOk = new MelbeDor.CancelAcceptButton();
      this.bCanc = new MelbeDor.CancelAcceptButton();
      this.label1 = new System.Windows.Forms.Label();
      this.intervalBox = new NCTlib.NumericTextBox();
      this.ClientPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // captionBar
      // 
      this.captionBar.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
      this.captionBar.Size = new System.Drawing.Size(408, 32);
      this.captionBar.Text = "SetRefresh";
      // 
      // ClientPanel
      // 

      this.ClientPanel.Controls.Add(this.intervalBox);
      this.ClientPanel.Controls.Add(this.label1);
      this.ClientPanel.Controls.Add(this.bCanc);
      this.ClientPanel.Controls.Add(this.bOk);
      this.ClientPanel.Size = new System.Drawing.Size(408, 84);
      // 
      // bOk
      // 
      this.bOk.Location = new System.Drawing.Point(322, 26);
      this.bOk.Name = "bOk";
      this.bOk.Size = new System.Drawing.Size(72, 20);
      this.bOk.TabIndex = 0;
      this.bOk.Text = "OK";
      this.bOk.Click += new System.EventHandler(this.bOk_Click);
      // 
      // bCanc
      // 
      this.bCanc.Location = new System.Drawing.Point(322, 52);
      this.bCanc.Name = "bCanc";
      this.bCanc.Size = new System.Drawing.Size(72, 20);
      this.bCanc.TabIndex = 1;
      this.bCanc.Text = "Cancel";
      this.bCanc.Click += new System.EventHandler(this.bCanc_Click);
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(12, 26);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(121, 20);
      this.label1.Text = "Refresh interval:";
      // 
      // intervalBox
      // 
      this.intervalBox.Location = new System.Drawing.Point(159, 23);
      this.intervalBox.Name = "intervalBox";
      this.intervalBox.Size = new System.Drawing.Size(100, 23);
      this.intervalBox.TabIndex = 3;
      // 
      // SetRefresh
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(412, 120);
      this.ClientSizeMain = new System.Drawing.Size(408, 84);
      this.Location = new System.Drawing.Point(0, 0);
      this.Name = "SetRefresh";
      this.SavedBounds = new System.Drawing.Rectangle(15, 64, 412, 120);
      this.Text = "SetRefresh";
      this.ClientPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    public SetRefresh()
    {
      InitializeComponent();
      this.AcceptButton = this.bOk;
      this.CancelButton = bCanc;

      this.CloseReally = true;

      if (PlcForm.PCVersion)
      {
        this.isTouchForm = false;
        this.Controls.Remove(this.captionBar);
        ClientPanel.Dock = DockStyle.Fill;
        ClientPanel.BackColor = System.Drawing.SystemColors.Control;
        this.FormBorderStyle = FormBorderStyle.Sizable;
        OffsetSoftkeyHeight= -4;
        OffsetStatusHeight = -4;
        this.ControlBox = true;
        this.MinimizeBox = false;
        this.MaximizeBox = false;
        this.XPLocationExamine = false;
        this.CloseReally = true;
        Height -= Display.MenuBarHeight;
      }
      else
        SetFormStyle();
    }
		public override void SetFormStyle()
		{
		  base.SetFormStyle();
		}

    private void SetMyFormStyle()
		{
      this.SuspendLayout();
      this.ResumeLayout();
    }

		public override void SetControlsColor()
		{
			if (PlcForm.PCVersion)
				return;
			base.SetControlsColor();
		}

    public int RefreshInterval {get {return fRefreshInterval;} set {fRefreshInterval = value;}}

    protected override void OnActivated(EventArgs e)
    {
      // Reloading on each activation shows a RefreshInterval set after construction and discards
      // text typed but not accepted.
      intervalBox.Text = fRefreshInterval.ToString();

      base.OnActivated(e);
    }
    private void bOk_Click(object sender, System.EventArgs e)
    {
      int i = 0;
      try
      {
        // "-5" parses but fails the check below, while "abc" or a value beyond int range throws
        // and hits the catch.
        i = Convert.ToInt32(intervalBox.Text);

        if (i < 0)
        {
          VELRETORMessageBox.Show(this, "Invalid value");
          return;
        }
      }
      catch   
      {
        VELRETORMessageBox.Show(this, "Invalid value");
        return;
      }
      // Reached only with a valid value, so a rejected entry leaves RefreshInterval unchanged.
      fRefreshInterval = i;
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private void bCanc_Click(object sender, System.EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
      this.Close();
    }
	}
} // namespace MelbeDor 
