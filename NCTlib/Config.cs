/*
 * Application settings of the touch framework: folders, registry key, window docking and
 * freezing, security level, languages and the defaults that the touch file dialogs remember.
 * Values the controller configuration owns (AlnoTo.Direct.Config) are passed through, not kept
 * twice. Settings that the program changes are written to the registry under
 * RkeyMain\RegistryPathName (HKCU; Mono keeps it in a file), so they last to the next start.
 * Folders lie under the user's home folder (VELRETOR\...) and end with the system's separator, as
 * the callers add file names straight to them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace NCTlib
{
  public static class Config
  {
    static Config()
    {
      string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
      if (string.IsNullOrEmpty(home))
        home = Path.GetDirectoryName(Application.ExecutablePath);
      fPathBase = Path.Combine(home, "VELRETOR");
      fPathNameConfig = Folder("Config");
      fPathProgramPrimaryName = Folder("Programs");
      fPathHelpHTM = Folder("Help");
      fPathBackup = Folder("Backup");
      fPathLogs = Folder("Logs");

      fWinDockRect = Screen.PrimaryScreen.WorkingArea;

      fSecurityLevel = (byte)ReadInt("SecurityLevel", 3);
      fEnableButttonClick = (AudioByClick)ReadInt("ButtonClick", (int)AudioByClick.NONE);
      fEnabledFreezingAllWindows = ReadInt("FreezeAllWindows", 0) != 0;
      fEnabledFreezingSaveWindows = ReadInt("FreezeSavedWindows", 0) != 0;
      fEnabledWinDock = ReadInt("WinDock", 1) != 0;
      fEnabledMOPSendClick = ReadInt("MOPSendClick", 1) != 0;
      fEnableMOPlogs = ReadInt("MOPLogs", 0) != 0;
      fEnableDirIcons = ReadInt("DirIcons", 1) != 0;
      fEnableDirLargeIcons = ReadInt("DirLargeIcons", 0) != 0;
      fEditorFormClass = (FormClassEnum)ReadInt("EditorFormClass", (int)FormClassEnum.editor);
      fLanguageHelp = ReadString("LanguageHelp", "en-US");
      fDialogDefInitDirectory = ReadString("DialogDefInitDirectory", fPathProgramPrimaryName);
      fDialogDefParWidth = ReadInt("DialogDefParWidth", 0);
      fDialogDefSortby = (SortByClass.SortBy)ReadInt("DialogDefSortby", (int)SortByClass.SortBy.Name);
      fDialogDefInitSize = new Rectangle(ReadInt("DialogDefLeft", 0), ReadInt("DialogDefTop", 0),
        ReadInt("DialogDefWidth", 0), ReadInt("DialogDefHeight", 0));
    }

    #region folders

    private static string fPathBase;

    /// <summary>
    /// A folder under the program's base folder, created when missing, with a closing separator.
    /// </summary>
    private static string Folder(string name)
    {
      string p = Path.Combine(fPathBase, name);
      try { Directory.CreateDirectory(p); }
      catch { }
      return p + Path.DirectorySeparatorChar;
    }

    private static string fPathNameConfig;
    /// <summary>Configuration folder (PLC files, settings).</summary>
    public static string PathNameConfig { get { return fPathNameConfig; } }

    private static string fPathProgramPrimaryName;
    /// <summary>The folder where part programs may be written at every security level.</summary>
    public static string PathProgramPrimaryName { get { return fPathProgramPrimaryName; } }

    private static string fPathHelpHTM;
    /// <summary>Help pages, one subfolder per culture.</summary>
    public static string PathHelpHTM { get { return fPathHelpHTM; } }

    private static string fPathBackup;
    /// <summary>Folder that BackupSave writes to.</summary>
    public static string PathBackup { get { return fPathBackup; } }

    private static string fPathLogs;
    /// <summary>Folder of the log files that a backup may take along.</summary>
    public static string PathLogs { get { return fPathLogs; } }

    private static bool fPlcFullPathName = true;
    /// <summary>
    /// True when PLC file names are kept with their full path (PC editor), false on the control,
    /// where they are kept relative to the configuration folder.
    /// </summary>
    public static bool PlcFullPathName { get { return fPlcFullPathName; } }
    public static void SetFullPathName(bool full)
    {
      fPlcFullPathName = full;
    }

    #endregion

    #region registry

    /// <summary>Root key of the program's settings.</summary>
    public static RegistryKey RkeyMain { get { return Registry.CurrentUser; } }

    /// <summary>Path of the program's settings under RkeyMain.</summary>
    public static string RegistryPathName { get { return "Software\\VELRETOR"; } }

    /// <summary>Closes a registry key that may be null.</summary>
    public static void CloseKey(RegistryKey key)
    {
      if (key != null)
        key.Close();
    }

    /// <summary>Closes oldKey and returns newKey, for walking down a key path.</summary>
    public static RegistryKey ReplaceKey(RegistryKey oldKey, RegistryKey newKey)
    {
      CloseKey(oldKey);
      return newKey;
    }

    private static int ReadInt(string name, int def)
    {
      try
      {
        using (RegistryKey k = RkeyMain.OpenSubKey(RegistryPathName))
        {
          if (k != null)
          {
            object o = k.GetValue(name);
            if (o is int) return (int)o;
            if (o != null) return Convert.ToInt32(o, CultureInfo.InvariantCulture);
          }
        }
      }
      catch { }
      return def;
    }

    private static string ReadString(string name, string def)
    {
      try
      {
        using (RegistryKey k = RkeyMain.OpenSubKey(RegistryPathName))
        {
          if (k != null)
          {
            object o = k.GetValue(name);
            if (o != null) return o.ToString();
          }
        }
      }
      catch { }
      return def;
    }

    private static void Write(string name, object value)
    {
      try
      {
        using (RegistryKey k = RkeyMain.CreateSubKey(RegistryPathName))
        {
          k.SetValue(name, value);
        }
      }
      catch { }
    }

    #endregion

    #region platform

    /// <summary>True only on Windows CE.</summary>
    public static bool GetPlatformCE
    {
      get { return Environment.OSVersion.Platform == PlatformID.WinCE; }
    }

    /// <summary>
    /// Factor from screen pixels back to the 96-dpi design size: 1 at 96 dpi, 0.5 at 192 dpi.
    /// </summary>
    public static float ScaleDPI
    {
      get
      {
        if (fScaleDPI <= 0)
        {
          try
          {
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
              fScaleDPI = 96f / g.DpiX;
          }
          catch
          {
            fScaleDPI = 1f;
          }
        }
        return fScaleDPI;
      }
    }
    private static float fScaleDPI;

    /// <summary>
    /// The text of an exception for the message line; out of memory also tells how much managed
    /// memory is in use.
    /// </summary>
    public static string GetMemoryException(Exception ex)
    {
      if (ex == null) return "";
      string s = ex.GetType().Name + ": " + ex.Message;
      if (ex is OutOfMemoryException)
        s += " (" + (GC.GetTotalMemory(false) / 1024).ToString("N0") + " kB in use)";
      return s;
    }

    #endregion

    #region controller configuration (kept by AlnoTo.Direct.Config)

    public static int NumberOfChannels { get { return AlnoTo.Direct.Config.NumberOfChannels; } }
    /// <summary>Channels that the controller really runs (its licensed limit).</summary>
    public static int NumberOfRealChannels { get { return AlnoTo.Direct.Config.LimitOfChannels; } }
    public static int NumberPlcMemSize { get { return AlnoTo.Direct.Config.NumberPlcMemSize; } }
    public static int RT_TimeSlice { get { return AlnoTo.Direct.Config.RT_TimeSlice; } }
    public static int RT_PlcPeriod { get { return AlnoTo.Direct.Config.RT_PlcPeriod; } }

    /// <summary>
    /// The controller's serial number as three numbers separated by blanks (year, type,
    /// number), read from the controller; "0 0 0" while it gives none.
    /// </summary>
    public static string TextSerial
    {
      get
      {
        uint ver = 0, ser = 0, dat = 0;
        int type = 0, year = 0, ch = 0, chTyp = 0, ax = 0, sp = 0;
        long payDat = 0, payOffs = 0;
        try
        {
          if (AlnoTo.Direct.Common.State.GetEData(ref ver, ref ser, ref type, ref year, ref ch, ref chTyp, ref ax, ref sp, ref dat, ref payDat, ref payOffs) != -1)
            return year + " " + type + " " + ser;
        }
        catch { }
        return "0 0 0";
      }
    }

    /// <summary>Names of the PLC scope symbols, filled from the controller.</summary>
    public static List<string> ListPlcScopeSymb = new List<string>();

    #endregion

    #region user settings

    private static byte fSecurityLevel;
    /// <summary>
    /// The logged-in security level: 0 is the highest right, larger numbers have fewer rights.
    /// </summary>
    public static byte SecurityLevel
    {
      get { return fSecurityLevel; }
      set { fSecurityLevel = value; Write("SecurityLevel", (int)value); }
    }

    private static AudioByClick fEnableButttonClick;
    /// <summary>When touch buttons play the click sound.</summary>
    public static AudioByClick EnableButttonClick
    {
      get { return fEnableButttonClick; }
      set { fEnableButttonClick = value; Write("ButtonClick", (int)value); }
    }

    private static bool fEnabledFreezingAllWindows;
    /// <summary>No window may be moved or resized.</summary>
    public static bool EnabledFreezingAllWindows
    {
      get { return fEnabledFreezingAllWindows; }
      set { fEnabledFreezingAllWindows = value; Write("FreezeAllWindows", value ? 1 : 0); }
    }

    private static bool fEnabledFreezingSaveWindows;
    /// <summary>Windows whose layout is saved (SavedWindows) may not be moved or resized.</summary>
    public static bool EnabledFreezingSaveWindows
    {
      get { return fEnabledFreezingSaveWindows; }
      set { fEnabledFreezingSaveWindows = value; Write("FreezeSavedWindows", value ? 1 : 0); }
    }

    private static bool fEnabledWinDock;
    /// <summary>Window edges snap to WinDockRect while moved or resized.</summary>
    public static bool EnabledWinDock
    {
      get { return fEnabledWinDock; }
      set { fEnabledWinDock = value; Write("WinDock", value ? 1 : 0); }
    }

    private static Rectangle fWinDockRect;
    /// <summary>The rectangle whose edges windows snap to; the working area of the screen.</summary>
    public static Rectangle WinDockRect
    {
      get { return fWinDockRect; }
      set { fWinDockRect = value; }
    }

    private static bool fEnabledMOPSendClick;
    /// <summary>The machine operator panel's key clicks are sent on.</summary>
    public static bool EnabledMOPSendClick
    {
      get { return fEnabledMOPSendClick; }
      set { fEnabledMOPSendClick = value; Write("MOPSendClick", value ? 1 : 0); }
    }

    private static bool fEnableMOPlogs;
    /// <summary>Key presses of the machine operator panel are logged.</summary>
    public static bool EnableMOPlogs
    {
      get { return fEnableMOPlogs; }
      set { fEnableMOPlogs = value; Write("MOPLogs", value ? 1 : 0); }
    }

    private static bool fEnableDirIcons;
    public static bool EnableDirIcons
    {
      get { return fEnableDirIcons; }
      set { fEnableDirIcons = value; Write("DirIcons", value ? 1 : 0); }
    }

    private static bool fEnableDirLargeIcons;
    public static bool EnableDirLargeIcons
    {
      get { return fEnableDirLargeIcons; }
      set { fEnableDirLargeIcons = value; Write("DirLargeIcons", value ? 1 : 0); }
    }

    private static FormClassEnum fEditorFormClass;
    /// <summary>Which editor opens programs: FormClassEnum.editor or FormClassEnum.program.</summary>
    public static FormClassEnum EditorFormClass
    {
      get { return fEditorFormClass; }
      set { fEditorFormClass = value; Write("EditorFormClass", (int)value); }
    }

    /// <summary>Number format of file sizes in the file lists.</summary>
    public static NumberFormatInfo DirNumberFormat
    {
      get { return Language.Culture.NumberFormat; }
    }

    #endregion

    #region languages

    private static readonly string[] fLanguageStrings = new string[]
      { "en-US", "de-DE", "it-IT", "pl-PL", "hu-HU", "cs-CZ", "ru-RU", "ja-JP", "zh-TW" };
    private static readonly string[] fLanguageStringsName = new string[]
      { "English", "Deutsch", "Italiano", "Polski", "Magyar", "Čeština", "Русский", "日本語", "中文(台灣)" };

    /// <summary>Culture names of the languages the program offers.</summary>
    public static string[] LanguageStrings { get { return fLanguageStrings; } }
    /// <summary>Native names of LanguageStrings, in the same order.</summary>
    public static string[] LanguageStringsName { get { return fLanguageStringsName; } }

    private static string fLanguageHelp;
    /// <summary>Culture name of the help pages.</summary>
    public static string LanguageHelp
    {
      get { return fLanguageHelp; }
      set { fLanguageHelp = value; Write("LanguageHelp", value); }
    }

    #endregion

    #region file dialog defaults

    private static string fDialogDefInitDirectory;
    /// <summary>Folder a file dialog starts in when its caller gives none.</summary>
    public static string DialogDefInitDirectory
    {
      get { return fDialogDefInitDirectory; }
      set { fDialogDefInitDirectory = value; Write("DialogDefInitDirectory", value ?? ""); }
    }

    private static int fDialogDefParWidth;
    /// <summary>Width of the size column of the file dialog, at 96 dpi; 0 for the default.</summary>
    public static int DialogDefParWidth
    {
      get { return fDialogDefParWidth; }
      set { fDialogDefParWidth = value; Write("DialogDefParWidth", value); }
    }

    private static SortByClass.SortBy fDialogDefSortby;
    public static SortByClass.SortBy DialogDefSortby
    {
      get { return fDialogDefSortby; }
      set { fDialogDefSortby = value; Write("DialogDefSortby", (int)value); }
    }

    private static Rectangle fDialogDefInitSize;
    /// <summary>Bounds of the last file dialog; empty until one has been closed.</summary>
    public static Rectangle DialogDefInitSize
    {
      get { return fDialogDefInitSize; }
      set
      {
        fDialogDefInitSize = value;
        Write("DialogDefLeft", value.Left);
        Write("DialogDefTop", value.Top);
        Write("DialogDefWidth", value.Width);
        Write("DialogDefHeight", value.Height);
      }
    }

    #endregion
  }
}
