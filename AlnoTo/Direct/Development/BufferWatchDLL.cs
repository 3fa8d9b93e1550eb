/*
 * Declares three native entry points in NCTrtch.dll, exposing PufferWatch as Watch. Because
 * SetLastError is set, callers can read the native error code with Marshal.GetLastWin32Error.
 */
namespace AlnoTo.Direct.Development
{
  using System;
  using System.Runtime.InteropServices;
  
  
  internal class  BufferWatchDLL
  {

      [DllImport ("NCTrtch.dll", EntryPoint = "PufferWatch", SetLastError = true)]
      public static extern void  Watch (
          ref int popIndex, 
          ref int pushIndex, 
          ref int ChannelNumb, 
          ref IntPtr Block);
      
     [DllImport ("NCTrtch.dll", EntryPoint = "PufferWatchOnTheFly", SetLastError = true)]
      public static extern byte WatchOnTheFly (byte iChecked, ref int ChannelNumb);
      
      [DllImport ("NCTrtch.dll", EntryPoint = "GetChannelFields", SetLastError = true)]
      public static extern byte GetChannelFields (int ch, IntPtr data,int iBuffLength);
  }
}
