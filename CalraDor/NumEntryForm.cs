/*
 * Shows a reusable touch keypad that collects one number per request and returns it through a
 * callback. A caller invokes Ask with a position, titles, sign and decimal options and a
 * NumEntryDelegate, and Ask refuses while an earlier request is still open. The digit, point, sign
 * and backspace handlers edit the text of ValueLabel directly, and decimalDigits tracks how many
 * places follow the point. Enter, Cancel and a close attempt all call the delegate, hide the form,
 * clear the titles, drop the callback and clear busy, so the same instance can serve the next Ask.
 */
namespace CalraDor {
using System.Windows.Forms;
using System.Drawing;
using NCTlib;

	/// <summary>
	/// Keeps at most one open request at a time: busy and OnNumEntry mark it, and ValueLabel is the
	/// only store of the typed number until Enter parses it.
	/// </summary>
	public class NumEntryForm : TouchForm
	{
		/// <summary>
		/// Container that owns the keypad buttons created in InitializeComponent; disposing it
		/// disposes them too.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Ask fills QuestionLabel with the prompt; ValueLabel holds the entry text that every key
		/// handler edits.
		/// </summary>
		private TouchLabel QuestionLabel;
		private TouchLabel ValueLabel;
		/// <summary>
		/// Each digit key's MouseUp handler appends its digit through addNumber, so all digits obey
		/// the same length and decimal limits.
		/// </summary>
		private Btn Bt7;
		private Btn Bt4;
		private Btn Bt1;
		private Btn Bt0;
		private Btn Bt2;
		private Btn Bt5;
		private Btn Bt8;
		private Btn Bt3;
		private Btn Bt6;
		private Btn Bt9;
		private Btn BtEnter;
		private Btn BtBack;
		private Btn BtCancel;
		/// <summary>
		/// Ask can turn these three keys on or off for each request, and SetMyFormStyle gives all
		/// three the ButtonEnDisBmp image.
		/// </summary>
		private CalraDor.BtnEnDis BtPm;
		private CalraDor.BtnEnDis BtDec;
		private CalraDor.BtnEnDis BtInc;
		/// <summary>
		/// Callback of the pending request; Ask sets it and each answer resets it to null, so a
		/// finished caller is not called again.
		/// </summary>
		private NumEntryDelegate OnNumEntry;

		protected override void Dispose(bool disposing)
		{
			// The button container is released only on managed disposal; the base call always
			// runs.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Lays the keys out as a four-column grid of 60 by 40 buttons at x 3, 65, 127 and 189 and
		/// y 67, 109, 151 and 193. That is a 62-pixel column step and a 42-pixel row step, giving
		/// the rows 7 8 9 Enter, 4 5 6 Cancel, 1 2 3 Back, and 0 . +/- Inc.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.QuestionLabel = new CalraDor.TouchLabel();
			this.ValueLabel = new CalraDor.TouchLabel();
			this.Bt7 = new CalraDor.Btn(this.components);
			this.Bt4 = new CalraDor.Btn(this.components);
			this.Bt1 = new CalraDor.Btn(this.components);
			this.Bt0 = new CalraDor.Btn(this.components);
			this.Bt2 = new CalraDor.Btn(this.components);
			this.Bt5 = new CalraDor.Btn(this.components);
			this.Bt8 = new CalraDor.Btn(this.components);
			this.Bt3 = new CalraDor.Btn(this.components);
			this.Bt6 = new CalraDor.Btn(this.components);
			this.Bt9 = new CalraDor.Btn(this.components);
			this.BtEnter = new CalraDor.Btn(this.components);
			this.BtBack = new CalraDor.Btn(this.components);
			this.BtCancel = new CalraDor.Btn(this.components);
			this.BtPm = new CalraDor.BtnEnDis(this.components);
			this.BtDec = new CalraDor.BtnEnDis(this.components);
			this.BtInc = new CalraDor.BtnEnDis(this.components);
			this.ClientPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// captionBar
			// 
			this.captionBar.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.captionBar.Size = new System.Drawing.Size(253, 30);
			this.captionBar.Text = "NumEntryForm";
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(this.BtEnter);
			this.ClientPanel.Controls.Add(this.QuestionLabel);
			this.ClientPanel.Controls.Add(this.BtBack);
			this.ClientPanel.Controls.Add(this.ValueLabel);
			this.ClientPanel.Controls.Add(this.BtCancel);
			this.ClientPanel.Controls.Add(this.Bt7);
			this.ClientPanel.Controls.Add(this.BtInc);
			this.ClientPanel.Controls.Add(this.Bt4);
			this.ClientPanel.Controls.Add(this.BtPm);
			this.ClientPanel.Controls.Add(this.Bt1);
			this.ClientPanel.Controls.Add(this.Bt3);
			this.ClientPanel.Controls.Add(this.Bt0);
			this.ClientPanel.Controls.Add(this.Bt6);
			this.ClientPanel.Controls.Add(this.Bt8);
			this.ClientPanel.Controls.Add(this.Bt9);
			this.ClientPanel.Controls.Add(this.Bt5);
			this.ClientPanel.Controls.Add(this.BtDec);
			this.ClientPanel.Controls.Add(this.Bt2);
			this.ClientPanel.Size = new System.Drawing.Size(253, 237);
			// 
			// QuestionLabel
			// 
			this.QuestionLabel.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.QuestionLabel.BorderStyle = CalraDor.TouchLabel.tBorderStyle.Lowered;
			this.QuestionLabel.InactiveBackColor = System.Drawing.SystemColors.ControlLight;
			this.QuestionLabel.InactiveBorderColor = System.Drawing.SystemColors.ControlLight;
			this.QuestionLabel.InactiveForeColor = System.Drawing.SystemColors.GrayText;
			this.QuestionLabel.Location = new System.Drawing.Point(3, 3);
			this.QuestionLabel.MultiLine = false;
			this.QuestionLabel.Name = "QuestionLabel";
			this.QuestionLabel.ScrollEnable = false;
			this.QuestionLabel.Size = new System.Drawing.Size(246, 30);
			this.QuestionLabel.TabIndex = 1;
			this.QuestionLabel.Text = "QuestionLabel";
			this.QuestionLabel.TextAlign = CalraDor.TouchLabel.tTextAlign.MiddleLeft;
			this.QuestionLabel.VisibleAllText = true;
			// 
			// ValueLabel
			// 
			this.ValueLabel.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.ValueLabel.BorderStyle = CalraDor.TouchLabel.tBorderStyle.Lowered;
			this.ValueLabel.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
			this.ValueLabel.InactiveBackColor = System.Drawing.SystemColors.ControlLight;
			this.ValueLabel.InactiveBorderColor = System.Drawing.SystemColors.ControlLight;
			this.ValueLabel.InactiveForeColor = System.Drawing.SystemColors.GrayText;
			this.ValueLabel.Location = new System.Drawing.Point(3, 35);
			this.ValueLabel.MultiLine = false;
			this.ValueLabel.Name = "ValueLabel";
			this.ValueLabel.ScrollEnable = false;
			this.ValueLabel.Size = new System.Drawing.Size(246, 30);
			this.ValueLabel.TabIndex = 2;
			this.ValueLabel.Text = "ValueLabel";
			this.ValueLabel.TextAlign = CalraDor.TouchLabel.tTextAlign.MiddleLeft;
			this.ValueLabel.VisibleAllText = true;
			// 
			// Bt7
			// 
			this.Bt7.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.Bt7.ButtonImage = null;
			this.Bt7.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.Bt7.InactiveBackColor = System.Drawing.SystemColors.ControlLight;
			this.Bt7.InactiveBorderColor = System.Drawing.SystemColors.ControlLight;
			this.Bt7.InactiveForeColor = System.Drawing.SystemColors.GrayText;
			this.Bt7.Location = new System.Drawing.Point(3, 67);
			this.Bt7.Name = "Bt7";
			this.Bt7.SelectedBackColor = System.Drawing.SystemColors.Highlight;
			this.Bt7.SelectedForeColor = System.Drawing.SystemColors.HighlightText;
			this.Bt7.Size = new System.Drawing.Size(60, 40);
			this.Bt7.StayDown = false;
			this.Bt7.TabIndex = 3;
			this.Bt7.Text = "7";
			this.Bt7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Bt7_MouseUp);
			// 
			// Bt4
			// 
			this.Bt4.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.Bt4.ButtonImage = null;
			this.Bt4.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.Bt4.InactiveBackColor = System.Drawing.SystemColors.ControlLight;
			this.Bt4.InactiveBorderColor = System.Drawing.SystemColors.ControlLight;
			this.Bt4.InactiveForeColor = System.Drawing.SystemColors.GrayText;
			this.Bt4.Location = new System.Drawing.Point(3, 109);
			this.Bt4.Name = "Bt4";
			this.Bt4.SelectedBackColor = System.Drawing.SystemColors.Highlight;
			this.Bt4.SelectedForeColor = System.Drawing.SystemColors.HighlightText;
			this.Bt4.Size = new System.Drawing.Size(60, 40);
			this.Bt4.StayDown = false;
			this.Bt4.TabIndex = 4;
			this.Bt4.Text = "4";
			this.Bt4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Bt4_MouseUp);
			// 
			// Bt1
			// 
			this.Bt1.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.Bt1.ButtonImage = null;
			this.Bt1.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.Bt1.InactiveBackColor = System.Drawing.SystemColors.ControlLight;
			this.Bt1.InactiveBorderColor = System.Drawing.SystemColors.ControlLight;
			this.Bt1.InactiveForeColor = System.Drawing.SystemColors.GrayText;
			this.Bt1.Location = new System.Drawing.Point(3, 151);
			this.Bt1.Name = "Bt1";
			this.Bt1.SelectedBackColor = System.Drawing.SystemColors.Highlight;
			this.Bt1.SelectedForeColor = System.Drawing.SystemColors.HighlightText;
			this.Bt1.Size = new System.Drawing.Size(60, 40);
			this.Bt1.StayDown = false;
			this.Bt1.TabIndex = 5;
			this.Bt1.Text = "1";
			this.Bt1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Bt1_MouseUp);
			// 
			// Bt0
			// 
			this.Bt0.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.Bt0.ButtonImage = null;
			this.Bt0.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.Bt0.InactiveBackColor = System.Drawing.SystemColors.ControlLight;
			this.Bt0.InactiveBorderColor = System.Drawing.SystemColors.ControlLight;
			this.Bt0.InactiveForeColor = System.Drawing.SystemColors.GrayText;
			this.Bt0.Location = new System.Drawing.Point(3, 193);
			this.Bt0.Name = "Bt0";
			this.Bt0.SelectedBackColor = System.Drawing.SystemColors.Highlight;
			this.Bt0.SelectedForeColor = System.Drawing.SystemColors.HighlightText;
			this.Bt0.Size = new System.Drawing.Size(60, 40);
			this.Bt0.StayDown = false;
			this.Bt0.TabIndex = 6;
			this.Bt0.Text = "0";
			this.Bt0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Bt0_MouseUp);
			// 
			// Bt2
			// 
			this.Bt2.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.Bt2.ButtonImage = null;
			this.Bt2.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.Bt2.InactiveBackColor = System.Drawing.SystemColors.ControlLight;
			this.Bt2.InactiveBorderColor = System.Drawing.SystemColors.ControlLight;
			this.Bt2.InactiveForeColor = System.Drawing.SystemColors.GrayText;
			this.Bt2.Location = new System.Drawing.Point(65, 151);
			this.Bt2.Name = "Bt2";
			this.Bt2.SelectedBackColor = System.Drawing.SystemColors.Highlight;
			this.Bt2.SelectedForeColor = System.Drawing.SystemColors.HighlightText;
			this.Bt2.Size = new System.Drawing.Size(60, 40);
			this.Bt2.StayDown = false;
			this.Bt2.TabIndex = 9;
			this.Bt2.Text = "2";
			this.Bt2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Bt2_MouseUp);
			// 
			// Bt5
			// 
			this.Bt5.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.Bt5.ButtonImage = null;
			this.Bt5.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.Bt5.InactiveBackColor = System.Drawing.SystemColors.ControlLight;
			this.Bt5.InactiveBorderColor = System.Drawing.SystemColors.ControlLight;
			this.Bt5.InactiveForeColor = System.Drawing.SystemColors.GrayText;
			this.Bt5.Location = new System.Drawing.Point(65, 109);
			this.Bt5.Name = "Bt5";
			this.Bt5.SelectedBackColor = System.Drawing.SystemColors.Highlight;
			this.Bt5.SelectedForeColor = System.Drawing.SystemColors.HighlightText;
			this.Bt5.Size = new System.Drawing.Size(60, 40);
			this.Bt5.StayDown = false;
			this.Bt5.TabIndex = 8;
			this.Bt5.Text = "5";
			this.Bt5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Bt5_MouseUp);
			// 
			// Bt8
			// 
			this.Bt8.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.Bt8.ButtonImage = null;
			this.Bt8.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.Bt8.InactiveBackColor = System.Drawing.SystemColors.ControlLight;
			this.Bt8.InactiveBorderColor = System.Drawing.SystemColors.ControlLight;
			this.Bt8.InactiveForeColor = System.Drawing.SystemColors.GrayText;
			this.Bt8.Location = new System.Drawing.Point(65, 67);
			this.Bt8.Name = "Bt8";
			this.Bt8.SelectedBackColor = System.Drawing.SystemColors.Highlight;
			this.Bt8.SelectedForeColor = System.Drawing.SystemColors.HighlightText;
			this.Bt8.Size = new System.Drawing.Size(60, 40);
			this.Bt8.StayDown = false;
			this.Bt8.TabIndex = 7;
			this.Bt8.Text = "8";
			this.Bt8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Bt8_MouseUp);
			// 
			// Bt3
			// 
			this.Bt3.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.Bt3.ButtonImage = null;
			this.Bt3.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.Bt3.InactiveBackColor = System.Drawing.SystemColors.ControlLight;
			this.Bt3.InactiveBorderColor = System.Drawing.SystemColors.ControlLight;
			this.Bt3.InactiveForeColor = System.Drawing.SystemColors.GrayText;
			this.Bt3.Location = new System.Drawing.Point(127, 151);
			this.Bt3.Name = "Bt3";
			this.Bt3.SelectedBackColor = System.Drawing.SystemColors.Highlight;
			this.Bt3.SelectedForeColor = System.Drawing.SystemColors.HighlightText;
			this.Bt3.Size = new System.Drawing.Size(60, 40);
			this.Bt3.StayDown = false;
			this.Bt3.TabIndex = 13;
			this.Bt3.Text = "3";
			this.Bt3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Bt3_MouseUp);
			// 
			// Bt6
			// 
			this.Bt6.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.Bt6.ButtonImage = null;
			this.Bt6.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.Bt6.InactiveBackColor = System.Drawing.SystemColors.ControlLight;
			this.Bt6.InactiveBorderColor = System.Drawing.SystemColors.ControlLight;
			this.Bt6.InactiveForeColor = System.Drawing.SystemColors.GrayText;
			this.Bt6.Location = new System.Drawing.Point(127, 109);
			this.Bt6.Name = "Bt6";
			this.Bt6.SelectedBackColor = System.Drawing.SystemColors.Highlight;
			this.Bt6.SelectedForeColor = System.Drawing.SystemColors.HighlightText;
			this.Bt6.Size = new System.Drawing.Size(60, 40);
			this.Bt6.StayDown = false;
			this.Bt6.TabIndex = 12;
			this.Bt6.Text = "6";
			this.Bt6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Bt6_MouseUp);
			// 
			// Bt9
			// 
			this.Bt9.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.Bt9.ButtonImage = null;
			this.Bt9.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.Bt9.InactiveBackColor = System.Drawing.SystemColors.ControlLight;
			this.Bt9.InactiveBorderColor = System.Drawing.SystemColors.ControlLight;
			this.Bt9.InactiveForeColor = System.Drawing.SystemColors.GrayText;
			this.Bt9.Location = new System.Drawing.Point(127, 67);
			this.Bt9.Name = "Bt9";
			this.Bt9.SelectedBackColor = System.Drawing.SystemColors.Highlight;
			this.Bt9.SelectedForeColor = System.Drawing.SystemColors.HighlightText;
			this.Bt9.Size = new System.Drawing.Size(60, 40);
			this.Bt9.StayDown = false;
			this.Bt9.TabIndex = 11;
			this.Bt9.Text = "9";
			this.Bt9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Bt9_MouseUp);
			// 
			// BtEnter
			// 
			this.BtEnter.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.BtEnter.ButtonImage = null;
			this.BtEnter.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.BtEnter.InactiveBackColor = System.Drawing.SystemColors.ControlLight;
			this.BtEnter.InactiveBorderColor = System.Drawing.SystemColors.ControlLight;
			this.BtEnter.InactiveForeColor = System.Drawing.SystemColors.GrayText;
			this.BtEnter.Location = new System.Drawing.Point(189, 67);
			this.BtEnter.Name = "BtEnter";
			this.BtEnter.SelectedBackColor = System.Drawing.SystemColors.Highlight;
			this.BtEnter.SelectedForeColor = System.Drawing.SystemColors.HighlightText;
			this.BtEnter.Size = new System.Drawing.Size(60, 40);
			this.BtEnter.StayDown = false;
			this.BtEnter.TabIndex = 18;
			this.BtEnter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtEnter_MouseUp);
			// 
			// BtBack
			// 
			this.BtBack.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.BtBack.ButtonImage = null;
			this.BtBack.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.BtBack.InactiveBackColor = System.Drawing.SystemColors.ControlLight;
			this.BtBack.InactiveBorderColor = System.Drawing.SystemColors.ControlLight;
			this.BtBack.InactiveForeColor = System.Drawing.SystemColors.GrayText;
			this.BtBack.Location = new System.Drawing.Point(189, 151);
			this.BtBack.Name = "BtBack";
			this.BtBack.SelectedBackColor = System.Drawing.SystemColors.Highlight;
			this.BtBack.SelectedForeColor = System.Drawing.SystemColors.HighlightText;
			this.BtBack.Size = new System.Drawing.Size(60, 40);
			this.BtBack.StayDown = false;
			this.BtBack.TabIndex = 17;
			this.BtBack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtBack_MouseUp);
			// 
			// BtCancel
			// 
			this.BtCancel.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.BtCancel.ButtonImage = null;
			this.BtCancel.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.BtCancel.InactiveBackColor = System.Drawing.SystemColors.ControlLight;
			this.BtCancel.InactiveBorderColor = System.Drawing.SystemColors.ControlLight;
			this.BtCancel.InactiveForeColor = System.Drawing.SystemColors.GrayText;
			this.BtCancel.Location = new System.Drawing.Point(189, 109);
			this.BtCancel.Name = "BtCancel";
			this.BtCancel.SelectedBackColor = System.Drawing.SystemColors.Highlight;
			this.BtCancel.SelectedForeColor = System.Drawing.SystemColors.HighlightText;
			this.BtCancel.Size = new System.Drawing.Size(60, 40);
			this.BtCancel.StayDown = false;
			this.BtCancel.TabIndex = 16;
			this.BtCancel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtCancel_MouseUp);
			// 
			// BtPm
			// 
			this.BtPm.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.BtPm.ButtonImage = null;
			this.BtPm.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.BtPm.InactiveBackColor = System.Drawing.SystemColors.ControlLight;
			this.BtPm.InactiveBorderColor = System.Drawing.SystemColors.ControlLight;
			this.BtPm.InactiveForeColor = System.Drawing.SystemColors.GrayText;
			this.BtPm.Location = new System.Drawing.Point(127, 193);
			this.BtPm.Name = "BtPm";
			this.BtPm.SelectedBackColor = System.Drawing.SystemColors.Highlight;
			this.BtPm.SelectedForeColor = System.Drawing.SystemColors.HighlightText;
			this.BtPm.Size = new System.Drawing.Size(60, 40);
			this.BtPm.StayDown = false;
			this.BtPm.TabIndex = 14;
			this.BtPm.Text = "+/-";
			this.BtPm.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtPm_MouseUp);
			// 
			// BtDec
			// 
			this.BtDec.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.BtDec.ButtonImage = null;
			this.BtDec.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.BtDec.InactiveBackColor = System.Drawing.SystemColors.ControlLight;
			this.BtDec.InactiveBorderColor = System.Drawing.SystemColors.ControlLight;
			this.BtDec.InactiveForeColor = System.Drawing.SystemColors.GrayText;
			this.BtDec.Location = new System.Drawing.Point(65, 193);
			this.BtDec.Name = "BtDec";
			this.BtDec.SelectedBackColor = System.Drawing.SystemColors.Highlight;
			this.BtDec.SelectedForeColor = System.Drawing.SystemColors.HighlightText;
			this.BtDec.Size = new System.Drawing.Size(60, 40);
			this.BtDec.StayDown = false;
			this.BtDec.TabIndex = 10;
			this.BtDec.Text = ".";
			this.BtDec.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtDec_MouseUp);
			// 
			// BtInc
			// 
			this.BtInc.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.BtInc.ButtonImage = null;
			this.BtInc.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
			this.BtInc.InactiveBackColor = System.Drawing.SystemColors.ControlLight;
			this.BtInc.InactiveBorderColor = System.Drawing.SystemColors.ControlLight;
			this.BtInc.InactiveForeColor = System.Drawing.SystemColors.GrayText;
			this.BtInc.Location = new System.Drawing.Point(189, 193);
			this.BtInc.Name = "BtInc";
			this.BtInc.SelectedBackColor = System.Drawing.SystemColors.Highlight;
			this.BtInc.SelectedForeColor = System.Drawing.SystemColors.HighlightText;
			this.BtInc.Size = new System.Drawing.Size(60, 40);
			this.BtInc.StayDown = false;
			this.BtInc.TabIndex = 15;
			this.BtInc.Text = "Inc";
			this.BtInc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtInc_MouseUp);
			// 
			// NumEntryForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(257, 271);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "NumEntryForm";
			this.Text = "NumEntryForm";
			this.TopMost = true;
			this.ClientPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// Only Ask reads this flag, to set BtInc.Enabled.
		/// </summary>
		private bool fIncEng = true;
		/// <summary>
		/// Ask sets this from NegEng, and BtPm_MouseUp checks it as well as the key's Enabled state
		/// before changing the sign.
		/// </summary>
		private bool fNegEng = true;
		/// <summary>
		/// Cap on the characters in ValueLabel, counting the sign and the point.
		/// </summary>
		private int fMaxLength = 30;
		/// <summary>
		/// Allowed digits after the point; Ask overwrites it and clamps negative values to 0.
		/// </summary>
		private int fPrecision = 3;
		/// <summary>
		/// 0 means no point has been typed; after the point it is 1 plus the digits that follow it,
		/// so with precision 3 the entry "2.125" gives 4.
		/// </summary>
		int decimalDigits = 0;
		/// <summary>
		/// True from a successful Ask until Enter, Cancel or a close attempt ends the request.
		/// </summary>
		bool busy = false;
		
		/// <summary>
		/// Returns false and changes nothing if a request is already open; otherwise it resets the
		/// entry, enables or disables the sign and point buttons, and shows the form, returning
		/// true.
		/// </summary>
		public bool Ask(System.Drawing.Point Location, string DataName, string Question, bool NegEng, bool IncEng, int Precision,
			NumEntryDelegate Result)
		{
			if(busy)
				return false;

			// Must be reset along with the empty text, or a point from the previous entry would
			// still limit the digits.
			decimalDigits = 0;
			// The form is moved before ShowWindow, so it appears at the requested point.
			this.Location = new Point(Location.X, Location.Y);
			ValueLabel.Text = "";
			// Layout stays suspended while the titles and key states change, and it is resumed
			// only after ShowWindow at the end of Ask.
			SuspendLayout();
			this.Text = DataName;
			QuestionLabel.Text = Question;
			fNegEng = NegEng;
			if(fNegEng)
				BtPm.Enabled = true;
			else
				BtPm.Enabled = false;
			fIncEng = IncEng;
			if(fIncEng)
				BtInc.Enabled = true;
			else
				BtInc.Enabled = false;
			fPrecision = Precision;
			// A negative precision is treated as whole numbers only, which also disables the point
			// button.
			if(fPrecision < 0)
				fPrecision = 0;
			// With Precision 0 the point key is disabled and BtDec_MouseUp also refuses, so only
			// whole numbers can be typed. With Precision 2 an entry such as 12.34 is possible.
			if(fPrecision > 0)
				BtDec.Enabled = true;
			else
				BtDec.Enabled = false;
			// Result may be null; Enter, Cancel and OnClosing each test for null before calling
			// it, so the request still closes normally.
			OnNumEntry = Result;			
			// Set before showing, so a second Ask that arrives while the keypad is visible is
			// rejected.
			busy = true;
			ShowWindow();
			this.ResumeLayout(true);
			return true;
		}
		public NumEntryForm(): base()
		{
			// The designer sets each label's text to its own name, so both are emptied before the
			// theme colors are applied.
			InitializeComponent();
			SuspendLayout();
			// Only the text is set here; whether the menu button shows is switched by the 9 and 6
			// keys.
			captionBar.MenuBtnText = "Menu";
			ValueLabel.Text = "";
			QuestionLabel.Text = "";
			SetMyFormStyle();
			ResumeLayout(false);
		}
		/// <summary>
		/// Reapplies the base theme, then this form's own label and button colors and images.
		/// </summary>
		public override void SetFormStyle()
		{
			// SetMyFormStyle runs last, so its colors and images win over any base-theme change to
			// the same controls.
			base.SetFormStyle();
			SetMyFormStyle();
		}
		/// <summary>
		/// Takes every color and bitmap from Display, so a theme change only needs SetFormStyle to
		/// be called again.
		/// </summary>
		private void SetMyFormStyle()
		{
			SuspendLayout();
			// ValueLabel takes the edit colors while QuestionLabel takes the active colors, so the
			// entry looks different from the prompt.
			ValueLabel.SetColors(Display.ColorEditText, Display.ColorEditBack, Display.ColorActiveBorder,
				Display.ColorInactiveText, Display.ColorInactiveBack, Display.ColorInactiveBorder);
			QuestionLabel.SetColors(Display.ColorActiveText, Display.ColorActiveBack, Display.ColorActiveBorder,
				Display.ColorInactiveText, Display.ColorInactiveBack, Display.ColorInactiveBorder);
			// Every key gets the same eight colors in the same order: selected text and back,
			// active text, back and border, then inactive text, back and border.
			Bt9.SetColors(Display.ColorSelectedText,Display.ColorSelectedBack,Display.ColorActiveText,Display.ColorActiveBack,
				Display.ColorActiveBorder,Display.ColorInactiveText,Display.ColorInactiveBack,Display.ColorInactiveBorder);
			Bt8.SetColors(Display.ColorSelectedText,Display.ColorSelectedBack,Display.ColorActiveText,Display.ColorActiveBack,
				Display.ColorActiveBorder,Display.ColorInactiveText,Display.ColorInactiveBack,Display.ColorInactiveBorder);
			Bt7.SetColors(Display.ColorSelectedText,Display.ColorSelectedBack,Display.ColorActiveText,Display.ColorActiveBack,
				Display.ColorActiveBorder,Display.ColorInactiveText,Display.ColorInactiveBack,Display.ColorInactiveBorder);
			Bt6.SetColors(Display.ColorSelectedText,Display.ColorSelectedBack,Display.ColorActiveText,Display.ColorActiveBack,
				Display.ColorActiveBorder,Display.ColorInactiveText,Display.ColorInactiveBack,Display.ColorInactiveBorder);
			Bt5.SetColors(Display.ColorSelectedText,Display.ColorSelectedBack,Display.ColorActiveText,Display.ColorActiveBack,
				Display.ColorActiveBorder,Display.ColorInactiveText,Display.ColorInactiveBack,Display.ColorInactiveBorder);
			Bt4.SetColors(Display.ColorSelectedText,Display.ColorSelectedBack,Display.ColorActiveText,Display.ColorActiveBack,
				Display.ColorActiveBorder,Display.ColorInactiveText,Display.ColorInactiveBack,Display.ColorInactiveBorder);
			Bt3.SetColors(Display.ColorSelectedText,Display.ColorSelectedBack,Display.ColorActiveText,Display.ColorActiveBack,
				Display.ColorActiveBorder,Display.ColorInactiveText,Display.ColorInactiveBack,Display.ColorInactiveBorder);
			Bt2.SetColors(Display.ColorSelectedText,Display.ColorSelectedBack,Display.ColorActiveText,Display.ColorActiveBack,
				Display.ColorActiveBorder,Display.ColorInactiveText,Display.ColorInactiveBack,Display.ColorInactiveBorder);
			Bt1.SetColors(Display.ColorSelectedText,Display.ColorSelectedBack,Display.ColorActiveText,Display.ColorActiveBack,
				Display.ColorActiveBorder,Display.ColorInactiveText,Display.ColorInactiveBack,Display.ColorInactiveBorder);
			Bt0.SetColors(Display.ColorSelectedText,Display.ColorSelectedBack,Display.ColorActiveText,Display.ColorActiveBack,
				Display.ColorActiveBorder,Display.ColorInactiveText,Display.ColorInactiveBack,Display.ColorInactiveBorder);
			BtPm.SetColors(Display.ColorSelectedText,Display.ColorSelectedBack,Display.ColorActiveText,Display.ColorActiveBack,
				Display.ColorActiveBorder,Display.ColorInactiveText,Display.ColorInactiveBack,Display.ColorInactiveBorder);
			BtDec.SetColors(Display.ColorSelectedText,Display.ColorSelectedBack,Display.ColorActiveText,Display.ColorActiveBack,
				Display.ColorActiveBorder,Display.ColorInactiveText,Display.ColorInactiveBack,Display.ColorInactiveBorder);
			BtInc.SetColors(Display.ColorSelectedText,Display.ColorSelectedBack,Display.ColorActiveText,Display.ColorActiveBack,
				Display.ColorActiveBorder,Display.ColorInactiveText,Display.ColorInactiveBack,Display.ColorInactiveBorder);
			BtBack.SetColors(Display.ColorSelectedText,Display.ColorSelectedBack,Display.ColorActiveText,Display.ColorActiveBack,
				Display.ColorActiveBorder,Display.ColorInactiveText,Display.ColorInactiveBack,Display.ColorInactiveBorder);
			BtEnter.SetColors(Display.ColorSelectedText,Display.ColorSelectedBack,Display.ColorActiveText,Display.ColorActiveBack,
				Display.ColorActiveBorder,Display.ColorInactiveText,Display.ColorInactiveBack,Display.ColorInactiveBorder);
			BtCancel.SetColors(Display.ColorSelectedText,Display.ColorSelectedBack,Display.ColorActiveText,Display.ColorActiveBack,
				Display.ColorActiveBorder,Display.ColorInactiveText,Display.ColorInactiveBack,Display.ColorInactiveBorder);
			// The ten digit keys share one bitmap, while Back, Enter and Cancel each get their
			// own.
			Bt9.ButtonImage = Display.ButtonEnBmp;
			Bt8.ButtonImage = Display.ButtonEnBmp;
			Bt7.ButtonImage = Display.ButtonEnBmp;
			Bt6.ButtonImage = Display.ButtonEnBmp;
			Bt5.ButtonImage = Display.ButtonEnBmp;
			Bt4.ButtonImage = Display.ButtonEnBmp;
			Bt3.ButtonImage = Display.ButtonEnBmp;
			Bt2.ButtonImage = Display.ButtonEnBmp;
			Bt1.ButtonImage = Display.ButtonEnBmp;
			Bt0.ButtonImage = Display.ButtonEnBmp;
			BtBack.ButtonImage = Display.ButtonBackBmp;
			BtEnter.ButtonImage = Display.ButtonEnterBmp;
			BtCancel.ButtonImage = Display.ButtonEscBmp;
			BtPm.ButtonImage = Display.ButtonEnDisBmp;
			BtDec.ButtonImage = Display.ButtonEnDisBmp;
			BtInc.ButtonImage = Display.ButtonEnDisBmp;
			// The parameterless ResumeLayout performs the pending layout, unlike the constructor's
			// ResumeLayout(false).
			ResumeLayout();
		}
		private void addNumber(string num)
		{
			// Digits are dropped silently once the text reaches fMaxLength or the decimal limit.
			// With precision 2: after "1." decimalDigits is 1, "5" makes it 2 and "7" makes it 3,
			// so a further digit fails the check and the entry stays "1.57".
			if(ValueLabel.Text.Length < fMaxLength)
				if(decimalDigits <= fPrecision)
				{
					// There is no cursor, so every digit is appended at the end of the text. A
					// typed sign is always at the front, because BtPm adds or removes it there.
					ValueLabel.Text = ValueLabel.Text + num;
					// Before a point is typed, decimalDigits stays 0, so whole-number digits are
					// limited only by fMaxLength. With the default 30, an entry "-12" still has
					// room for 27 more characters.
					if(decimalDigits > 0)
                        decimalDigits++;
				}
		}
		/// <summary>
		/// Besides adding 9, shows the caption bar's menu button; the 6 key hides it again.
		/// </summary>
		private void Bt9_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			addNumber("9");
			captionBar.MenuBtnVisible = true;
		}

		/// <summary>
		/// Besides adding 8, shows the caption bar's move button; the 5 key hides it again.
		/// </summary>
		private void Bt8_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			addNumber("8");
			captionBar.MoveBtnVisible = true;
		}

		/// <summary>
		/// A plain digit key with no effect on the caption bar.
		/// </summary>
		private void Bt7_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			addNumber("7");
		}

		private void Bt6_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			addNumber("6");
			captionBar.MenuBtnVisible = false;
		}

		private void Bt5_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			addNumber("5");
			captionBar.MoveBtnVisible = false;
		}

		private void Bt4_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			addNumber("4");
		}

		private void Bt3_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			addNumber("3");
		}

		private void Bt2_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			addNumber("2");
		}

		private void Bt1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			addNumber("1");
		}

		private void Bt0_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			addNumber("0");
		}
		
		private void BtDec_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Accepts only one point, and only when decimals are allowed.
			if(decimalDigits == 0 && fPrecision > 0)
			{
				if(ValueLabel.Text.Length < fMaxLength)
					ValueLabel.Text = ValueLabel.Text + ".";
				decimalDigits++;
			}
		}

		private void BtPm_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Toggles a leading minus: an empty entry becomes "-", an existing minus is removed,
			// and otherwise one is prepended. Does nothing when Ask did not allow negatives.
			if(fNegEng)
				if(ValueLabel.Text.Length == 0)
					ValueLabel.Text = "-";
				else
					if(ValueLabel.Text.Substring(0,1) == "-")
					ValueLabel.Text = ValueLabel.Text.Substring(1,ValueLabel.Text.Length-1);
				else
					ValueLabel.Text = "-" + ValueLabel.Text;
		}

		private void BtEnter_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// An empty entry or a lone "-" yields 0, and text that does not parse, such as ".",
			// also yields 0, because TryParse sets its output to 0 on failure.
			double num = 0;
			// InvariantCulture makes "." the decimal separator whatever the system culture, which
			// matches the point the keypad appends, and NumberStyles.Float accepts the leading
			// minus. For example, "-2.5" parses to -2.5, and "12." parses to 12.
			if(ValueLabel.Text.Length > 0 && ValueLabel.Text != "-")
				double.TryParse(ValueLabel.Text, System.Globalization.NumberStyles.Float,
					System.Globalization.CultureInfo.InvariantCulture, out num);
			// The callback runs before the form hides and resets, so busy is still set during the
			// call and an Ask made from inside it returns false.
			if(OnNumEntry != null)
				OnNumEntry(true,num, false);
			// The window is hidden, the titles cleared and busy released only after the callback
			// returns. ValueLabel keeps its text until the next Ask empties it.
			this.HideWindow();
			this.Text = "";
			QuestionLabel.Text = "";
			// Dropping the callback means a second answer for this request could not reach the
			// finished caller.
			OnNumEntry = null;
			busy = false;
		}

		/// <summary>
		/// Removing a digit after the point, or the point itself, lowers decimalDigits: "1.5" with
		/// 2 becomes "1." with 1, then "1" with 0.
		/// </summary>
		private void BtBack_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(ValueLabel.Text.Length > 0)
			{
                // Removes the last character whatever it is, so on "-" it also removes the sign
                // and leaves an empty entry.
                ValueLabel.Text = ValueLabel.Text.Remove(ValueLabel.Text.Length-1,1);
                if(decimalDigits > 0)
					decimalDigits--;
			}
		}

		/// <summary>
		/// Reports a cancelled request with value 0, then resets state the same way Enter does.
		/// </summary>
		private void BtCancel_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The first argument is false here and true only from Enter, so a callback can tell a
			// cancel from an accepted 0.
			if(OnNumEntry != null)
				OnNumEntry(false,0, false);
			this.HideWindow();
			this.Text = "";
			QuestionLabel.Text = "";
			OnNumEntry = null;
			busy = false;
		}

		private void BtInc_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		
		}

		/// <summary>
		/// Turns a close into a cancel: the caller is told, the form is hidden, and e.Cancel keeps
		/// the instance alive for the next Ask.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Runs the same steps as BtCancel_MouseUp, so closing the form ends a pending request
			// exactly like Cancel. If no request is open, only the hide and reset happen.
			if(OnNumEntry != null)
				OnNumEntry(false,0, false);
			this.HideWindow();
			this.Text = "";
			QuestionLabel.Text = "";
			OnNumEntry = null;
			busy = false;
			e.Cancel = true;
			// The base handler is called after e.Cancel is set to true, so it receives the close
			// already cancelled.
			base.OnClosing(e);
		}
	}
}
