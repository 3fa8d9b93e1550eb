#region header
/// <summary>
/// FILE: StyleForm.cs
/// AIM: Definisce la classe per la gestione delle proprietà del display e di tutti gli utenti che vengono abilitati
/// </summary>
/// <remarks>
/// DATE: 2006/12/18
/// COMPILER: Microsoft Visual Studio 2008 for C#
/// </remarks>
#endregion

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Resources;
using NCTlib;

namespace CalraDor
{
    #region STYLE FORM
    /// <summary>
    /// Definisce la classe per la gestione delle proprietà di visualizzazione del display TFT
    /// </summary>
    public partial class StyleForm : TouchForm
    {
        #region PRIVATE METHODS
        /// <summary>
        /// Imposta il colore del displai in fuzione dello stile selezionato
        /// </summary>
        void SetMyFormStyle()
        {
            // Layout is suspended while every button is recolored, so the form lays out once at
            // ResumeLayout instead of after each SetColors call.
            this.SuspendLayout();

            // Each Btn gets the same eight Display colors in a fixed order: selected text and
            // back, active text, back and border, then inactive text, back and border.
            // SetColorsToControl passes them in the same order, so the two places must change
            // together.
            btnCancel.SetColors(Display.ColorSelectedText, Display.ColorSelectedBack,
                      Display.ColorActiveText, Display.ColorActiveBack, Display.ColorActiveBorder,
                      Display.ColorInactiveText, Display.ColorInactiveBack, Display.ColorInactiveBorder);

            btnApply.SetColors(Display.ColorSelectedText, Display.ColorSelectedBack,
                      Display.ColorActiveText, Display.ColorActiveBack, Display.ColorActiveBorder,
                      Display.ColorInactiveText, Display.ColorInactiveBack, Display.ColorInactiveBorder);

            btnCancel1.SetColors(Display.ColorSelectedText, Display.ColorSelectedBack,
                      Display.ColorActiveText, Display.ColorActiveBack, Display.ColorActiveBorder,
                      Display.ColorInactiveText, Display.ColorInactiveBack, Display.ColorInactiveBorder);

            btnCancel2.SetColors(Display.ColorSelectedText, Display.ColorSelectedBack,
                      Display.ColorActiveText, Display.ColorActiveBack, Display.ColorActiveBorder,
                      Display.ColorInactiveText, Display.ColorInactiveBack, Display.ColorInactiveBorder);

            btnCancel3.SetColors(Display.ColorSelectedText, Display.ColorSelectedBack,
                      Display.ColorActiveText, Display.ColorActiveBack, Display.ColorActiveBorder,
                      Display.ColorInactiveText, Display.ColorInactiveBack, Display.ColorInactiveBorder);

            btnDate.SetColors(Display.ColorSelectedText, Display.ColorSelectedBack,
                      Display.ColorActiveText, Display.ColorActiveBack, Display.ColorActiveBorder,
                      Display.ColorInactiveText, Display.ColorInactiveBack, Display.ColorInactiveBorder);

            btnDispl.SetColors(Display.ColorSelectedText, Display.ColorSelectedBack,
                      Display.ColorActiveText, Display.ColorActiveBack, Display.ColorActiveBorder,
                      Display.ColorInactiveText, Display.ColorInactiveBack, Display.ColorInactiveBorder);

            btnGetIP.SetColors(Display.ColorSelectedText, Display.ColorSelectedBack,
                      Display.ColorActiveText, Display.ColorActiveBack, Display.ColorActiveBorder,
                      Display.ColorInactiveText, Display.ColorInactiveBack, Display.ColorInactiveBorder);

            btnCPanel.SetColors(Display.ColorSelectedText, Display.ColorSelectedBack,
                      Display.ColorActiveText, Display.ColorActiveBack, Display.ColorActiveBorder,
                      Display.ColorInactiveText, Display.ColorInactiveBack, Display.ColorInactiveBorder);

            btnIP.SetColors(Display.ColorSelectedText, Display.ColorSelectedBack,
                      Display.ColorActiveText, Display.ColorActiveBack, Display.ColorActiveBorder,
                      Display.ColorInactiveText, Display.ColorInactiveBack, Display.ColorInactiveBorder);

            btnRegAllSave.SetColors(Display.ColorSelectedText, Display.ColorSelectedBack,
                      Display.ColorActiveText, Display.ColorActiveBack, Display.ColorActiveBorder,
                      Display.ColorInactiveText, Display.ColorInactiveBack, Display.ColorInactiveBorder);

            btnRegLoad.SetColors(Display.ColorSelectedText, Display.ColorSelectedBack,
                      Display.ColorActiveText, Display.ColorActiveBack, Display.ColorActiveBorder,
                      Display.ColorInactiveText, Display.ColorInactiveBack, Display.ColorInactiveBorder);

            btnRegSave.SetColors(Display.ColorSelectedText, Display.ColorSelectedBack,
                      Display.ColorActiveText, Display.ColorActiveBack, Display.ColorActiveBorder,
                      Display.ColorInactiveText, Display.ColorInactiveBack, Display.ColorInactiveBorder);

            btnRegDelAdmin.SetColors(Display.ColorSelectedText, Display.ColorSelectedBack,
                      Display.ColorActiveText, Display.ColorActiveBack, Display.ColorActiveBorder,
                      Display.ColorInactiveText, Display.ColorInactiveBack, Display.ColorInactiveBorder);

            btnCal.SetColors(Display.ColorSelectedText, Display.ColorSelectedBack,
                      Display.ColorActiveText, Display.ColorActiveBack, Display.ColorActiveBorder,
                      Display.ColorInactiveText, Display.ColorInactiveBack, Display.ColorInactiveBorder);

            btnSelInactiv.SetColors(Display.ColorSelectedText, Display.ColorSelectedBack,
                      Display.ColorActiveText, Display.ColorActiveBack, Display.ColorActiveBorder,
                      Display.ColorInactiveText, Display.ColorInactiveBack, Display.ColorInactiveBorder);
            btnScreenSaver.SetColors(Display.ColorSelectedText, Display.ColorSelectedBack,
                      Display.ColorActiveText, Display.ColorActiveBack, Display.ColorActiveBorder,
                      Display.ColorInactiveText, Display.ColorInactiveBack, Display.ColorInactiveBorder);

            btnBackupSave.SetColors(Display.ColorSelectedText, Display.ColorSelectedBack,
                      Display.ColorActiveText, Display.ColorActiveBack, Display.ColorActiveBorder,
                      Display.ColorInactiveText, Display.ColorInactiveBack, Display.ColorInactiveBorder);

            buttonDelay.SetColors(Display.ColorSelectedText, Display.ColorSelectedBack,
                      Display.ColorActiveText, Display.ColorActiveBack, Display.ColorActiveBorder,
                      Display.ColorInactiveText, Display.ColorInactiveBack, Display.ColorInactiveBorder);

            // labelOptMod takes three colors read directly from Display.CurrentStyle: form
            // background, active text and inactive border. The buttons above use the Display
            // shortcut properties instead.
            labelOptMod.SetColors(Display.CurrentStyle.ColorActiveForm, Display.CurrentStyle.ColorActiveText,
                                  Display.CurrentStyle.ColorInactiveBorder);

            // The six combo boxes get the edit text and background pair. SetColorsToControl gives
            // this same pair to text boxes, numeric fields and combo boxes when the style changes.
            comboAdapter.BackColor = Display.ColorEditBack;
            comboAdapter.ForeColor = Display.ColorEditText;
            comboCalib.BackColor = Display.ColorEditBack;
            comboCalib.ForeColor = Display.ColorEditText;
            comboHelp.BackColor = Display.ColorEditBack;
            comboHelp.ForeColor = Display.ColorEditText;
            comboLang.BackColor = Display.ColorEditBack;
            comboLang.ForeColor = Display.ColorEditText;
            comboPermType.BackColor = Display.ColorEditBack;
            comboPermType.ForeColor = Display.ColorEditText;
            comboSysLang.BackColor = Display.ColorEditBack;
            comboSysLang.ForeColor = Display.ColorEditText;

            this.ResumeLayout();
        }
        #endregion
        #region PROPERTIES
        /// <summary>
        /// Ritorna l'array con le info delle culture
        /// </summary>
        public CultureInfo[] ListCulture { get { return cInfoList; } }
        /// <summary>
        /// Ritorna l'indice di lingua selezionato
        /// </summary>
        public int SelectedUSBLanguage
        {
            // The setter acts only when the index really changes. The combo is updated only after
            // OnLoad has set bLoad, and only for an index inside the item list. For example, value
            // 3 with two items is stored but leaves the combo untouched, and OnLoad applies the
            // same range check later.
            get { return languageIndex; }
            set
            {
                if (languageIndex != value)
                {
                    languageIndex = value;
                    if (bLoad && languageIndex >= 0 && languageIndex < comboLang.Items.Count)
                        comboLang.SelectedIndex = languageIndex;
                }
            }
        }
        /// <summary>
        /// Ritorna il codice della lingua selezionato per i testi help
        /// </summary>
        public string SelectedHelpLanguage
        {
            get { return languageHelp; }
            set
            {
                // Before the form is loaded the code is only stored. OnLoad calls SetHelpLangIndex
                // to show it, and after load the setter calls it directly.
                if (languageHelp != value)
                {
                    languageHelp = value;
                    if (bLoad) SetHelpLangIndex();
                }
            }
        }
        /// <summary>
        /// Ritorna l'abilitazione per la gestione della modalità programma in funzione potenziometro
        /// </summary>
        public bool EnableMOP
        {
            get { return bEnableMOP; }
            set
            {
                // The two radio buttons are always set to opposite states, so exactly one shows
                // the current mode. Before load, OnLoad applies the same pair from bEnableMOP.
                bEnableMOP = value;
                if (bLoad)
                {
                    radioSw1.Checked = bEnableMOP;
                    radioHw1.Checked = !bEnableMOP;
                }
            }
        }
        /// <summary>
        /// Ritorna l'abilitazione per il beep di conferma delle operazioni
        /// </summary>
        public bool EnableBeep
        {
            get { return bEnableBeep; }
            set
            {
                // The field is stored at once; the check box mirrors it only after load.
                // checkBoxSound_CheckStateChanged, when raised, writes the same field back and
                // sets Modified.
                bEnableBeep = value;
                if (bLoad) checkBoxSound.Checked = value;
            }
        }
        /// <summary>
        /// Ritorna l'abilitazione per il beep di conferma delle operazioni tastiera USB
        /// </summary>
        public bool EnableBeepKeyboard
        {
            get { return bEnableBeepKey; }
            set
            {
                // Same pattern as EnableBeep. The field is the source of truth and checkBoxBeepUsb
                // only mirrors it once bLoad is true.
                bEnableBeepKey = value;
                if (bLoad) checkBoxBeepUsb.Checked = value;
            }
        }
        /// <summary>
        /// Ritorna l'abilitazione per il suono di errore delle operazioni
        /// </summary>
        public bool EnableErrorSound
        {
            get { return bEnableErrorSound; }
            set
            {
                // The field is stored, and checkBoxErrorSound mirrors it once loaded. Its change
                // handler writes the value back and marks the form modified.
                bEnableErrorSound = value;
                if (bLoad) checkBoxErrorSound.Checked = value;
            }
        }
        /// <summary>
        /// Abilita il congelamento di tutte le finestre
        /// </summary>
        public bool EnableFreezeAllWin
        {
            get { return bEnableFreezeAWin; }
            set
            {
                bEnableFreezeAWin = value;
                if (bLoad) checkBoxFreezeAll.Checked = value;

                // The Enabled state of checkBoxFreezSaved follows the check box, not the new
                // value. Before load the check box still holds its old state, so the flag follows
                // that. OnLoad repeats this rule after setting the check box.
                if (checkBoxFreezeAll.Checked)
                    checkBoxFreezSaved.Enabled = false;
                else
                    checkBoxFreezSaved.Enabled = true;
            }
        }
        /// <summary>
        /// Abilita il blocco finestre salvate in configurazione
        /// </summary>
        public bool EnableFreezeSaveWin
        {
            get { return bEnableFreezeSWin; }
            set
            {
                bEnableFreezeSWin = value;
                // The field is stored, and the check box mirrors it only once loaded. Whether the
                // user can change it depends on the freeze-all rule above.
                if (bLoad) checkBoxFreezSaved.Checked = value;
            }
        }
        /// <summary>
        /// Ritorna l'abilitazione per il log degli eventi tasti
        /// </summary>
        public bool EnableButtonsLogs
        {
            get { return bEnableButtLogs; }
            set
            {
                bEnableButtLogs = value;
                // Any value set here before load is overwritten in OnLoad, which rereads the flag
                // from Config.EnableMOPlogs.
                if (bLoad) checkBoxLogButtons.Checked = value;
            }
        }
        /// <summary>
        /// Ritorna l'abilitazione per i tasti di selezione a sinistra dello schermo
        /// </summary>
        public bool SelectedLeftHand
        {
            get { return bLeftHand; }
            set
            {
                bLeftHand = value;
                // The field is stored, and checkBoxLeft mirrors it only after load. Its change
                // handler writes it back and sets Modified.
                if (bLoad) checkBoxLeft.Checked = value;
            }
        }
        /// <summary>
        /// Ritorna la selezione della visualizzazione dell'icona quando sono presenti directory sullo schermo
        /// </summary>
        public int SelectedDirIcons
        {
            get { return iIconsDir; }
            set
            {
                // Values outside 0..2 fall back to 0, the big-icon choice. For example, 5 or -1
                // both become 0.
                if (value < 0 || value > 2) value = 0;
                iIconsDir = value;
                if (bLoad)
                {
                    // All three radios are cleared before one is checked, so no two stay checked
                    // at the same time. The switch default covers 0.
                    radioIconBig.Checked = false;
                    radioIconSmall.Checked = false;
                    radioIconNone.Checked = false;
                    switch (value)
                    {
                        case 1: radioIconSmall.Checked = true; break;
                        case 2: radioIconNone.Checked = true; break;
                        default: radioIconBig.Checked = true; break;
                    }
                }
            }
        }
        /// <summary>
        /// Imposta l'indice della pagina che viene caricata al refresk o all'inizio
        /// </summary>
        public int SetSelIndex
        {
            set
            {
                // The setter is write-only. An out-of-range index is ignored, but once loaded the
                // stored index is still reapplied. For example, 99 keeps the previous initSelIndex
                // and reselects that tab.
                if (value > -1 && value < SettingsTab.TabPages.Count) initSelIndex = value;
                if (bLoad) SettingsTab.SelectedIndex = initSelIndex;
            }
        }
        /// <summary>
        /// Ritorna lo stile marrone
        /// </summary>
        public Style StyleBrown { get { return this.styleBrown; } }
        /// <summary>
        /// Ritorna lo stile blu avion
        /// </summary>
        public Style StyleBlue { get { return this.styleBlue; } }
        /// <summary>
        /// Ritorna lo stile grigio
        /// </summary>
        public Style StyleGray { get { return this.styleGray; } }
        /// <summary>
        /// Ritorna o setta lo stile cioè l'indice degli stili come da StylesTab
        /// </summary>
        public int SelectedStyle
        {
            get { return this.fSelectedStyle; }
            set
            {
                // The change test runs before clamping. A value of 7 while the style is 2 passes
                // the test, is clamped to 2, and still repaints everything.
                if (this.fSelectedStyle != value)
                {
                    // The index is clamped to 0..2: -4 becomes 0 and 7 becomes 2. Index 0 reaches
                    // the default branch (brown), 1 selects blue and 2 selects gray, matching the
                    // StylesTab page order.
                    if (value < 0) value = 0;
                    if (value > 2) value = 2;
                    this.fSelectedStyle = value;
                    switch (this.fSelectedStyle)
                    {
                        default: Display.CurrentStyle = styleBrown; break;
                        case 1: Display.CurrentStyle = styleBlue; break;
                        case 2: Display.CurrentStyle = styleGray; break;
                    }
                    this.SuspendLayout();
                    // The walk starts at SettingsTab's direct children and recurses through
                    // SetColorsToControl, so it covers every nested page and panel of that tab.
                    foreach (Control c in this.SettingsTab.Controls) this.SetColorsToControl(c);

                    // The two memory-size labels are set to blue after the recursive walk, which
                    // would otherwise have given them the form background.
                    labelMemSizePr.BackColor = Color.Blue;
                    labelMemSizeSt.BackColor = Color.Blue;
                    this.ResumeLayout();
                }
            }
        #endregion
        }
        #region PRIVATE METHODS
        /// <summary>
        /// Imposta il colore del controllo passato per parametro
        /// </summary>
        /// <param name="c">Controllo a cui impostare il colore</param>
        void SetColorsToControl(Control c)
        {
            // Edit-type controls get the edit colors and are not descended into. A Btn gets the
            // active colors plus its full eight-color set. Any other control, such as a tab page,
            // panel or label, gets the form background and active text, then each of its children
            // is handled the same way.
            if ((c is TextBox) || (c is NumericUpDown) || (c is ComboBox))
            {
                c.ForeColor = Display.CurrentStyle.ColorEditText;
                c.BackColor = Display.CurrentStyle.ColorEditBack;
            }
            else if (c is Btn)
            {
                c.BackColor = Display.CurrentStyle.ColorActiveBack;
                c.ForeColor = Display.CurrentStyle.ColorActiveText;
                (c as Btn).SetColors(Display.ColorSelectedText, Display.ColorSelectedBack,
                Display.ColorActiveText, Display.ColorActiveBack, Display.ColorActiveBorder,
                Display.ColorInactiveText, Display.ColorInactiveBack, Display.ColorInactiveBorder);
            }
            else
            {
                c.BackColor = Display.CurrentStyle.ColorActiveForm;
                c.ForeColor = Display.CurrentStyle.ColorActiveText;
                foreach (Control cTmp in c.Controls) this.SetColorsToControl(cTmp);
            }
        }
        /// <summary>
        /// Controlla e se trova una voce per codice lingua compatibile la visualizza
        /// </summary>
        void SetHelpLangIndex()
        {
            try
            {
                // The first item whose text starts with languageHelp (IndexOf returns 0) is
                // selected. For example, "en" matches an item "en-US English". If nothing matches,
                // hIndex stays -1 and the selection is cleared.
                int hIndex = -1;
                for (int i = 0; i < this.comboHelp.Items.Count; i++)
                {
                    if (this.comboHelp.Items[i].ToString().IndexOf(this.languageHelp) == 0)
                    {
                        hIndex = i;
                        break;
                    }
                }
                // If languageHelp is null, IndexOf throws ArgumentNullException. The empty catch
                // then leaves the current selection as it was.
                comboHelp.SelectedIndex = hIndex;
            }
            catch { }
        }
        /// <summary>
        /// Gestisce il caricamento della form e le inizializzazioni
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // bLoad is set first so the property setters update controls from now on. It is
            // cleared again in OnHandleDestroyed.
            this.bLoad = true;
            this.SuspendLayout();
            this.InitAllControl();
            // Selecting the style tab can raise StylesTab_SelectedIndexChanged, which sets
            // Modified. The reset at the end of OnLoad undoes this.
            if (fSelectedStyle > -1 && fSelectedStyle < StylesTab.TabPages.Count) StylesTab.SelectedIndex = fSelectedStyle;

            // The list is rebuilt from cInfoList on every load. Null entries still get a
            // placeholder item, so item positions stay equal to cInfoList positions, which
            // languageIndex relies on.
            comboLang.Items.Clear();
            if (cInfoList != null)
                for (int i = 0; i < cInfoList.Length; i++)
                {
                    if (cInfoList[i] != null)
                        comboLang.Items.Add(cInfoList[i].Name + " " + cInfoList[i].EnglishName);
                    else
                        comboLang.Items.Add("unknown");
                }
            if (languageIndex >= 0 && languageIndex < comboLang.Items.Count)
                comboLang.SelectedIndex = languageIndex;

            checkBoxFreezeAll.Checked = bEnableFreezeAWin;
            checkBoxFreezSaved.Checked = bEnableFreezeSWin;
            if (checkBoxFreezeAll.Checked)
                checkBoxFreezSaved.Enabled = false;
            else
                checkBoxFreezSaved.Enabled = true;

            // The button-log flag is reread from Config on each load. This replaces any value set
            // through EnableButtonsLogs before the form was shown.
            this.bEnableButtLogs = Config.EnableMOPlogs;
            checkBoxLogButtons.Checked = this.bEnableButtLogs;
            checkBoxSound.Checked = this.bEnableBeep;

            radioSw1.Checked = bEnableMOP;
            radioHw1.Checked = !bEnableMOP;

            radioIconBig.Checked = false;
            radioIconSmall.Checked = false;
            radioIconNone.Checked = false;
            switch (iIconsDir)
            {
                case 1: radioIconSmall.Checked = true; break;
                case 2: radioIconNone.Checked = true; break;
                default: radioIconBig.Checked = true; break;
            }

            checkBoxLeft.Checked = bLeftHand;
            checkBoxBeepUsb.Checked = bEnableBeepKey;
            checkBoxErrorSound.Checked = bEnableErrorSound;
            SetHelpLangIndex();

            if (Config.GetPlatformCE)
                monthCalendar.Font = new Font("Tahoma", 11.0f, FontStyle.Regular);

            // The calendar client area is fixed at 178x185. ndW is the distance from numericYear's
            // left edge to the calendar's right edge. For example, calendar Left 10 and Width 180
            // with numericYear Left 100 and Width 60 give ndW 90. Since 90 ≥ 60, the year field
            // becomes 90 wide and ends at x=190 with the calendar, and the date picker takes the
            // calendar's width.
            monthCalendar.ClientSize = new Size(178, 185);
            int ndW = monthCalendar.Width + monthCalendar.Left - numericYear.Left;
            if (ndW >= numericYear.Width)
            {
                this.dateTimePicker.Width = monthCalendar.Width;
                this.numericYear.Width = monthCalendar.Width + monthCalendar.Left - numericYear.Left;
            }

            this.GetMemInfo();

            System.Net.IPHostEntry myHost = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
            foreach (System.Net.IPAddress ad in myHost.AddressList)
                if (ad.AddressFamily.ToString() == "InterNetwork") ad.ToString();

            // The stored start page is shown only if it is a valid tab index. Otherwise the
            // current tab stays.
            if (initSelIndex > -1 && initSelIndex < SettingsTab.TabPages.Count)
                SettingsTab.SelectedIndex = initSelIndex;

            // The control panel button is usable only at a security level below 1.
            btnCPanel.Enabled = NCTlib.Config.SecurityLevel < 1;
            // Modified is cleared after all the control assignments above, because those can raise
            // change handlers that set it to true.
            Modified = false;
            this.ResumeLayout();
            // base.OnLoad runs last, so Load event subscribers see fully initialized controls.
            base.OnLoad(e);
        }
        /// <summary>
        /// Gestisce il ridimensionamento della form e ristabilisce le dimensioni del pannello
        /// </summary>
        /// <param name="e">Argomenti standard dell'evento avvenuto</param>
        protected override void OnResize(EventArgs e)
        {
            // The security panel fills the security page with a 2-pixel margin. For example, a
            // 400x300 page gives bounds (2, 2, 396, 296). The null check covers resizes that
            // happen before the panel exists.
            if (this.panelSecurity != null)
                this.panelSecurity.Bounds = new Rectangle(2, 2, SecurityPage.Width - 4, SecurityPage.Height - 4);
            base.OnResize(e);
        }
        /// <summary>
        /// Gestisce l'inizializzazione dei valori per tutti i campi
        /// </summary>
        void InitAllControl()
        {
            try
            {
                // The four registry buttons are disabled when not running on the CE platform.
                if (!NCTlib.Config.GetPlatformCE)
                {
                    btnRegLoad.Enabled = false;
                    btnRegSave.Enabled = false;
                    btnRegAllSave.Enabled = false;
                    btnRegDelAdmin.Enabled = false;
                }

                labelIPAddress.Text = "IP: ";

                webBrowser.Url = new Uri("about:blank");
                webBrowser.Navigate(new Uri("about:blank"));

                labelCName.Text = "Host Name: " + System.Net.Dns.GetHostName();

                // With the sixth tab (index 5) selected, the MAC address is read; otherwise the IP
                // data is refreshed. The adapter list and fields below are read from WinCEAPI
                // afterwards in both cases.
                if (this.SettingsTab.SelectedIndex == 5) NCTlib.WinCEAPI.GetMACAddress();
                else NCTlib.WinCEAPI.GetIPRefresh();
                // The previous adapter selection is saved before the list is cleared. It is
                // restored only if that index is still below the new item count. For example,
                // index 2 with only two adapters now is not restored.
                int tmpIndex = comboAdapter.SelectedIndex;
                comboAdapter.Items.Clear();
                foreach (String s in NCTlib.WinCEAPI.ListIPDescr) comboAdapter.Items.Add(s);
                // Off CE, the drop-down list is widened through CB_SETDROPPEDWIDTH to reach 8
                // pixels short of the IP page's right edge. This happens only when that width
                // exceeds the combo's own width.
                int widthList = IPPage.Width - comboAdapter.Left - 8;
                if (!NCTlib.Config.GetPlatformCE && widthList > comboAdapter.Width)
                    NCTlib.WinCEAPI.SendMessage(comboAdapter.Handle, NCTlib.WinCEAPI.CB_SETDROPPEDWIDTH, widthList, 0);

                if (tmpIndex < comboAdapter.Items.Count) comboAdapter.SelectedIndex = tmpIndex;

                checkDHCP.Checked = NCTlib.WinCEAPI.IPDHCPEnabled != 0;
                labelStaticIP.Text = NCTlib.WinCEAPI.IPAdrressDHCP;
                labelStaticMask.Text = NCTlib.WinCEAPI.IPMaskDHCP;
                labelStaticGate.Text = NCTlib.WinCEAPI.IPGatewayDHCP;

                textBoxIP.Text = NCTlib.WinCEAPI.IPAdrress;
                textBoxSubnet.Text = NCTlib.WinCEAPI.IPMask;
                textBoxGateway.Text = NCTlib.WinCEAPI.IPGateway;
                textBoxPDns.Text = NCTlib.WinCEAPI.IPPrimaryDNS;
                textBoxSDns.Text = NCTlib.WinCEAPI.IPSecondaryDNS;
                textBoxPWins.Text = NCTlib.WinCEAPI.IPPrimaryWINS;
                textBoxSWins.Text = NCTlib.WinCEAPI.IPSecondaryWINS;

                // The Validated handlers are called directly with new EventArgs. Whatever they do
                // when the user leaves a field therefore also runs for the values just loaded.
                this.textBoxIP_Validated(this.textBoxIP, new EventArgs());
                this.textBoxSubnet_Validated(this.textBoxSubnet, new EventArgs());
                this.textBoxGateway_Validated(this.textBoxGateway, new EventArgs());
                this.textBoxPDns_Validated(this.textBoxPDns, new EventArgs());
                this.textBoxPWins_Validated(this.textBoxPWins, new EventArgs());
                this.textBoxSDns_Validated(this.textBoxSDns, new EventArgs());
                this.textBoxSWins_Validated(this.textBoxSWins, new EventArgs());

                // Only the first pair of hardware/software radios stays usable; pairs 2 to 4 are
                // disabled here on every initialization.
                this.radioHw2.Enabled = false;
                this.radioSw2.Enabled = false;
                this.radioHw3.Enabled = false;
                this.radioSw3.Enabled = false;
                this.radioHw4.Enabled = false;
                this.radioSw4.Enabled = false;

                labelRes.Text = "Current resolution: " + Screen.PrimaryScreen.Bounds.Width + "x" +
                    Screen.PrimaryScreen.Bounds.Height;
                // Only 800x600, 1024x768 and 1280x1024 check a resolution radio. Any other screen
                // size leaves the radios as they were.
                if (Screen.PrimaryScreen.Bounds.Width == 800)
                    if (Screen.PrimaryScreen.Bounds.Height == 600) radioRes1.Checked = true;
                if (Screen.PrimaryScreen.Bounds.Width == 1024)
                    if (Screen.PrimaryScreen.Bounds.Height == 768) radioRes2.Checked = true;
                if (Screen.PrimaryScreen.Bounds.Width == 1280)
                    if (Screen.PrimaryScreen.Bounds.Height == 1024) radioRes3.Checked = true;

                this.checkBoxEditor.Checked = NCTlib.Config.EditorFormClass == FormClassEnum.editor;

                // The pending-change flags are cleared so that freshly loaded values do not count
                // as edits.
                bChangeDispl = false;

                dateTimePicker.Value = DateTime.Now;
                monthCalendar.SelectionStart = DateTime.Now;

                // Environment.TickCount is in milliseconds since system start; multiplying by
                // 10000 converts it to TimeSpan ticks of 100 ns. For example, 90061001 ms is shown
                // as "1day(s) 01:01:01:001". TickCount turns negative after about 24.9 days, and
                // any non-positive value shows "---".
                this.lOpTime = System.Environment.TickCount;
                if (this.lOpTime > 0)
                {
                    tsOpTime = new TimeSpan(this.lOpTime * 10000);
                    labelOpTime.Text = "Op.Sys. Running Time: \r\n" + ((int)tsOpTime.TotalDays).ToString() +
                        "day(s) " + tsOpTime.Hours.ToString("D2") + ":" + tsOpTime.Minutes.ToString("D2") + ":" +
                        tsOpTime.Seconds.ToString("D2") + ":" + tsOpTime.Milliseconds.ToString("D3");
                }
                else
                    labelOpTime.Text = "Op.Sys. Running Time: \r\n" + "---";


                this.numericYear.Value = monthCalendar.TodayDate.Year;
                bChangeTime = false;
                bChangeDate = false;
                bChangeIP = false;
                try
                {
                    string tmpStrNew = "";
                    // GetLanguage fills tmpStrNew by reference. Only an exact match in
                    // Config.LanguageStrings selects an item.
                    bool bRes = this.GetLanguage(ref tmpStrNew);
                    if (bRes)
                    {
                        int indexLang = -1;
                        for (int i = 0; i < Config.LanguageStrings.Length; i++)
                        {
                            if (Config.LanguageStrings[i] == tmpStrNew)
                            {
                                indexLang = i;
                                break;
                            }
                        }
                        comboSysLang.SelectedIndex = indexLang;
                        // A value not found in the list switches the combo to DropDown style, so
                        // it can display text that is not an item. A known value restores
                        // DropDownList style.
                        if (indexLang < 0)
                        {
                            comboSysLang.DropDownStyle = ComboBoxStyle.DropDown;
                            comboSysLang.Text = tmpStrNew;
                        }
                        else comboSysLang.DropDownStyle = ComboBoxStyle.DropDownList;
                    }
                    else comboSysLang.SelectedIndex = -1;
                    // This reset sits inside the inner try, so an exception earlier in the block
                    // skips it and leaves bChangeProgLang as it was.
                    bChangeProgLang = false;
                }
                catch { }
            }
            catch (Exception ex)
            {
                // Any other failure is reported through a message built from the exception and its
                // stack trace. It is raised as an error event with code 902 and then shown in a
                // message box, and a failure of the message box itself is ignored.
                string str = Config.GetMemoryException(ex);
                str = str + " - " + ex.StackTrace;
                NCTlib.VELRETOREventClass.EventSetMsgFromCSharpFire(NCTlib.VELRETOREventType.ERROR,
                              NCTlib.VELRETOREventCode.SyntaxError, 902, str);
                try { NCTlib.VELRETORMessageBox.Show(this, str); }
                catch { }
            }
        }
        /// <summary>
        /// Gestisce il cambio dell'adapter in lista 
        /// </summary>
        void comboAdapter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The IP data is reloaded for the newly selected adapter, and the same field and
            // validation sequence as in InitAllControl is repeated.
            NCTlib.WinCEAPI.GetIPRefresh(comboAdapter.SelectedItem);
            checkDHCP.Checked = NCTlib.WinCEAPI.IPDHCPEnabled != 0;
            labelStaticIP.Text = NCTlib.WinCEAPI.IPAdrressDHCP;
            labelStaticMask.Text = NCTlib.WinCEAPI.IPMaskDHCP;
            labelStaticGate.Text = NCTlib.WinCEAPI.IPGatewayDHCP;

            textBoxIP.Text = NCTlib.WinCEAPI.IPAdrress;
            textBoxSubnet.Text = NCTlib.WinCEAPI.IPMask;
            textBoxGateway.Text = NCTlib.WinCEAPI.IPGateway;
            textBoxPDns.Text = NCTlib.WinCEAPI.IPPrimaryDNS;
            textBoxSDns.Text = NCTlib.WinCEAPI.IPSecondaryDNS;
            textBoxPWins.Text = NCTlib.WinCEAPI.IPPrimaryWINS;
            textBoxSWins.Text = NCTlib.WinCEAPI.IPSecondaryWINS;

            this.textBoxIP_Validated(this.textBoxIP, new EventArgs());
            this.textBoxSubnet_Validated(this.textBoxSubnet, new EventArgs());
            this.textBoxGateway_Validated(this.textBoxGateway, new EventArgs());
            this.textBoxPDns_Validated(this.textBoxPDns, new EventArgs());
            this.textBoxPWins_Validated(this.textBoxPWins, new EventArgs());
            this.textBoxSDns_Validated(this.textBoxSDns, new EventArgs());
            this.textBoxSWins_Validated(this.textBoxSWins, new EventArgs());
            // Modified is cleared last because filling the fields above can raise change handlers
            // for values that the user did not edit.
            Modified = false;
        }
        /// <summary>
        /// Gestisce il cambio del tab con gli stili
        /// </summary>
        void StylesTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The tab index is used directly as the style index, so the StylesTab pages must stay
            // in brown, blue, gray order.
            Modified = true;
            this.SelectedStyle = StylesTab.SelectedIndex;
        }
        /// <summary>
        /// Gestisce il cambio del tab principale
        /// </summary>
        void SettingsTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the IP page is shown, the DHCP labels are visible only if DHCP is checked. They
            // are placed exactly over the IP, mask and gateway text boxes so they cover them.
            if (SettingsTab.SelectedIndex == SettingsTab.TabPages.IndexOf(IPPage))
            {
                labelStaticIP.Visible = checkDHCP.Checked;
                labelStaticGate.Visible = labelStaticIP.Visible;
                labelStaticMask.Visible = labelStaticIP.Visible;
                labelStaticIP.Bounds = textBoxIP.Bounds;
                labelStaticMask.Bounds = textBoxSubnet.Bounds;
                labelStaticGate.Bounds = textBoxGateway.Bounds;
            }
        }
        /// <summary>
        /// Gestisce il cambio dell'abilitazione per il beep dei tasti software
        /// </summary>
        void checkBoxSound_CheckStateChanged(object sender, EventArgs e)
        {
            // The handler writes the field directly rather than through EnableBeep, so it never
            // writes back to the check box.
            Modified = true;
            bEnableBeep = checkBoxSound.Checked;
        }
        /// <summary>
        /// Gestisce il cambio dell'abilitazione per il log eventi istruzioni passo-passo
        /// </summary>
        void checkBoxLogButtons_CheckStateChanged(object sender, EventArgs e)
        {
            Modified = true;
            bEnableButtLogs = checkBoxLogButtons.Checked;
        }
        /// <summary>
        /// Gestisce il cambio dell'abilitazione per l'errore errore tasti software
        /// </summary>
        void checkBoxErrorSound_CheckStateChanged(object sender, EventArgs e)
        {
            Modified = true;
            bEnableErrorSound = checkBoxErrorSound.Checked;
        }
        /// <summary>
        /// Gestisce il cambio dell'abilitazione per il passo passo hw
        /// </summary>
        void radioSw1_CheckedChanged(object sender, EventArgs e)
        {
            // radioSw1 checked means software mode, so bEnableMOP follows it. Its partner radioHw1
            // needs no handler of its own because the two are exclusive.
            Modified = true;
            bEnableMOP = radioSw1.Checked;
        }
        /// <summary>
        /// The radios of pairs 2 to 4 only mark the form modified; no setting is stored for them.
        /// </summary>
        void radioSw2_CheckedChanged(object sender, EventArgs e)
        {
            Modified = true;
        }
        void radioSw3_CheckedChanged(object sender, EventArgs e)
        {
            Modified = true;
        }
        void radioSw4_CheckedChanged(object sender, EventArgs e)
        {
            Modified = true;
        }

        #region Eventi form principale
        /// <summary>
        /// Gestisce il cambio della lingua selezionata
        /// </summary>
        void comboLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            Modified = true;
            // A -1 index, when nothing is selected, is stored as is. The SelectedUSBLanguage
            // setter and OnLoad skip it when updating the combo.
            languageIndex = comboLang.SelectedIndex;
        }
        /// <summary>
        /// Riceve l'evento al click del button di conferma,
        /// scatena l'evento di applicazione delle impostazioni
        /// </summary>
        void btnApply_Click(object sender, EventArgs e)
        {
            // When bClickOk is false, AllButtonOkClick runs first and decides whether to apply. On
            // success, _rApply is told false and the sound volume is saved to the registry. On
            // failure, all controls are reloaded from the system and the volume is read back,
            // discarding the edits.
            bool setOk = true;
            if (!bClickOk) setOk = this.AllButtonOkClick(sender, e);
            if (setOk)
            {
                if (_rApply != null) _rApply(false);
                Modified = false;

                this.SaveSoundVolumetoReg();
            }
            else
            {
                this.InitAllControl();
                Modified = false;

                this.GetSoundVolumeFromReg();
            }
        }
        /// <summary>
        /// Riceve l'evento al click del button di annullamento
        /// </summary>
        void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel restarts the timer if it was stopped and calls _rApply with true. It then
            // reloads all controls and the stored volume, dropping any unapplied edits.
            if (!this.TimerEnabled) this.TimerEnabled = true;

            if (_rApply != null) _rApply(true);

            this.InitAllControl();
            Modified = false;

            this.GetSoundVolumeFromReg();
        }
        #endregion
        /// <summary>
        /// Gestisce la cancellazione dal menoria della form dai controlli
        /// agganciati e dagli eventuali riferimenti a funzioni
        /// </summary>
        public override void DisposeAll()
        {
            // Both file dialogs are disposed and set to null, so a second call skips them. Event
            // handlers are detached and ProcExited is cleared before the base cleanup runs last.
            if (this.velretorOpenFileDialog != null) this.velretorOpenFileDialog.Dispose();
            this.velretorOpenFileDialog = null;

            if (this.velretorSaveFileDialog != null) this.velretorSaveFileDialog.Dispose();
            this.velretorSaveFileDialog = null;


            if (this.webBrowser != null)
                this.webBrowser.DocumentCompleted -= new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);
            this.TimerTick -= new VELRETORForm.TimerEvent(StyleForm_TimerTick);
            this.ProcExited = null;
            base.DisposeAll();
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // bLoad is cleared so the property setters stop touching controls once the handle is
            // gone. Any running process is stopped before the base handler runs.
            this.bLoad = false;
            this.KillProcessRunning();
            base.OnHandleDestroyed(e);
        }
        void radioIcons_CheckedChanged(object sender, EventArgs e)
        {
            Modified = true;
            // The value is rebuilt from the radios on every change, including when one is
            // unchecked. If both small and none were checked, small wins because it is tested
            // last.
            iIconsDir = 0;
            if (radioIconNone.Checked) iIconsDir = 2;
            if (radioIconSmall.Checked) iIconsDir = 1;
        }
        void checkBoxLeft_CheckStateChanged(object sender, EventArgs e)
        {
            Modified = true;
            bLeftHand = checkBoxLeft.Checked;
        }
        void checkBoxEditor_CheckStateChanged(object sender, EventArgs e)
        {
            // The editor choice is written to Config at once and does not set Modified. It
            // therefore is not undone by Cancel or reloaded by InitAllControl's apply path, beyond
            // being reread into the check box.
            if (checkBoxEditor.Checked) Config.EditorFormClass = FormClassEnum.editor;
            else Config.EditorFormClass = FormClassEnum.program;
        }
        void checkBoxBeepUsb_CheckStateChanged(object sender, EventArgs e)
        {
            Modified = true;
            bEnableBeepKey = checkBoxBeepUsb.Checked;
        }
        void comboCalib_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        void btnCal_Click(object sender, EventArgs e)
        {
            // The calibration button delegates to the touch calibration command.
            this.miTouchCal_Command();
        }
        #endregion
    }
    #endregion
}
