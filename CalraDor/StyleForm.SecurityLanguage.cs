/*
 * Handles the security and language parts of a touch-panel settings form. A save click asks for a
 * file name and maps the chosen permission type to a controller write command. It logs the command
 * and passes it on to be sent. The pending command is kept in Security_Cmd, and while it is not
 * NONE no new save or send is started. The language combo marks the form as modified, and the
 * interface language is read from and written to a "Language" registry value.
 */
using System;
using System.Windows.Forms;
using NCTlib;
using NCTlib.Properties;
using AlnoTo;

namespace CalraDor
{
    public partial class StyleForm : TouchForm
    {
        #region Event
        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A click does nothing while an earlier security command is still pending.
                if (this.Security_Cmd == eSecurCmd.NONE)
                {
                    FileDialogSaveNew FileDlgSN = new FileDialogSaveNew(this);
                    FileDlgSN.Filter = ResourceMain.Security_FileFilter;
                    // The selected permission type text is offered as the default file name.
                    FileDlgSN.FileName = (string)comboPermType.SelectedItem;
                    if (FileDlgSN.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Stays NONE when the selection matches none of the three permission
                        // types.
                        eSecurCmd eCmd = eSecurCmd.NONE;
                        /* Set the desired command code */
                        if ((string)comboPermType.SelectedItem == ResourceMain.Security_cOpt)
                            eCmd = eSecurCmd.WriteMast_R;
                        else if ((string)comboPermType.SelectedItem == ResourceMain.Security_cPay)
                            eCmd = eSecurCmd.WriteDist_R;
                        else if ((string)comboPermType.SelectedItem == ResourceMain.Security_cDist)
                            eCmd = eSecurCmd.WriteDKey_R;
                        VELRETOREventClass.EventSetMsgFromCSharpFire(9, 9, 193, "Security -> '" + FileDlgSN.FileName + "' " + eCmd);
                        this.Security_SetCommand(FileDlgSN.FileName, eCmd);
                        
                    }
                    // The dialog is disposed whether or not the user confirmed.
                    FileDlgSN.Dispose();
                }

            }
            catch (Exception ex)
            {
                string strInfo = Config.GetMemoryException(ex);
                // The stack trace is added so the logged and shown text tells where the failure
                // happened.
                strInfo = strInfo + " - " + ex.StackTrace;
                VELRETOREventClass.EventSetMsgFromCSharpFire(0, 9, 902, strInfo);
                // The inner catch stops a failing message box from throwing out of the event
                // handler.
                try { VELRETORMessageBox.Show(this, strInfo); }
                catch { }
            }
        }

        /// <summary>
        /// Returns true whenever no command was pending, even if the controller rejected the
        /// request, and returns false when one is already pending.
        /// </summary>
        private bool Security_SetCommand(string iFileName, eSecurCmd iCmd)
        {
            if (this.Security_Cmd == eSecurCmd.NONE)
            {
                eBBOXCmdSt eStatus = eBBOXCmdSt.BuffFull;
                eStatus = (eBBOXCmdSt)AlnoTo.Direct.Common.State.SetDatHMI((int)iCmd, iFileName, false);

                // Only a status other than BuffFull or FNameErr records the command as pending,
                // which then blocks further saves.
                if (eStatus == eBBOXCmdSt.BuffFull)
                    VELRETORMessageBox.Show(this, "Buffer is full");
                else if (eStatus == eBBOXCmdSt.FNameErr)
                    VELRETORMessageBox.Show(this, "FileNameError");
                else
                    this.Security_Cmd = iCmd;
                return true;
            }
            return false;
        }

        private void buttonFinal_Click(object sender, EventArgs e)
        {

        }

        private void buttonDelay_Click(object sender, EventArgs e)
        {
            try
            {
                /* Launch Dialog Form */
                using (SecurityExtForm SExtForm = new SecurityExtForm())
                {
                    // A restart warning is shown only when the extended dialog closes with OK.
                    if (SExtForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        VELRETORMessageBox.Show(this, ResourceMain.SetRestartReq);
                }
            }
            catch (Exception ex)
            {
                string strInfo = Config.GetMemoryException(ex);
                VELRETOREventClass.EventSetMsgFromCSharpFire(0, 9, 902, strInfo);
                try { VELRETORMessageBox.Show(this, strInfo); }
                catch { }
            }
        }

        private void comboPermType_SelectedIndexChanged(object sender, EventArgs e)
        {


        }

        private void comboSysLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.bChangeProgLang = true;
            // Sets a flag telling other code the program language changed, and marks the form as
            // modified.
            this.Modified = true;
            // Once the user picks a language, the combo is locked to its listed items.
            if (comboSysLang.DropDownStyle != ComboBoxStyle.DropDownList)
                comboSysLang.DropDownStyle = ComboBoxStyle.DropDownList;
        }
        #endregion Event

        #region Method
        public bool GetCompressed { get { return checkBoxZip.Checked; } }

        public string GetTextDescription { get { return textBoxDescr.Text; } }

        private bool GetLanguage(ref string lang)
        {
            try
            {
                // CreateSubKey opens the configuration path, or creates it if it is missing.
                Microsoft.Win32.RegistryKey rk = Config.RkeyMain.CreateSubKey(Config.RegistryPathName);
                using (Microsoft.Win32.RegistryKey rkSub = rk.OpenSubKey("VELRETOR200")) { }
                // The value is read from rk. When nothing is stored, the current culture name (for
                // example "en-US") is used.
                lang = (string)rk.GetValue("Language", System.Globalization.CultureInfo.CurrentCulture.ToString());
                rk.Close();
                return true;
            }
            catch (Exception ex)
            {
                String sErr = ex.Message;
                // On failure lang keeps its previous value.
                return false;
            }
        }
        private bool SetLanguage(string lang)
        {
            try
            {
                Microsoft.Win32.RegistryKey rk = Config.RkeyMain.CreateSubKey(Config.RegistryPathName);
                // The value below is written to rk, the configuration-path key.
                using (Microsoft.Win32.RegistryKey rkSub = rk.OpenSubKey("VELRETOR200", true)) { }
                rk.SetValue("Language", lang);
                rk.Close();
                // Flushes the LocalMachine hive so the stored language persists across restarts.
                WinCEAPI.RegistrySave(unchecked((uint) Microsoft.Win32.RegistryHive.LocalMachine));

                return true;
            }
            catch (Exception ex)
            {
                String sErr = ex.Message;
                return false;
            }
        }
        #endregion Method

        #region Designer
        protected override void Dispose(bool disposing) {
            // Releases designer-created components only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Designer
    }
}
