/*
 * Configures a four-channel scope capture and displays it through oscilloscopeCtrl1. Each channel
 * tab picks a signal source and a vertical scale and offset, the trigger tab sets direction, level
 * and channel, and the horizontal tab sets the time base and the X and global Y offsets. Source
 * and trigger settings go to Direct.Service.Oscilloscope, while scale, offset and marker settings
 * go to oscilloscopeCtrl1. hScrollBar1 holds the horizontal position, and the control's scroll
 * events and hScrollBar1_ValueChanged keep the two in step. Start arms a capture and timer1 polls
 * the service until it reports ready. Settings are saved and loaded as one text line per tab-page
 * control, in control order, and the last settings path is kept in the registry.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using CalraDor;
using AlnoTo;
using AlnoTo.Common;
using System.Runtime.InteropServices;
using System.IO;
using NCTlib;
using Direct = AlnoTo.Direct;
using Language = AlnoTo.Language;

namespace ServiceApps
{
	/// <summary>
	/// Each edit box pushes its value when its Validated event fires. Opening a file or choosing
	/// New sets box text in bulk and then calls the same handlers directly, because setting text
	/// from code raises no Validated event.
	/// </summary>
	public class NewOscilloscopeForm : CalraDor.TouchForm
    {
        #region Változók
        /// <summary>
        /// Vertical marker time formatted with four decimals and a '.' separator. It is filled by
        /// the marker and scroll handlers and appended to labelY1sec when OffsetXLab is applied. It
        /// stays empty until one of those handlers runs.
        /// </summary>
        string markerval = "";
        private System.Windows.Forms.HScrollBar hScrollBar1;
        
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Last scroll value forwarded to oscilloscopeCtrl1. hScrollBar1_ValueChanged only acts
        /// when the bar's value differs from this, so the update chain runs once per real change.
        /// It starts at 0, so an initial change to 0 is not forwarded.
        /// </summary>
        int oldHScrollValue;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl DataPages;
        private System.Windows.Forms.TabPage Channel1Page;
        private System.Windows.Forms.TabPage Channel2Page;
        private System.Windows.Forms.TabPage Channel3Page;
        private System.Windows.Forms.TabPage Channel4Page;
        private System.Windows.Forms.TabPage TrigPage;
        private System.Windows.Forms.TabPage HorizontalPage;
        private NewPickAndTranslateBox Ch1SourcePick;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label9;
        private NCTlib.PlusMinusText OffsetY1Box;
        private NCTlib.PlusMinusText UnitPerDivY1Box;
        private NCTlib.PlusMinusText OffsetY2Box;
        private NCTlib.PlusMinusText UnitPerDivY2Box;
        private NCTlib.PlusMinusText OffsetY3Box;
        private NCTlib.PlusMinusText UnitPerDivY3Box;
        private NCTlib.PlusMinusText OffsetY4Box;
        private NCTlib.PlusMinusText UnitPerDivY4Box;
        private NewPickAndTranslateBox Ch2SourcePick;
        private NewPickAndTranslateBox Ch3SourcePick;
        private NewPickAndTranslateBox Ch4SourcePick;
        private System.Windows.Forms.ComboBox triggerDirCombo;
        private NCTlib.PlusMinusText triggerLevelBox;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown TriggerSelector;
        private System.Windows.Forms.TextBox SampleRateTextBox;
        private System.Windows.Forms.Label label19;
        private NCTlib.PlusMinusText timePerDivBox;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.CheckBox dotsOnlyBox;
        private System.Windows.Forms.CheckBox chStartBox;
        private System.Windows.Forms.CheckBox readyBox;
        private System.Windows.Forms.CheckBox triggedBox;
        private OscilloscopeCtrl oscilloscopeCtrl1;
        private NCTlib.VelretorMenuItem miOpenSet;
        private NCTlib.VelretorMenuItem miSaveSet;
        private NCTlib.VelretorMenuItem miStart;
        private NCTlib.VelretorMenuItem miStop;
        private NCTlib.VelretorMenuItem miSaveBmp;
        private NCTlib.VelretorMenuItem miFit;
        private NCTlib.VelretorMenuItem miNew;
        private System.Windows.Forms.Timer timer1;
        private CalraDor.FileDialogOpenNew openFileDialog1;
        private CalraDor.FileDialogSaveNew saveFileDialog1;
        private NCTlib.VelretorMenuItem miClrScr;
        private System.Windows.Forms.Panel panel1;
        private NCTlib.VELRETORButton button1;
        private System.Windows.Forms.Label markVer_Text;
        private System.Windows.Forms.Label label11;
        private NCTlib.NumericTextBox OffsetXLab;
        private System.Windows.Forms.Label label10;
        private NCTlib.NumericTextBox GlobYOffsLab;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label markHor_text;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private NCTlib.VelretorMenuItem miMarkMain;
        private NCTlib.VelretorMenuItem miMarkVer;
        private NCTlib.VelretorMenuItem miMarkHor;
        private NCTlib.VelretorMenuItem miMarkHorSet;
        private NCTlib.VelretorMenuItem miMark1px;
        private NCTlib.VelretorMenuItem miMark5px;
        private NCTlib.VelretorMenuItem miMark10px;
        private NCTlib.VelretorMenuItem miMark25px;
        private NCTlib.VelretorMenuItem miSaveData;
        private NCTlib.VelretorMenuItem miSaveDataBmp;
        private System.Windows.Forms.Label labelY1sec;
        private System.Windows.Forms.Label labelY2sec;
        private System.Windows.Forms.Label labelY3sec;
        private System.Windows.Forms.Label labelY4sec;
        #endregion

        /// <summary>
        /// True after construction or New and false after a settings file opens without error. The
        /// bitmap and data save dialogs only propose the settings file's name while this is false.
        /// </summary>
        private bool bNew = true;//Új set.
        /// <summary>
        /// Full path of the last opened settings file, read from the registry value PathScope and
        /// rewritten after a successful open. When it is empty, the dialogs get an empty initial
        /// folder and no proposed name.
        /// </summary>
        private string strPathSco = ""; //ha nincs kiválasztva file akkor ez :-)
        /// <summary>
        /// Step, in pixels, for the marker arrow keys. The radio menu items set it to 1, 5, 10 or
        /// 25, and the default of 1 matches miMark1px starting checked.
        /// </summary>
        int markerMoveMul = 1;

		// Mono validates every child when the window closes (.NET CF did not): one "not translated" message per source
		public override bool ValidateChildren() { return true; }

		/// <summary>
		/// Order matters here. Controls must exist (InitializeComponent) before their properties
		/// are set, and the service parameters are reset before the form pushes its initial time
		/// base. RegistryRead comes last so the first Open or Save dialog starts at the remembered
		/// file.
		/// </summary>
		public NewOscilloscopeForm()
		{
            ChannelIndex = -1;
            
            //
            // Required for Windows Form Designer support
            //
			InitializeComponent();

            SetMultiChannel = false;
            base.MultiChannel = false;

            AutoDrawCaption = false;
			Caption = "Oscilloscope";
			
			captionBar.MoveBtnVisible = true;
			
			// DropDownList stops free typing, so triggerDirCombo.Text is normally one of the three
			// designer items. The exception is the empty text that miNew_Command sets.
			triggerDirCombo.DropDownStyle = ComboBoxStyle.DropDownList;

            // 50 matches the +50 pad that oscilloscopeCtrl1_SetScrollMax and miStart_Command add
            // to Maximum, and the clamp in miStop_Command.
            hScrollBar1.LargeChange = 50;

			// Clears the service-side oscilloscope settings before this form sends its own, so
			// nothing from an earlier session is carried over.
			Direct.Service.Oscilloscope.ResetParameters();

			openFileDialog1.Filter = CommonText.TextFilesFilterSco + "|" + CommonText.TextFilesFilterAll;
			saveFileDialog1.Filter = CommonText.TextFilesFilterSco;

            // Converts the configured time slice to seconds by scaling by 1e-6. For example, an
            // RT_TimeSlice of 1000 gives 0.001.
            double ats = (double)Config.RT_TimeSlice * 1e-6;
            // ToString uses the current culture, which may produce "0,001". The comma is swapped
            // for '.' so that later parsing and display with nfi agree.
            SampleRateTextBox.Text = ats.ToString().Replace(",", ".");
            SampleRateTextBox.ReadOnly = true;
            // The sample box is read-only, so this configured value is the rate the control uses
            // for every seconds-to-samples conversion in this form.
            oscilloscopeCtrl1.SetSampleRate(ats);

            // Selects the last designer item, which is "Manual" in the list Up, Down, Manual.
            triggerDirCombo.SelectedIndex = triggerDirCombo.Items.Count-1;

			// The time base starts at one sample per division, and the box cannot go below or step
			// by less than one sample period. The Validated handler is called directly because no
			// focus change has happened yet during construction.
			timePerDivBox.Text = SampleRateTextBox.Text;
            timePerDivBox.ValueMinimum = ats;
            timePerDivBox.ValueStep = ats;
			timePerDivBox_Validated(null, null);

			// These lines only set the displayed text. Channel offsets take these values when the
			// OffsetY handlers run, for example after a settings file is opened.
			OffsetY4Box.Text = "0";
			OffsetY3Box.Text = "0";
			OffsetY2Box.Text = "0";
			OffsetY1Box.Text = "0";

            // Fills strPathSco. Any registry failure is swallowed and leaves it empty.
            RegistryRead();

			SetMyFormStyle();
            SendShowKeyboardVisible = true;
            ServiceWindow = true;
            EnableCaptionTextCutoff = true;
		}
        //===========================================================================
        //NAGYÍTÁS  FONTVÁLTÁS MIATT
        public override void DoResizeControls()
        {
        }

        //===========================================================================
        //NAGYÍTÁS  FONTVÁLTÁS MIATT
        public override void StoreOriginalSizes()
        {
	    }
        //===========================================================================
 		public override void SetFormStyle()
		{
			// The base style is applied first so that the form-specific colours below override it.
			base.SetFormStyle();
			SetMyFormStyle();
		}
        //===========================================================================
        private void SetMyFormStyle()
        {
            // Layout is suspended so the many colour changes cause one relayout at ResumeLayout.
            this.SuspendLayout();
		    DataPages.BackColor = BackColor;
            DataPages.ForeColor = ForeColor;
            // Only the direct children of DataPages, which are the tab pages, are reached here.
            // That is why the labels, check boxes and edit boxes inside the pages are recoloured
            // one by one below.
            foreach (Control _ctrl in DataPages.Controls)
            {
                _ctrl.BackColor = BackColor;
                _ctrl.ForeColor = ForeColor;
            }
			
			// The source pickers get fixed per-channel colours that do not follow the theme, so a
			// channel stays recognisable whatever BackColor is.
			Ch1SourcePick.BackColor = Color.Cyan;
			Ch1SourcePick.BorderStyle = BorderStyle.FixedSingle;
			Ch2SourcePick.BackColor = Color.Yellow;
			Ch2SourcePick.BorderStyle = BorderStyle.FixedSingle;
			Ch3SourcePick.BackColor = Color.Red;
			Ch3SourcePick.BorderStyle = BorderStyle.FixedSingle;
			Ch4SourcePick.BackColor = Color.Lime;
			Ch4SourcePick.BorderStyle = BorderStyle.FixedSingle;

            label1.ForeColor = ForeColor;
            label2.ForeColor = ForeColor;
            label3.ForeColor = ForeColor;
            label4.ForeColor = ForeColor;
            label5.ForeColor = ForeColor;
            label6.ForeColor = ForeColor;
            label7.ForeColor = ForeColor;
            label8.ForeColor = ForeColor;
            label9.ForeColor = ForeColor;
            label10.ForeColor = ForeColor;
            label11.ForeColor = ForeColor;
            label12.ForeColor = ForeColor;
            label13.ForeColor = ForeColor;
            label14.ForeColor = ForeColor;
            label15.ForeColor = ForeColor;
            label16.ForeColor = ForeColor;
            label17.ForeColor = ForeColor;
            label18.ForeColor = ForeColor;
            label19.ForeColor = ForeColor;

            label20.ForeColor = ForeColor;
            label21.ForeColor = ForeColor;
            label22.ForeColor = ForeColor;
            label23.ForeColor = ForeColor;
            label24.ForeColor = ForeColor;
            label25.ForeColor = ForeColor;
            label26.ForeColor = ForeColor;
            label27.ForeColor = ForeColor;
            label28.ForeColor = ForeColor;
            label29.ForeColor = ForeColor;
            label30.ForeColor = ForeColor;
            label31.ForeColor = ForeColor;

            labelY1sec.ForeColor = ForeColor;
            labelY2sec.ForeColor = ForeColor;
            labelY3sec.ForeColor = ForeColor;
            labelY4sec.ForeColor = ForeColor;

            markHor_text.ForeColor = ForeColor;
            markVer_Text.ForeColor = ForeColor;

            chStartBox.ForeColor = ForeColor;
            triggedBox.ForeColor = ForeColor;
            readyBox.ForeColor = ForeColor;
            dotsOnlyBox.ForeColor = ForeColor;
            // The PlusMinusText boxes only get the background colour. Their text colour is left as
            // the control sets it.
            timePerDivBox.BackColor = BackColor;
            triggerLevelBox.BackColor = BackColor;
            UnitPerDivY1Box.BackColor = BackColor;
            OffsetY1Box.BackColor = BackColor;
            UnitPerDivY2Box.BackColor = BackColor;
            OffsetY2Box.BackColor = BackColor;
            UnitPerDivY3Box.BackColor = BackColor;
            OffsetY3Box.BackColor = BackColor;
            UnitPerDivY4Box.BackColor = BackColor;
            OffsetY4Box.BackColor = BackColor;

            this.ResumeLayout();
		}
        //===========================================================================
        private void RegistryRead()
        {
            // Reads PathScope from the Programs subkey under Config.RegistryPathName. When
            // RkeyMain is not CurrentUser, that root is tried first, and the same path under
            // CurrentUser is read only if the first read gives an empty string. Each value is read
            // from the key that Config.ReplaceKey returns. Any exception is swallowed, leaving
            // strPathSco as it was.
            try
            {
                if (Config.RkeyMain != Microsoft.Win32.Registry.CurrentUser)
                {
                    Microsoft.Win32.RegistryKey myKey = Config.RkeyMain.CreateSubKey(Config.RegistryPathName);
                    Config.CloseKey(myKey.OpenSubKey(Config.RegistryPathName, true));
                    myKey = Config.ReplaceKey(myKey, myKey.CreateSubKey("Programs"));
                    Config.CloseKey(myKey.OpenSubKey("Programs", true));
                    strPathSco = myKey.GetValue("PathScope", "").ToString();
                    myKey.Close();
                    // The fallback runs only for an empty result. A non-empty path from RkeyMain
                    // always wins over CurrentUser.
                    if (strPathSco == "") {
                        myKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Config.RegistryPathName);
                        Config.CloseKey(myKey.OpenSubKey(Config.RegistryPathName, true));
                        myKey = Config.ReplaceKey(myKey, myKey.CreateSubKey("Programs"));
                        Config.CloseKey(myKey.OpenSubKey("Programs", true));
                        strPathSco = myKey.GetValue("PathScope", "").ToString();
                        myKey.Close();
                    }
                }
                else
                {
                    Microsoft.Win32.RegistryKey myKey = Config.RkeyMain.CreateSubKey(Config.RegistryPathName);
                    Config.CloseKey(myKey.OpenSubKey(Config.RegistryPathName, true));
                    myKey = Config.ReplaceKey(myKey, myKey.CreateSubKey("Programs"));
                    Config.CloseKey(myKey.OpenSubKey("Programs", true));
                    strPathSco = myKey.GetValue("PathScope", "").ToString();
                    myKey.Close();
                }
            }
            catch { }
        }
      	//===========================================================================
        private void RegistryWrite(String pathname)
        {
            try
            {
                Microsoft.Win32.RegistryKey myKey = Config.RkeyMain.CreateSubKey(Config.RegistryPathName);
                Config.CloseKey(myKey.OpenSubKey(Config.RegistryPathName, true));
                myKey = Config.ReplaceKey(myKey, myKey.CreateSubKey("Programs"));
                Config.CloseKey(myKey.OpenSubKey("Programs", true));
                myKey.SetValue("PathScope", pathname);
                myKey.Close();
                strPathSco = pathname;
            }
            catch { }
        }
        //===========================================================================
        private void OffsetY1Box_Validated(object sender, System.EventArgs e)
		{
		    try
			{
                oscilloscopeCtrl1.channels[0].OffsetY = PlusMinusText.ToDouble(OffsetY1Box.Text);
                oscilloscopeCtrl1.Continue();
                oscilloscopeCtrl1.Refresh();
            }
			catch{}
		}
		//===========================================================================
        private void UnitPerDivY1Box_Validated(object sender, System.EventArgs e)
		{
		    // Applies a new scale for channel 1. A parsed value of 0.0 is rejected and leaves the
		    // old scale in place.
		    try
			{
                double conv = PlusMinusText.ToDouble(UnitPerDivY1Box.Text);
                if (conv != 0.0) {
                    oscilloscopeCtrl1.channels[0].unitPerDivY = conv;
                    oscilloscopeCtrl1.Continue();
                    oscilloscopeCtrl1.Refresh();
                    // The offset box is refilled from the channel's current OffsetY after the
                    // scale change, formatted with nfi, so it shows whatever offset the control
                    // now holds.
                    OffsetY1Box.Text = oscilloscopeCtrl1.channels[0].OffsetY.ToString(nfi);
                }
            }
			catch{}
		}
		//===========================================================================
        private void OffsetY2Box_Validated(object sender, System.EventArgs e)
		{
            try
            {
                oscilloscopeCtrl1.channels[1].OffsetY = PlusMinusText.ToDouble(OffsetY2Box.Text);
                oscilloscopeCtrl1.Continue();
                oscilloscopeCtrl1.Refresh();
            }
			catch{}
		}
		//===========================================================================
        private void UnitPerDivY2Box_Validated(object sender, System.EventArgs e)
		{
            try
            {
                // Same as the channel 1 scale handler, for channel index 1.
                double conv = PlusMinusText.ToDouble(UnitPerDivY2Box.Text);
                if (conv != 0.0) {
                    oscilloscopeCtrl1.channels[1].unitPerDivY = conv;
                    oscilloscopeCtrl1.Continue();
                    oscilloscopeCtrl1.Refresh();
                    OffsetY2Box.Text = oscilloscopeCtrl1.channels[1].OffsetY.ToString(nfi);
                }
			}
			catch{}
		}
		//===========================================================================
        private void OffsetY3Box_Validated(object sender, System.EventArgs e)
		{
            try
            {
                oscilloscopeCtrl1.channels[2].OffsetY = PlusMinusText.ToDouble(OffsetY3Box.Text);
                oscilloscopeCtrl1.Continue();
                oscilloscopeCtrl1.Refresh();
            }
			catch{}
		}
		//===========================================================================
        private void UnitPerDivY3Box_Validated(object sender, System.EventArgs e)
		{
            try
            {
                // Same as the channel 1 scale handler, for channel index 2.
                double conv = PlusMinusText.ToDouble(UnitPerDivY3Box.Text);
                if (conv != 0.0) {
                    oscilloscopeCtrl1.channels[2].unitPerDivY = conv;
                    oscilloscopeCtrl1.Continue();
                    oscilloscopeCtrl1.Refresh();
                    OffsetY3Box.Text = oscilloscopeCtrl1.channels[2].OffsetY.ToString(nfi);
                }
			}
			catch {}
		}
		//===========================================================================
        private void OffsetY4Box_Validated(object sender, System.EventArgs e)
		{
            try
            {
                oscilloscopeCtrl1.channels[3].OffsetY = PlusMinusText.ToDouble(OffsetY4Box.Text);
                oscilloscopeCtrl1.Continue();
                oscilloscopeCtrl1.Refresh();
            }
			catch{}
		}
		//===========================================================================
        private void UnitPerDivY4Box_Validated(object sender, System.EventArgs e)
		{
            try
            {
                // Same as the channel 1 scale handler, for channel index 3.
                double conv = PlusMinusText.ToDouble(UnitPerDivY4Box.Text);
                if (conv != 0.0) {
                    oscilloscopeCtrl1.channels[3].unitPerDivY = conv;
                    oscilloscopeCtrl1.Continue();
                    oscilloscopeCtrl1.Refresh();
                    OffsetY4Box.Text = oscilloscopeCtrl1.channels[3].OffsetY.ToString(nfi);
                }
			}
			catch{}
		}
		//===========================================================================
        private void SampleRateTextBox_Validated(object sender, System.EventArgs e)
		{
            // SetSampleRate reports whether the rate was accepted. White marks accepted, and pink
            // marks rejected or unparsable text.
            try {
                bool conv = oscilloscopeCtrl1.SetSampleRate(PlusMinusText.ToDouble(SampleRateTextBox.Text));
                if(conv)
					SampleRateTextBox.BackColor = Color.White;
				else
					SampleRateTextBox.BackColor = Color.Pink;
			}
			catch {
				SampleRateTextBox.BackColor = Color.Pink;
			}
		}
		//===========================================================================
        private void triggerDirCombo_SelectedValueChanged(object sender, System.EventArgs e)
		{
            // Compares on the exact item text. Anything other than "Up" or "Manual", including
            // "Down" and the empty text left by miNew_Command, takes the Down branch. Each branch
            // sends both the direction and manual flags, so no flag from a previous mode is left
            // set.
            switch (triggerDirCombo.Text) {
            case "Up":
                Direct.Service.Oscilloscope.SetTriggerValueUp(true);
                Direct.Service.Oscilloscope.SetTriggerManual(false);
                oscilloscopeCtrl1.ManualTrig = false;
                break;
            case "Manual":
                Direct.Service.Oscilloscope.SetTriggerValueUp(false);
                Direct.Service.Oscilloscope.SetTriggerManual(true);
                oscilloscopeCtrl1.ManualTrig = true;
                break;
            default: //Down
                Direct.Service.Oscilloscope.SetTriggerValueUp(false);
                Direct.Service.Oscilloscope.SetTriggerManual(false);
                oscilloscopeCtrl1.ManualTrig = false;
                break;
            }
		}
		//===========================================================================
        private void triggerLevelBox_Validated(object sender, System.EventArgs e)
		{
			try
			{
				// A parse failure turns the box red and sends nothing, so the service keeps its
				// previous trigger level.
				Direct.Service.Oscilloscope.SetTriggerLevel(NCTlib.PlusMinusText.ToDouble(triggerLevelBox.Text));
				triggerLevelBox.ToRed = false;
			}
			catch
			{
				triggerLevelBox.ToRed = true;
			}
		}
		//===========================================================================
        private void TriggerSelector_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The selector runs from 1 to 4 (designer Minimum and Maximum), and the service
				// expects a 0-based channel. Selector value 1 selects channel 0.
				Direct.Service.Oscilloscope.SetTrig((int)(TriggerSelector.Value)-1);
			}
			catch{}
		}
		//===========================================================================
        private void timePerDivBox_Validated(object sender, System.EventArgs e)
		{
			try
			{
				// Time base in seconds per division. A parse failure leaves the previous value on
				// the control and turns the box red.
				this.oscilloscopeCtrl1.SecPerDivX = PlusMinusText.ToDouble(timePerDivBox.Text);
				timePerDivBox.ToRed = false;
                oscilloscopeCtrl1.Continue();
                oscilloscopeCtrl1.Refresh();
			}
			catch
			{
				timePerDivBox.ToRed = true;
			}
		}
		//===========================================================================
        private void dotsOnlyBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			this.oscilloscopeCtrl1.DotsOnly = dotsOnlyBox.Checked;
        }
		//===========================================================================
        private void GlobYOffsLab_Validated(object sender, System.EventArgs e)
		{
            // The box holds divisions, while MouseDeltaY is in pixels. With PixelPerDiv 50,
            // entering 2 stores 100. Unparsable text falls back to the current value, so nothing
            // moves. Empty text skips the write, but the box and all four channel offset labels
            // are still refreshed from the current value.
            if(GlobYOffsLab.Text!="")
			{
                double conv;
                try {
                    conv = Convert.ToDouble(GlobYOffsLab.Text, nfi);
                } catch {
                    conv = oscilloscopeCtrl1.MouseDeltaY / oscilloscopeCtrl1.PixelPerDiv;
                }
                conv *= oscilloscopeCtrl1.PixelPerDiv;
				oscilloscopeCtrl1.MouseDeltaY = conv; 
                
            } 
            GlobYOffsLab.Text = (oscilloscopeCtrl1.MouseDeltaY / oscilloscopeCtrl1.PixelPerDiv).ToString(nfi); 
            label6.Text =  ("Offset Y1 [div]:     globalY: " + GlobYOffsLab.Text);
            label5.Text =  ("Offset Y2 [div]:     globalY: " + GlobYOffsLab.Text);
            label4.Text =  ("Offset Y3 [div]:     globalY: " + GlobYOffsLab.Text);
            label3.Text =  ("Offset Y4 [div]:     globalY: " + GlobYOffsLab.Text);
		}
		//===========================================================================
        private void GlobYOffsLab_KeyDown(object sender, KeyEventArgs e)
		{
            // Applies the same conversion as GlobYOffsLab_Validated when Return is pressed without
            // Alt. It only rewrites the box, not the channel offset labels.
            if (e.KeyCode == Keys.Return && !e.Alt) {
				if(GlobYOffsLab.Text!="")
				{
                    double conv;
                    try {
                        conv = Convert.ToDouble(GlobYOffsLab.Text, nfi);
                    } catch {
                        conv = oscilloscopeCtrl1.MouseDeltaY / oscilloscopeCtrl1.PixelPerDiv;
                    }
                    conv *= oscilloscopeCtrl1.PixelPerDiv;
                    oscilloscopeCtrl1.MouseDeltaY = conv;
                } 
                GlobYOffsLab.Text = (oscilloscopeCtrl1.MouseDeltaY / oscilloscopeCtrl1.PixelPerDiv).ToString(nfi); 
            } 

		}
		//===========================================================================
        private void GlobYOffsLab_LostFocus(object sender, System.EventArgs e)
		{
        }
        //===========================================================================

        private void OffsetXLab_Validated(object sender, System.EventArgs e)
		{
            // Converts seconds in the box to a scroll position in samples. At a SampleRate of
            // 0.001, entering 0.5 gives 500. Unparsable text leaves conv at 0. The value is
            // clamped to the bar's range, and an infinite value from a zero SampleRate clamps too.
            // The last range test is false only for NaN, which leaves the bar untouched.
            // Convert.ToInt32 rounds to the nearest sample.
            if(OffsetXLab.Text != "")
			{
                double conv = 0.0;
                try {
                    conv = Convert.ToDouble(OffsetXLab.Text, nfi);
                } catch { }
                conv /= oscilloscopeCtrl1.SampleRate;
				
				if(conv > hScrollBar1.Maximum)
					conv = hScrollBar1.Maximum;
				if(conv < hScrollBar1.Minimum)
					conv = hScrollBar1.Minimum;

				if(conv >= hScrollBar1.Minimum && conv <= hScrollBar1.Maximum)
					hScrollBar1.Value = Convert.ToInt32(conv);
				
            } 
            // The box is rewritten from the snapped bar value. At rate 0.001, typing 0.5004 gives
            // 500.4, which rounds to 500 and is shown as 0.5.
            OffsetXLab.Text = (hScrollBar1.Value * oscilloscopeCtrl1.SampleRate).ToString(nfi); 
            labelY1sec.Text =  OffsetXLab.Text + "[sec] marker:" + markerval + " [sec]";
		}
		//===========================================================================
        private void OffsetXLab_KeyDown(object sender, KeyEventArgs e)
		{
            // Applies the same seconds-to-samples step as OffsetXLab_Validated when Return is
            // pressed without Alt.
            if (e.KeyCode == Keys.Return && !e.Alt) {
                if(OffsetXLab.Text != "")
                {
                    double conv = 0.0;
                    try {
                        conv = Convert.ToDouble(OffsetXLab.Text, nfi);
                    } catch { }
                    conv /= oscilloscopeCtrl1.SampleRate;
				
                    if(conv > hScrollBar1.Maximum)
                        conv = hScrollBar1.Maximum;
                    if(conv < hScrollBar1.Minimum)
                        conv = hScrollBar1.Minimum;

                    if(conv >= hScrollBar1.Minimum && conv <= hScrollBar1.Maximum)
                        hScrollBar1.Value = Convert.ToInt32(conv);
				
                } 
                OffsetXLab.Text = (hScrollBar1.Value * oscilloscopeCtrl1.SampleRate).ToString(nfi);
                labelY1sec.Text =  OffsetXLab.Text + "[sec] marker:" +  markerval + " [sec]";
            } 

		}
		//===========================================================================
        private void OffsetXLab_LostFocus(object sender, System.EventArgs e)
		{
        }
		//===========================================================================
        private void readyBox_CheckStateChanged(object sender, System.EventArgs e)
		{
            // timer1_Tick checks this box when the capture is ready. Clearing miStart.Checked here
            // is what lets miStart_Command start another capture.
            if(readyBox.Checked)
			{
				chStartBox.Checked = false;
                miStart.Checked = false;
			}
		}
		//===========================================================================
        private void Ch4SourcePick_Validated(object sender, System.EventArgs e)
		{
            // Channel 4 is index 3 in SetSource and ToRed.
            this.SetSource(3, this.Ch4SourcePick);
		}
		//===========================================================================
        private void Ch3SourcePick_Validated(object sender, System.EventArgs e)
		{
            this.SetSource(2, this.Ch3SourcePick);
		}
		//===========================================================================
        private void Ch2SourcePick_Validated(object sender, System.EventArgs e)
		{
            this.SetSource(1, this.Ch2SourcePick);
		}
		//===========================================================================
        private void Ch1SourcePick_Validated(object sender, System.EventArgs e)
		{
            this.SetSource(0, this.Ch1SourcePick);
		}
		//===========================================================================
        private void SetSource(int ch, NewPickAndTranslateBox patb)
		{
			try{
				int p0 = patb.GetBitBoxIndex-1;
				uint p1=0;
				uint p2=0;

				if(p0>-1)
				{
					p1 = Convert.ToUInt32(patb.p1box.Text);
					p2 = Convert.ToUInt32(patb.p2box.Text);
				}
				Direct.Service.Oscilloscope.SetSource(ch, p0, p1, p2);

				ToRed(ch, false);
			}
			catch
			{
				ToRed(ch, true);
			}
		}
		//===========================================================================
        private void ToRed(int index, bool val)
		{
			switch(index)
			{
				case 0:
                    Ch1SourcePick.ToRed = val; break;
				case 1:
                    Ch2SourcePick.ToRed = val; break;
				case 2:
                    Ch3SourcePick.ToRed = val; break;
				case 3:
                    Ch4SourcePick.ToRed = val; break;
			}
		}
		//===========================================================================
        private void oscilloscopeCtrl1_GlobOffsetEvent(int offs)
        {
            GlobYOffsLab.Text = (offs/oscilloscopeCtrl1.PixelPerDiv).ToString(nfi);
            label6.Text = ("Offset Y1 [div]:     globalY: " + GlobYOffsLab.Text);
            label5.Text = ("Offset Y2 [div]:     globalY: " + GlobYOffsLab.Text);
            label4.Text = ("Offset Y3 [div]:     globalY: " + GlobYOffsLab.Text);
            label3.Text = ("Offset Y4 [div]:     globalY: " + GlobYOffsLab.Text);
        }
		//===========================================================================
        private void oscilloscopeCtrl1_SetScrollValue(int value)
        {
            // Setting Value raises ValueChanged, so hScrollBar1_ValueChanged runs and forwards the
            // position back to the control and refreshes the time readouts.
            hScrollBar1.Value = value;
        }
		//===========================================================================
        private void oscilloscopeCtrl1_SetScrollMax(int value)
        {
            // The 50 pad equals LargeChange. A user can drag the bar only up to Maximum -
            // LargeChange + 1, so without the pad the last page of samples could not be reached by
            // dragging.
            hScrollBar1.Maximum = value +50;
        }
		//===========================================================================
        private void oscilloscopeCtrl1_SetScrollMin(int value)
        {
            hScrollBar1.Minimum = value;
        }
		//===========================================================================
        private void hScrollBar1_ValueChanged(object sender, System.EventArgs e)
        {
            if(oldHScrollValue != hScrollBar1.Value)
            {
                oldHScrollValue = hScrollBar1.Value;
                oscilloscopeCtrl1.SetHScrollValue(hScrollBar1.Value);
                OffsetXLab.Text = (hScrollBar1.Value*oscilloscopeCtrl1.SampleRate).ToString(nfi);
                markVer_Text.Text = (Math.Abs(oscilloscopeCtrl1.MarkerVertical_Position + oscilloscopeCtrl1.OffsetX) * oscilloscopeCtrl1.SampleRate).ToString(nfi);
                markerval = (Math.Abs(oscilloscopeCtrl1.MarkerVertical_Position + oscilloscopeCtrl1.OffsetX) * oscilloscopeCtrl1.SampleRate).ToString("F4").Replace(",", ".");
                if(miMarkVer.Checked)
                {                    
                    labelY1sec.Text = OffsetXLab.Text + " [sec] MarkerV: " + markerval + " [sec]";
                }
                else
                {
                    labelY1sec.Text = OffsetXLab.Text + " [sec] MarkerV: 0 [sec]";
                }
                // All four channel pages carry the same time line, so whichever page is shown is
                // current.
                labelY2sec.Text = labelY1sec.Text;
                labelY3sec.Text = labelY1sec.Text;
                labelY4sec.Text = labelY1sec.Text;
                
            }
        }
		//===========================================================================
        private void Ch1Source_Validated(object sender, System.EventArgs e)
		{
            // miOpenSet_Command calls these four handlers directly to push each loaded source.
            // They send the same values as the picker Validated handlers.
            SetSource(0, this.Ch1SourcePick);
		}
		//===========================================================================
        private void Ch2Source_Validated(object sender, System.EventArgs e)
		{
            SetSource(1, this.Ch2SourcePick);
		}
        //===========================================================================
        private void Ch3Source_Validated(object sender, System.EventArgs e)
		{
            SetSource(2, this.Ch3SourcePick);
		}
		//===========================================================================
        private void Ch4Source_Validated(object sender, System.EventArgs e)
		{
            SetSource(3, this.Ch4SourcePick);
        }
		//===========================================================================
        private void miNew_Command()
        {
            foreach (Control _tPanel in panel1.Controls)
            {
                if (_tPanel is TabControl)
                {
                    TabControl _tControl = (TabControl)_tPanel;
                    foreach (TabPage _tPage in _tControl.TabPages)
                    {
                        foreach (Control _ctrl in _tPage.Controls)
                        {
                            if (_ctrl is NewPickAndTranslateBox)
                            {
                                NewPickAndTranslateBox _npatb = (NewPickAndTranslateBox)_ctrl;
                                _npatb.SetInitControls();
                            }
                            if (_ctrl is TextBox)
                                ((TextBox)_ctrl).Text = "";
                            else if (_ctrl is PlusMinusText)
                                ((PlusMinusText)_ctrl).Text = "";
                            else if (_ctrl is ComboBox)
                                ((ComboBox)_ctrl).Text = "";
                            else if (_ctrl is CheckBox)
                            {
                                CheckBox _cb = (CheckBox)_ctrl;
                                _cb.Checked = false;
                            }
                        }
                    }
                }
            }
            bNew = true;
            this.Text = "Oscilloscope";
			// Same seconds conversion and '.' swap as in the constructor, so New returns the
			// sample rate to the configured time slice.
			double ats = (double)Config.RT_TimeSlice * 1e-6;
            SampleRateTextBox.Text = ats.ToString().Replace(",", ".");
            oscilloscopeCtrl1.SetSampleRate(ats);

            triggerDirCombo.SelectedIndex = triggerDirCombo.Items.Count-1;

			timePerDivBox.Text = SampleRateTextBox.Text;
            timePerDivBox_Validated(null, null);

			OffsetY4Box.Text = "0";
			OffsetY3Box.Text = "0";
			OffsetY2Box.Text = "0";
			OffsetY1Box.Text = "0";
			// The two offset boxes were just cleared, so they are refilled from the current scroll
			// position and global Y offset rather than left empty.
			OffsetXLab.Text = (hScrollBar1.Value*oscilloscopeCtrl1.SampleRate).ToString(nfi);
			GlobYOffsLab.Text = (oscilloscopeCtrl1.MouseDeltaY / oscilloscopeCtrl1.PixelPerDiv).ToString(nfi);
            // Sends each reinitialised picker. An empty selection (index 0) sends -1 with zero
            // parameters.
            SetSource(0, this.Ch1SourcePick);
            SetSource(1, this.Ch2SourcePick);
            SetSource(2, this.Ch3SourcePick);
            SetSource(3, this.Ch4SourcePick);

        }
		//===========================================================================
        private void miOpenSet_Command()
		{
            // For a remembered full path, FileInfo splits it into the folder and the file name to
            // preselect.
            if (strPathSco!="")
            {
                System.IO.FileInfo dir = new System.IO.FileInfo(strPathSco);
                openFileDialog1.InitialDirectory = dir.DirectoryName;
                openFileDialog1.FileName = dir.Name;
            }
            else
            {
                openFileDialog1.InitialDirectory = strPathSco;
                openFileDialog1.FileName = "";
            }
            if(openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				try
				{
					// The file holds one line per control, in the order that panel1, then the tab
					// pages, then each page's Controls collection list them, which is the order of
					// Controls.Add in InitializeComponent. For example, each channel page gives
					// its UnitPerDiv line, then its Offset line, then the picker's own lines.
					// Adding or reordering controls changes the file layout, and OffsetXLab and
					// GlobYOffsLab have no lines.
					using (System.IO.StreamReader myStream = new System.IO.StreamReader(openFileDialog1.FileName))
					{
                        foreach (Control _tPanel in panel1.Controls)
                        {
                            if (_tPanel is TabControl)
                            {
                                TabControl _tControl = (TabControl)_tPanel;
                                foreach (TabPage _tPage in _tControl.TabPages)
                                {
                                    foreach (Control _ctrl in _tPage.Controls)
                                    {
                                        if (_ctrl is NewPickAndTranslateBox)
                                        {
                                            NewPickAndTranslateBox _npatb = (NewPickAndTranslateBox)_ctrl;
                                            _npatb.Open(myStream);
                                        }
                                        if(_ctrl is TextBox)
                                        {
                                            // These two boxes are skipped here and in
                                            // miSaveSet_Command in the same way, so that reading
                                            // and writing stay aligned line for line.
                                            if (_ctrl != GlobYOffsLab && _ctrl != OffsetXLab)
                                                ((TextBox)_ctrl).Text = myStream.ReadLine();
                                        }
                                        else if (_ctrl is PlusMinusText)
                                            ((PlusMinusText)_ctrl).Text = myStream.ReadLine();
                                        else if(_ctrl is NumericUpDown)
                                            ((NumericUpDown)_ctrl).Value = Convert.ToDecimal(myStream.ReadLine());
                                        else if(_ctrl is ComboBox)
                                            ((ComboBox)_ctrl).Text = myStream.ReadLine();
                                        else if(_ctrl is CheckBox)
                                        {
                                            CheckBox _cb = (CheckBox)_ctrl;
                                            String _temp = myStream.ReadLine();
                                            // Only the exact text "TRUE" checks the box. Anything
                                            // else, including a missing line, unchecks it.
                                            if(_temp == "TRUE")
                                                _cb.Checked = true;
                                            else
                                                _cb.Checked = false;
                                        }
                                    }
                                }
                            }
                        }
					}
                    // Reached only when the whole file was read. The registry is written only when
                    // the path differs from the remembered one.
                    bNew = false;
                    this.Text = "Oscilloscope" + " - " + openFileDialog1.FileName;                    
                    if (strPathSco != openFileDialog1.FileName)
					    RegistryWrite(openFileDialog1.FileName);
                }
				catch (Exception ex)
				{
					VELRETORMessageBox.Show(this, ex.Message);
				}
                //Mindent kitörlünk!
				Direct.Service.Oscilloscope.ResetParameters();
				double ats = (double)Config.RT_TimeSlice * 1e-6;
                SampleRateTextBox.Text = ats.ToString().Replace(",", ".");
                oscilloscopeCtrl1.SetSampleRate(ats);
				EventArgs ev = new EventArgs();
				Ch1Source_Validated(this, ev);
				Ch2Source_Validated(this, ev);
				Ch3Source_Validated(this, ev);
				Ch4Source_Validated(this, ev);
				OffsetY1Box_Validated(this, ev);
				OffsetY2Box_Validated(this, ev);
				OffsetY3Box_Validated(this, ev);
				OffsetY4Box_Validated(this, ev);
				UnitPerDivY1Box_Validated(this, ev);
				UnitPerDivY2Box_Validated(this, ev);
				UnitPerDivY3Box_Validated(this, ev);
				UnitPerDivY4Box_Validated(this, ev);
				timePerDivBox_Validated(this, ev);
				triggerLevelBox_Validated(this, ev);
				TriggerSelector_ValueChanged(this, ev);
            }
        }
		//===========================================================================
        private void miSaveSet_Command()
		{
            // Uses the same initial folder and name rules as miOpenSet_Command.
            if (strPathSco != "")
            {
                System.IO.FileInfo dir = new System.IO.FileInfo(strPathSco);
                saveFileDialog1.InitialDirectory = dir.DirectoryName;
                saveFileDialog1.FileName = dir.Name;
            }
            else
            {
                saveFileDialog1.InitialDirectory = strPathSco;
                saveFileDialog1.FileName = "";
            }

            if(this.saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				try
				{
                    bool fileExists = new System.IO.FileInfo(saveFileDialog1.FileName).Exists;
                    // When NCAccessProtect[0] is set, overwriting an existing file is refused with
                    // a message. New files can still be written.
                    if (fileExists && State.NCAccessProtect[0] == true)
                    {
                        VELRETORMessageBox.Show(this, Language.AccessPlc + "\r\n" + Language.AccessPlc00_DIR);
                        return;
                    }
                    // Writes in the same control order as miOpenSet_Command reads, with check
                    // boxes written as "TRUE" or "FALSE".
                    using (System.IO.StreamWriter myStream = new System.IO.StreamWriter(saveFileDialog1.FileName))
					{
                        foreach (Control _tPanel in panel1.Controls)
                        {
                            if (_tPanel is TabControl)
                            {
                                TabControl _tControl = (TabControl)_tPanel;
                                foreach (TabPage _tPage in _tControl.TabPages)
                                {
                                    foreach (Control _ctrl in _tPage.Controls)
                                    {
                                        if (_ctrl is NewPickAndTranslateBox)
                                        {
                                            NewPickAndTranslateBox _npatb = (NewPickAndTranslateBox)_ctrl;
                                            _npatb.Save(myStream);
                                        }
                                        if (_ctrl is TextBox)
                                        {
                                            if (_ctrl != GlobYOffsLab && _ctrl != OffsetXLab)
                                                myStream.WriteLine(((TextBox)_ctrl).Text);
                                        }
                                        else if (_ctrl is PlusMinusText)
                                            myStream.WriteLine(((PlusMinusText)_ctrl).Text); 
                                        else if (_ctrl is NumericUpDown)
                                            myStream.WriteLine(((NumericUpDown)_ctrl).Value.ToString());
                                        else if (_ctrl is ComboBox)
                                            myStream.WriteLine(((ComboBox)_ctrl).Text);
                                        else if(_ctrl is CheckBox)
                                        {
                                            CheckBox _cb = (CheckBox)_ctrl;
                                            if (_cb.Checked == true)
                                                myStream.WriteLine("TRUE");
                                            else
                                                myStream.WriteLine("FALSE");
                                        }
                                    }
                                }
                            }
                        }
					}
                    // Only the title changes. strPathSco, the registry and bNew still refer to the
                    // last opened file.
                    this.Text = "Oscilloscope" + " - " + saveFileDialog1.FileName;
                    // Listeners are told the file name and whether it existed before this write.
                    VELRETOREventClass.EventFileModifiedFire(saveFileDialog1.FileName, fileExists);
                }
				catch (Exception ex)
				{
					VELRETORMessageBox.Show(this, ex.Message);
				}
            }
        }
		//===========================================================================
        private void miStart_Command()
		{
			// Only acts when no capture is running according to miStart.Checked, which
			// readyBox_CheckStateChanged and miStop_Command clear. Start runs before NumberOfData
			// is read so the bar range matches the new capture, with the same +50 pad as
			// oscilloscopeCtrl1_SetScrollMax. Polling begins by enabling timer1.
			try
			{
				if(!miStart.Checked)
				{
					oscilloscopeCtrl1.Start();
					hScrollBar1.Maximum = oscilloscopeCtrl1.NumberOfData+50;
					hScrollBar1.Value = 0;
					timer1.Enabled = true;
					chStartBox.Checked = true;
					miStart.Checked = true;
                    oscilloscopeCtrl1.Continue();
                }
			}
			catch
			{
			}
        }
		//===========================================================================

        private void miFit_Command()
		{
			// Fit returns a single value, which is written into all four scale boxes as text
			// formatted with nfi.
			double fitsec_div = oscilloscopeCtrl1.Fit();
            string fitsec_divToStr = fitsec_div.ToString(nfi);
            UnitPerDivY1Box.Text = fitsec_divToStr;
            UnitPerDivY2Box.Text = fitsec_divToStr;
            UnitPerDivY3Box.Text = fitsec_divToStr;
            UnitPerDivY4Box.Text = fitsec_divToStr;
			oscilloscopeCtrl1.Continue();
        }
        //===========================================================================
        private void miSaveBmp_Command()
        {
            // The image name defaults to the form caption. When a settings file has been opened
            // (bNew is false), that file's name without its extension is proposed instead, so
            // "run1.sco" becomes "run1".
            CalraDor.FileDialogSaveNew saveFileD = new FileDialogSaveNew(this);
            saveFileD.FileName = this.Caption;
            saveFileD.Filter = CommonText.TextFilesFilterBmp+"|"+CommonText.TextFilesFilterJpg+"|"+CommonText.TextFilesFilterGif+"|"+CommonText.TextFilesFilterPng;
            if (strPathSco != "")
            {
                System.IO.FileInfo dir = new System.IO.FileInfo(strPathSco);
                saveFileD.InitialDirectory = dir.DirectoryName;
                try
                {
                    if (bNew == false) //Open elő.
                        saveFileD.FileName = dir.Name.Remove(dir.Name.Length - dir.Extension.Length, dir.Extension.Length);
                }
                catch { }
            }
            else
            {
                saveFileD.InitialDirectory = strPathSco;
            }

            if (saveFileD.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string temp = saveFileD.FileName; //extension -> FilterIndex
                bool fileExists = new System.IO.FileInfo(temp).Exists;
                if (fileExists && State.NCAccessProtect[0] == true)
                {
                    VELRETORMessageBox.Show(this, Language.AccessPlc + "\r\n" + Language.AccessPlc00_DIR);
                    saveFileD.Dispose();
                    return;
                }
                System.Drawing.Imaging.ImageFormat typePng;
                // The format comes from the 1-based FilterIndex, in the order the Filter string
                // lists bmp, jpg, gif and png. The extension typed in the name does not change the
                // format.
                switch (saveFileD.FilterIndex)
                {
                    case 2: typePng = System.Drawing.Imaging.ImageFormat.Jpeg; break;
                    case 3: typePng = System.Drawing.Imaging.ImageFormat.Gif; break;
                    case 4: typePng = System.Drawing.Imaging.ImageFormat.Png; break;
                    default: typePng = System.Drawing.Imaging.ImageFormat.Bmp; break; //1
                }
                // Repaints and pumps messages so the dialog is gone from the screen before
                // GetDesktopImage copies the screen area under the form's bounds.
                this.Refresh();
                Application.DoEvents();
                Bitmap bit = WinCEAPI.GetDesktopImage(this.Bounds);
                // When no image comes back, nothing is saved and no message is shown.
                if (bit != null)
                {
                    bit.Save(temp, typePng);
                    VELRETOREventClass.EventFileModifiedFire(temp, fileExists);
                    bit.Dispose();
                }
            }
            saveFileD.Dispose();
        }
        //===========================================================================
        private void miSaveData_Command()
        {
            // Uses the same name and folder proposal as miSaveBmp_Command.
            CalraDor.FileDialogSaveNew saveFileD = new FileDialogSaveNew(this);
            saveFileD.FileName = this.Caption;
            saveFileD.Filter = CommonText.TextFilesFilterCsv1 + "|" + CommonText.TextFilesFilterCsv;
            if (strPathSco != "")
            {
                System.IO.FileInfo dir = new System.IO.FileInfo(strPathSco);
                saveFileD.InitialDirectory = dir.DirectoryName;
                try
                {
                    if (bNew == false) //Open elő.
                        saveFileD.FileName = dir.Name.Remove(dir.Name.Length - dir.Extension.Length, dir.Extension.Length);
                }
                catch { }
            }
            else
            {
                saveFileD.InitialDirectory = strPathSco;
            }
            if (saveFileD.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                bool fileExists = new System.IO.FileInfo(saveFileD.FileName).Exists;
                if (fileExists && State.NCAccessProtect[0] == true)
                {
                    VELRETORMessageBox.Show(this, Language.AccessPlc + "\r\n" + Language.AccessPlc00_DIR);
                    saveFileD.Dispose();
                    return;
                }
                // The first filter writes ';'-separated data, and any later filter writes ','.
                Char delimeterChar = ';';
                if (saveFileD.FilterIndex > 1)
                    delimeterChar = ',';
                if (saveFileD.FileName != "") //És nem üres stringgel tér vissza
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    string header = "";
                    // Each channel gets one quoted header field made of the source text, the two
                    // parameters joined by '_', and the offset and scale box texts, followed by
                    // the delimiter. For example: "src (12_4 Offset:0 Div:1)";. The header
                    // therefore ends with a delimiter.
                    header = "\"" + Ch1SourcePick.SetBitBoxText +
                        " (" +
                        Ch1SourcePick.p1box.Text + "_" + Ch1SourcePick.p2box.Text +
                        " Offset:" + OffsetY1Box.Text + " Div:" + UnitPerDivY1Box.Text +
                        ")\"" + delimeterChar;
                    header += "\"" + Ch2SourcePick.SetBitBoxText +
                        " (" +
                        Ch2SourcePick.p1box.Text + "_" + Ch2SourcePick.p2box.Text +
                        " Offset:" + OffsetY2Box.Text + " Div:" + UnitPerDivY2Box.Text +
                        ")\"" + delimeterChar;
                    header += "\"" + Ch3SourcePick.SetBitBoxText +
                        " (" +
                        Ch3SourcePick.p1box.Text + "_" + Ch3SourcePick.p2box.Text +
                        " Offset:" + OffsetY3Box.Text + " Div:" + UnitPerDivY3Box.Text +
                        ")\"" + delimeterChar;
                    header += "\"" + Ch4SourcePick.SetBitBoxText +
                        " (" +
                        Ch4SourcePick.p1box.Text + "_" + Ch4SourcePick.p2box.Text +
                        " Offset:" + OffsetY4Box.Text + " Div:" + UnitPerDivY4Box.Text +
                        ")\"" + delimeterChar;

                    oscilloscopeCtrl1.SaveData(saveFileD.FileName, delimeterChar, header);
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
            }
            saveFileD.Dispose();
        }
        //===========================================================================
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // A WinForms Timer with no Interval set ticks every 100 ms by default. Each tick
            // mirrors the service's ready and triggered flags. On ready it marks the measurement
            // stopped and stops polling, and the readyBox change handler then clears the start
            // indicators.
            try
            {
                bool ready = Direct.Service.Oscilloscope.GetReady();
                readyBox.Checked = ready;
                triggedBox.Checked = Direct.Service.Oscilloscope.GetTrigged();
                if (ready)
                {
                    oscilloscopeCtrl1.MeasStop = true;
                    timer1.Enabled = false;
                }
            }
            catch
            {
            }
        }
		//===========================================================================
        private void miStop_Command()
		{
			// Stops the service and the display. The scroll position is then set from the
			// control's X offset, truncated to an integer and clamped to what the bar can show.
			// With Maximum 1050 and LargeChange 50, the upper limit is 1001.
			try
			{
				Direct.Service.Oscilloscope.Stop();
                oscilloscopeCtrl1.MeasStop = true;
				chStartBox.Checked = false;
				miStart.Checked = false;
				int val=(int)oscilloscopeCtrl1.OffsetX;
                if (val > hScrollBar1.Maximum - (hScrollBar1.LargeChange - 1))
                    val = hScrollBar1.Maximum - (hScrollBar1.LargeChange - 1);
				if(val < hScrollBar1.Minimum)
					val = hScrollBar1.Minimum;
                hScrollBar1.Value = val;
            }
			catch
			{
			}
        }
		//===========================================================================
        private void miMarkVer_Command()
        {
            // Mirrors the menu item's Checked state onto the marker and its readout, then
            // recomputes the time text the same way as hScrollBar1_ValueChanged.
            oscilloscopeCtrl1.MarkerVertical_IsVisible = miMarkVer.Checked;
            markVer_Text.Visible = miMarkVer.Checked;
            markVer_Text.Text = (Math.Abs(oscilloscopeCtrl1.MarkerVertical_Position + oscilloscopeCtrl1.OffsetX) * oscilloscopeCtrl1.SampleRate).ToString(nfi);
            markerval = (Math.Abs(oscilloscopeCtrl1.MarkerVertical_Position + oscilloscopeCtrl1.OffsetX) * oscilloscopeCtrl1.SampleRate).ToString("F4").Replace(",", ".");
            
            if (miMarkVer.Checked)
            {
                labelY1sec.Text = OffsetXLab.Text + " [sec] MarkerV: " + markerval + " [sec]";
            }
            else
            {
                labelY1sec.Text = OffsetXLab.Text + " [sec] MarkerV: 0 [sec]";
            }
            labelY2sec.Text = labelY1sec.Text;
            labelY3sec.Text = labelY1sec.Text;
            labelY4sec.Text = labelY1sec.Text;
        }
		//===========================================================================
        private void NewOscilloscopeForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    oscilloscopeCtrl1.Continue();
                }
                else if (e.KeyCode == Keys.Right)
                {
                    if (miMarkVer.Checked)
                    {
                        // Converts markerMoveMul pixels into samples. BaseSampleRate * PixelPerDiv
                        // / SecPerDivX gives pixels per sample: 0.001 * 50 / 0.01 = 5, so one
                        // pixel moves the marker by 0.2 samples. Right subtracts from the
                        // position, and Left adds.
                        oscilloscopeCtrl1.MarkerVertical_Position -= markerMoveMul / (oscilloscopeCtrl1.BaseSampleRate * oscilloscopeCtrl1.PixelPerDiv / oscilloscopeCtrl1.SecPerDivX);
                        markVer_Text.Text = (Math.Abs(oscilloscopeCtrl1.MarkerVertical_Position + oscilloscopeCtrl1.OffsetX) * oscilloscopeCtrl1.SampleRate).ToString(nfi);
                        markerval = (Math.Abs(oscilloscopeCtrl1.MarkerVertical_Position + oscilloscopeCtrl1.OffsetX) * oscilloscopeCtrl1.SampleRate).ToString("F4").Replace(",", ".");
                        if (miMarkVer.Checked)
                        {
                            labelY1sec.Text = OffsetXLab.Text + " [sec] MarkerV: " + markerval + " [sec]";
                        }
                        else
                        {
                            labelY1sec.Text = OffsetXLab.Text + " [sec] MarkerV: 0 [sec]";
                        }
                        labelY2sec.Text = labelY1sec.Text;
                        labelY3sec.Text = labelY1sec.Text;
                        labelY4sec.Text = labelY1sec.Text;                        
                    }
                    else if (hScrollBar1.Value != hScrollBar1.Maximum)
                    {
                        // Without the marker, one press scrolls by about a pixel's worth of
                        // samples. A PageSample of 2000 on a 400-pixel control gives 5, and the
                        // step is at least 1. A PageSample of 0 leaves quant at 0, so the press
                        // does not move the bar.
                        int quant = oscilloscopeCtrl1.PageSample();
                        if (quant != 0)
                        {
                            quant /= oscilloscopeCtrl1.Width;
                            if (quant < 1)
                                quant = 1;
                        }
                        if (hScrollBar1.Value + quant < hScrollBar1.Maximum)
                        {
                            hScrollBar1.Value += quant;
                        }
                        else {
                            hScrollBar1.Value = hScrollBar1.Maximum;
                        }
                    }
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Left)
                {
                    if (miMarkVer.Checked)
                    {
                        oscilloscopeCtrl1.MarkerVertical_Position += markerMoveMul / (oscilloscopeCtrl1.BaseSampleRate * oscilloscopeCtrl1.PixelPerDiv / oscilloscopeCtrl1.SecPerDivX);
                        markVer_Text.Text = (Math.Abs(oscilloscopeCtrl1.MarkerVertical_Position + oscilloscopeCtrl1.OffsetX) * oscilloscopeCtrl1.SampleRate).ToString(nfi);
                        markerval = (Math.Abs(oscilloscopeCtrl1.MarkerVertical_Position + oscilloscopeCtrl1.OffsetX) * oscilloscopeCtrl1.SampleRate).ToString("F4").Replace(",", ".");
                        if (miMarkVer.Checked)
                        {
                            labelY1sec.Text = OffsetXLab.Text + " [sec] MarkerV: " + markerval + " [sec]";
                        }
                        else
                        {
                            labelY1sec.Text = OffsetXLab.Text + " [sec] MarkerV: 0 [sec]";
                        }
                        labelY2sec.Text = labelY1sec.Text;
                        labelY3sec.Text = labelY1sec.Text;
                        labelY4sec.Text = labelY1sec.Text;
                    }
 
                    else if (hScrollBar1.Value != hScrollBar1.Minimum)
                    {
                        int quant = oscilloscopeCtrl1.PageSample();
                        if (quant != 0)
                        {
                            quant /= oscilloscopeCtrl1.Width;
                            if (quant < 1)
                                quant = 1;
                        }
                        if (hScrollBar1.Value - quant > hScrollBar1.Minimum)
                        {
                            hScrollBar1.Value -= quant;
                        }
                        else {
                            hScrollBar1.Value = hScrollBar1.Minimum;
                        }
                    }
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Up)
                {
                    // Up and Down move the horizontal marker by markerMoveMul pixels, with Up
                    // subtracting. The tab readouts are then refreshed. When the marker is off,
                    // the key is not marked handled.
                    if (miMarkHor.Checked)
                    {
                        oscilloscopeCtrl1.MarkHorZ_Position -= markerMoveMul;
                        DataPages_SelectedIndexChanged((object)DataPages, EventArgs.Empty);
                        e.Handled = true;
                    }
                }
                else if (e.KeyCode == Keys.Down)
                {
                    if (miMarkHor.Checked)
                    {
                        oscilloscopeCtrl1.MarkHorZ_Position += markerMoveMul;
                        DataPages_SelectedIndexChanged((object)DataPages, EventArgs.Empty);
                        e.Handled = true;
                    }
                }
                else if (e.KeyCode == Keys.Home)
                {
                    try
                    {
                        if (hScrollBar1.Value != hScrollBar1.Minimum)
                            hScrollBar1.Value = hScrollBar1.Minimum;
                        e.Handled = true;
                    }
                    catch
                    { }
                }
                else if (e.KeyCode == Keys.End)
                {
                    try
                    {
                        if (hScrollBar1.Value != hScrollBar1.Maximum)
                            hScrollBar1.Value = hScrollBar1.Maximum;
                        e.Handled = true;
                    }
                    catch
                    { }
                }
                else if (e.KeyCode == Keys.Next)
                {
                    // Page Down and Page Up move by a full PageSample, clamped to the bar's ends.
                    try
                    {
                        if (hScrollBar1.Value != hScrollBar1.Maximum)
                        {

                            int quant = oscilloscopeCtrl1.PageSample();
                            if (hScrollBar1.Value + quant < hScrollBar1.Maximum)
                            {
                                hScrollBar1.Value += quant;
                            }
                            else {
                                hScrollBar1.Value = hScrollBar1.Maximum;
                            }
                        }
                        e.Handled = true;
                    }
                    catch
                    { }
                }
                else if (e.KeyCode == Keys.Prior)
                {
                    try
                    {
                        if (hScrollBar1.Value != hScrollBar1.Minimum)
                        {
                            int quant = oscilloscopeCtrl1.PageSample();
                            if (hScrollBar1.Value - quant > hScrollBar1.Minimum)
                            {
                                hScrollBar1.Value -= quant;
                            }
                            else {
                                hScrollBar1.Value = hScrollBar1.Minimum;
                            }
                        }
                        e.Handled = true;
                    }
                    catch
                    { }
                }
            }
            catch { }
        }
        //===========================================================================
        private void miClrScr_Command()
        {
            oscilloscopeCtrl1.ClrScr();
        }
        //+++===========================================================================
        private void button1_Click(object sender, System.EventArgs e)
        {
            // The panel is not toggled here. Enabling the form timer makes the next TimerTick
            // toggle it and then switch the timer off again.
            TimerEnabled = true;
        }
        //===========================================================================
        private void DataPages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Updates the marker readouts on the selected channel page only. The tab pages are
            // 0-based and index 4 and above are the trigger and horizontal pages. The key and menu
            // handlers pass DataPages as the sender so they can reuse this handler.
            TabControl _tControl = (TabControl)sender;

            if (_tControl.SelectedIndex < 4)
            {
                foreach (Control _ctrl in _tControl.TabPages[_tControl.SelectedIndex].Controls)
                {
                    // Labels without a Tag give null, which matches neither "1" nor "2". Tag "1"
                    // shows the marker level in units: with MarkHorZ 100, PixelPerDiv 50, OffsetY
                    // 1 and unitPerDivY 0.5, it shows |(2 + 1) * 0.5| = 1.5.
                    if ((String)_ctrl.Tag == "1")
                    {
                        if (miMarkHor.Checked)
                        {
                            _ctrl.Text = Math.Abs((oscilloscopeCtrl1.MarkHorZ_Position / oscilloscopeCtrl1.PixelPerDiv + oscilloscopeCtrl1.channels[_tControl.SelectedIndex].OffsetY) * oscilloscopeCtrl1.channels[_tControl.SelectedIndex].unitPerDivY).ToString(nfi);
                            _ctrl.Visible = true;
                        }
                        else
                        {
                            _ctrl.Visible = false;
                        }
                    }
                    if ((String)_ctrl.Tag == "2")
                    {
                        if (miMarkHor.Checked)
                        {
                            // Tag "2" shows the distance between the two horizontal markers in
                            // units. Z 100 and Diff 50 at 50 pixels per division and 0.5 units per
                            // division give 0.5.
                            _ctrl.Text = Math.Abs((oscilloscopeCtrl1.MarkHorZ_Position - oscilloscopeCtrl1.MarkHorDiff_Position) / oscilloscopeCtrl1.PixelPerDiv * oscilloscopeCtrl1.channels[_tControl.SelectedIndex].unitPerDivY).ToString(nfi);
                            _ctrl.Visible = true;
                        }
                        else
                        {
                            _ctrl.Visible = false;
                        }
                    }
                }
            }
        }
        //------------------------------------------------------
        private void miMarkHor_Command()
        {
            // Turning the horizontal marker off also hides the difference marker and disables "Set
            // HMarker". Turning it on only enables that item, so the difference marker appears
            // only after miMarkHorSet_Command.
            oscilloscopeCtrl1.MarkerHorZ_IsVisible = miMarkHor.Checked;
            if (!miMarkHor.Checked)
            {
                oscilloscopeCtrl1.MarkerHorDiff_IsVisible = false;
                miMarkHorSet.Enabled = false;
            }
            else
            {
                miMarkHorSet.Enabled = true;
            }
            DataPages_SelectedIndexChanged((object)DataPages, EventArgs.Empty);
        }

        private void miMark1px_Command()
        {
            markerMoveMul = 1;
        }

        private void miMark5px_Command()
        {
            markerMoveMul = 5;
        }

        private void miMark10px_Command()
        {
            markerMoveMul = 10;
        }

        private void miMark25px_Command()
        {
            markerMoveMul = 25;
        }

        private void miMarkHorSet_Command()
        {
            // Has no effect unless the horizontal marker is on.
            if (miMarkHor.Checked)
            {
                oscilloscopeCtrl1.MarkerHorDiff_IsVisible = true;
                DataPages_SelectedIndexChanged((object)DataPages, EventArgs.Empty);
            }
        }
        //------------------------------------------------------
        private void NewOscilloscopeForm_TimerTick(object sender, EventArgs e)
        {
            // Each tick flips the settings panel's visibility, switches the button arrow, and
            // stops the timer, so one click gives one toggle.
            if (panel1.Visible == true)
            {
                panel1.Visible = false;
                button1.Text = "<";
            }
            else
            {
                panel1.Visible = true;
                button1.Text = ">";
            }
            TimerEnabled = false;

        }
        //===========================================================================
        public override void MouseWheelEvent(MouseEventArgs e, int Clicks, int Delta)
        {
            // Delta / |Delta| reduces any wheel event to one sample step. A positive Delta moves
            // the position toward the start, and the result is clamped to the bar's range.
            int val = hScrollBar1.Value;
            val -= Delta / Math.Abs(Delta);
            if (hScrollBar1.Maximum < val)
                val = hScrollBar1.Maximum;
            if (hScrollBar1.Minimum > val)
                val = hScrollBar1.Minimum;
            hScrollBar1.Value = val;
            base.MouseWheelEvent(e, Clicks, Delta);
        }
		//===========================================================================
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        public override void DisposeAll()
		{
            // The dialogs are set to null after disposal, so a second call skips them.
            if (openFileDialog1 != null)
				openFileDialog1.Dispose();
            openFileDialog1 = null;
            if (saveFileDialog1 != null)
                saveFileDialog1.Dispose();
            saveFileDialog1 = null;

            base.DisposeAll();
		}
        //===========================================================================
        protected override void OnActivated(System.EventArgs e)
        {
            base.OnActivated(e);
        }
        //===========================================================================
        protected override void OnDeactivate(System.EventArgs e)
        {
            base.OnDeactivate(e);
        }
        //===========================================================================
        protected override void OnClosed(System.EventArgs e)
        {
            {
                // Polling stops and the control's thread is ended before the base close handling
                // runs.
                if (timer1.Enabled) timer1.Enabled = false;
                oscilloscopeCtrl1.KillThread();
            }
            base.OnClosed(e);
        }
        //===========================================================================
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
        }
        //============================================================================
        protected override void OnLoad(EventArgs e)
        {
            // If channel page 4 is too short to show the bottom time line, the marker rows are
            // stacked upward from the page bottom, using label14's height as the row height. With
            // a page height of 400 and rows of 20, labelY4sec is placed at 380, label14 and
            // label12 at 360, and label13 and markHor_text at 340 (the Y is 4 pixels lower on CE).
            base.OnLoad(e);
            if (Channel4Page.Height < labelY4sec.Top + label14.Height)
            {
                if (Config.GetPlatformCE)
                {
                    labelY4sec.Location = new Point(labelY4sec.Left, Channel4Page.Height - label14.Height + 4);
                }
                else
                {
                    labelY4sec.Location = new Point(labelY4sec.Left, Channel4Page.Height - label14.Height);
                }
                label14.Location = new Point(label14.Left, labelY4sec.Top - label14.Height);
                label12.Location = new Point(label12.Left, label14.Top);
                label13.Location = new Point(label13.Left, label14.Top - label13.Height);
                markHor_text.Location = new Point(markHor_text.Left, label13.Top);

                // The other three channel pages are laid out the same way as page 4, so their
                // matching labels copy page 4's positions instead of being measured.
                labelY3sec.Location = labelY4sec.Location;
                label21.Location = label14.Location;
                label20.Location = label12.Location;
                label23.Location = label13.Location;
                label22.Location = markHor_text.Location;

                labelY2sec.Location = labelY4sec.Location;
                label25.Location = label14.Location;
                label24.Location = label12.Location;
                label27.Location = label13.Location;
                label26.Location = markHor_text.Location;

                labelY1sec.Location = labelY4sec.Location;
                label29.Location = label14.Location;
                label28.Location = label12.Location;
                label31.Location = label13.Location;
                label30.Location = markHor_text.Location;
            }
            else
            {
                // When there is room, the time lines are made two rows tall so longer text can
                // wrap.
                labelY4sec.Height = label14.Height * 2;
                labelY3sec.Height = labelY4sec.Height;
                labelY2sec.Height = labelY4sec.Height;
                labelY1sec.Height = labelY4sec.Height;
            }
        }
//===========================================================================
protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
{
    base.OnKeyDown(e);
}
#region Windows Form Designer generated code
//===========================================================================
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components owns the two file dialogs, which InitializeComponent created with it
				// as their container.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
#endregion
/// <summary>
/// A NumberFormatInfo created with new is culture-independent and uses '.' as the decimal
/// separator. Every value this form shows in, or parses from, its boxes with nfi therefore uses '.'
/// regardless of the device culture.
/// </summary>
static System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();

        /// <summary>
        /// Creates the controls and wires their handlers. The channel pickers raise
        /// Ch?SourcePick_Validated, while the Ch?Source_Validated handlers are only called from
        /// code. The dialog filters set here are replaced in the constructor. The order of
        /// Controls.Add on each page fixes the line order of the settings file.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.oscilloscopeCtrl1 = new ServiceApps.OscilloscopeCtrl();
            this.button1 = new NCTlib.VELRETORButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.DataPages = new System.Windows.Forms.TabControl();
            this.Channel1Page = new System.Windows.Forms.TabPage();
            this.labelY1sec = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.UnitPerDivY1Box = new NCTlib.PlusMinusText();
            this.OffsetY1Box = new NCTlib.PlusMinusText();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.Ch1SourcePick = new ServiceApps.NewPickAndTranslateBox();
            this.Channel2Page = new System.Windows.Forms.TabPage();
            this.labelY2sec = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.UnitPerDivY2Box = new NCTlib.PlusMinusText();
            this.OffsetY2Box = new NCTlib.PlusMinusText();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.Ch2SourcePick = new ServiceApps.NewPickAndTranslateBox();
            this.Channel3Page = new System.Windows.Forms.TabPage();
            this.labelY3sec = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.UnitPerDivY3Box = new NCTlib.PlusMinusText();
            this.OffsetY3Box = new NCTlib.PlusMinusText();
            this.label8 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.Ch3SourcePick = new ServiceApps.NewPickAndTranslateBox();
            this.Channel4Page = new System.Windows.Forms.TabPage();
            this.labelY4sec = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.markHor_text = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.UnitPerDivY4Box = new NCTlib.PlusMinusText();
            this.OffsetY4Box = new NCTlib.PlusMinusText();
            this.label9 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.Ch4SourcePick = new ServiceApps.NewPickAndTranslateBox();
            this.TrigPage = new System.Windows.Forms.TabPage();
            this.triggerDirCombo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.triggerLevelBox = new NCTlib.PlusMinusText();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.TriggerSelector = new System.Windows.Forms.NumericUpDown();
            this.HorizontalPage = new System.Windows.Forms.TabPage();
            this.markVer_Text = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.OffsetXLab = new NCTlib.NumericTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.GlobYOffsLab = new NCTlib.NumericTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.dotsOnlyBox = new System.Windows.Forms.CheckBox();
            this.chStartBox = new System.Windows.Forms.CheckBox();
            this.readyBox = new System.Windows.Forms.CheckBox();
            this.triggedBox = new System.Windows.Forms.CheckBox();
            this.timePerDivBox = new NCTlib.PlusMinusText();
            this.label18 = new System.Windows.Forms.Label();
            this.SampleRateTextBox = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.miOpenSet = new NCTlib.VelretorMenuItem();
            this.miSaveSet = new NCTlib.VelretorMenuItem();
            this.miStart = new NCTlib.VelretorMenuItem();
            this.miStop = new NCTlib.VelretorMenuItem();
            this.miSaveBmp = new NCTlib.VelretorMenuItem();
            this.miFit = new NCTlib.VelretorMenuItem();
            this.miNew = new NCTlib.VelretorMenuItem();
            this.timer1 = new System.Windows.Forms.Timer();
            this.openFileDialog1 = new CalraDor.FileDialogOpenNew(this.components);
            this.saveFileDialog1 = new CalraDor.FileDialogSaveNew(this.components);
            this.miClrScr = new NCTlib.VelretorMenuItem();
            this.miMarkMain = new NCTlib.VelretorMenuItem();
            this.miMarkVer = new NCTlib.VelretorMenuItem();
            this.miMarkHor = new NCTlib.VelretorMenuItem();
            this.miMarkHorSet = new NCTlib.VelretorMenuItem();
            this.miMark1px = new NCTlib.VelretorMenuItem();
            this.miMark5px = new NCTlib.VelretorMenuItem();
            this.miMark10px = new NCTlib.VelretorMenuItem();
            this.miMark25px = new NCTlib.VelretorMenuItem();
            this.miSaveData = new NCTlib.VelretorMenuItem();
            this.miSaveDataBmp = new NCTlib.VelretorMenuItem();
            this.ClientPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.DataPages.SuspendLayout();
            this.Channel1Page.SuspendLayout();
            this.Channel2Page.SuspendLayout();
            this.Channel3Page.SuspendLayout();
            this.Channel4Page.SuspendLayout();
            this.TrigPage.SuspendLayout();
            this.HorizontalPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenuVELRETOR
            // 
            this.mainMenuVELRETOR.MenuItems.Add(this.miNew);
            this.mainMenuVELRETOR.MenuItems.Add(this.miOpenSet);
            this.mainMenuVELRETOR.MenuItems.Add(this.miSaveSet);
            this.mainMenuVELRETOR.MenuItems.Add(this.miStart);
            this.mainMenuVELRETOR.MenuItems.Add(this.miStop);
            this.mainMenuVELRETOR.MenuItems.Add(this.miMarkMain);
            this.mainMenuVELRETOR.MenuItems.Add(this.miFit);
            this.mainMenuVELRETOR.MenuItems.Add(this.miClrScr);
            this.mainMenuVELRETOR.MenuItems.Add(this.miSaveDataBmp);
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hScrollBar1.Location = new System.Drawing.Point(0, 442);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(405, 13);
            this.hScrollBar1.TabIndex = 1;
            this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
            // 
            // oscilloscopeCtrl1
            // 
            this.oscilloscopeCtrl1.BackColor = System.Drawing.Color.Black;
            this.oscilloscopeCtrl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oscilloscopeCtrl1.Location = new System.Drawing.Point(0, 0);
            this.oscilloscopeCtrl1.Name = "oscilloscopeCtrl1";
            this.oscilloscopeCtrl1.Size = new System.Drawing.Size(405, 455);
            this.oscilloscopeCtrl1.TabIndex = 2;
            this.oscilloscopeCtrl1.TabStop = false;
            this.oscilloscopeCtrl1.Text = "oscilloscopeCtrl1";
            this.oscilloscopeCtrl1.SetScrollMin += new ServiceApps.OscilloscopeCtrl.delSetScrollMax(this.oscilloscopeCtrl1_SetScrollMin);
            this.oscilloscopeCtrl1.GlobOffsetEvent += new ServiceApps.OscilloscopeCtrl.GlobYOffsDel(this.oscilloscopeCtrl1_GlobOffsetEvent);
            this.oscilloscopeCtrl1.SetScrollMax += new ServiceApps.OscilloscopeCtrl.delSetScrollMax(this.oscilloscopeCtrl1_SetScrollMax);
            this.oscilloscopeCtrl1.SetScrollValue += new ServiceApps.OscilloscopeCtrl.delSetScrollMax(this.oscilloscopeCtrl1_SetScrollValue);
            // 
            // button1
            // 
            this.button1.BorderColor = System.Drawing.SystemColors.GrayText;
            this.button1.BorderStyle = NCTlib.VELRETORButton.tBorderStyle.Solid;
            this.button1.ButtonState = NCTlib.VELRETORButton.tButtonState.Normal;
            this.button1.Dock = System.Windows.Forms.DockStyle.Right;
            this.button1.ImageChangeClick = false;
            this.button1.ImageChecked = false;
            this.button1.ImageFromTwoBitmap = false;
            this.button1.ImageNextText = false;
            this.button1.Location = new System.Drawing.Point(405, 0);
            this.button1.Multiline = false;
            this.button1.Name = "button1";
            this.button1.SelectedColor = System.Drawing.SystemColors.Highlight;
            this.button1.Size = new System.Drawing.Size(14, 455);
            this.button1.TabIndex = 6;
            this.button1.TabStop = false;
            this.button1.Text = ">";
            this.button1.VisibleFocus = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.DataPages);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(419, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(206, 455);
            // 
            // DataPages
            // 
            this.DataPages.Controls.Add(this.Channel1Page);
            this.DataPages.Controls.Add(this.Channel2Page);
            this.DataPages.Controls.Add(this.Channel3Page);
            this.DataPages.Controls.Add(this.Channel4Page);
            this.DataPages.Controls.Add(this.TrigPage);
            this.DataPages.Controls.Add(this.HorizontalPage);
            this.DataPages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataPages.Location = new System.Drawing.Point(0, 0);
            this.DataPages.Name = "DataPages";
            this.DataPages.SelectedIndex = 0;
            this.DataPages.Size = new System.Drawing.Size(206, 455);
            this.DataPages.TabIndex = 2;
            this.DataPages.SelectedIndexChanged += new System.EventHandler(this.DataPages_SelectedIndexChanged);
            // 
            // Channel1Page
            // 
            this.Channel1Page.Controls.Add(this.labelY1sec);
            this.Channel1Page.Controls.Add(this.label28);
            this.Channel1Page.Controls.Add(this.label29);
            this.Channel1Page.Controls.Add(this.label30);
            this.Channel1Page.Controls.Add(this.label31);
            this.Channel1Page.Controls.Add(this.UnitPerDivY1Box);
            this.Channel1Page.Controls.Add(this.OffsetY1Box);
            this.Channel1Page.Controls.Add(this.label2);
            this.Channel1Page.Controls.Add(this.label6);
            this.Channel1Page.Controls.Add(this.Ch1SourcePick);
            this.Channel1Page.Location = new System.Drawing.Point(2, 25);
            this.Channel1Page.Name = "Channel1Page";
            this.Channel1Page.Size = new System.Drawing.Size(198, 426);
            this.Channel1Page.Text = "Ch1";
            // 
            // labelY1sec
            // 
            this.labelY1sec.Location = new System.Drawing.Point(2, 410);
            this.labelY1sec.Name = "labelY1sec";
            this.labelY1sec.Size = new System.Drawing.Size(188, 20);
            this.labelY1sec.Text = "0 [sec] MarkerV: 0 [sec]";
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(116, 390);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(67, 20);
            this.label28.Tag = "2";
            this.label28.Text = "0";
            this.label28.Visible = false;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(3, 390);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(107, 20);
            this.label29.Text = "Mark diff [unit]:";
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(116, 370);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(67, 20);
            this.label30.Tag = "1";
            this.label30.Text = "0";
            this.label30.Visible = false;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(3, 370);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(107, 20);
            this.label31.Text = "Marker Z [unit]:";
            // 
            // UnitPerDivY1Box
            // 
            this.UnitPerDivY1Box.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.UnitPerDivY1Box.Location = new System.Drawing.Point(15, 336);
            this.UnitPerDivY1Box.Modified = false;
            this.UnitPerDivY1Box.Name = "UnitPerDivY1Box";
            this.UnitPerDivY1Box.Size = new System.Drawing.Size(175, 30);
            this.UnitPerDivY1Box.TabIndex = 162;
            this.UnitPerDivY1Box.ToRed = false;
            this.UnitPerDivY1Box.Validated += new System.EventHandler(this.UnitPerDivY1Box_Validated);
            // 
            // OffsetY1Box
            // 
            this.OffsetY1Box.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.OffsetY1Box.Location = new System.Drawing.Point(15, 278);
            this.OffsetY1Box.Modified = false;
            this.OffsetY1Box.Name = "OffsetY1Box";
            this.OffsetY1Box.Size = new System.Drawing.Size(175, 30);
            this.OffsetY1Box.TabIndex = 157;
            this.OffsetY1Box.ToRed = false;
            this.OffsetY1Box.Validated += new System.EventHandler(this.OffsetY1Box_Validated);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 312);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(192, 20);
            this.label2.Text = "Unit / Div Y1:";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 254);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(192, 20);
            this.label6.Text = "Offset Y1 [div]:";
            // 
            // Ch1SourcePick
            // 
            this.Ch1SourcePick.Location = new System.Drawing.Point(2, 2);
            this.Ch1SourcePick.Name = "Ch1SourcePick";
            this.Ch1SourcePick.Size = new System.Drawing.Size(194, 250);
            this.Ch1SourcePick.TabIndex = 0;
            this.Ch1SourcePick.Validated += new System.EventHandler(this.Ch1SourcePick_Validated);
            // 
            // Channel2Page
            // 
            this.Channel2Page.Controls.Add(this.labelY2sec);
            this.Channel2Page.Controls.Add(this.label24);
            this.Channel2Page.Controls.Add(this.label25);
            this.Channel2Page.Controls.Add(this.label26);
            this.Channel2Page.Controls.Add(this.label27);
            this.Channel2Page.Controls.Add(this.UnitPerDivY2Box);
            this.Channel2Page.Controls.Add(this.OffsetY2Box);
            this.Channel2Page.Controls.Add(this.label7);
            this.Channel2Page.Controls.Add(this.label5);
            this.Channel2Page.Controls.Add(this.Ch2SourcePick);
            this.Channel2Page.Location = new System.Drawing.Point(4, 25);
            this.Channel2Page.Name = "Channel2Page";
            this.Channel2Page.Size = new System.Drawing.Size(198, 426);
            this.Channel2Page.Text = "Ch2";
            // 
            // labelY2sec
            // 
            this.labelY2sec.Location = new System.Drawing.Point(2, 410);
            this.labelY2sec.Name = "labelY2sec";
            this.labelY2sec.Size = new System.Drawing.Size(188, 20);
            this.labelY2sec.Text = "0 [sec] MarkerV: 0 [sec]";
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(116, 390);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(67, 20);
            this.label24.Tag = "2";
            this.label24.Text = "0";
            this.label24.Visible = false;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(3, 390);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(107, 20);
            this.label25.Text = "Mark diff [unit]:";
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(116, 370);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(67, 20);
            this.label26.Tag = "1";
            this.label26.Text = "0";
            this.label26.Visible = false;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(3, 370);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(107, 20);
            this.label27.Text = "Marker Z [unit]:";
            // 
            // UnitPerDivY2Box
            // 
            this.UnitPerDivY2Box.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.UnitPerDivY2Box.Location = new System.Drawing.Point(15, 336);
            this.UnitPerDivY2Box.Modified = false;
            this.UnitPerDivY2Box.Name = "UnitPerDivY2Box";
            this.UnitPerDivY2Box.Size = new System.Drawing.Size(175, 30);
            this.UnitPerDivY2Box.TabIndex = 163;
            this.UnitPerDivY2Box.ToRed = false;
            this.UnitPerDivY2Box.Validated += new System.EventHandler(this.UnitPerDivY2Box_Validated);
            // 
            // OffsetY2Box
            // 
            this.OffsetY2Box.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.OffsetY2Box.Location = new System.Drawing.Point(15, 278);
            this.OffsetY2Box.Modified = false;
            this.OffsetY2Box.Name = "OffsetY2Box";
            this.OffsetY2Box.Size = new System.Drawing.Size(175, 30);
            this.OffsetY2Box.TabIndex = 158;
            this.OffsetY2Box.ToRed = false;
            this.OffsetY2Box.Validated += new System.EventHandler(this.OffsetY2Box_Validated);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(3, 312);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(192, 20);
            this.label7.Text = "Unit / Div Y2:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 254);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(192, 20);
            this.label5.Text = "Offset Y2 [div]:";
            // 
            // Ch2SourcePick
            // 
            this.Ch2SourcePick.Location = new System.Drawing.Point(2, 2);
            this.Ch2SourcePick.Name = "Ch2SourcePick";
            this.Ch2SourcePick.Size = new System.Drawing.Size(194, 250);
            this.Ch2SourcePick.TabIndex = 0;
            this.Ch2SourcePick.Validated += new System.EventHandler(this.Ch2SourcePick_Validated);
            // 
            // Channel3Page
            // 
            this.Channel3Page.Controls.Add(this.labelY3sec);
            this.Channel3Page.Controls.Add(this.label20);
            this.Channel3Page.Controls.Add(this.label21);
            this.Channel3Page.Controls.Add(this.label22);
            this.Channel3Page.Controls.Add(this.label23);
            this.Channel3Page.Controls.Add(this.UnitPerDivY3Box);
            this.Channel3Page.Controls.Add(this.OffsetY3Box);
            this.Channel3Page.Controls.Add(this.label8);
            this.Channel3Page.Controls.Add(this.label4);
            this.Channel3Page.Controls.Add(this.Ch3SourcePick);
            this.Channel3Page.Location = new System.Drawing.Point(4, 25);
            this.Channel3Page.Name = "Channel3Page";
            this.Channel3Page.Size = new System.Drawing.Size(198, 426);
            this.Channel3Page.Text = "Ch3";
            // 
            // labelY3sec
            // 
            this.labelY3sec.Location = new System.Drawing.Point(2, 410);
            this.labelY3sec.Name = "labelY3sec";
            this.labelY3sec.Size = new System.Drawing.Size(188, 20);
            this.labelY3sec.Text = "0 [sec] MarkerV: 0 [sec]";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(116, 390);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(67, 20);
            this.label20.Tag = "2";
            this.label20.Text = "0";
            this.label20.Visible = false;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(3, 390);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(107, 20);
            this.label21.Text = "Mark diff [unit]:";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(116, 370);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(67, 20);
            this.label22.Tag = "1";
            this.label22.Text = "0";
            this.label22.Visible = false;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(3, 370);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(107, 20);
            this.label23.Text = "Marker Z [unit]:";
            // 
            // UnitPerDivY3Box
            // 
            this.UnitPerDivY3Box.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.UnitPerDivY3Box.Location = new System.Drawing.Point(15, 336);
            this.UnitPerDivY3Box.Modified = false;
            this.UnitPerDivY3Box.Name = "UnitPerDivY3Box";
            this.UnitPerDivY3Box.Size = new System.Drawing.Size(175, 33);
            this.UnitPerDivY3Box.TabIndex = 164;
            this.UnitPerDivY3Box.ToRed = false;
            this.UnitPerDivY3Box.Validated += new System.EventHandler(this.UnitPerDivY3Box_Validated);
            // 
            // OffsetY3Box
            // 
            this.OffsetY3Box.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.OffsetY3Box.Location = new System.Drawing.Point(15, 278);
            this.OffsetY3Box.Modified = false;
            this.OffsetY3Box.Name = "OffsetY3Box";
            this.OffsetY3Box.Size = new System.Drawing.Size(175, 33);
            this.OffsetY3Box.TabIndex = 159;
            this.OffsetY3Box.ToRed = false;
            this.OffsetY3Box.Validated += new System.EventHandler(this.OffsetY3Box_Validated);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(3, 312);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(192, 20);
            this.label8.Text = "Unit / Div Y3:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 254);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(192, 20);
            this.label4.Text = "Offset Y3 [div]:";
            // 
            // Ch3SourcePick
            // 
            this.Ch3SourcePick.Location = new System.Drawing.Point(2, 2);
            this.Ch3SourcePick.Name = "Ch3SourcePick";
            this.Ch3SourcePick.Size = new System.Drawing.Size(194, 250);
            this.Ch3SourcePick.TabIndex = 0;
            this.Ch3SourcePick.Validated += new System.EventHandler(this.Ch3SourcePick_Validated);
            // 
            // Channel4Page
            // 
            this.Channel4Page.Controls.Add(this.labelY4sec);
            this.Channel4Page.Controls.Add(this.label12);
            this.Channel4Page.Controls.Add(this.label14);
            this.Channel4Page.Controls.Add(this.markHor_text);
            this.Channel4Page.Controls.Add(this.label13);
            this.Channel4Page.Controls.Add(this.UnitPerDivY4Box);
            this.Channel4Page.Controls.Add(this.OffsetY4Box);
            this.Channel4Page.Controls.Add(this.label9);
            this.Channel4Page.Controls.Add(this.label3);
            this.Channel4Page.Controls.Add(this.Ch4SourcePick);
            this.Channel4Page.Location = new System.Drawing.Point(4, 25);
            this.Channel4Page.Name = "Channel4Page";
            this.Channel4Page.Size = new System.Drawing.Size(198, 426);
            this.Channel4Page.Text = "Ch4";
            // 
            // labelY4sec
            // 
            this.labelY4sec.Location = new System.Drawing.Point(2, 410);
            this.labelY4sec.Name = "labelY4sec";
            this.labelY4sec.Size = new System.Drawing.Size(188, 20);
            this.labelY4sec.Text = "0 [sec] MarkerV: 0 [sec]";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(116, 390);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(67, 20);
            this.label12.Tag = "2";
            this.label12.Text = "0";
            this.label12.Visible = false;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(3, 390);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(107, 20);
            this.label14.Text = "Mark diff [unit]:";
            // 
            // markHor_text
            // 
            this.markHor_text.Location = new System.Drawing.Point(116, 370);
            this.markHor_text.Name = "markHor_text";
            this.markHor_text.Size = new System.Drawing.Size(67, 20);
            this.markHor_text.Tag = "1";
            this.markHor_text.Text = "0";
            this.markHor_text.Visible = false;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(3, 370);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(107, 20);
            this.label13.Text = "Marker Z [unit]:";
            // 
            // UnitPerDivY4Box
            // 
            this.UnitPerDivY4Box.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.UnitPerDivY4Box.Location = new System.Drawing.Point(15, 336);
            this.UnitPerDivY4Box.Modified = false;
            this.UnitPerDivY4Box.Name = "UnitPerDivY4Box";
            this.UnitPerDivY4Box.Size = new System.Drawing.Size(175, 30);
            this.UnitPerDivY4Box.TabIndex = 165;
            this.UnitPerDivY4Box.ToRed = false;
            this.UnitPerDivY4Box.Validated += new System.EventHandler(this.UnitPerDivY4Box_Validated);
            // 
            // OffsetY4Box
            // 
            this.OffsetY4Box.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.OffsetY4Box.Location = new System.Drawing.Point(15, 278);
            this.OffsetY4Box.Modified = false;
            this.OffsetY4Box.Name = "OffsetY4Box";
            this.OffsetY4Box.Size = new System.Drawing.Size(175, 30);
            this.OffsetY4Box.TabIndex = 160;
            this.OffsetY4Box.ToRed = false;
            this.OffsetY4Box.Validated += new System.EventHandler(this.OffsetY4Box_Validated);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(3, 312);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(192, 20);
            this.label9.Text = "Unit / Div Y4:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 254);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(192, 20);
            this.label3.Text = "Offset Y4 [div]:";
            // 
            // Ch4SourcePick
            // 
            this.Ch4SourcePick.Location = new System.Drawing.Point(2, 2);
            this.Ch4SourcePick.Name = "Ch4SourcePick";
            this.Ch4SourcePick.Size = new System.Drawing.Size(194, 250);
            this.Ch4SourcePick.TabIndex = 0;
            this.Ch4SourcePick.Validated += new System.EventHandler(this.Ch4SourcePick_Validated);
            // 
            // TrigPage
            // 
            this.TrigPage.Controls.Add(this.triggerDirCombo);
            this.TrigPage.Controls.Add(this.label1);
            this.TrigPage.Controls.Add(this.triggerLevelBox);
            this.TrigPage.Controls.Add(this.label16);
            this.TrigPage.Controls.Add(this.label15);
            this.TrigPage.Controls.Add(this.TriggerSelector);
            this.TrigPage.Location = new System.Drawing.Point(4, 25);
            this.TrigPage.Name = "TrigPage";
            this.TrigPage.Size = new System.Drawing.Size(198, 426);
            this.TrigPage.Text = "Trigger";
            // 
            // triggerDirCombo
            // 
            this.triggerDirCombo.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.triggerDirCombo.Items.Add("Up");
            this.triggerDirCombo.Items.Add("Down");
            this.triggerDirCombo.Items.Add("Manual");
            this.triggerDirCombo.Location = new System.Drawing.Point(10, 102);
            this.triggerDirCombo.Name = "triggerDirCombo";
            this.triggerDirCombo.Size = new System.Drawing.Size(180, 35);
            this.triggerDirCombo.TabIndex = 354;
            this.triggerDirCombo.SelectedValueChanged += new System.EventHandler(this.triggerDirCombo_SelectedValueChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(192, 20);
            this.label1.Text = "Dir.:";
            // 
            // triggerLevelBox
            // 
            this.triggerLevelBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.triggerLevelBox.Location = new System.Drawing.Point(10, 187);
            this.triggerLevelBox.Modified = false;
            this.triggerLevelBox.Name = "triggerLevelBox";
            this.triggerLevelBox.Size = new System.Drawing.Size(175, 33);
            this.triggerLevelBox.TabIndex = 353;
            this.triggerLevelBox.ToRed = false;
            this.triggerLevelBox.Validated += new System.EventHandler(this.triggerLevelBox_Validated);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(3, 155);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(192, 20);
            this.label16.Text = "Trigger level:";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(3, 10);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(192, 20);
            this.label15.Text = "Trigger:";
            // 
            // TriggerSelector
            // 
            this.TriggerSelector.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.TriggerSelector.Location = new System.Drawing.Point(10, 34);
            this.TriggerSelector.Maximum = 4;
            this.TriggerSelector.Minimum = 1;
            this.TriggerSelector.Name = "TriggerSelector";
            this.TriggerSelector.Size = new System.Drawing.Size(100, 36);
            this.TriggerSelector.TabIndex = 352;
            this.TriggerSelector.Value = 1;
            this.TriggerSelector.ValueChanged += new System.EventHandler(this.TriggerSelector_ValueChanged);
            // 
            // HorizontalPage
            // 
            this.HorizontalPage.Controls.Add(this.markVer_Text);
            this.HorizontalPage.Controls.Add(this.label11);
            this.HorizontalPage.Controls.Add(this.OffsetXLab);
            this.HorizontalPage.Controls.Add(this.label10);
            this.HorizontalPage.Controls.Add(this.GlobYOffsLab);
            this.HorizontalPage.Controls.Add(this.label17);
            this.HorizontalPage.Controls.Add(this.dotsOnlyBox);
            this.HorizontalPage.Controls.Add(this.chStartBox);
            this.HorizontalPage.Controls.Add(this.readyBox);
            this.HorizontalPage.Controls.Add(this.triggedBox);
            this.HorizontalPage.Controls.Add(this.timePerDivBox);
            this.HorizontalPage.Controls.Add(this.label18);
            this.HorizontalPage.Controls.Add(this.SampleRateTextBox);
            this.HorizontalPage.Controls.Add(this.label19);
            this.HorizontalPage.Location = new System.Drawing.Point(4, 25);
            this.HorizontalPage.Name = "HorizontalPage";
            this.HorizontalPage.Size = new System.Drawing.Size(198, 426);
            this.HorizontalPage.Text = "Horizontal";
            // 
            // markVer_Text
            // 
            this.markVer_Text.Location = new System.Drawing.Point(122, 318);
            this.markVer_Text.Name = "markVer_Text";
            this.markVer_Text.Size = new System.Drawing.Size(70, 20);
            this.markVer_Text.Text = "0";
            this.markVer_Text.Visible = false;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(5, 318);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(107, 20);
            this.label11.Text = "Vert. Mark [sec]:";
            // 
            // OffsetXLab
            // 
            this.OffsetXLab.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.OffsetXLab.Location = new System.Drawing.Point(122, 285);
            this.OffsetXLab.Name = "OffsetXLab";
            this.OffsetXLab.Size = new System.Drawing.Size(70, 26);
            this.OffsetXLab.TabIndex = 2;
            this.OffsetXLab.Text = "0";
            this.OffsetXLab.VisibleDecimal = true;
            this.OffsetXLab.VisibleNegative = true;
            this.OffsetXLab.LostFocus += new System.EventHandler(this.OffsetXLab_LostFocus);
            this.OffsetXLab.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OffsetXLab_KeyDown);
            this.OffsetXLab.Validated += new System.EventHandler(this.OffsetXLab_Validated);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(5, 288);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(100, 20);
            this.label10.Text = "OffsetX [sec]:";
            // 
            // GlobYOffsLab
            // 
            this.GlobYOffsLab.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.GlobYOffsLab.Location = new System.Drawing.Point(122, 255);
            this.GlobYOffsLab.Name = "GlobYOffsLab";
            this.GlobYOffsLab.Size = new System.Drawing.Size(70, 26);
            this.GlobYOffsLab.TabIndex = 4;
            this.GlobYOffsLab.Text = "0";
            this.GlobYOffsLab.VisibleDecimal = true;
            this.GlobYOffsLab.VisibleNegative = true;
            this.GlobYOffsLab.LostFocus += new System.EventHandler(this.GlobYOffsLab_LostFocus);
            this.GlobYOffsLab.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GlobYOffsLab_KeyDown);
            this.GlobYOffsLab.Validated += new System.EventHandler(this.GlobYOffsLab_Validated);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(5, 258);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(116, 20);
            this.label17.Text = "Glob. Y Offs [div]:";
            // 
            // dotsOnlyBox
            // 
            this.dotsOnlyBox.Location = new System.Drawing.Point(25, 220);
            this.dotsOnlyBox.Name = "dotsOnlyBox";
            this.dotsOnlyBox.Size = new System.Drawing.Size(160, 20);
            this.dotsOnlyBox.TabIndex = 373;
            this.dotsOnlyBox.Text = "Dots Only";
            this.dotsOnlyBox.CheckStateChanged += new System.EventHandler(this.dotsOnlyBox_CheckStateChanged);
            // 
            // chStartBox
            // 
            this.chStartBox.Enabled = false;
            this.chStartBox.Location = new System.Drawing.Point(25, 145);
            this.chStartBox.Name = "chStartBox";
            this.chStartBox.Size = new System.Drawing.Size(160, 20);
            this.chStartBox.TabIndex = 372;
            this.chStartBox.Text = "Start";
            // 
            // readyBox
            // 
            this.readyBox.Enabled = false;
            this.readyBox.Location = new System.Drawing.Point(25, 195);
            this.readyBox.Name = "readyBox";
            this.readyBox.Size = new System.Drawing.Size(160, 20);
            this.readyBox.TabIndex = 371;
            this.readyBox.Text = "Ready";
            this.readyBox.CheckStateChanged += new System.EventHandler(this.readyBox_CheckStateChanged);
            // 
            // triggedBox
            // 
            this.triggedBox.Enabled = false;
            this.triggedBox.Location = new System.Drawing.Point(25, 170);
            this.triggedBox.Name = "triggedBox";
            this.triggedBox.Size = new System.Drawing.Size(160, 20);
            this.triggedBox.TabIndex = 370;
            this.triggedBox.Text = "Trigged";
            // 
            // timePerDivBox
            // 
            this.timePerDivBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.timePerDivBox.Location = new System.Drawing.Point(10, 100);
            this.timePerDivBox.Modified = false;
            this.timePerDivBox.Name = "timePerDivBox";
            this.timePerDivBox.Size = new System.Drawing.Size(175, 30);
            this.timePerDivBox.TabIndex = 352;
            this.timePerDivBox.ToRed = false;
            this.timePerDivBox.Validated += new System.EventHandler(this.timePerDivBox_Validated);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(5, 76);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(190, 20);
            this.label18.Text = "sec/div:";
            // 
            // SampleRateTextBox
            // 
            this.SampleRateTextBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.SampleRateTextBox.Location = new System.Drawing.Point(10, 34);
            this.SampleRateTextBox.Name = "SampleRateTextBox";
            this.SampleRateTextBox.Size = new System.Drawing.Size(100, 26);
            this.SampleRateTextBox.TabIndex = 349;
            this.SampleRateTextBox.Text = "0.001";
            this.SampleRateTextBox.Validated += new System.EventHandler(this.SampleRateTextBox_Validated);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(5, 10);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(190, 20);
            this.label19.Text = "Sample rate:";
            // 
            // miOpenSet
            // 
            this.miOpenSet.Text = "Open Set.";
            this.miOpenSet.Type = NCTlib.VelretorMenuItem.tItemMode.Command;
            this.miOpenSet.Command += new NCTlib.VelretorMenuItem.tCommand(this.miOpenSet_Command);
            // 
            // miSaveSet
            // 
            this.miSaveSet.Text = "Save Set.";
            this.miSaveSet.Type = NCTlib.VelretorMenuItem.tItemMode.Command;
            this.miSaveSet.Command += new NCTlib.VelretorMenuItem.tCommand(this.miSaveSet_Command);
            // 
            // miStart
            // 
            this.miStart.Text = "Start";
            this.miStart.Type = NCTlib.VelretorMenuItem.tItemMode.Command;
            this.miStart.Command += new NCTlib.VelretorMenuItem.tCommand(this.miStart_Command);
            // 
            // miStop
            // 
            this.miStop.Text = "Stop";
            this.miStop.Type = NCTlib.VelretorMenuItem.tItemMode.Command;
            this.miStop.Command += new NCTlib.VelretorMenuItem.tCommand(this.miStop_Command);
            // 
            // miSaveBmp
            // 
            this.miSaveBmp.Text = "Save Bmp";
            this.miSaveBmp.Type = NCTlib.VelretorMenuItem.tItemMode.Command;
            this.miSaveBmp.Command += new NCTlib.VelretorMenuItem.tCommand(this.miSaveBmp_Command);
            // 
            // miFit
            // 
            this.miFit.Text = "Fit";
            this.miFit.Type = NCTlib.VelretorMenuItem.tItemMode.Command;
            this.miFit.Command += new NCTlib.VelretorMenuItem.tCommand(this.miFit_Command);
            // 
            // miNew
            // 
            this.miNew.Text = "New";
            this.miNew.Type = NCTlib.VelretorMenuItem.tItemMode.Command;
            this.miNew.Command += new NCTlib.VelretorMenuItem.tCommand(this.miNew_Command);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "";
            this.openFileDialog1.Filter = "Scope fájl (*.sco)|*.sco|Minden fájl (*.*)|*.*";
            this.openFileDialog1.FilterIndex = 1;
            this.openFileDialog1.InitialDirectory = "";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileName = "";
            this.saveFileDialog1.Filter = "Scope fájl (*.sco)|*.sco|Minden fájl (*.*)|*.*";
            this.saveFileDialog1.FilterIndex = 1;
            this.saveFileDialog1.InitialDirectory = "";
            // 
            // miClrScr
            // 
            this.miClrScr.Text = "Clear Screen";
            this.miClrScr.Type = NCTlib.VelretorMenuItem.tItemMode.Command;
            this.miClrScr.Command += new NCTlib.VelretorMenuItem.tCommand(this.miClrScr_Command);
            // 
            // miMarkMain
            // 
            this.miMarkMain.MenuItems.Add(this.miMarkVer);
            this.miMarkMain.MenuItems.Add(this.miMarkHor);
            this.miMarkMain.MenuItems.Add(this.miMarkHorSet);
            this.miMarkMain.MenuItems.Add(this.miMark1px);
            this.miMarkMain.MenuItems.Add(this.miMark5px);
            this.miMarkMain.MenuItems.Add(this.miMark10px);
            this.miMarkMain.MenuItems.Add(this.miMark25px);
            this.miMarkMain.Text = "Marker";
            this.miMarkMain.Type = NCTlib.VelretorMenuItem.tItemMode.MenuPopup;
            // 
            // miMarkVer
            // 
            this.miMarkVer.Text = "Marker!Vertical";
            this.miMarkVer.Type = NCTlib.VelretorMenuItem.tItemMode.CheckBox;
            this.miMarkVer.Command += new NCTlib.VelretorMenuItem.tCommand(this.miMarkVer_Command);
            // 
            // miMarkHor
            // 
            this.miMarkHor.Text = "Marker!Horizont";
            this.miMarkHor.Type = NCTlib.VelretorMenuItem.tItemMode.CheckBox;
            this.miMarkHor.Command += new NCTlib.VelretorMenuItem.tCommand(this.miMarkHor_Command);
            // 
            // miMarkHorSet
            // 
            this.miMarkHorSet.Enabled = false;
            this.miMarkHorSet.Text = "Set HMarker";
            this.miMarkHorSet.Type = NCTlib.VelretorMenuItem.tItemMode.Command;
            this.miMarkHorSet.Command += new NCTlib.VelretorMenuItem.tCommand(this.miMarkHorSet_Command);
            // 
            // miMark1px
            // 
            this.miMark1px.Checked = true;
            this.miMark1px.Text = "1 px";
            this.miMark1px.Type = NCTlib.VelretorMenuItem.tItemMode.RadioBox;
            this.miMark1px.Command += new NCTlib.VelretorMenuItem.tCommand(this.miMark1px_Command);
            // 
            // miMark5px
            // 
            this.miMark5px.Text = "5 px";
            this.miMark5px.Type = NCTlib.VelretorMenuItem.tItemMode.RadioBox;
            this.miMark5px.Command += new NCTlib.VelretorMenuItem.tCommand(this.miMark5px_Command);
            // 
            // miMark10px
            // 
            this.miMark10px.Text = "10 px";
            this.miMark10px.Type = NCTlib.VelretorMenuItem.tItemMode.RadioBox;
            this.miMark10px.Command += new NCTlib.VelretorMenuItem.tCommand(this.miMark10px_Command);
            // 
            // miMark25px
            // 
            this.miMark25px.Text = "25 px";
            this.miMark25px.Type = NCTlib.VelretorMenuItem.tItemMode.RadioBox;
            this.miMark25px.Command += new NCTlib.VelretorMenuItem.tCommand(this.miMark25px_Command);
            // 
            // miSaveData
            // 
            this.miSaveData.Text = "Save Data";
            this.miSaveData.Type = NCTlib.VelretorMenuItem.tItemMode.Command;
            this.miSaveData.Command += new NCTlib.VelretorMenuItem.tCommand(this.miSaveData_Command);
            // 
            // miSaveDataBmp
            // 
            this.miSaveDataBmp.MenuItems.Add(this.miSaveBmp);
            this.miSaveDataBmp.MenuItems.Add(this.miSaveData);
            this.miSaveDataBmp.Text = "Save Data/Bmp";
            this.miSaveDataBmp.Type = NCTlib.VelretorMenuItem.tItemMode.MenuPopup;
            // 
            // NewOscilloscopeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(625, 487);
            this.ClientPanel.Controls.Add(this.hScrollBar1);
            this.ClientPanel.Controls.Add(this.oscilloscopeCtrl1);
            this.ClientPanel.Controls.Add(this.button1);
            this.ClientPanel.Controls.Add(this.panel1);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "NewOscilloscopeForm";
            this.Text = "Oscilloscope";
            this.TimerTick += new NCTlib.VELRETORForm.TimerEvent(this.NewOscilloscopeForm_TimerTick);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NewOscilloscopeForm_KeyDown);
            this.ClientPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.DataPages.ResumeLayout(false);
            this.Channel1Page.ResumeLayout(false);
            this.Channel2Page.ResumeLayout(false);
            this.Channel3Page.ResumeLayout(false);
            this.Channel4Page.ResumeLayout(false);
            this.TrigPage.ResumeLayout(false);
            this.HorizontalPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
