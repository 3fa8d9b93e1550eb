/*
 * Handlers for the settings form's registry, network, backup and security controls. Registry save
 * writes a text file: a header naming CE or PC, then "[key]" section lines and "name;value;kind"
 * lines. Registry load reads that format back into the registry, and each side uses RegValueText's
 * encoding. The IP boxes share goodIPArray, goodIP and bChangeIP: each Validated handler fills
 * them in through TextIpValidated, and btnIP_Click reads them to decide whether to push the
 * address settings. AllButtonOkClick runs the apply, date, display and IP handlers together, and
 * bClickOk is raised while it does so.
 */
using NCTlib;
using NCTlib.Properties;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace CalraDor
{
  public partial class StyleForm : TouchForm
  {
    /// <summary>
    /// Exports either four whole registry roots or only the application's key, depending on
    /// checkBoxRegKeys. The export is gated by the soft-key permission check and a save dialog. The
    /// writer lives in the sw field so the catch block can close a half-written file.
    /// </summary>
    private void btnRegSave_Click(object sender, EventArgs e)
    {
      try
      {
        if (this.softkeyForm == null || !this.softkeyForm.GetPermissionsForForm((VELRETORFormBase) this, 0))
          return;
        this.velretorSaveFileDialog.Filter = "VELRETORRegistry (*.reg)|*.reg";
        if (this.velretorSaveFileDialog.ShowDialog() != DialogResult.OK)
          return;
        // The extension test is case-insensitive, so "a.REG" is kept and "a.txt" becomes
        // "a.txt.reg".
        if (new FileInfo(this.velretorSaveFileDialog.FileName).Extension.ToLower() != ".reg")
          this.velretorSaveFileDialog.FileName = this.velretorSaveFileDialog.FileName + ".reg";
        // Records whether the target already existed. Under access protection this refuses the
        // overwrite, and it is also passed on in the file-modified event.
        bool flag = File.Exists(this.velretorSaveFileDialog.FileName);
        if (flag && AlnoTo.Common.State.NCAccessProtect[0])
        {
          int num = (int) VELRETORMessageBox.Show((VELRETORFormBase) this, AlnoTo.Language.AccessPlc + "\r\n" + AlnoTo.Language.AccessPlc00_DIR);
        }
        else
        {
          VELRETOREventClass.EventSetMsgFromCSharpFire((byte) 9, (byte) 9, (byte) 193, "Registry -> '" + this.velretorSaveFileDialog.FileName + "'");
          this.sw = new StreamWriter(this.velretorSaveFileDialog.FileName, false, Encoding.Default, 512);
          // The first line marks which platform wrote the file. The load handler rejects a file
          // whose marker does not match the running platform.
          this.sw.WriteLine(Config.GetPlatformCE ? "NCTREGEDIT" : "NCTREGEDIT_PC");
          // Reset so the first section header is written. The header checks below skip writing
          // when strLastName already equals the header text.
          this.strLastName = "";
          if (this.checkBoxRegKeys.Checked)
          {
            // Roots are visited in the fixed order LocalMachine, Users, CurrentUser, ClassesRoot.
            // Each top-level subkey is handed to ReadRegistry, and the root's own values are
            // written after its subkeys.
            for (int index1 = 0; index1 < 4; ++index1)
            {
              var registryKey1 = Microsoft.Win32.Registry.LocalMachine;
              if (index1 == 1)
                registryKey1 = Microsoft.Win32.Registry.Users;
              if (index1 == 2)
                registryKey1 = Microsoft.Win32.Registry.CurrentUser;
              if (index1 == 3)
                registryKey1 = Microsoft.Win32.Registry.ClassesRoot;
              foreach (string subKeyName in registryKey1.GetSubKeyNames())
              {
                Microsoft.Win32.RegistryKey registryKey2 = registryKey1.CreateSubKey(subKeyName);
                var registryKey3 = registryKey2.OpenSubKey(subKeyName, true);
                this.ReadRegistry(registryKey2);
              }
              string[] valueNames = registryKey1.GetValueNames();
              for (int index2 = 0; index2 < registryKey1.ValueCount; ++index2)
              {
                // A section header is written only before the first value, and only when it
                // differs from strLastName, so a root without values gets no header from this
                // loop.
                if (index2 == 0 && this.strLastName != "[" + registryKey1.ToString() + "]")
                  this.sw.WriteLine("[" + registryKey1.ToString() + "]");
                object obj = registryKey1.GetValue(valueNames[index2]);
                // Each value becomes one line, e.g. a DWord 5 named "X" becomes "X;5;DWord". The
                // kind name is read back by the load handler.
                this.sw.WriteLine(valueNames[index2] + ";" + StyleForm.RegValueText(obj) + ";" + registryKey1.GetValueKind(valueNames[index2]).ToString());
              }
            }
          }
          else
          {
            // Only the key at Config.RegistryPathName under Config.RkeyMain is exported here.
            // CreateSubKey makes sure the key exists before it is opened for writing.
            Microsoft.Win32.RegistryKey registryKey = Config.RkeyMain.CreateSubKey(Config.RegistryPathName);
            var components = Config.RkeyMain.OpenSubKey(Config.RegistryPathName, true);
            foreach (string subKeyName in components.GetSubKeyNames())
            {
              Microsoft.Win32.RegistryKey registryKey2 = components.CreateSubKey(subKeyName);
              var registryKey3 = registryKey2.OpenSubKey(subKeyName, true);
              this.ReadRegistry(registryKey2);
            }
            string[] valueNames = components.GetValueNames();
            for (int index = 0; index < components.ValueCount; ++index)
            {
              if (index == 0 && this.strLastName != "[" + components.ToString() + "]")
                this.sw.WriteLine("[" + components.ToString() + "]");
              object obj = components.GetValue(valueNames[index]);
              this.sw.WriteLine(valueNames[index] + ";" + StyleForm.RegValueText(obj) + ";" + components.GetValueKind(valueNames[index]).ToString());
            }
            components.Close();
          }
          this.sw.Close();
          this.sw = (StreamWriter) null;
          // The completion message and the file-modified event come only after the writer has been
          // closed, so listeners see a finished file.
          int num1 = (int) VELRETORMessageBox.Show((VELRETORFormBase) this, ResourceMain.SetSaveComplete);
          VELRETOREventClass.EventFileModifiedFire(this.velretorSaveFileDialog.FileName, flag);
        }
      }
      catch (Exception ex)
      {
        // Closing may itself throw on a broken stream. That is swallowed so the original exception
        // is still logged and shown.
        try
        {
          if (this.sw != null)
            this.sw.Close();
        }
        catch
        {
        }
        this.sw = (StreamWriter) null;
        // The failure is reported twice: as an event with code 902 and in a message box. The box
        // is guarded so a display failure cannot escape the handler.
        string text = Config.GetMemoryException(ex) + " - " + ex.StackTrace;
        VELRETOREventClass.EventSetMsgFromCSharpFire(9, 9, 902, text);
        try
        {
          int num = (int) VELRETORMessageBox.Show((VELRETORFormBase) this, text);
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Turns a registry value into the middle field of an export line. A byte array becomes
    /// hyphenated upper-case hex such as "0A-FF", a string array is joined with NUL characters,
    /// null gives an empty string, and anything else uses ToString. The load handler reverses the
    /// first two forms.
    /// </summary>
    private static string RegValueText(object obj)
    {
      if (obj is byte[])
        return BitConverter.ToString((byte[]) obj);
      if (obj is string[])
        return string.Join("\0", (string[]) obj);
      return obj == null ? "" : obj.ToString();
    }

    /// <summary>
    /// Imports a file written by btnRegSave_Click. It asks for confirmation with No as the default,
    /// then checks the header marker against the platform before touching the registry.
    /// </summary>
    private void btnRegLoad_Click(object sender, EventArgs e)
    {
      try
      {
        if (this.softkeyForm == null || !this.softkeyForm.GetPermissionsForForm((VELRETORFormBase) this, 0))
          return;
        this.velretorOpenFileDialog.Filter = "VELRETORRegistry (*.reg)|*.reg";
        if (this.velretorOpenFileDialog.ShowDialog() != DialogResult.OK || VELRETORMessageBox.Show((VELRETORFormBase) this, CommonText.TextImportThisFile + "\r\n" + this.velretorOpenFileDialog.FileName, this.btnRegLoad.Text, VELRETORMessageBoxButtons.YesNo, VELRETORMessageBoxIcon.Question, VELRETORMessageBoxDefaultButton.Button2) != VELRETORDialogResult.Yes)
          return;
        VELRETOREventClass.EventSetMsgFromCSharpFire((byte) 9, (byte) 9, (byte) 192, "Registry <- '" + this.velretorOpenFileDialog.FileName + "'");
        this.sr = new StreamReader(this.velretorOpenFileDialog.FileName, Encoding.Default, true, 512);
        string str1 = this.sr.ReadLine();
        if (!(str1 == "NCTREGEDIT") && !(str1 == "NCTREGEDIT_PC"))
        {
          int num1 = (int) VELRETORMessageBox.Show((VELRETORFormBase) this, ResourceMain.SetIncorrectData);
          this.sr.Close();
          this.sr = (StreamReader) null;
        }
        else
        {
          // flag stays true only when the marker matches the running platform: "NCTREGEDIT" on CE
          // and "NCTREGEDIT_PC" elsewhere.
          bool flag = true;
          if (Config.GetPlatformCE)
          {
            if (str1 == "NCTREGEDIT_PC")
              flag = false;
          }
          else if (str1 == "NCTREGEDIT")
            flag = false;
          if (!flag)
          {
            this.sr.Close();
            this.sr = (StreamReader) null;
            int num2 = (int) VELRETORMessageBox.Show((VELRETORFormBase) this, CommonText.TextAskDontMatch + "\r\nNC <-> PC");
          }
          else
          {
            // The application's key is created, then reopened writable and used as the first
            // target. Value lines that come before any section header therefore land in that key.
            Microsoft.Win32.RegistryKey source = Config.RkeyMain.CreateSubKey(Config.RegistryPathName);
            source.Close();
            source = Config.RkeyMain.OpenSubKey(Config.RegistryPathName, true);
            string str2 = "";
            while (!this.sr.EndOfStream)
            {
              string str3 = this.sr.ReadLine();
              // Blank lines are skipped, which also keeps the str3[0] index below from reading an
              // empty string.
              if (str3 == "")
                continue;
              // A line starting with '[' is a section header. Every bracket in it is stripped, and
              // the text before the first backslash selects the root. For example,
              // "[HKEY_CURRENT_USER\A\B]" opens or creates "A\B" under CurrentUser.
              if ((int) str3[0] == 91)
              {
                string str4 = str3.Replace("[", "").Replace("]", "");
                int length = str4.IndexOf("\\");
                if (length != -1)
                {
                  str2 = str4.Substring(0, length);
                  str4 = str4.Remove(0, length + 1);
                }
                else
                {
                  str2 = str4;
                  str4 = "";
                }
                // The previous target key is closed before it is replaced, so only one key is held
                // open at a time.
                source.Close();
                switch (str2)
                {
                  case "HKEY_CLASSES_ROOT":
                    source = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(str4);
                    break;
                  case "HKEY_CURRENT_USER":
                    source = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(str4);
                    break;
                  case "HKEY_USERS":
                    source = Microsoft.Win32.Registry.Users.CreateSubKey(str4);
                    break;
                  // Any root name not listed, including HKEY_LOCAL_MACHINE, goes to LocalMachine.
                  default:
                    source = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(str4);
                    break;
                }
              }
              else
              {
                // The first field is the name and the last is the kind, so semicolons inside the
                // value survive. For example, "n;a;b;String" gives value "a;b". Lines with fewer
                // than three fields are padded with nulls, which become an empty String value.
                string[] strArray = str3.Split(';');
                if (strArray.Length > 3)
                  strArray = new string[3] { strArray[0], string.Join(";", strArray, 1, strArray.Length - 2), strArray[strArray.Length - 1] };
                else if (strArray.Length < 3)
                  Array.Resize(ref strArray, 3);
                object obj = (object) "";
                if (strArray[1] != null)
                  obj = (object) strArray[1];
                // String is the fallback kind for a missing or unrecognised kind name. DWord,
                // QWord and ExpandString keep the value as the text read from the file.
                Microsoft.Win32.RegistryValueKind valueKind = Microsoft.Win32.RegistryValueKind.String;
                if (strArray[2] != null)
                {
                  if (strArray[2] == "DWord")
                    valueKind = Microsoft.Win32.RegistryValueKind.DWord;
                  if (strArray[2] == "Binary")
                  {
                    valueKind = Microsoft.Win32.RegistryValueKind.Binary;
                    // The hex text is decoded by hand. The number of hyphen-separated pairs gives
                    // the byte count, and each character maps to 0–15 ('0'–'9' via 48, 'A'–'F' via
                    // 55, the upper-case form RegValueText writes). For example, "0A-FF" becomes
                    // "0AFF", giving digits 0, 10, 15, 15 and bytes 10 and 255.
                    string[] hexParts = ((string) obj).Split('-');
                    ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                    obj = (object) ((string) obj).Replace("-", "");
                    byte[] hexChars = asciiEncoding.GetBytes((string) obj);
                    byte[] buffer = new byte[hexParts.Length];
                    int[] numArray = new int[hexChars.Length];
                    for (int index = 0; index < hexChars.Length; ++index)
                    {
                      if (hexChars[index] > (byte) 57)
                        numArray[index] = (int) hexChars[index] - 55;
                      else
                        numArray[index] = (int) hexChars[index] - 48;
                    }
                    for (int index = 0; index < buffer.Length; ++index)
                      buffer[index] = Convert.ToByte(numArray[2 * index] * 16 + numArray[2 * index + 1]);
                    obj = (object) buffer;
                  }
                  if (strArray[2] == "QWord")
                    valueKind = Microsoft.Win32.RegistryValueKind.QWord;
                  if (strArray[2] == "MultiString")
                  {
                    valueKind = Microsoft.Win32.RegistryValueKind.MultiString;
                    // Undoes the NUL join from RegValueText. Trailing NULs are trimmed first, so
                    // "a\0b\0" yields two strings rather than three.
                    obj = (object) ((string) obj).TrimEnd('\0').Split('\0');
                  }
                  if (strArray[2] == "ExpandString")
                    valueKind = Microsoft.Win32.RegistryValueKind.ExpandString;
                }
                source.SetValue(strArray[0], obj, valueKind);
              }
            }
            source.Close();
            this.sr.Close();
            this.sr = (StreamReader) null;
            int num2 = (int) VELRETORMessageBox.Show((VELRETORFormBase) this, ResourceMain.SetOpCompleted);
          }
        }
      }
      catch (Exception ex)
      {
        if (this.sr != null)
          this.sr.Close();
        this.sr = (StreamReader) null;
        string text = Config.GetMemoryException(ex) + " - " + ex.StackTrace;
        VELRETOREventClass.EventSetMsgFromCSharpFire(9, 9, 902, text);
        try
        {
          int num = (int) VELRETORMessageBox.Show((VELRETORFormBase) this, text);
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Runs only on CE and only after a Yes in a Yes/No/Cancel prompt whose default is No. The four
    /// RegistrySave calls use four consecutive constants.
    /// </summary>
    private void btnRegAllSave_Click(object sender, EventArgs e)
    {
      try
      {
        if (this.softkeyForm == null || !this.softkeyForm.GetPermissionsForForm((VELRETORFormBase) this, 0) || (!Config.GetPlatformCE || VELRETORMessageBox.Show((VELRETORFormBase) this, ResourceMain.SetAllSaveReg, this.btnRegAllSave.Text, VELRETORMessageBoxButtons.YesNoCancel, VELRETORMessageBoxIcon.Question, VELRETORMessageBoxDefaultButton.Button2) != VELRETORDialogResult.Yes))
          return;
        NCTlib.WinCEAPI.RegistrySave(2147483648U);
        NCTlib.WinCEAPI.RegistrySave(2147483649U);
        NCTlib.WinCEAPI.RegistrySave(2147483650U);
        NCTlib.WinCEAPI.RegistrySave(2147483651U);
        if (Config.GetPlatformCE)
          VELRETORMessageBox.Show((VELRETORFormBase) this, ResourceMain.SetOpCompleted);
        VELRETOREventClass.EventSetMsgFromCSharpFire((byte) 9, (byte) 9, (byte) 194, "Registry saving");
      }
      catch (Exception ex)
      {
        string text = Config.GetMemoryException(ex) + " - " + ex.StackTrace;
        VELRETOREventClass.EventSetMsgFromCSharpFire(9, 9, 902, text);
        try
        {
          int num = (int) VELRETORMessageBox.Show((VELRETORFormBase) this, text);
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Runs only on CE after confirmation, followed by a restart notice.
    /// </summary>
    private void btnRegDelAdmin_Click(object sender, EventArgs e)
    {
      try
      {
        if (this.softkeyForm == null || !this.softkeyForm.GetPermissionsForForm((VELRETORFormBase) this, 0) || (!Config.GetPlatformCE || VELRETORMessageBox.Show((VELRETORFormBase) this, "Do you want to delete this ADMIN remote settings?", "Are you sure?", VELRETORMessageBoxButtons.YesNo, VELRETORMessageBoxIcon.Question, VELRETORMessageBoxDefaultButton.Button2) != VELRETORDialogResult.Yes))
          return;
        Microsoft.Win32.RegistryKey registryKey1 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Comm\\Security\\", true);
        if (registryKey1 != null)
        {
          Microsoft.Win32.RegistryKey registryKey2 = registryKey1.OpenSubKey("UserAccounts");
          if (registryKey2 != null)
          {
            int subKeyCount = registryKey2.SubKeyCount;
            registryKey2.Close();
            // DeleteSubKey throws when the key still has subkeys, so the subkey count picks
            // between deleting the whole tree and deleting the single key.
            if (subKeyCount > 0)
              registryKey1.DeleteSubKeyTree("UserAccounts");
            else
              registryKey1.DeleteSubKey("UserAccounts");
          }
          if (registryKey1 != null)
            registryKey1.Close();
        }
        Microsoft.Win32.RegistryKey registryKey3 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Comm\\HTTPD\\VROOTS\\/remoteadmin", true);
        if (registryKey3 != null)
        {
          // Value "a" is reset to 0 only if it already exists, so no new value is created.
          if (registryKey3.GetValue("a") != null)
            registryKey3.SetValue("a", (object) 0);
          registryKey3.Close();
        }
        VELRETOREventClass.EventSetMsgFromCSharpFire((byte) 9, (byte) 9, (byte) 194, "del ADMIN password");
        int num = (int) VELRETORMessageBox.Show((VELRETORFormBase) this, ResourceMain.SetRestartReq);
      }
      catch (Exception ex)
      {
        string text = Config.GetMemoryException(ex) + " - " + ex.StackTrace;
        VELRETOREventClass.EventSetMsgFromCSharpFire(9, 9, 902, text);
        try
        {
          int num = (int) VELRETORMessageBox.Show((VELRETORFormBase) this, text);
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// CE only. The current wave-out volume is stored as an int under
    /// CurrentUser\ControlPanel\Volume, then RegistrySave is called. Failures are only reported as
    /// a 902 event.
    /// </summary>
    private void SaveSoundVolumetoReg()
    {
      if (!Config.GetPlatformCE)
        return;
      try
      {
        uint num1 = 0;
        NCTlib.WinCEAPI.APIwaveOutGetVolume(IntPtr.Zero, out num1);
        // The unsigned volume is reinterpreted as an int for the registry. For example, 0xFFFFFFFF
        // is stored as -1, and GetSoundVolumeFromReg casts it back.
        int num2 = (int) num1;
        Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("ControlPanel\\Volume");
        registryKey.Close();
        var registryKey1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("ControlPanel\\Volume", true);
        registryKey1.SetValue("Volume", (object) num2);
        registryKey1.Close();
        NCTlib.WinCEAPI.RegistrySave(2147483649U);
      }
      catch (Exception ex)
      {
        string str = ex.Message;
        if (ex.InnerException != null)
          str = str + " - " + ex.InnerException.Message;
        VELRETOREventClass.EventSetMsgFromCSharpFire(9, 9, 902, "Reg: " + str);
      }
    }

    /// <summary>
    /// Restores the volume saved by SaveSoundVolumetoReg. It does nothing if the value is missing
    /// or is not an int, such as a string written by a registry import.
    /// </summary>
    private void GetSoundVolumeFromReg()
    {
      if (!Config.GetPlatformCE)
        return;
      try
      {
        Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("ControlPanel\\Volume");
        if (registryKey != null)
          registryKey.Close();
        var registryKey1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("ControlPanel\\Volume");
        object volume = (object) null;
        if (registryKey1 != null)
        {
          volume = registryKey1.GetValue("Volume");
          registryKey1.Close();
        }
        if (volume == null || volume.GetType() != typeof (int))
          return;
        int num1 = (int) volume;
        uint num2 = (uint) num1;
        NCTlib.WinCEAPI.APIwaveOutSetVolume(IntPtr.Zero, num2);
      }
      catch (Exception ex)
      {
        string str = ex.Message;
        if (ex.InnerException != null)
          str = str + " - " + ex.InnerException.Message;
        VELRETOREventClass.EventSetMsgFromCSharpFire(9, 9, 902, "Reg " + str);
      }
    }

    /// <summary>
    /// The box that still has focus may not have raised Validated yet, so its validator is run
    /// directly. That brings goodIP and the box colour up to date before any decision is made.
    /// </summary>
    private void GetTextIpFocused()
    {
      if (this.textBoxIP.Focused)
        this.textBoxIP_Validated((object) this.textBoxIP, new EventArgs());
      if (this.textBoxSubnet.Focused)
        this.textBoxSubnet_Validated((object) this.textBoxSubnet, new EventArgs());
      if (this.textBoxGateway.Focused)
        this.textBoxGateway_Validated((object) this.textBoxGateway, new EventArgs());
      if (this.textBoxPDns.Focused)
        this.textBoxPDns_Validated((object) this.textBoxPDns, new EventArgs());
      if (this.textBoxSDns.Focused)
        this.textBoxSDns_Validated((object) this.textBoxSDns, new EventArgs());
      if (this.textBoxPWins.Focused)
        this.textBoxPWins_Validated((object) this.textBoxPWins, new EventArgs());
      if (!this.textBoxSWins.Focused)
        return;
      this.textBoxSWins_Validated((object) this.textBoxSWins, new EventArgs());
    }

    /// <summary>
    /// Called on its own, this first validates the focused box and runs AllButtonOkClick, which
    /// applies the other pages. When called from AllButtonOkClick, bClickOk is true and that step
    /// is skipped.
    /// </summary>
    private void btnIP_Click(object sender, EventArgs e)
    {
      if (!this.bClickOk)
      {
        this.GetTextIpFocused();
        this.AllButtonOkClick(sender, e);
      }
      if (this.bChangeIP)
      {
        // The eight address, DHCP, WINS and DNS settings are pushed only when something changed
        // and every box passed validation. bChangeIP is cleared only on that success, so a failed
        // attempt is retried on the next click.
        if (this.goodIP)
        {
          NCTlib.WinCEAPI.IPAdrress = this.textBoxIP.Text;
          NCTlib.WinCEAPI.IPDHCPEnabled = !this.checkDHCP.Checked ? 0U : 1U;
          NCTlib.WinCEAPI.IPGateway = this.textBoxGateway.Text;
          NCTlib.WinCEAPI.IPMask = this.textBoxSubnet.Text;
          NCTlib.WinCEAPI.IPPrimaryDNS = this.textBoxPDns.Text;
          NCTlib.WinCEAPI.IPPrimaryWINS = this.textBoxPWins.Text;
          NCTlib.WinCEAPI.IPSecondaryDNS = this.textBoxSDns.Text;
          NCTlib.WinCEAPI.IPSecondaryWINS = this.textBoxSWins.Text;
          this.bChangeIP = false;
        }
        else
        {
          int num = (int) VELRETORMessageBox.Show((VELRETORFormBase) this, ResourceMain.SetIPAddress + "\r\n" + ResourceMain.SetValueNotCorrect);
        }
      }
      else
      {
        if (this.goodIP)
          return;
        int num = (int) VELRETORMessageBox.Show((VELRETORFormBase) this, ResourceMain.SetIPAddress + "\r\n" + ResourceMain.SetValueNotCorrect);
      }
    }

    /// <summary>
    /// Points the embedded browser at a fixed page and resets the label to unknown. Non-empty IP
    /// and subnet boxes are parsed here, so malformed text ends in the outer catch, which clears
    /// the label and reports the error.
    /// </summary>
    private void btnGetIP_Click(object sender, EventArgs e)
    {
      try
      {
        this.GetTextIpFocused();
        this.webBrowser.Url = new Uri("http://ipcheck.example/ip.php");
        if (this.textBoxIP.Text != "")
        {
          IPAddress ipAddress2 = IPAddress.Parse(this.textBoxIP.Text);
          uint address = (uint) ipAddress2.Address;
        }
        if (this.textBoxSubnet.Text != "")
        {
          IPAddress ipAddress2 = IPAddress.Parse(this.textBoxSubnet.Text);
          uint address = (uint) ipAddress2.Address;
        }
        IPAddress ipAddress3 = IPAddress.Parse("203.0.113.10");
        uint address1 = (uint) ipAddress3.Address;
        try
        {
          this.labelIPAddress.Text = "IP: 0.0.0.0 (unknown)";
        }
        catch (Exception ex)
        {
          this.labelIPAddress.Text = "IP: ";
          string str = "Reg " + ex.Message;
          if (ex.InnerException != null)
            str = str + " - " + ex.InnerException.Message;
          VELRETOREventClass.EventSetMsgFromCSharpFire(9, 9, 902, str);
          int num = (int) VELRETORMessageBox.Show((VELRETORFormBase) this, str);
        }
      }
      catch (Exception ex)
      {
        this.labelIPAddress.Text = "IP: ";
        string str = "Reg " + ex.Message;
        if (ex.InnerException != null)
          str = str + " - " + ex.InnerException.Message;
        VELRETOREventClass.EventSetMsgFromCSharpFire(9, 9, 902, str);
        int num = (int) VELRETORMessageBox.Show((VELRETORFormBase) this, str);
      }
    }

    /// <summary>
    /// Launches the system control panel only while Config.SecurityLevel is below 1. Any launch
    /// failure is ignored.
    /// </summary>
    private void btnCPanel_Click(object sender, EventArgs e)
    {
      try
      {
        if (Config.SecurityLevel >= 1)
          return;
        new System.Diagnostics.Process()
        {
          StartInfo = new System.Diagnostics.ProcessStartInfo("control.exe", "")
        }.Start();
      }
      catch
      {
      }
    }

    /// <summary>
    /// Returns false, and applies nothing, when the calendar date is before today and the serial
    /// check fails. Otherwise it runs each page's apply handler except the one that called it and
    /// returns true.
    /// </summary>
    private bool AllButtonOkClick(object sender, EventArgs e)
    {
      DateTime selectionStart = this.monthCalendar.SelectionStart;
      // Compares year, then month, then day. For example, with today 2024-05-10, a selection of
      // 2024-04-30 is past because the month 4 is below 5.
      bool pastDate = selectionStart.Year < DateTime.Now.Year
        || selectionStart.Year == DateTime.Now.Year && selectionStart.Month < DateTime.Now.Month
        || selectionStart.Year == DateTime.Now.Year && selectionStart.Month == DateTime.Now.Month && selectionStart.Day < DateTime.Now.Day;
      if (pastDate)
      {
        string[] strArray = Config.TextSerial.Split(' ');
        // The check needs Config.TextSerial to hold exactly three space-separated numbers. Any
        // other count skips it, and non-numeric parts make Convert.ToUInt64 throw out of this
        // method.
        if (strArray.Length == 3)
        {
          ulong[] serialParts = new ulong[3]
          {
            Convert.ToUInt64(strArray[0]),
            Convert.ToUInt64(strArray[1]),
            Convert.ToUInt64(strArray[2])
          };
          ulong result = 0;
          int secretCode = CMath.GetSecretCode(3, serialParts[0], serialParts[1], serialParts[2], ref result);
          if (secretCode <= 0)
          {
            int num = (int) VELRETORMessageBox.Show((VELRETORFormBase) this, CommonText.TextNotacceptCode);
            return false;
          }
        }
      }
      this.bClickOk = true;
      // A year below 2013 only produces a warning. The handlers below still run.
      if (this.numericYear.Value < new Decimal(2013))
      {
        int num1 = (int) VELRETORMessageBox.Show((VELRETORFormBase) this, ResourceMain.SetDateTime + "\r\n" + ResourceMain.SetValueNotCorrect);
      }
      // Skipping the sender's own handler stops it from being run twice, since that handler is
      // already executing.
      if (sender != this.btnApply)
        this.btnApply_Click(sender, e);
      if (sender != this.btnDate)
        this.btnDate_Click(sender, e);
      if (sender != this.btnDispl)
        this.btnDispl_Click(sender, e);
      if (sender != this.btnIP)
        this.btnIP_Click(sender, e);
      this.bClickOk = false;
      VELRETOREventClass.EventSetMsgFromCSharpFire((byte) 9, (byte) 9, (byte) 194, "Prog. Settings");
      return true;
    }

    /// <summary>
    /// With DHCP checked, the IP, subnet and gateway boxes are disabled and the static labels are
    /// shown. Either way the change is flagged for btnIP_Click.
    /// </summary>
    private void checkDHCP_CheckStateChanged(object sender, EventArgs e)
    {
      this.Modified = true;
      this.textBoxIP.Enabled = !this.checkDHCP.Checked;
      this.textBoxSubnet.Enabled = !this.checkDHCP.Checked;
      this.textBoxGateway.Enabled = !this.checkDHCP.Checked;
      this.labelStaticIP.Visible = this.checkDHCP.Checked;
      this.labelStaticGate.Visible = this.labelStaticIP.Visible;
      this.labelStaticMask.Visible = this.labelStaticIP.Visible;
      this.bChangeIP = true;
    }

    private void textBoxGateway_TextChanged(object sender, EventArgs e)
    {
      this.bChangeIP = true;
    }

    private void textBoxGateway_Validated(object sender, EventArgs e)
    {
      this.TextIpValidated(sender, e, 2);
    }

    private void textBoxIP_Validated(object sender, EventArgs e)
    {
      this.TextIpValidated(sender, e, 0);
    }

    private void textBoxSubnet_Validated(object sender, EventArgs e)
    {
      this.TextIpValidated(sender, e, 1);
    }

    private void textBoxPDns_Validated(object sender, EventArgs e)
    {
      this.TextIpValidated(sender, e, 3);
    }

    private void textBoxSDns_Validated(object sender, EventArgs e)
    {
      this.TextIpValidated(sender, e, 4);
    }

    private void textBoxPWins_Validated(object sender, EventArgs e)
    {
      this.TextIpValidated(sender, e, 5);
    }

    private void textBoxSWins_Validated(object sender, EventArgs e)
    {
      this.TextIpValidated(sender, e, 6);
    }

    /// <summary>
    /// The index selects the box's slot in goodIPArray: 0 IP, 1 subnet, 2 gateway, 3 and 4 DNS, 5
    /// and 6 WINS. An empty box counts as valid. Valid text is rewritten in IPAddress's normal
    /// form.
    /// </summary>
    private void TextIpValidated(object sender, EventArgs e, int index)
    {
      try
      {
        this.Modified = true;
        if ((sender as Control).Text != "")
        {
          string text = (sender as Control).Text;
          string str = IPAddress.Parse(text).ToString();
          if (text != str)
            (sender as Control).Text = str;
        }
        (sender as Control).BackColor = Display.ColorEditBack;
        this.goodIPArray[index] = true;
        // goodIP is recomputed as the AND of every slot, so one bad box keeps it false until that
        // box validates again.
        this.goodIP = true;
        for (int index1 = 0; index1 < this.goodIPArray.Length; ++index1)
        {
          if (!this.goodIPArray[index1])
          {
            this.goodIP = false;
            break;
          }
        }
      }
      catch
      {
        // A parse failure marks only this slot bad and colours the box with the error colour.
        this.goodIPArray[index] = false;
        this.goodIP = false;
        (sender as Control).BackColor = Display.ColorError;
      }
    }

    private void checkBoxFreezeAll_CheckStateChanged(object sender, EventArgs e)
    {
      this.Modified = true;
      // Freezing every window makes the saved-windows option irrelevant, so that box is disabled
      // while this one is checked.
      this.bEnableFreezeAWin = this.checkBoxFreezeAll.Checked;
      if (this.checkBoxFreezeAll.Checked)
        this.checkBoxFreezSaved.Enabled = false;
      else
        this.checkBoxFreezSaved.Enabled = true;
    }

    private void checkBoxFreezSaved_CheckStateChanged(object sender, EventArgs e)
    {
      this.Modified = true;
      this.bEnableFreezeSWin = this.checkBoxFreezSaved.Checked;
    }

    private void btnSelInactiv_Click(object sender, EventArgs e)
    {
      // Toggles the global flag. The button stays pressed while sending is disabled.
      Config.EnabledMOPSendClick = !Config.EnabledMOPSendClick;
      if (Config.EnabledMOPSendClick)
        this.btnSelInactiv.StayDown = false;
      else
        this.btnSelInactiv.StayDown = true;
    }

    /// <summary>
    /// Uses the item text up to its first double quote, trimmed. For example, `English "en"`
    /// becomes "English". The selection is ignored when it equals errorHelpText.
    /// </summary>
    private void comboHelp_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (this.comboHelp.SelectedItem == null)
        return;
      this.Modified = true;
      string text = this.comboHelp.SelectedItem.ToString();
      int length = text.IndexOf("\"");
      if (length != -1)
        text = text.Substring(0, length).TrimEnd();
      if (!(text != this.errorHelpText))
        return;
      this.languageHelp = text;
    }

    /// <summary>
    /// A value above 100 resets the bar to Minimum without making it visible. Any other value shows
    /// the bar the first time and refreshes the form so it paints at once.
    /// </summary>
    public void SetProgressValue(int value, string messText)
    {
      if (messText == null)
        messText = "";
      if (value > 100)
      {
        value = this.progressBar.Minimum;
      }
      else
      {
        if (!this.progressBar.Visible)
        {
          this.progressBar.Visible = true;
          this.Refresh();
        }
      }
      bool flag = false;
      // Values outside Minimum..Maximum are not assigned, since ProgressBar.Value throws for them.
      if (this.progressBar.Minimum <= value && this.progressBar.Maximum >= value)
      {
        flag = true;
        this.progressBar.Value = value;
      }
      // The label is rewritten when the value was applied or when the message length differs. An
      // out-of-range call with a same-length message leaves the old text.
      if (!(flag || this.labelProgressSave.Text.Length != messText.Length))
        return;
      this.labelProgressSave.Text = messText;
      this.labelProgressSave.Refresh();
    }

    /// <summary>
    /// The log retention days are 0 when logs are not included, otherwise 10 plus the chosen
    /// period: 11, 17, 24 or 38. With no radio selected it is 10. Nothing happens without
    /// softkeyForm.
    /// </summary>
    private void btnBackupSave_Click(object sender, EventArgs e)
    {
      int days = 0;
      if (this.checkBoxLogs.Checked)
      {
        days = 10;
        if (this.radio1day.Checked)
          ++days;
        else if (this.radio2week1.Checked)
          days += 7;
        else if (this.radio3week2.Checked)
          days += 14;
        else if (this.radio4week3.Checked)
          days += 28;
      }
      if (this.softkeyForm == null)
        return;
      this.softkeyForm.BackupSave(days);
    }

    private void checkBoxLogs_CheckStateChanged(object sender, EventArgs e)
    {
      this.radio1day.Enabled = this.checkBoxLogs.Checked;
      this.radio2week1.Enabled = this.checkBoxLogs.Checked;
      this.radio3week2.Enabled = this.checkBoxLogs.Checked;
      this.radio4week3.Enabled = this.checkBoxLogs.Checked;
      this.labelLastLogs.Enabled = this.checkBoxLogs.Checked;
    }

    private void btn_Open_Click(object sender, EventArgs e)
    {
      try
      {
        // A new file is accepted only while no security command is pending.
        if (this.Security_Cmd != StyleForm.eSecurCmd.NONE)
          return;
        using (FileDialogOpenNew fileDialogOpenNew = new FileDialogOpenNew((VELRETORFormBase) this))
        {
          fileDialogOpenNew.Filter = ResourceMain.Security_FileFilter;
          if (fileDialogOpenNew.ShowDialog() != DialogResult.OK)
            return;
          // The permission type is matched against resource strings. When none match, NONE is
          // still passed to Security_SetCommand.
          StyleForm.eSecurCmd command = StyleForm.eSecurCmd.NONE;
          if ((string) this.comboPermType.SelectedItem == ResourceMain.Security_cOpt)
            command = StyleForm.eSecurCmd.WriteMast_D;
          else if ((string) this.comboPermType.SelectedItem == ResourceMain.Security_cPay)
            command = StyleForm.eSecurCmd.WriteDist_D;
          else if ((string) this.comboPermType.SelectedItem == ResourceMain.Security_cDist)
            command = StyleForm.eSecurCmd.WriteDKey_D;
          VELRETOREventClass.EventSetMsgFromCSharpFire((byte) 9, (byte) 9, (byte) 192, "Security <- '" + fileDialogOpenNew.FileName + "' " + command);
          this.Security_SetCommand(fileDialogOpenNew.FileName, command);
        }
      }
      catch (Exception ex)
      {
        string text = Config.GetMemoryException(ex) + " - " + ex.StackTrace;
        VELRETOREventClass.EventSetMsgFromCSharpFire(0, 9, 902, text);
        try
        {
          int num = (int) VELRETORMessageBox.Show((VELRETORFormBase) this, text);
        }
        catch
        {
        }
      }
    }
  }
}
