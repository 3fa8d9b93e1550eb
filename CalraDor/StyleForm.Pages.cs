/*
 * The StyleForm members that none of the other partial files defines: the memory page, the
 * registry export of one key, the date/time, display and sound handlers, the touch calibration
 * program and the handling of the programs the form starts.
 * Date and time: btnDate hands the chosen date and time to the host in TextDateChange and raises
 * EventDateChange (the host sets the clock). Display: the chosen resolution, colour depth, panel
 * size and system language are stored in the registry (Config.RkeyMain\Config.RegistryPathName,
 * subkey "Display" and value "Language") and take effect after a restart.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;
using NCTlib;
using NCTlib.Properties;

namespace CalraDor
{
  public partial class StyleForm : TouchForm, IBackupSource
  {
    #region Memory page

    /// <summary>
    /// Shows the storage (the drive of the configuration folder) and the program memory (the
    /// machine's physical memory) with their free parts; the track bar shows their division.
    /// </summary>
    private void GetMemInfo()
    {
      ulong stFree = 0, stTotal = 0, stTotalFree = 0;
      WinCEAPI.GetDiskFreeSpaceEx(NCTlib.Config.PathNameConfig, out stFree, out stTotal, out stTotalFree);

      ulong prTotal = 0, prFree = 0;
      try
      {
        Microsoft.VisualBasic.Devices.ComputerInfo ci = new Microsoft.VisualBasic.Devices.ComputerInfo();
        prTotal = ci.TotalPhysicalMemory;
        prFree = ci.AvailablePhysicalMemory;
      }
      catch
      {
        prTotal = (ulong)Process.GetCurrentProcess().WorkingSet64;
        prFree = 0;
      }

      iPageSize = Environment.SystemPageSize;
      iStorePages = (int)Math.Min(int.MaxValue, stTotal / (ulong)iPageSize);
      iRamPage = (int)Math.Min(int.MaxValue, prTotal / (ulong)iPageSize);
      uMemVal = prFree;

      int split = 50;
      if (stTotal + prTotal > 0)
        split = (int)(100.0 * stTotal / (stTotal + prTotal));
      trackMem.Value = Math.Max(trackMem.Minimum, Math.Min(trackMem.Maximum, split));
      labelMemSizeSt.Width = Math.Max(1, (trackMem.Width - 40) * trackMem.Value / 100);
      labelMemSizePr.Left = labelMemSizeSt.Left + labelMemSizeSt.Width;
      labelMemSizePr.Width = Math.Max(1, trackMem.Width - 40 - labelMemSizeSt.Width);

      labelMemInfo.Text = labelMemStore.Text + "\r\n"
        + (stTotal / 1024).ToString("N0", numberInfo) + " KB\r\n"
        + "free: " + (stFree / 1024).ToString("N0", numberInfo) + " KB";
      labelMemInfoS.Text = labelMemProg.Text + "\r\n"
        + (prTotal / 1024).ToString("N0", numberInfo) + " KB\r\n"
        + "free: " + (prFree / 1024).ToString("N0", numberInfo) + " KB";
      labelMemExtra.Text = "Info:\r\n"
        + "Page size: " + iPageSize + " B\r\n"
        + labelMemStore.Text + " " + iStorePages + " pages\r\n"
        + labelMemProg.Text + " " + iRamPage + " pages";
    }

    #endregion

    #region Registry export

    /// <summary>
    /// Writes the values of the key and then of all its subkeys to sw, each key as a "[KEY]" line
    /// followed by "name;value;kind" lines (binary values as hex bytes joined by '-', multi
    /// strings joined by '\0'), the format btnRegLoad_Click reads back.
    /// </summary>
    private void ReadRegistry(RegistryKey key)
    {
      string[] valueNames = key.GetValueNames();
      for (int i = 0; i < valueNames.Length; i++)
      {
        if (i == 0 && this.strLastName != "[" + key.ToString() + "]")
        {
          this.strLastName = "[" + key.ToString() + "]";
          this.sw.WriteLine(this.strLastName);
        }
        object obj = key.GetValue(valueNames[i], null, RegistryValueOptions.DoNotExpandEnvironmentNames);
        string text;
        if (obj is byte[])
          text = BitConverter.ToString((byte[])obj);
        else if (obj is string[])
          text = string.Join("\0", (string[])obj);
        else
          text = obj == null ? "" : obj.ToString();
        this.sw.WriteLine(valueNames[i] + ";" + text + ";" + key.GetValueKind(valueNames[i]).ToString());
      }
      foreach (string subKeyName in key.GetSubKeyNames())
      {
        using (RegistryKey sub = key.OpenSubKey(subKeyName))
        {
          if (sub != null) this.ReadRegistry(sub);
        }
      }
    }

    #endregion

    #region Date page

    private bool bSetDate = false;

    private void dateTimePicker_ValueChanged(object sender, EventArgs e)
    {
      bChangeTime = true;
    }

    private void monthCalendar_DateChanged(object sender, DateRangeEventArgs e)
    {
      if (bSetDate) return;
      bChangeDate = true;
      Modified = true;
      bSetDate = true;
      if (numericYear.Value != e.Start.Year && e.Start.Year >= numericYear.Minimum && e.Start.Year <= numericYear.Maximum)
        numericYear.Value = e.Start.Year;
      bSetDate = false;
    }

    private void numericYear_ValueChanged(object sender, EventArgs e)
    {
      if (bSetDate) return;
      DateTime d = monthCalendar.SelectionStart;
      int year = (int)numericYear.Value;
      int day = Math.Min(d.Day, DateTime.DaysInMonth(year, d.Month));
      DateTime n = new DateTime(year, d.Month, day);
      if (n < monthCalendar.MinDate || n > monthCalendar.MaxDate) return;
      bSetDate = true;
      monthCalendar.SelectionStart = n;
      bSetDate = false;
      bChangeDate = true;
      Modified = true;
    }

    /// <summary>
    /// Hands the chosen date (calendar) and time (time picker) to the host in TextDateChange
    /// and raises EventDateChange.
    /// </summary>
    private void btnDate_Click(object sender, EventArgs e)
    {
      if (!bClickOk && !this.AllButtonOkClick(sender, e))
        return;
      if (!bChangeDate && !bChangeTime) return;
      DateTime d = monthCalendar.SelectionStart.Date;
      DateTime t = dateTimePicker.Value;
      DateTime set = new DateTime(d.Year, d.Month, d.Day, t.Hour, t.Minute, t.Second);
      TextDateChange = set.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
      VELRETOREventClass.EventSetMsgFromCSharpFire(9, 9, 194, "Date/Time -> " + TextDateChange);
      if (EventDateChange != null) EventDateChange(this, EventArgs.Empty);
      bChangeDate = false;
      bChangeTime = false;
    }

    #endregion

    #region Display page

    private void radioRes1_CheckedChanged(object sender, EventArgs e)
    {
      if (bLoad && radioRes1.Checked) { bChangeDispl = true; Modified = true; }
    }

    private void radioRes2_CheckedChanged(object sender, EventArgs e)
    {
      if (bLoad && radioRes2.Checked) { bChangeDispl = true; Modified = true; }
    }

    private void radioRes3_CheckedChanged(object sender, EventArgs e)
    {
      if (bLoad && radioRes3.Checked) { bChangeDispl = true; Modified = true; }
    }

    private void checkRes1_CheckStateChanged(object sender, EventArgs e)
    {
      if (checkRes1.Checked) checkRes2.Checked = false;
      if (bLoad) { bChangeDispl = true; Modified = true; }
    }

    private void checkRes2_CheckStateChanged(object sender, EventArgs e)
    {
      if (checkRes2.Checked) checkRes1.Checked = false;
      if (bLoad) { bChangeDispl = true; Modified = true; }
    }

    private void checkSize1_CheckStateChanged(object sender, EventArgs e)
    {
      if (checkSize1.Checked) { checkSize2.Checked = false; checkSize3.Checked = false; }
      if (bLoad) { bChangeDispl = true; Modified = true; }
    }

    private void checkSize2_CheckStateChanged(object sender, EventArgs e)
    {
      if (checkSize2.Checked) { checkSize1.Checked = false; checkSize3.Checked = false; }
      if (bLoad) { bChangeDispl = true; Modified = true; }
    }

    private void checkSize3_CheckStateChanged(object sender, EventArgs e)
    {
      if (checkSize3.Checked) { checkSize1.Checked = false; checkSize2.Checked = false; }
      if (bLoad) { bChangeDispl = true; Modified = true; }
    }

    /// <summary>
    /// Stores the chosen resolution, colour depth and panel size (subkey "Display") and the
    /// chosen system language; both take effect after a restart.
    /// </summary>
    private void btnDispl_Click(object sender, EventArgs e)
    {
      if (!bClickOk)
        this.AllButtonOkClick(sender, e);
      bool restart = false;
      try
      {
        if (bChangeDispl)
        {
          using (RegistryKey k = NCTlib.Config.RkeyMain.CreateSubKey(NCTlib.Config.RegistryPathName + "\\Display"))
          {
            if (radioRes1.Checked) { k.SetValue("Width", 800); k.SetValue("Height", 600); }
            if (radioRes2.Checked) { k.SetValue("Width", 1024); k.SetValue("Height", 768); }
            if (radioRes3.Checked) { k.SetValue("Width", 1280); k.SetValue("Height", 1024); }
            if (checkRes1.Checked) k.SetValue("Bpp", 16);
            if (checkRes2.Checked) k.SetValue("Bpp", 32);
            if (checkSize1.Checked) k.SetValue("PanelSize", checkSize1.Text);
            if (checkSize2.Checked) k.SetValue("PanelSize", checkSize2.Text);
            if (checkSize3.Checked) k.SetValue("PanelSize", checkSize3.Text);
          }
          VELRETOREventClass.EventSetMsgFromCSharpFire(9, 9, 194, "Display settings");
          bChangeDispl = false;
          restart = true;
        }
        if (bChangeProgLang)
        {
          string lang = comboSysLang.Text;
          if (comboSysLang.SelectedIndex >= 0 && comboSysLang.SelectedIndex < NCTlib.Config.LanguageStrings.Length)
            lang = NCTlib.Config.LanguageStrings[comboSysLang.SelectedIndex];
          else if (lang.IndexOf(' ') > 0)
            lang = lang.Substring(0, lang.IndexOf(' '));
          if (lang.Length > 0 && this.SetLanguage(lang))
          {
            VELRETOREventClass.EventSetMsgFromCSharpFire(9, 9, 194, "Language -> " + lang);
            restart = true;
          }
          bChangeProgLang = false;
        }
        if (restart)
          VELRETORMessageBox.Show(this, ResourceMain.SetRestartReq);
      }
      catch (Exception ex)
      {
        string text = NCTlib.Config.GetMemoryException(ex) + " - " + ex.StackTrace;
        VELRETOREventClass.EventSetMsgFromCSharpFire(9, 9, 902, text);
        try { VELRETORMessageBox.Show(this, text); }
        catch { }
      }
    }

    /// <summary>Opens the system's display settings (screen saver), only at security level 0.</summary>
    private void btnScreenSaver_Click(object sender, EventArgs e)
    {
      if (NCTlib.Config.SecurityLevel >= 1) return;
      try
      {
        KillProcessRunning();
        prExplorer = new Process();
        prExplorer.StartInfo = new ProcessStartInfo("control.exe", "desk.cpl");
        prExplorer.EnableRaisingEvents = true;
        prExplorer.Exited += new EventHandler(Process_Exited);
        prExplorer.Start();
        btnScreenSaver.Enabled = false;
      }
      catch (Exception ex)
      {
        prExplorer = null;
        VELRETOREventClass.EventSetMsgFromCSharpFire(9, 9, 902, NCTlib.Config.GetMemoryException(ex));
      }
    }

    #endregion

    #region Sound

    /// <summary>A move of the track bar sets the wave volume of both channels.</summary>
    private void trackErrorSound_ValueChanged(object sender, EventArgs e)
    {
      if (!bSettrack) return;
      uint v = (uint)trackErrorSound.Value & 0xFFFF;
      WinCEAPI.APIwaveOutSetVolume(IntPtr.Zero, v | (v << 16));
      Modified = true;
    }

    #endregion

    #region Touch calibration and started programs

    /// <summary>
    /// Starts the touch calibration program chosen in comboCalib; the calibration keys stay
    /// disabled until it ends.
    /// </summary>
    private void miTouchCal_Command()
    {
      string program = comboCalib.SelectedIndex == 1 ? "tbcalib.exe" : "touchkit.exe";
      try
      {
        KillProcessRunning();
        prTouch1 = new Process();
        prTouch1.StartInfo = new ProcessStartInfo(program, "");
        prTouch1.EnableRaisingEvents = true;
        prTouch1.Exited += new EventHandler(Process_Exited);
        prTouch1.Start();
        btnCal.Enabled = false;
        miTouchCal.Enabled = false;
        VELRETOREventClass.EventSetMsgFromCSharpFire(9, 9, 194, "Touch calibration: " + program);
      }
      catch (Exception ex)
      {
        prTouch1 = null;
        string text = program + ": " + NCTlib.Config.GetMemoryException(ex);
        VELRETOREventClass.EventSetMsgFromCSharpFire(9, 9, 902, text);
        try { VELRETORMessageBox.Show(this, text); }
        catch { }
      }
    }

    /// <summary>A started program ended: its keys are enabled again on the form's thread.</summary>
    private void Process_Exited(object sender, EventArgs e)
    {
      if (ProcExited != null && !DisposedForm && IsHandleCreated)
        BeginInvoke(ProcExited);
    }

    private void PerformProcExited()
    {
      if (prTouch1 != null && prTouch1.HasExited)
      {
        prTouch1.Dispose();
        prTouch1 = null;
        btnCal.Enabled = true;
        miTouchCal.Enabled = true;
      }
      if (prExplorer != null && prExplorer.HasExited)
      {
        prExplorer.Dispose();
        prExplorer = null;
        btnScreenSaver.Enabled = true;
      }
    }

    /// <summary>Ends the programs the form started that still run.</summary>
    private void KillProcessRunning()
    {
      foreach (Process p in new Process[] { prTouch1, prExplorer })
      {
        try
        {
          if (p != null && !p.HasExited) p.Kill();
        }
        catch
        {
        }
      }
    }

    #endregion
  }
}
