/*
 * Program-wide notifications between windows and the host: a file or folder was written or
 * removed, a message for the message line, and a request to show or hide the on-screen text
 * box. Windows subscribe to the events; whoever changes something calls the matching *Fire.
 * Messages that nobody takes are written to the trace output, so they are not lost.
 */
using System;
using System.Diagnostics;

namespace NCTlib
{
  /// <summary>Message kinds passed as the first number of EventSetMsgFromCSharpFire.</summary>
  public static class VELRETOREventType
  {
    public const int ERROR = 0;
  }

  /// <summary>Message codes passed as the second number of EventSetMsgFromCSharpFire.</summary>
  public static class VELRETOREventCode
  {
    public const int SyntaxError = (int)TitleCommand.Error;
  }

  /// <summary>Title of a message in the message line.</summary>
  public enum TitleCommand
  {
    None = 0,
    Error = 9,
  }

  public static class VELRETOREventClass
  {
    public delegate void EventFileModifiedDelegate(string filename, bool existedFront);
    public delegate void EventFolderModifiedDelegate(string foldername, bool existedFront);
    public delegate void EventSetMsgFromCSharpDelegate(int channel, int command, int number, string text);
    public delegate void EventShowHideTextboxDelegate(object sender, bool show, bool numeric);

    /// <summary>A file was written, created or deleted; existedFront tells whether it existed before.</summary>
    public static event EventFileModifiedDelegate EventFileModified;
    /// <summary>A folder changed; null means "check the current folder still exists".</summary>
    public static event EventFolderModifiedDelegate EventFolderModified;
    /// <summary>A message for the host's message line and log.</summary>
    public static event EventSetMsgFromCSharpDelegate EventSetMsgFromCSharp;
    /// <summary>The on-screen text box (keyboard) should be shown or hidden.</summary>
    public static event EventShowHideTextboxDelegate EventShowHideTextbox;

    public static void EventFileModifiedFire(string filename, bool existedFront)
    {
      EventFileModifiedDelegate d = EventFileModified;
      if (d != null) d(filename, existedFront);
    }

    public static void EventFolderModifiedFire(string foldername, bool existedFront)
    {
      EventFolderModifiedDelegate d = EventFolderModified;
      if (d != null) d(foldername, existedFront);
    }

    public static void EventSetMsgFromCSharpFire(int channel, int command, int number, string text)
    {
      EventSetMsgFromCSharpDelegate d = EventSetMsgFromCSharp;
      if (d != null)
        d(channel, command, number, text);
      else
        Trace.WriteLine("[" + channel + "/" + command + "/" + number + "] " + text);
    }

    public static void EventShowHideTextboxFire(object sender, bool show, bool numeric)
    {
      EventShowHideTextboxDelegate d = EventShowHideTextbox;
      if (d != null) d(sender, show, numeric);
    }
  }
}
