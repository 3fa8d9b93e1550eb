/*
 * Shows the current extension code and enables OK only once an 18-character code, typed into three
 * 6-character boxes, passes ExtGen. The constructor reads the current code with ExtGen and puts it
 * into the label with hyphens. Each box's TextChanged handler upper-cases its text, moves focus
 * forward when the box is full and re-runs Check to set whether OK is enabled. Clicking OK checks
 * again with a different third flag and closes with DialogResult.OK only on success, so an enabled
 * button alone does not close the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NCTlib;
using NCTlib.Properties;
using AlnoTo.Direct;

namespace CalraDor
{
	public class SecurityExtForm : TouchForm
	{
		/// <summary>
		/// Set on the first paint so the initial focus move happens once and later repaints leave
		/// focus where the user put it.
		/// </summary>
		private bool bPaint;
		private System.ComponentModel.IContainer components;


		private NCTlib.VELRETORLabel velretorLabel1;
		private NCTlib.NumericTextBox numericTextBox3;
		private NCTlib.NumericTextBox numericTextBox2;
		private NCTlib.NumericTextBox numericTextBox1;
		private NCTlib.VELRETORButton btn_OK;

		public SecurityExtForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			this.captionBar.Text = ResourceMain.Security_lAddTime;
			this.CloseReally = true;

			//タイトルバーの表示非表示
			this.captionBar.Visible = true;
			this.captionBar.MoveBtnVisible = false;		//移動ボタン非表示

			//マルチチャンネル表示禁止
			this.SetMultiChannel = false;
			base.MultiChannel = false;

			//自動描画禁止
			this.AutoDrawCaption = false;

			this.numericTextBox1.AllEnabled = true;
			this.numericTextBox2.AllEnabled = true;
			this.numericTextBox3.AllEnabled = true;

			//属性値指定
			this.velretorLabel1.BackColor = this.ClientPanel.BackColor;
			this.numericTextBox1.MaxLength = 6;
			this.numericTextBox2.MaxLength = 6;
			this.numericTextBox3.MaxLength = 6;

			//現在値取得
			string buf = "000000000000000000";
			// On success buf holds 18 characters. Hyphens go in after the 6th and 12th, and the
			// (i-1) term skips the hyphen inserted before, so "AAAAAABBBBBBCCCCCC" becomes
			// "AAAAAA-BBBBBB-CCCCCC". On failure the label keeps its designer text.
			if( AlnoTo.Direct.Common.State.ExtGen( ref buf, false, false) == 0 )
			{
				//ハイフン付きで表示
				for(int i=1;i<3;i++)buf = buf.Insert(i*6+(i-1),"-");
				this.velretorLabel1.Text = buf;
			}

			//OKボタンを無効化
			this.btn_OK.Enabled = false;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if( !this.bPaint )
			{
				this.bPaint = true;

				// Focus is set here rather than in the constructor because the box must be shown
				// before it can take focus.
				numericTextBox1.Focus();
			}

			base.OnPaint (e);
		}

		private void numericTextBox1_TextChanged(object sender, System.EventArgs e)
		{
			numericTextBox1.Text = numericTextBox1.Text.ToUpper();
			// Assigning Text puts the caret at the start, so it is moved back to the end to let
			// typing continue.
			numericTextBox1.Select(numericTextBox1.Text.Length,0);
			numericTextBox1.ScrollToCaret();
			// A full first box hands focus to the next one. Any shorter length disables OK at
			// once, since Check would fail anyway.
			if( numericTextBox1.Text.Length == numericTextBox1.MaxLength )
			{
				numericTextBox2.Focus();
				btn_OK.Enabled = Check();
			}
			else
				btn_OK.Enabled = false;
			
		}

		private void numericTextBox2_TextChanged(object sender, System.EventArgs e)
		{
			numericTextBox2.Text = numericTextBox2.Text.ToUpper();
			numericTextBox2.Select(numericTextBox2.Text.Length,0);
			if( numericTextBox2.Text.Length == numericTextBox2.MaxLength )
			{
				numericTextBox3.Focus();
				btn_OK.Enabled = Check();
			}
			else
				btn_OK.Enabled = false;
		}

		private void numericTextBox3_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				numericTextBox3.Text = numericTextBox3.Text.ToUpper();
				numericTextBox3.Select(numericTextBox3.Text.Length,0);
				// Unlike the first two boxes, this one re-runs Check on every change, because
				// Check tests all three lengths itself.
				btn_OK.Enabled = Check();
			}
			catch{}
		}


		private bool Check()
		{
			try
			{
				if( numericTextBox1.Text.Length==6 && numericTextBox2.Text.Length==6 && numericTextBox3.Text.Length==6 )
				{
					//パスワード解析
					string input_pass = numericTextBox1.Text+numericTextBox2.Text+numericTextBox3.Text;
					// Any exception from reading the boxes or from ExtGen also counts as
					// rejection, through the catch below.
					if( AlnoTo.Direct.Common.State.ExtGen( ref input_pass, true, true ) == 0 )
						//認証完了
						return true;
					else 
						//ユーザー認証失敗
						return false;
				}
				else
					//桁数異常
					return false;
			}
			catch
			{
				return false;
			}
		}


		private void velretorButton1_Click(object sender, System.EventArgs e)
		{
			if( numericTextBox1.Text.Length==6 && numericTextBox2.Text.Length==6 && numericTextBox3.Text.Length==6 )
			{
				//パスワード解析
				string input_pass = numericTextBox1.Text+numericTextBox2.Text+numericTextBox3.Text;
				// Passes false as the third argument, unlike Check. A failure disables OK again
				// until some box's text changes.
				if( AlnoTo.Direct.Common.State.ExtGen( ref input_pass, true, false ) == 0 )
				{
					//認証完了
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
				else
				{
					//ユーザー認証失敗
					this.btn_OK.Enabled = false;
				}
			}
			else
			{
				//桁数異常
				this.btn_OK.Enabled = false;
			}

		}
		#region Windows フォーム デザイナで生成されたコード 

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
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

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.velretorLabel1 = new NCTlib.VELRETORLabel();
			this.numericTextBox1 = new NCTlib.NumericTextBox();
			this.numericTextBox2 = new NCTlib.NumericTextBox();
			this.numericTextBox3 = new NCTlib.NumericTextBox();
			this.btn_OK = new NCTlib.VELRETORButton();
			this.ClientPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// captionBar
			// 
			this.captionBar.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.captionBar.Size = new System.Drawing.Size(215, 22);
			this.captionBar.Text = "SecurityExtForm";
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(this.btn_OK);
			this.ClientPanel.Controls.Add(this.numericTextBox3);
			this.ClientPanel.Controls.Add(this.numericTextBox2);
			this.ClientPanel.Controls.Add(this.numericTextBox1);
			this.ClientPanel.Controls.Add(this.velretorLabel1);
			this.ClientPanel.Size = new System.Drawing.Size(215, 107);
			// 
			// velretorLabel1
			// 
			this.velretorLabel1.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
			this.velretorLabel1.BorderStyle = NCTlib.VELRETORLabel.tBorderStyle.zero;
			this.velretorLabel1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.velretorLabel1.Location = new System.Drawing.Point(3, 6);
			this.velretorLabel1.MultiLine = false;
			this.velretorLabel1.Name = "velretorLabel1";
			this.velretorLabel1.ScrollEnable = false;
			this.velretorLabel1.Size = new System.Drawing.Size(209, 23);
			this.velretorLabel1.TabIndex = 0;
			this.velretorLabel1.Text = "velretorLabel1";
			this.velretorLabel1.TextAlign = NCTlib.VELRETORLabel.tTextAlign.MiddleCenter;
			this.velretorLabel1.VisibleAllText = true;
			//
			// numericTextBox1
			//
			this.numericTextBox1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.numericTextBox1.Location = new System.Drawing.Point(5, 44);
			this.numericTextBox1.Name = "numericTextBox1";
			this.numericTextBox1.Size = new System.Drawing.Size(65, 20);
			this.numericTextBox1.TabIndex = 1;
			this.numericTextBox1.TextChanged += new System.EventHandler(this.numericTextBox1_TextChanged);
			//
			// numericTextBox2
			//
			this.numericTextBox2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.numericTextBox2.Location = new System.Drawing.Point(76, 44);
			this.numericTextBox2.Name = "numericTextBox2";
			this.numericTextBox2.Size = new System.Drawing.Size(65, 20);
			this.numericTextBox2.TabIndex = 3;
			this.numericTextBox2.TextChanged += new System.EventHandler(this.numericTextBox2_TextChanged);
			//
			// numericTextBox3
			//
			this.numericTextBox3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.numericTextBox3.Location = new System.Drawing.Point(147, 44);
			this.numericTextBox3.Name = "numericTextBox3";
			this.numericTextBox3.Size = new System.Drawing.Size(65, 20);
			this.numericTextBox3.TabIndex = 4;
			this.numericTextBox3.TextChanged += new System.EventHandler(this.numericTextBox3_TextChanged);
			// 
			// btn_OK
			// 
			this.btn_OK.BorderColor = System.Drawing.SystemColors.GrayText;
			this.btn_OK.BorderRounded = true;
			this.btn_OK.BorderStyle = NCTlib.VELRETORButton.tBorderStyle.standard;
			this.btn_OK.ButtonState = NCTlib.VELRETORButton.tButtonState.stayDown;
			this.btn_OK.CaptureFocus = true;
			this.btn_OK.EnableBeepByDown = false;
			this.btn_OK.EnableStay = false;
			this.btn_OK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btn_OK.GlyphImage = null;
			this.btn_OK.ImageChangeClick = true;
			this.btn_OK.ImageChecked = false;
			this.btn_OK.ImageFromTwoBitmap = false;
			this.btn_OK.ImageNextText = false;
			this.btn_OK.ImageZoomFit = false;
			this.btn_OK.Inactiv = false;
			this.btn_OK.InactivVisible = false;
			this.btn_OK.Location = new System.Drawing.Point(64, 70);
			this.btn_OK.Multiline = false;
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.SelectedColor = System.Drawing.SystemColors.Highlight;
			this.btn_OK.Size = new System.Drawing.Size(87, 28);
			this.btn_OK.TabIndex = 5;
			this.btn_OK.Text = "OK";
			this.btn_OK.VisibleFocus = true;
			this.btn_OK.Click += new System.EventHandler(this.velretorButton1_Click);
			// 
			// SecurityExtForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96, 96);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(219, 133);
			this.ClientSizeMain = new System.Drawing.Size(215, 107);
			this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "SecurityExtForm";
			this.Text = "Extend";
			this.ClientPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
