/*
 * Lets the user assign signal sources to the 18 pick boxes and run a logic analysis in the service
 * layer. It also polls that run with a timer and scrolls through the captured trace in the drawing
 * control. Whenever a pick box validates, its source is pushed to Direct.Service.LogicAnalyzer.
 * Start resets the view and starts the timer, and each tick reads the trigger, ready and time
 * values to recompute the scrollbar range until the run is ready. The scrollbar value is the draw
 * offset in samples, which sampleT converts to seconds for the labels. Setups are opened and saved
 * as files, the last opened path is kept in the registry, and the window can be saved as an image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using NCTlib;
using AlnoTo;
using AlnoTo.Common;
using AlnoTo.Direct;
using Microsoft.Win32;
using System.Globalization;
using CalraDor;
using Direct = AlnoTo.Direct;
using Config = NCTlib.Config;

namespace ServiceApps
{
  public partial class NewAnalForm : TouchForm
  {
    /// <summary>
    /// Created in the constructor and disposed and nulled in DisposeAll, so neither dialog can be
    /// used after that.
    /// </summary>
    private FileDialogOpenNew ofd;
    private FileDialogSaveNew sfd;

    private System.ComponentModel.IContainer components;

    private AnalPickBoxes analPickBoxes1;
    private AnalCtrl analCtrl1;

    /// <summary>
    /// Stays true until a setup file is opened, and New sets it back to true; Save Bmp only offers
    /// the setup file name when it is false.
    /// </summary>
    private bool bNew = true;
    /// <summary>
    /// Last setup path, read from the registry or set after a successful open. An empty value makes
    /// the dialogs start with no directory or file name.
    /// </summary>
    private string strPathFile = "";
    private System.Windows.Forms.HScrollBar hScrollBar1;
    /// <summary>
    /// Pixels the marker moves per arrow key, set by the 1, 5, 10 and 25 px radio items.
    /// </summary>
    private int markPx = 1;
    /// <summary>
    /// Seconds per sample, used to turn sample offsets into the times shown in the labels;
    /// comboSampleT_SelectedIndexChanged sets it again.
    /// </summary>
    private double sampleT = Config.RT_PlcPeriod*0.001;
    // Mono validates every child when the window closes (.NET CF did not): one "not translated" message per source
    public override bool ValidateChildren() { return true; }
    #region CONSTRUCTOR
    //**********************************************************
    public NewAnalForm()
    //==========================================================
    {
      //Channel index default to not used
      ChannelIndex = -1;

      // Must run first, because every control used below is created here.
      InitializeComponent();
      // DropDownList limits the combo to its two listed items, so SelectedIndex is always 0 or 1
      // once it is set.
      comboSampleT.DropDownStyle = ComboBoxStyle.DropDownList;

      // reset parameters to conf
      Direct.Service.LogicAnalyzer.ResetAnalParameters();

      SetMultiChannel = false;
      MultiChannel = false;

      AutoDrawCaption = false;

	    captionBar.MoveBtnVisible = true;

      Caption = "Analyser";

	    // Hands the drawing control's Lead value to the pick boxes.
	    analPickBoxes1.Lead      = analCtrl1.Lead;

      SuspendLayout();
      // Each box gets the PLC scope symbol list as its choices, with layout suspended around the
      // loop.
      for (int i=0;i<analPickBoxes1.Boxes.Length;i++) 
	    {
		    analPickBoxes1.Boxes[i].SetBitBoxItems = Config.ListPlcScopeSymb;
      }
      ResumeLayout(false);

      // Lets the drawing control move the scrollbar; the handler is removed again in OnClosed.
      analCtrl1.SetScrollValue +=new AnalCtrl.delSetScrollVal(analCtrl1_SetScrollValue);

      // Setting index 0 raises SelectedIndexChanged, which sets sampleT, calls SetAnalTime(true)
      // and fills labelSampleT.
      comboSampleT.SelectedIndex = 0;
      ofd = new FileDialogOpenNew(this);
      ofd.Filter = CommonText.TextFilesFilterAna + "|" + CommonText.TextFilesFilterAll;

      sfd = new FileDialogSaveNew(this);
      sfd.Filter = CommonText.TextFilesFilterAna;

      // Fills strPathFile before any open, save or Save Bmp can use it.
      RegistryRead();

      SetMyFormStyle();
      SendShowKeyboardVisible = true;
      ServiceWindow = true;
      EnableCaptionTextCutoff = true;
    }
    #endregion
    //**********************************************************
    public override void DoResizeControls()
    {
    }
    public override void StoreOriginalSizes()
    {
    }
    /// <summary>
    /// Applies the base style first and then recolors this form's own controls to match it.
    /// </summary>
    public override void SetFormStyle()
    {
      base.SetFormStyle ();
      SetMyFormStyle();
    }
    /// <summary>
    /// The trace area stays black whatever the style, while the panels and the status row take the
    /// form's colors.
    /// </summary>
    private void SetMyFormStyle()
    {
      this.SuspendLayout();
      analCtrl1.BackColor     = Color.Black;
      analPickBoxes1.BackColor= BackColor;
      analPickBoxes1.ForeColor= ForeColor;
      panel1.BackColor     = BackColor;
      panel2.BackColor     = BackColor;
      panel3.BackColor     = BackColor;
      foreach(Control ctr in panel3.Controls)
      {
        ctr.BackColor    = BackColor;
        ctr.ForeColor    = ForeColor;
      }
      this.ResumeLayout();
    }
    //**********************************************************
    private void RegistryRead()
    //==========================================================
    {
      // Any exception is swallowed and leaves strPathFile as it was, which is empty when called
      // from the constructor.
      try
      {
        // If the main key is not CurrentUser, the path is read there first, and CurrentUser is
        // only tried when that gives an empty string.
        if(Config.RkeyMain != Registry.CurrentUser)
        {
          RegistryKey k = Config.RkeyMain.CreateSubKey(Config.RegistryPathName);
          Config.CloseKey(k.OpenSubKey(Config.RegistryPathName, true));
          k = Config.ReplaceKey(k, k.CreateSubKey("Programs"));
          Config.CloseKey(k.OpenSubKey("Programs", true));
          strPathFile = k.GetValue("PathAnalisator", "").ToString();
          k.Close();

          if(strPathFile == "")
          {
            k = Registry.CurrentUser.CreateSubKey(Config.RegistryPathName);
            Config.CloseKey(k.OpenSubKey(Config.RegistryPathName, true));
            k = Config.ReplaceKey(k, k.CreateSubKey("Programs"));
            Config.CloseKey(k.OpenSubKey("Programs", true));
            strPathFile = k.GetValue("PathAnalisator", "").ToString();
            k.Close();
          }
        }
        else
        {
          RegistryKey k = Config.RkeyMain.CreateSubKey(Config.RegistryPathName);
          Config.CloseKey(k.OpenSubKey(Config.RegistryPathName, true));
          k = Config.ReplaceKey(k, k.CreateSubKey("Programs"));
          Config.CloseKey(k.OpenSubKey("Programs", true));
          strPathFile = k.GetValue("PathAnalisator", "").ToString();
          k.Close();
        }
      }catch{}
    }
    //**********************************************************
    private void RegistryWrite(string pathname)
    //==========================================================
    {
      // Writes only under the main key. strPathFile changes only if every registry step succeeds,
      // and a failure is swallowed silently.
      try
      { 
        RegistryKey k = Config.RkeyMain.CreateSubKey(Config.RegistryPathName);
        Config.CloseKey(k.OpenSubKey(Config.RegistryPathName, true));
        k = Config.ReplaceKey(k, k.CreateSubKey("Programs"));
        Config.CloseKey(k.OpenSubKey("Programs", true));
        k.SetValue("PathAnalisator" ,pathname);
        k.Close();

        strPathFile = pathname;
      }catch{}
    }
    //**********************************************************
    private void analPickBoxes1_Validated(int index)
    //==========================================================
    {
      // A negative index means check every box, from 0 to NrOfBoxes-1; otherwise only that box is
      // checked. For example, index 3 gives i0=3 and iCnt=4, so there is one pass.
      int i0 = index, iCnt = analPickBoxes1.NrOfBoxes;
      if(index < 0) i0 = 0;
      else iCnt = i0+1;
      int p1,p2;
      for(; i0<iCnt; i0++)
      {
        // A box is only sent when a symbol is chosen and its data is good; otherwise the source
        // for that slot is cleared with id -1.
        if(analPickBoxes1.Boxes[i0].SetBitBoxText != "None"
          && analPickBoxes1.Boxes[i0].DataIsGood)
        {
          try
          { 
            // Convert.ToInt32 throws on empty or non-numeric text. The catch then marks the box
            // red and clears the slot, so no half-set source stays active.
            p1 = Convert.ToInt32(analPickBoxes1.Boxes[i0].p1box.Text);
            p2 = Convert.ToInt32(analPickBoxes1.Boxes[i0].p2box.Text);
            Direct.Service.LogicAnalyzer.SetAnalSource(
                i0,  
                Direct.Service.Oscilloscope.GetScopeId(analPickBoxes1.Boxes[i0].SetBitBoxText),
                p1,
                p2,
                analPickBoxes1.Trigs[i0].Checked,
                analPickBoxes1.Trues[i0].Checked
                );
            analPickBoxes1.Boxes[i0].ToRed = false;
          }
          catch 
          {
            analPickBoxes1.Boxes[i0].ToRed = true;
            Direct.Service.LogicAnalyzer.SetAnalSource(i0, -1, 0, 0, false, false);
          }
        }
        else
        {
          Direct.Service.LogicAnalyzer.SetAnalSource(i0, -1, 0, 0, false, false);
        }
      }
    }
    //**********************************************************
    private void menuitemStart_Command()
    //==========================================================
    {
      // Clears the status boxes, which the timer then updates from the analyser's state.
      startBox.Checked = false;
      trigBox.Checked  = false;
      readyBox.Checked = false;

      Direct.Service.LogicAnalyzer.StartAnal();
      analCtrl1.Offset = 0;
      analCtrl1.DrawCont = true;

      // The range 0..0 keeps the scrollbar disabled and empty until a tick sees trigger or ready.
      hScrollBar1.Enabled = false;
      hScrollBar1.Minimum = 0;
      hScrollBar1.Maximum = 0;
      OffsetLabel.Text = "0 [sec]";
      OffsetLabel.Visible = true;

      timer1.Enabled = true;

      // Locked during the run so sampleT cannot change mid-capture; it is enabled again on the
      // tick that sees ready.
      comboSampleT.Enabled = false;
      // Unchecking and then calling the command handler hides both the marker and its label.
      miSetMark.Checked = false;
      miSetMark_Command();

      analCtrl1.ClearScreen();
      // Start stays disabled until a tick reports ready; the softkey text is refreshed to match.
      menuitemStart.Enabled = false;
      if (softkeyForm != null && Activ) softkeyForm.softkey.ChangeText();
    }
    private void menuitemStart_Click(object sender, System.EventArgs e)
    {
    }
    //**********************************************************
    private void menuItemStop_Command()
    //==========================================================
    {
      // Only stops the run and continuous drawing; the timer keeps polling until the analyser
      // reports ready.
      Direct.Service.LogicAnalyzer.StopAnal();
      analCtrl1.DrawCont = false;
    }
    private void menuItemStop_Click(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Upper scroll bound: the latest sample time, or the time since the trigger when triggered.
    /// For example, timer 500 and trigT 200 give 300.
    /// </summary>
    private int calcMax(bool trig)
    {
      int timer = Direct.Service.LogicAnalyzer.GetAnalTime();
      int trigT = Direct.Service.LogicAnalyzer.GetAnalTrigTime();
      int Size  = Direct.Service.LogicAnalyzer.GetSizeOfAnalPuff();

      if(trig)
        return timer - trigT;

      return timer;
    }

    /// <summary>
    /// Lower scroll bound, so that at most one buffer of samples is reachable. Triggered with Size
    /// 1000, timer 1500 and trigT 800 gives -(1000-700) = -300, a span of 1000 up to calcMax's 700.
    /// Untriggered with timer 1500 gives 500, and 0 while timer &lt;= Size.
    /// </summary>
    private int calcMin(bool analTrig)
    {
      int timer = Direct.Service.LogicAnalyzer.GetAnalTime();
      int trigT = Direct.Service.LogicAnalyzer.GetAnalTrigTime();
      int Size  = Direct.Service.LogicAnalyzer.GetSizeOfAnalPuff();

      if(analTrig)
      {
        if(trigT > Size/2 && timer > Size)
          return -(Size - (timer - trigT));
        else
          return -trigT;
      }
      else 
      {
        if(timer > Size)
          return timer - Size;
        return 0;
      }
    }
    //**********************************************************
    private void timer1_Tick(object sender, System.EventArgs e)
    //==========================================================
    {
      // Each tick reads the three analyser states once and works only from these copies.
      bool bTrig = Direct.Service.LogicAnalyzer.GetAnalTrig();
      bool bReady = Direct.Service.LogicAnalyzer.GetAnalReady();
      int nTimer = Direct.Service.LogicAnalyzer.GetAnalTime();

      if (bTrig)
      {
        // While triggered, the range is recomputed on every tick so it grows with the capture. The
        // extra 10 leaves room for the Maximum-9 limit that the other scroll paths clamp to.
        hScrollBar1.Maximum = calcMax(bTrig) + 10;
        hScrollBar1.Minimum = calcMin(bTrig);
        hScrollBar1.Enabled = true;

        // trigBox still holds the previous tick's value here, so this runs on the first tick that
        // sees the trigger.
        if(bTrig && !trigBox.Checked)
          OffsetLabel.Text = "0 [sec]";
      }

      // readyBox still holds the previous state, so this block runs once per run, on the first
      // tick that sees ready.
      if(bReady && !readyBox.Checked)
      {
        hScrollBar1.Maximum = calcMax(bTrig) + 10;
        hScrollBar1.Minimum = calcMin(bTrig);
        hScrollBar1.Enabled = true;
        if(!bTrig)
        {
          // An untriggered run jumps to its end, half the control's width before Maximum and
          // clamped to Minimum. For example, Maximum 510 and width 471 give 275.
          int val = hScrollBar1.Maximum - analCtrl1.Width/2;
          if (val < hScrollBar1.Minimum) val = hScrollBar1.Minimum;
          hScrollBar1.Value = val;
        }
        menuitemStart.Enabled = true;
        if (softkeyForm != null && Activ) softkeyForm.softkey.ChangeText();
      }

      // Polling stops and the sampling combo is enabled again once the analyser is ready.
      if(bReady)
      {
        timer1.Enabled = false;
        hScrollBar1.Enabled = true;
        comboSampleT.Enabled = true;
      }

      // Updated only after the checks above, which compare against these boxes as the previous
      // tick's state.
      trigBox.Checked = bTrig;
      readyBox.Checked = bReady;

      // Before trigger or ready, the label shows the elapsed run time; for example, nTimer 250
      // with sampleT 0.01 shows 2.5 [sec].
      if (!bTrig && !bReady)
        OffsetLabel.Text = (nTimer*sampleT).ToString(new NumberFormatInfo())+" [sec]";
           
      startBox.Checked= Direct.Service.LogicAnalyzer.GetAnalStart();
    }

    private void analCtrl1_SetScrollValue(int value)
    {
      // Subtracts the control's delta from the current position. For example, Value 100 and value
      // -20 give 120, which is then clamped to Minimum..Maximum-9.
      int val = hScrollBar1.Value;

      val-=value;

      if ( val > hScrollBar1.Maximum - 10)
        val = hScrollBar1.Maximum-9;
      if ( val < hScrollBar1.Minimum)
        val = hScrollBar1.Minimum;

      // Assigns only on a change, because every assignment raises ValueChanged and a full redraw.
      if(hScrollBar1.Value != val)
        hScrollBar1.Value = val;
    }
    //**********************************************************
    private void hScrollBar1_ValueChanged(object sender, System.EventArgs e)
    //==========================================================
    {
      // The scroll value is the draw offset in samples and becomes seconds by multiplying with
      // sampleT.
      int nOffset = hScrollBar1.Value;

      analCtrl1.Offset = hScrollBar1.Value;
      OffsetLabel.Text = (nOffset*sampleT).ToString(new NumberFormatInfo())+" [sec]";
      // The marker time is the negated sum of the marker position and the offset, times sampleT.
      Markerlabel.Text = (-1*(analCtrl1.MarkerVertical_Position + analCtrl1.Offset)*sampleT).ToString(new NumberFormatInfo())+" [sec]";
      analCtrl1.ClearScreen();
    }
    
    public override void MouseWheelEvent(System.Windows.Forms.MouseEventArgs e, int Clicks, int Delta)
    {
      if (hScrollBar1 != null)
      {
        // Delta/Abs(Delta) gives -1 or +1, so each wheel event moves one sample against the wheel
        // direction, clamped to the full range.
        int val = hScrollBar1.Value;
        val-=(Delta/System.Math.Abs(Delta));
        if (val > hScrollBar1.Maximum) val = hScrollBar1.Maximum;
        if (val < hScrollBar1.Minimum) val = hScrollBar1.Minimum;
        hScrollBar1.Value = val;
      }
      base.MouseWheelEvent(e, Clicks, Delta);
    }

    /// <summary> 
    /// Clean up all resources being used.
    /// </summary>
    //**********************************************************
    public override void DisposeAll()
    //==========================================================
    {
      if(ofd != null) ofd.Dispose();
      ofd = null;
      if(sfd != null) sfd.Dispose();
      sfd = null;
      base.DisposeAll();
    }
    //**********************************************************
    protected override void OnActivated(EventArgs e)
    //==========================================================
    {
      base.OnActivated(e);
    }
    //**********************************************************
    protected override void OnDeactivate(EventArgs e)
    //==========================================================
    {
      base.OnDeactivate(e);
    }
    //**********************************************************
    protected override void OnClosed(EventArgs e)
    //==========================================================
    {
      // Stops polling and the control's thread, and detaches the scroll handler, before the base
      // close runs.
      timer1.Enabled = false;
      analCtrl1.KillThread();
      analCtrl1.SetScrollValue -=new AnalCtrl.delSetScrollVal(analCtrl1_SetScrollValue);
      base.OnClosed(e);
    }
    //**********************************************************
    protected override void OnLoad(EventArgs e)
    //==========================================================
    {
      base.OnLoad(e);
      // Sets the label, splitter and marker colors again after base.OnLoad, using the same values
      // as the designer.
      OffsetLabel.BackColor = Color.Black;
      OffsetLabel.ForeColor = Color.Yellow;
      Markerlabel.BackColor = Color.Black;
      Markerlabel.ForeColor = Color.Magenta;
      splitter1.BackColor = SystemColors.ActiveCaption;
      analCtrl1.MarkerLabelColor();
    }
    //**********************************************************
    protected override void OnResize(EventArgs e)
    //==========================================================
    {
      // The null checks cover resize calls before InitializeComponent has created the labels. Both
      // labels are kept 14 px above the panel's bottom edge.
      if(OffsetLabel != null)
        OffsetLabel.Location = new Point(3, panel1.Height - OffsetLabel.Height - 14);
      if(Markerlabel != null)
        Markerlabel.Location = new Point(analCtrl1.Width - Markerlabel.Width, panel1.Height - Markerlabel.Height - 14);
      base.OnResize(e);
    }
    //**********************************************************
    private void miAnalNew_Command()
    //==========================================================
    {
      // Resets the pick boxes and the title to a new, unsaved setup.
      analPickBoxes1.SetInitControls();
      bNew = true;
      Text = "Logic Analyser";
    }
    private void miAnalNew_Click(object sender, System.EventArgs e)
    {
    }
    //**********************************************************
    private void openItem_Command()
    //==========================================================
    {
      // A known path starts the dialog in its folder with its file name.
      if(strPathFile != "")
      {
        FileInfo fi = new FileInfo(strPathFile);
        ofd.InitialDirectory = fi.DirectoryName;
        ofd.FileName         = fi.Name;
      }
      else
      {
        ofd.InitialDirectory = strPathFile;
        ofd.FileName = "";
      }

      if(ofd.ShowDialog() == DialogResult.OK)
      {
        try
        {
          // The reader is disposed before the registry update, and any read or parse failure falls
          // to the error message.
          using (StreamReader sr = new StreamReader(ofd.FileName))
          {
            analPickBoxes1.Open(sr); 
            bNew = false;
            Text = "Logic Analyser - " + ofd.FileName;
          }
          // The registry is written only when a different file was opened.
          if(strPathFile != ofd.FileName)
            RegistryWrite(ofd.FileName);
        }
        catch 
        {
          VELRETORMessageBox.Show(this, "Analisator: File open error");
        }
      }
    }
    //**********************************************************
    private void saveItem_Command()
    //==========================================================
    {
      if(strPathFile != "")
      {
        FileInfo fi = new FileInfo(strPathFile);
        sfd.InitialDirectory = fi.DirectoryName;
        sfd.FileName         = fi.Name;
      }
      else
      {
        sfd.InitialDirectory = strPathFile;
        sfd.FileName = "";
      }

      if(sfd.ShowDialog() == DialogResult.OK)
      {
        try
        {
          // When the protection flag is set, an existing file is not overwritten and a message is
          // shown instead.
          bool bExist = (new FileInfo(sfd.FileName)).Exists;
          if (bExist && State.NCAccessProtect[0]) 
          {
            VELRETORMessageBox.Show(this, AlnoTo.Language.AccessPlc+"\r\n"+AlnoTo.Language.AccessPlc00_DIR);
            return;
          }

          using (StreamWriter sr = new StreamWriter( sfd.FileName))
          {
            analPickBoxes1.Save(sr);
            Text = "Logic Analyser - " + sfd.FileName;
          }
          // Saving leaves strPathFile and bNew as they were, so the remembered path follows only
          // opened files.
          VELRETOREventClass.EventFileModifiedFire(sfd.FileName, bExist);
        }
        catch 
        {
          VELRETORMessageBox.Show(this, "Analisator: File save error");
        }
      }
    }
    private void openItem_Click(object sender, System.EventArgs e)
    {
    }
    private void saveItem_Click(object sender, System.EventArgs e)
    {
    }


    //**********************************************************
    private void miSetMark_Command()
    //==========================================================
    {
      // Switching the marker on or off always resets its label to 0 [sec].
      analCtrl1.MarkerVertical_IsVisible = miSetMark.Checked;
      Markerlabel.Visible = miSetMark.Checked;
      Markerlabel.Text = "0 [sec]";
    }

    //**********************************************************
    private void miAnalSaveBmp_Command()
    //==========================================================
    {
      FileDialogSaveNew sfdBmp = new FileDialogSaveNew(this);

      // Defaults to the caption; an opened setup gives its file name without the extension
      // instead, so test.ana becomes test.
      sfdBmp.FileName = Caption;
      sfdBmp.Filter = CommonText.TextFilesFilterBmp+"|"+
        CommonText.TextFilesFilterJpg+"|"+
        CommonText.TextFilesFilterGif+"|"+CommonText.TextFilesFilterPng;
      if (strPathFile != "")
      {
        FileInfo fi = new FileInfo(strPathFile);
        sfdBmp.InitialDirectory = fi.DirectoryName;

        if(!bNew)
          sfdBmp.FileName = fi.Name.Remove(fi.Name.Length - fi.Extension.Length, fi.Extension.Length);
      }
      else
      {
        sfdBmp.InitialDirectory = strPathFile;
      }
      if (sfdBmp.ShowDialog()== DialogResult.OK)
      {
        String path = sfdBmp.FileName;
        bool bExist = (new FileInfo(path)).Exists;
        if (bExist && State.NCAccessProtect[0]) 
        {
          VELRETORMessageBox.Show(this, AlnoTo.Language.AccessPlc+"\r\n"+AlnoTo.Language.AccessPlc00_DIR);
          sfdBmp.Dispose();
          return;
        }
        System.Drawing.Imaging.ImageFormat format;

        // FilterIndex counts from 1 in the order of the filter string: 1 bmp, 2 jpg, 3 gif, 4 png;
        // any other value falls back to bmp.
        switch(sfdBmp.FilterIndex) 
        {
          case 2:
            format = System.Drawing.Imaging.ImageFormat.Jpeg;
            break;
          case 3:
            format = System.Drawing.Imaging.ImageFormat.Gif;
            break;
          case 4:
            format = System.Drawing.Imaging.ImageFormat.Png;
            break;
          default:
            format = System.Drawing.Imaging.ImageFormat.Bmp;
            break;
        }

        // The image is copied from the screen inside Bounds, so the form is repainted and pending
        // messages are processed first.
        Refresh();
        Application.DoEvents();
        Bitmap bmp = WinCEAPI.GetDesktopImage(Bounds);

        // A null capture saves nothing and shows no message; the dialog is still disposed below,
        // as it is on the protected-file return.
        if(bmp != null)
        {
          try
          {
            bmp.Save(path, format);
            VELRETOREventClass.EventFileModifiedFire(path, bExist);
          }
          catch
          {
            VELRETORMessageBox.Show(this, "Analisator: File save error");
          }
          finally
          {
            bmp.Dispose();
          }
        }
      }
      sfdBmp.Dispose();
    }

    //**********************************************************
    private void NewAnalForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    //==========================================================
    {
      int val;
      if(e.KeyCode == Keys.Right)
      {
        if(miSetMark.Checked)
        {
          // Right lowers the marker position, which raises the shown time. For example, markPx 5,
          // position 0→-5, offset 100 and sampleT 0.01 give -0.95 [sec].
          analCtrl1.MarkerVertical_Position -= this.markPx;
          Markerlabel.Text = (-1*(analCtrl1.MarkerVertical_Position + analCtrl1.Offset)*sampleT).ToString(new NumberFormatInfo())+" [sec]";
        }
        else
        {
          // Without the marker, Right steps one sample and is clamped to Maximum-9 like the other
          // forward moves.
          val = hScrollBar1.Value + 1;

          if ( val > hScrollBar1.Maximum - 10)
            val = hScrollBar1.Maximum-9;
          if ( val < hScrollBar1.Minimum)
            val = hScrollBar1.Minimum;

          if(hScrollBar1.Value != val)
            hScrollBar1.Value = val;
        }
        e.Handled = true;
      }
      else if(e.KeyCode == Keys.Left)
      {
        if(miSetMark.Checked)
        {
          analCtrl1.MarkerVertical_Position += this.markPx;
          Markerlabel.Text = (-1*(analCtrl1.MarkerVertical_Position + analCtrl1.Offset)*sampleT).ToString(new NumberFormatInfo())+" [sec]";
        }
        else
        {
          // Left is clamped only at Minimum.
          val = hScrollBar1.Value - 1;

          if ( val < hScrollBar1.Minimum)
            val = hScrollBar1.Minimum;

          if(hScrollBar1.Value != val)
            hScrollBar1.Value = val;
        }
        e.Handled = true;
      }
      else if(e.KeyCode == Keys.Next)
      {
        try
        { 
          // Page Down moves one control width forward; an exception is swallowed and leaves
          // e.Handled false.
          val = hScrollBar1.Value;
          val += analCtrl1.Width;

          if ( val > hScrollBar1.Maximum - 10)
            val = hScrollBar1.Maximum-9;
          if ( val < hScrollBar1.Minimum)
            val = hScrollBar1.Minimum;

          if(hScrollBar1.Value != val)
            hScrollBar1.Value = val;
          e.Handled = true;
        }
        catch {}
      }
      else if(e.KeyCode == Keys.Prior)
      {
        try
        { 
          val = hScrollBar1.Value;
          val -= analCtrl1.Width;

          if ( val < hScrollBar1.Minimum)
            val = hScrollBar1.Minimum;

          if(hScrollBar1.Value != val)
            hScrollBar1.Value = val;
          e.Handled = true;
        }
        catch {}
      }
      else if(e.KeyCode == Keys.Home)
      {
        try
        { 
          if(hScrollBar1.Value != hScrollBar1.Minimum)
            hScrollBar1.Value = hScrollBar1.Minimum;

          e.Handled = true;
        }
        catch {}
      }
      else if(e.KeyCode == Keys.End)
      {
        try
        { 
          // End goes to Maximum-10, or to Minimum when the range is shorter than that.
          val = hScrollBar1.Maximum - 10;
          if ( val > hScrollBar1.Maximum - 10)
            val = hScrollBar1.Maximum-9;
          if ( val < hScrollBar1.Minimum)
            val = hScrollBar1.Minimum;

          if(hScrollBar1.Value != val)
            hScrollBar1.Value = val;

          e.Handled = true;
        }
        catch {}
      }
    }
    private NCTlib.VelretorMenuItem menuitemStart;
    private NCTlib.VelretorMenuItem menuItemStop;
    /// <summary>
    /// Polls the analyser from Start until a tick sees ready.
    /// </summary>
    private System.Windows.Forms.Timer timer1;
    private System.Windows.Forms.CheckBox startBox;
    private System.Windows.Forms.CheckBox trigBox;
    private System.Windows.Forms.CheckBox readyBox;
    private NCTlib.VelretorMenuItem openItem;
    private NCTlib.VelretorMenuItem saveItem;
    private NCTlib.VelretorMenuItem miAnalNew;
    private NCTlib.VelretorMenuItem miAnal7;
    private NCTlib.VelretorMenuItem miAnal8;
    private NCTlib.VelretorMenuItem miAnalSaveBmp;
    private System.Windows.Forms.Label OffsetLabel;
    private System.Windows.Forms.Splitter splitter1;
    private System.Windows.Forms.Panel panel1;

    private NCTlib.VelretorMenuItem marker1Item;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Panel panel3;
    private NCTlib.VelretorMenuItem miSetMark;
    private NCTlib.VelretorMenuItem miMark1px;
    private NCTlib.VelretorMenuItem miMark5px;
    private NCTlib.VelretorMenuItem miMark10px;
    private NCTlib.VelretorMenuItem miMark25px;
    private System.Windows.Forms.Label Markerlabel;
    /// <summary>
    /// Index 0 selects the PLC cycle and index 1 the NC cycle as the sample time.
    /// </summary>
    private System.Windows.Forms.ComboBox comboSampleT;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label labelSampleT;

    //**********************************************************
    private void miMark1px_Command()
    //==========================================================
    {
      // The 1, 5, 10 and 25 px items each only set the step used by the arrow keys.
      markPx = 1;
    }
    //**********************************************************
    private void miMark5px_Command()
    //==========================================================
    {
      markPx = 5;
    }
    //**********************************************************
    private void miMark10px_Command()
    //==========================================================
    {
      markPx = 10;
    }
    //**********************************************************
    private void miMark25px_Command()
    //==========================================================
    {
      markPx = 25;
    }
    //**********************************************************
    private void comboSampleT_SelectedIndexChanged(object sender, System.EventArgs e)
    //==========================================================
    {
      // Index 0 scales the PLC period by 0.001 and index 1 scales the time slice by 0.000001.
      // SetAnalTime receives true only for the PLC cycle.
      if(comboSampleT.SelectedIndex == 0)
      {
        sampleT = Config.RT_PlcPeriod*0.001;
        Direct.Service.LogicAnalyzer.SetAnalTime(true);
      }
      else
      {
        sampleT = Config.RT_TimeSlice*0.000001;
        Direct.Service.LogicAnalyzer.SetAnalTime(false);
      }
      // The comma is replaced so this label uses a dot, like the other labels formatted with a new
      // NumberFormatInfo.
      labelSampleT.Text = sampleT.ToString().Replace(",",".")+" sec";
    }
  }
}
