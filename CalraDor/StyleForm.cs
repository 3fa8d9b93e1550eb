/*
 * Builds and drives a touch-screen settings form whose tabs cover sound volume, date and time,
 * memory, and a controller security page. The constructor fills the system-language and
 * help-language combo boxes, maps installed keyboard layouts to cultures, and copies the current
 * wave-out volume into a track bar. It then sets up the security tab and starts a 500 ms timer.
 * Each tick refreshes only the tab that is selected. The security refresh reads controller data on
 * every fourth call and polls any pending security command on every call. The Modified property
 * ties the caption's trailing "*" to the Apply and per-page buttons.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NCTlib;
using NCTlib.Properties;
using System.IO;
using System.Globalization;
using System.Security.Cryptography;
using System.Diagnostics;


using AlnoTo.Direct;
using Config = NCTlib.Config;
using AlnoTo.Direct.Common;

namespace CalraDor
{
  public partial class StyleForm:TouchForm
  {        
    #region =========================================== DEF.VARS

    public string TextDateChange = "";
    private string strLastName = "";
    /// <summary>
    /// Cleared by the constructor and the timer around each programmatic write to
    /// trackErrorSound.Value, then set back to true.
    /// </summary>
    private bool bSettrack = true;
    private int initSelIndex = -1;
    private bool goodIP = true;
    private bool[] goodIPArray = new bool[7];

    private bool bEnableErrorSound = true;
    private long lOpTime;
    private DateTime dateOpTime;
    private TimeSpan tsOpTime;
    
    private bool bIsError;
    private int fSelectedStyle = 9999;

    private string languageHelp = Config.LanguageHelp;
    private string errorHelpText = "unknown";
    private string info = "";
    /// <summary>
    /// Replaced in the constructor by a fixed "hu-HU" culture when that can be created; otherwise
    /// it keeps the language culture.
    /// </summary>
    private CultureInfo numberInfo = NCTlib.Language.Culture;

    private Process prExplorer = null;
    private Process prTouch1 = null;

    /* internal connection between DateTab and this window 
     * by polling and failing event handling
     */
    public EventHandler EventDateChange = null;

    private StreamReader sr;
    private StreamWriter sw;
    /// <summary>
    /// The timer reads these: bChangeDispl re-enables btnDispl, and bChangeDate or bChangeTime
    /// re-enables btnDate. While bChangeTime is true, the date tab stops following the clock and
    /// marks the form Modified on each tick.
    /// </summary>
    private bool bChangeIP, bChangeDispl,bChangeProgLang, bChangeDate=false, bChangeTime;
    private bool bEnableFreezeAWin = false;
    private bool bEnableFreezeSWin = false;
    private bool bClickOk = false;
    private bool bEnableMOP, bEnableBeep, bEnableButtLogs,bEnableBeepKey;
    private bool bLeftHand;
    private int iIconsDir;
    private int languageIndex;


    /* EventValueApply */
    // EventValueApplyDelegate(bool cancel) stands in StyleForm.Types.cs.
    private EventValueApplyDelegate _rApply;
    private bool bLoad=false;

    /// <summary>
    /// The accessors only combine handlers into _rApply and remove them from it, so attaching the
    /// same handler twice makes it run twice.
    /// </summary>
    public event EventValueApplyDelegate EventValueApply
    {
      add
      {
        _rApply += value;
      }
      remove
      {
        _rApply -= value;
      }
    }

    /// <summary>
    /// Assigned at the end of the constructor to a delegate that wraps PerformProcExited.
    /// </summary>
    private ProcExitedDelegate ProcExited;

    private bool bModified;

    /// <summary>
    /// The setter acts only on a real change, so assigning the same value again does not touch the
    /// buttons. The timer may enable btnDispl and btnDate on its own, independently of this flag.
    /// </summary>
    public bool Modified
    {
      get
      {
        return bModified;
      }
      set
      {
        if(bModified != value)
        {
          bModified = value;
          // True shows the caption with a trailing "*"; false restores the plain caption.
          if(bModified)
          {
            this.Text = this.Caption + "*";
          }
          else
          {
            this.Text = this.Caption;
          }
          // Apply and the three per-page buttons follow the flag together.
          btnApply.Enabled = bModified;
          btnDate.Enabled = bModified;
          btnDispl.Enabled = bModified;
          btnIP.Enabled = bModified;
        }
      }
    }

    /* Language culture info table - native (standard) input
     * NOTE: probably not needed, because touch panel has not
     * this kind of language-specific "FullStop-Comma" key.
     * However, if available, these keys are enabled.
     * So: we need not a culture-specific visual keyboard.
     */
    System.Globalization.CultureInfo[] cInfoList;

    #endregion =========================================== DEF.VARS

    #region ==================== Security Settings Registration - Variables ===========
    /// <summary>
    /// Cycles 0, 1, 2, 3 in SecurityTab_TimerMethod to move the trailing dots of the progress text.
    /// </summary>
    int Security_cnt;
    /// <summary>
    /// Counts calls of the security refresh, which reads data only when the count is a multiple of
    /// 4. As a ushort it wraps at 65536, which is itself divisible by 4, so the four-call rhythm
    /// survives the wrap.
    /// </summary>
    ushort Security_Refresh = 0;
	/// <summary>
	/// The security refresh sets these fields to zero just before each read and compares them with
	/// the freshly read values. As a result, the permissions text is rebuilt whenever any read
	/// value differs from zero.
	/// </summary>
	int Security_Year;
	int Security_Type; 
	uint Security_Ser;
	int Security_Ch;
	int Security_ChTyp;
	int Security_Ax;
	int Security_Sp;
	uint Security_Dat;
	long Security_PayDat;
  long Security_PayOffset;

  // eSecurCmd stands in StyleForm.Types.cs (the controller's command codes).

  eSecurCmd Security_Cmd = eSecurCmd.NONE;

  /// <summary>
  /// Makes the distributor name be fetched only once, on the first data read.
  /// </summary>
  bool Security_GetNOk = false;
  DateTime Security_PayDate = new DateTime(504911304000000000L, DateTimeKind.Local);
  /// <summary>
  /// Distributor name; when it is empty after that first read, the payment permission type is taken
  /// out of comboPermType.
  /// </summary>
  string Security_DistN = "";

  #endregion ==================== Security Settings Registration - Variables ===========

    #region =================================> MEM.INFORM.

    private ulong uMemVal;
    private int iStorePages, iRamPage, iPageSize;

    #endregion

    #region ===========================================> CONTROLS

    private System.ComponentModel.IContainer components;
    private VelretorMenuItem miTouchCal;
    private VelretorMenuItem menuItem2;
    private VelretorMenuItem menuItem3;
    private VelretorMenuItem menuItem4;
    private VelretorMenuItem menuItem5;
    private VelretorMenuItem menuItem6;
    private VelretorMenuItem menuItem7;
    private VelretorMenuItem menuItem8;
    private VelretorMenuItem menuItem1;
    private System.Windows.Forms.TabControl SettingsTab;
    private System.Windows.Forms.TabPage StylesPage;
    private System.Windows.Forms.TabControl StylesTab;
    private System.Windows.Forms.TabPage Brown;
    private Style styleBrown;
    private System.Windows.Forms.TabPage Blue;
    private System.Windows.Forms.TabPage Gray;
    private Style styleBlue;
    private Style styleGray;
    private System.Windows.Forms.TabPage SettingsPage;
    private System.Windows.Forms.CheckBox checkBoxSound;
    private System.Windows.Forms.CheckBox checkBoxLogButtons;
    private VELRETORPanel panelMOP;
    private System.Windows.Forms.Label labelMOP;
    private VELRETORPanel panelKey;
    private System.Windows.Forms.Label labelLang;
    private System.Windows.Forms.Label labelKey;
    private System.Windows.Forms.ComboBox comboLang;
    private System.Windows.Forms.Label labelPanel1;
    private System.Windows.Forms.RadioButton radioSw1;
    private System.Windows.Forms.RadioButton radioHw1;
    private System.Windows.Forms.Label labelPanel4;
    private System.Windows.Forms.RadioButton radioSw4;
    private System.Windows.Forms.RadioButton radioHw4;
    private System.Windows.Forms.Label labelPanel3;
    private System.Windows.Forms.RadioButton radioSw3;
    private System.Windows.Forms.RadioButton radioHw3;
    private System.Windows.Forms.Label labelPanel2;
    private System.Windows.Forms.RadioButton radioSw2;
    private System.Windows.Forms.RadioButton radioHw2;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel4;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.Panel panel2;
    private Btn btnCancel;
    private Btn btnApply;
    private Btn btnRegAllSave;
    private Btn btnCal;
    private Btn btnRegLoad;
    private Btn btnRegSave;
    private Btn btnCancel1;
    private Btn btnDispl;
    private Btn btnCancel3;
    private Btn btnDate;
    private Btn btnCancel2;
    private Btn btnIP;
    private Btn btnGetIP;
    private Btn btnCPanel;
    private System.Windows.Forms.Label labelIPAddress;
    private System.Windows.Forms.CheckBox checkBoxBeepUsb;
    private VELRETORPanel panelScreen;
    private System.Windows.Forms.CheckBox checkBoxLeft;
    private System.Windows.Forms.CheckBox checkBoxEditor;
    private System.Windows.Forms.Label labelIcons;
    private System.Windows.Forms.Label labelVis;
    private System.Windows.Forms.RadioButton radioIconNone;
    private System.Windows.Forms.RadioButton radioIconSmall;
    private System.Windows.Forms.RadioButton radioIconBig;
    private FileDialogOpenNew velretorOpenFileDialog;
    private FileDialogSaveNew velretorSaveFileDialog;
    private VELRETORPanel panelRes;
    private System.Windows.Forms.RadioButton radioRes3;
    private System.Windows.Forms.RadioButton radioRes2;
    private System.Windows.Forms.RadioButton radioRes1;
    private System.Windows.Forms.CheckBox checkRes1;
    private System.Windows.Forms.CheckBox checkSize2;
    private System.Windows.Forms.CheckBox checkSize1;
    private System.Windows.Forms.CheckBox checkRes2;
    private System.Windows.Forms.CheckBox checkSize3;
    private System.Windows.Forms.MonthCalendar monthCalendar;
    private System.Windows.Forms.NumericUpDown numericYear;
    private System.Windows.Forms.DateTimePicker dateTimePicker;
    private System.Windows.Forms.TrackBar trackMem;
    private System.Windows.Forms.Label labelYear;
    private System.Windows.Forms.Label labelRes;
    private System.Windows.Forms.Label labelTime;
    private VELRETORLabel labelMemInfo;
    private System.Windows.Forms.Label labelMem;
    private VELRETORLabel labelOpTime;
    private VELRETORPanel panelMem;
    private VELRETORPanel panelIP;
    private NumericTextBox textBoxGateway;
    private System.Windows.Forms.Label labelGateway;
    private NumericTextBox textBoxSubnet;
    private System.Windows.Forms.Label labelSubnet;
    private NumericTextBox textBoxIP;
    private System.Windows.Forms.Label labelStaticIP;
    private System.Windows.Forms.Label labelStaticMask;
    private System.Windows.Forms.Label labelStaticGate;
    private System.Windows.Forms.Label labelIP;
    private System.Windows.Forms.Label labelSWins;
    private System.Windows.Forms.Label labelPWins;
    private NumericTextBox textBoxPWins;
    private System.Windows.Forms.Label labelSDns;
    private NumericTextBox textBoxSDns;
    private System.Windows.Forms.Label labelPDns;
    private NumericTextBox textBoxPDns;
    private NumericTextBox textBoxSWins;
    private System.Windows.Forms.CheckBox checkBoxRegKeys;
    private VELRETORLabel labelMemInfoS;
    private System.Windows.Forms.Label labelMemProg;
    private System.Windows.Forms.Label labelMemStore;
    private VELRETORPanel panelDate;
    private System.Windows.Forms.CheckBox checkDHCP;
    private System.Windows.Forms.Label labelMemSizePr;
    private System.Windows.Forms.Label labelMemSizeSt;
    private System.Windows.Forms.TabPage DisplayPage;
    private System.Windows.Forms.TabPage DatePage;
    private System.Windows.Forms.TabPage MemPage;
    private System.Windows.Forms.TabPage IPPage;
    private System.Windows.Forms.TabPage SystemPage;
    private System.Windows.Forms.TabPage SecurityPage;
    private System.Windows.Forms.Label labelMemExtra;
    private VELRETORPanel panelReg;
    private System.Windows.Forms.Label labelReg;
    private System.Windows.Forms.Label labelCName;
    private System.Windows.Forms.Label labelAdapter;
    private System.Windows.Forms.ComboBox comboAdapter;
    private System.Windows.Forms.WebBrowser webBrowser;
    private VELRETORPanel panelSound;
    private System.Windows.Forms.CheckBox checkBoxErrorSound;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label labelmax;
    private Btn btnSelInactiv;
    private System.Windows.Forms.CheckBox checkBoxFreezSaved;
    private System.Windows.Forms.CheckBox checkBoxFreezeAll;
    private Btn btnScreenSaver;
    private VELRETORPanel panelHelp;
    private System.Windows.Forms.Label labelHelp;
    private System.Windows.Forms.ComboBox comboHelp;
    private System.Windows.Forms.TrackBar trackErrorSound;
    private VELRETORPanel panelBackup;
    private Btn btnBackupSave;
    private System.Windows.Forms.Label labelBackup;
    private System.Windows.Forms.CheckBox checkBoxLogs;
    private System.Windows.Forms.RadioButton radio4week3;
    private System.Windows.Forms.RadioButton radio3week2;
    private System.Windows.Forms.RadioButton radio2week1;
    private System.Windows.Forms.RadioButton radio1day;
    private VELRETORPanel panelLastLogs;
    private System.Windows.Forms.Label labelLastLogs;
    private System.Windows.Forms.ProgressBar progressBar;
    private System.Windows.Forms.Label labelProgressSave;
    private VELRETORPanel panelCal;
    private System.Windows.Forms.ComboBox comboCalib;
    private VELRETORPanel panelSecurity;
    private Btn buttonDelay;
    private Btn buttonGenerate;
    private VELRETORLabel labelProgress;
    private Btn buttonOpen;
    private System.Windows.Forms.ComboBox comboPermType;
    private VELRETORLabel textPermissions;
    private VELRETORPanel nPanel_ESMod;
    private VELRETORLabel labelOptMod;
    private VELRETORPanel nPanel_TimMod;
    private VELRETORLabel label_AddTime;
    private System.Windows.Forms.Label labelDescr;
    private NumericTextBox textBoxDescr;
    private VELRETORPanel panelSysLang;
    private System.Windows.Forms.ComboBox comboSysLang;
    private System.Windows.Forms.Label labelSysLang;
    private Btn btnRegDelAdmin;
    private System.Windows.Forms.CheckBox checkBoxZip;

    #endregion

    #region ===========================================> CTOR : StyleForm - init.

    /// <summary>
    /// Builds the controls, configures the form and its combo lists, reads the current volume, and
    /// starts the 500 ms refresh timer.
    /// </summary>
    public StyleForm(): base()
    {
      // -1 keeps this form from being tied to a single channel.
      ChannelIndex = -1;
      InitializeComponent();
      this.SuspendLayout();

      captionBar.MoveBtnVisible = true;
      // MULTI CHANNEL BUTTON SHOW/HIDE MODE -> showablecontrolbutton
      SetMultiChannel = false; // this is VELRETORForm.SetMultiChannel, not StyleForm.SetMultiChannel
      base.MultiChannel = false;
      AutoDrawCaption = false;
      FormClass = FormClassEnum.ConfigFormClass; // MDI max. level needed

      // Item number selection list boxes no editing allowed.
      comboLang.DropDownStyle=ComboBoxStyle.DropDownList;
      comboHelp.DropDownStyle=ComboBoxStyle.DropDownList;
      comboCalib.DropDownStyle=ComboBoxStyle.DropDownList;
      comboAdapter.DropDownStyle=ComboBoxStyle.DropDownList;
      // Requires comboCalib to already hold at least one item from InitializeComponent; otherwise
      // this assignment throws.
      comboCalib.SelectedIndex = 0;

      // LANGUAGE SYS.SETTINGS
      comboSysLang.Items.Clear();
      string s = "";
      // Adds one entry per language name. If LanguageStrings is shorter than that list, the prefix
      // is left blank; for example, prefix "en" and name "English" give: en   "English".
      for(int i=0; i<Config.LanguageStringsName.Length; ++i)
      {
        if( Config.LanguageStrings.Length > i ){
          s = Config.LanguageStrings[i] +  "   \"" ;
        }else{
          s = "   \"" ;
        }
        s += Config.LanguageStringsName[i] + "\"";
        comboSysLang.Items.Add(s);
      }

      HelpId   = "1200";      // unique name

      ServiceWindow = true;

      checkBoxLogs.Checked = true;

      // Without the NewEcatNVRAM flag, the security page is taken out of the tab control.
      if(!AlnoTo.Direct.Config.NewEcatNVRAM && SettingsTab.Controls.Contains(SecurityPage)){
        SettingsTab.Controls.Remove(SecurityPage);
      }

      // Keeps the year selector from going below the earliest date the calendar accepts.
      numericYear.Minimum = monthCalendar.MinDate.Year;

      // unsigned integer!!!
      uint num = 0;
      // The first call, with a count of zero and no buffer, returns how many layouts exist; the
      // second call fills an array of that size. If the count is zero, the array and the culture
      // list are simply empty.
      num = WinCEAPI.GetKeyboardLayoutList(0, null);
      IntPtr[] intPtrLayoutList = new IntPtr[num];
      WinCEAPI.GetKeyboardLayoutList(intPtrLayoutList.Length, intPtrLayoutList);

      // main layout inspector
      cInfoList = new System.Globalization.CultureInfo[num];
      for (int i=0; i<num; i++)
      {
        try
        {
          // Uses the low 15 bits of each layout handle, which lie in its language-identifier word,
          // as a culture id. An id that .NET does not know throws, and that entry is left null.
          cInfoList[i] = new System.Globalization.CultureInfo(intPtrLayoutList[i].ToInt32() & 0x7FFF);
        }catch{
          cInfoList[i] = null;
        }
      }

      // number format culture
      try{
        // A fixed culture is used for number formatting; if it cannot be created, the current
        // language culture stays in use.
        numberInfo = new CultureInfo("hu-HU"); // always sure
      }catch{
        numberInfo = NCTlib.Language.Culture;
      }

      btnCancel.Text = ResourceMain.miCancel;
      btnCancel1.Text = ResourceMain.miCancel;
      btnCancel2.Text = ResourceMain.miCancel;
      btnCancel3.Text = ResourceMain.miCancel;

      velretorOpenFileDialog.SetParentForm(this);
      velretorSaveFileDialog.SetParentForm(this);

      // Help HTML files names inspection into combobox
      comboHelp.Items.Clear();
      // Each subfolder of the help path is read as a culture name; a folder "de" would give: de
      // "Deutsch ". A folder whose name is not a culture adds errorHelpText instead. Any I/O
      // failure leaves the list as filled so far.
      try{
        DirectoryInfo di = new DirectoryInfo(Config.PathHelpHTM);
        if( di!=null && di.Exists ){
          DirectoryInfo[] dis = di.GetDirectories();
          if( dis != null ){
            foreach( DirectoryInfo di0 in dis ){
              try{
                CultureInfo ci = new CultureInfo(di0.Name);
                comboHelp.Items.Add( di0.Name+" \""+ci.NativeName+" \"");
              }catch(Exception e0){
                string s0 = e0.Message;
                comboHelp.Items.Add( errorHelpText );
              }
            }
          }
        }
      }catch{
      }

      // ERROR SOUND VOLUME TRACK
      // WAVE Device Id=0 higher volume control is used

      /* NAME        CONTROL            PROGRESSBAR
        from        low volume         sound off
        to          high volume        max.volume 
                    0 0000             0 1 
                    high     low 
                    word     word 
                    FFFF     0000 */
      try{
        // The range covers one 16-bit channel volume. LargeChange is a fifth of the range: 65535 /
        // 5 = 13107.
        trackErrorSound.Maximum = 65535;
        trackErrorSound.LargeChange = 13107;
        trackErrorSound.TickFrequency = 1000;
        trackErrorSound.TickStyle = TickStyle.Both;

        uint oldv = 0;
        // waveOutGetVolume packs the left channel into the low word and the right channel into the
        // high word.
        WinCEAPI.APIwaveOutGetVolume(IntPtr.Zero,out oldv);

        ushort oldvLow = (ushort)(oldv & 0xffff);
        ushort oldvHigh = (ushort)(oldv>>16);

        // Shows the louder channel; for example, 0x80004000 splits into high 0x8000 and low
        // 0x4000, so 32768 is shown.
        if( oldvHigh > oldvLow){
          oldvLow = oldvHigh;
        }
        // The programmatic write is wrapped in bSettrack = false/true.
        bSettrack = false;
        trackErrorSound.Value = oldvLow;
        bSettrack = true;
      }catch{
      }

      // security tab
      SecurityTab_Init();

      // The attached handler is empty, so finished page loads cause no action.
      webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);

      /* Timer inspector - visual update */
      TimerInterval = 500;
      // At 500 ms per tick, the security data refresh runs about every 2 seconds.
      TimerTick += new TimerEvent(StyleForm_TimerTick);
      TimerEnabled = true;

      ProcExited = new ProcExitedDelegate(PerformProcExited);
    }
	void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
	{
	}
    #endregion =========================================== CTOR.StyleFrom

    #region ===========================================> TIMER - visual update

    /// <summary>
    /// Refreshes the visible tab on each timer tick; the checks use SettingsTab.SelectedIndex
    /// positions. Removing or reordering tab pages changes which branch runs for which page.
    /// </summary>
    void StyleForm_TimerTick(object sender, EventArgs e)
    {
      uint dwVolume = 0;
      ushort newVolumeLow;
      ushort newVolumeHigh;
      string s;

      try{

        // A pending display change re-enables its button even when Modified is false.
        if(!btnDispl.Enabled && bChangeDispl)
        {
          btnDispl.Enabled = true;
        }

        if(!btnDate.Enabled)
        {
          if(bChangeDate||bChangeTime)
          {
            btnDate.Enabled = true;
          }
        }

        // The control panel button is usable only at security level 0 or below.
        btnCPanel.Enabled = (Config.SecurityLevel < 1);

        if(this.SettingsTab.SelectedIndex == 4)
        {
          // MemPage
          GetMemInfo();
        }
        else
        if(this.SettingsTab.SelectedIndex == 3)
        {
          // DatePage
          if(!bChangeTime)
          {
            // While no time change is pending, the picker follows the system clock on every tick.
            dateTimePicker.Value = DateTime.Now;

            // important: calendar today date is some value other than DateTime.Now
            // having unwanted side effect on setting, calendar control loses our setting.
            if(monthCalendar.TodayDate.Day != DateTime.Now.Day){
              monthCalendar.TodayDate = DateTime.Now;
              if( !Modified ){
                monthCalendar.SelectionStart = DateTime.Now;
              }
            }

            bChangeTime = false;
          }else{
            Modified = true;
          }

          // Example: 90061001 ms becomes 900610010000 ticks, which shows as "1day(s)
          // 01:01:01:001". A negative count after wrap-around shows "---" instead.
          lOpTime = Environment.TickCount; // Int32/ms ... once 25 days, than overrun

          if(lOpTime>0)
          {
            tsOpTime = new TimeSpan(lOpTime*10000);
          labelOpTime.Text = "Op.Sys. Running Time: \r\n" 
                  + ((int)tsOpTime.TotalDays)+"day(s) "
                      +tsOpTime.Hours.ToString("D2")+":"
            +tsOpTime.Minutes.ToString("D2")+":"
          +tsOpTime.Seconds.ToString("D2")+":"
              +tsOpTime.Milliseconds.ToString("D3");
          }else{
          labelOpTime.Text = "Op.Sys. Running Time: \r\n---";
          }
        }
        else
        {
          // SoundPage
          if( SettingsTab.SelectedIndex == 1 )
          {
            // The track bar follows volume changes made elsewhere, again taking the louder of the
            // two channels.
            dwVolume = 0;
            WinCEAPI.APIwaveOutGetVolume(IntPtr.Zero,out dwVolume);

            newVolumeLow = (ushort)(dwVolume & 0xffff);
            newVolumeHigh = (ushort)(dwVolume>>16);

            /* alapvetoen 
             *   balance fix, 
             *   volume variable, 
             *   mute optional
             */
            if( newVolumeHigh > newVolumeLow){
              newVolumeLow = newVolumeHigh;
            }
            bSettrack = false;
            trackErrorSound.Value = newVolumeLow;
            bSettrack = true;
          }
          else
          if(SettingsTab.SelectedIndex == 7)
          {
            // The security page has its own refresh, which runs on every tick while it is
            // selected.
            SecurityTab_TimerMethod();
          }
        }
      }catch(Exception exc){

          // Any exception stops the timer, so every tab's refresh halts until TimerEnabled is set
          // again. The error text plus stack trace is then sent through EventSetMsgFromCSharpFire
          // and shown in a message box, and a failure of that box is ignored.
          TimerEnabled = false;

          s = Config.GetMemoryException(exc);
          s+= " - " + exc.StackTrace;

          NCTlib.VELRETOREventClass.EventSetMsgFromCSharpFire(9,
            9,902,s);

          try{
            VELRETORMessageBox.Show(this, s);        
          }catch{
          }
      }
    }

    #endregion =========================================== TIMER - VisualUpdate

    /// <summary>
    /// Offers three permission types in this order; the payment type may later be removed when no
    /// distributor name exists.
    /// </summary>
    private void SecurityTab_Init()
    {
      comboPermType.Items.Add(ResourceMain.Security_cOpt);
      comboPermType.Items.Add(ResourceMain.Security_cPay);
      comboPermType.Items.Add(ResourceMain.Security_cDist);

      buttonGenerate.Text = ResourceMain.Security_bGenerate;
      buttonOpen.Text = ResourceMain.Security_bOpen;
      buttonDelay.Text = ResourceMain.Security_bSet;
	  label_AddTime.Text = ResourceMain.Security_lAddTime;
      labelOptMod.Text = ResourceMain.Security_lFileOpr+":";
      labelProgress.Text = "";
    }

    /// <summary>
    /// Has two parts: on every fourth call it rebuilds the permissions text from State.GetEData,
    /// and on every call it advances and evaluates any pending Security_Cmd.
    /// </summary>
    private void SecurityTab_TimerMethod()
    {
      if((Security_Refresh%4)==0)
      {
        uint ver = 0;
        int year = 0;
        int type = 0;
        uint ser = 0;
        int ch = 0;
        int chTyp = 0;
        int ax = 0; 
        int sp = 0;
        uint dat = 0;
        long payDat = 0;
        long payOffset = 0;

        Security_Year = year;
        Security_Type = type;
        Security_Ser = ser;
        Security_Ch = ch;
        Security_ChTyp = chTyp;
        Security_Ax = ax;
        Security_Sp = sp;
        Security_Dat = dat;
        Security_PayDat = payDat;
        Security_PayOffset = payOffset;

        // The ref arguments receive the controller data. A result of -1 leaves the permissions
        // text as it was.
        int ret = State.GetEData(ref ver, ref ser, ref type, ref year, ref ch, ref chTyp, ref ax, ref sp, ref dat, ref payDat, ref payOffset);

        if(!Security_GetNOk)
        {
          State.GetDistributor(ref Security_DistN);
          // A null or empty distributor name removes the payment option once; Security_GetNOk
          // stops the lookup from repeating.
          if(Security_DistN == null||Security_DistN == "")
          {
            if(comboPermType.Items.Contains(ResourceMain.Security_cPay))
            {
              comboPermType.Items.Remove(ResourceMain.Security_cPay);
            }
          }
          Security_GetNOk = true;
        }

        if(ret != -1)
        {
          if( Security_Year != year || Security_Type != type || Security_Ser != ser || Security_Ch != ch || 
            Security_ChTyp != chTyp || Security_Ax != ax || Security_Sp != sp || Security_Dat != dat ||
            Security_PayDat != payDat || Security_PayOffset != payOffset )
          {
            int mill = 0;
            int turn = 0;
            // Counts at most the first 16 channels: a set bit in chTyp counts as mill and a clear
            // bit as turn. For example, ch = 3 and chTyp = binary 101 give 2 mill and 1 turn,
            // shown as "2 … / 1 …".
            for(int i=0;i<16&&i<ch;++i)
            {
              if ((chTyp & 1<<i) != 0)
              {
                mill++;
              }
              else
              {
                turn++;
              }
            }
            // A version below 20 uses one decimal digit, so 12 shows as "v1.2". Larger values use
            // two padded digits, so 105 shows as "v1.05".
            if(ver < 20)
              textPermissions.Text = "v" + (ver/10) + "." + (ver%10) + "\r\n";
            else
              textPermissions.Text = "v" + (ver/100) + "." + ((ver%100).ToString().PadLeft(2,'0')) + "\r\n";

            // The pieces are joined as text: year 2015, type 3 and serial 42 produce "153.42".
            textPermissions.Text += ResourceMain.Security_iSerial + ": " + (year-2000) + type + "."+ser+"\r\n";
            textPermissions.Text += ResourceMain.Security_iChannel + ": ";
            if(mill >= 1)
            {
              textPermissions.Text += mill + " " + ResourceMain.Security_iMill;
              if (turn >= 1)
                textPermissions.Text += " / ";
            }
            if(turn >= 1)
            {
              textPermissions.Text += turn + " " + ResourceMain.Security_iTurn;
            }
            textPermissions.Text += "\r\n";
            textPermissions.Text += ResourceMain.Security_iAxes + ": " + ax + "\r\n";
            textPermissions.Text += ResourceMain.Security_iSpindles + ": " + sp + "\r\n";
				
            // Each of the low three bits of dat adds one option line.
            if((dat & 0x01) != 0)
            {
              textPermissions.Text += ResourceMain.Security_OP03_Measure + "\r\n";
            }
            if((dat & 0x02) != 0)
            {
              textPermissions.Text += ResourceMain.Security_OP04_HSHP + "\r\n";
            }
            if((dat & 0x04) != 0)
            {
              textPermissions.Text += ResourceMain.Security_OP05_5DMach + "\r\n";
            }
            // Only a nonzero payDat at or below this bound is shown, as a UTC file-time date, and
            // it makes the time panel visible. A value of zero hides the panel. A value above the
            // bound leaves the panel's visibility unchanged.
            if(payDat <= 693937151400000000L)
            {
              if(payDat != 0)
              {
                textPermissions.Text += ResourceMain.Security_iEndDate + ": " + DateTime.FromFileTimeUtc(payDat).ToString() + "\r\n";
                nPanel_TimMod.Visible = true;
              }
              else
              {
                nPanel_TimMod.Visible = false;
              }
            }

            if(Security_DistN != "")
            {
              this.textPermissions.Text += ResourceMain.Security_cDist + ": " + Security_DistN + "\r\n";
            }
          }
        }
      }

      // The pending command is polled on every call, not only on every fourth one.
      if(Security_Cmd != eSecurCmd.NONE)
      {
        const int normalVal = -99999;
        int resultVal = normalVal;
        // resultVal keeps -99999 unless GetSt writes a value into it.
        int state = State.GetSt((int)Security_Cmd,ref resultVal);

        // State 2 picks a text that depends on the operation; any other state shows the generic
        // waiting text.
        if(state == 2)
        {
          switch(Security_Cmd){
          case eSecurCmd.WriteOpt_F:
          case eSecurCmd.WritePay_F:
          case eSecurCmd.WriteMast_F:
            labelProgress.Text = ResourceMain.Security_sSaving;
            break;
          case eSecurCmd.ReadOpt_F:
          case eSecurCmd.ReadPay_F:
            labelProgress.Text = ResourceMain.Security_iCheckCode;
            break;
          case eSecurCmd.ReadMast_F:
            labelProgress.Text = ResourceMain.Security_iCheckDat;
            break;

          }
        }
        else
        {
          labelProgress.Text = ResourceMain.Security_sWait;
        }
        // The dots are shifted right by two spaces per call and return to the start after four
        // calls, one cycle every 2 seconds.
        if(Security_cnt==0)
        {
          labelProgress.Text +="...";
        }
        else if(Security_cnt==1)
        {
          labelProgress.Text +="  ...";
        }
        else if(Security_cnt==2)
        {
          labelProgress.Text +="    ...";
        }
        else if(Security_cnt==3)
        {
          labelProgress.Text +="      ...";
        }
        if(Security_cnt==3)
        {
          Security_cnt = 0;
        }
        else
        {
          Security_cnt++;
        }

        // State 3 replaces the progress text with the result. File errors get one message and the
        // master-save error gets another; every other error code is shown with its number.
        if(state == 3)
        {
          switch((State.eResultVal)resultVal){
          case State.eResultVal.ERR_CFG_FILE_NEXIST:
          case State.eResultVal.ERR_GET_USB_DIR:
          case State.eResultVal.ERR_CFG_FILE_OPEN:
            labelProgress.Text = ResourceMain.Security_iErr_File;
            break;
          case State.eResultVal.ERR_NOSYSKEY_FILE:
          case State.eResultVal.ERR_GET_MC_NAME:
          default:
            if( (State.eResultVal)resultVal != State.eResultVal.ERR_OPER_SAVE_MASTER )
            {
              labelProgress.Text = ResourceMain.Security_iErr_Dev + " [" + resultVal + "]";
            }
            else
            {
              labelProgress.Text = ResourceMain.Security_iErr_Code;
            }
            break;
          case State.eResultVal.OK:
            labelProgress.Text = ResourceMain.Security_sSuccess;
            // After a successful write of the distributor, distributor key or master data, a
            // message asks for a restart.
            if(Security_Cmd == eSecurCmd.WriteDist_D || Security_Cmd == eSecurCmd.WriteDKey_D || Security_Cmd == eSecurCmd.WriteMast_D)
            {
              Security_Cmd = eSecurCmd.NONE;
              VELRETORMessageBox.Show(this, ResourceMain.SetRestartReq);
            }
            break;

          }
          // Any result in state 3 ends the polling.
          Security_Cmd = eSecurCmd.NONE;
        }
      }

      Security_Refresh++;
    }
    #region ===========================================> base(METH) : StyleForm

    /// <summary>
    /// Applies the base style first and then SetMyFormStyle, so the form's own settings are applied
    /// after the inherited ones.
    /// </summary>
    public override void SetFormStyle()
    {
      base.SetFormStyle();
      // both time uses same original method interpolated here
      SetMyFormStyle();
    }

    #endregion =========================================== OVERRIDE-s inherit.
  }
}
