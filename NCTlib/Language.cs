/*
 * The program's user-interface language. The culture is the "Language" value that the settings
 * screen writes under Config.RkeyMain\Config.RegistryPathName, or the system's culture when none
 * is stored. Date and number formats shown in the lists follow it.
 */
using System;
using System.Globalization;
using Microsoft.Win32;

namespace NCTlib
{
  public static class Language
  {
    private static CultureInfo fCulture;

    /// <summary>
    /// The culture of the texts; read once from the registry, and settable by the program.
    /// </summary>
    public static CultureInfo Culture
    {
      get
      {
        if (fCulture == null)
        {
          string name = null;
          try
          {
            using (RegistryKey k = Config.RkeyMain.OpenSubKey(Config.RegistryPathName))
            {
              if (k != null) name = k.GetValue("Language") as string;
            }
          }
          catch { }
          try
          {
            fCulture = string.IsNullOrEmpty(name) ? CultureInfo.CurrentCulture : new CultureInfo(name);
          }
          catch (ArgumentException)
          {
            fCulture = CultureInfo.CurrentCulture;
          }
        }
        return fCulture;
      }
      set { fCulture = value; }
    }

    /// <summary>Format string for file dates: the culture's short date and short time.</summary>
    public static string GetDateTimeFormat
    {
      get
      {
        DateTimeFormatInfo f = Culture.DateTimeFormat;
        return f.ShortDatePattern + " " + f.ShortTimePattern;
      }
    }

    /// <summary>The culture's decimal separator.</summary>
    public static string NumberDecimalSeparator
    {
      get { return Culture.NumberFormat.NumberDecimalSeparator; }
    }
  }
}
