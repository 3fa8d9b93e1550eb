/*
 * Declares two entry points in the native NCTrtlib.dll, called directly through P/Invoke with
 * Unicode strings.
 */
using System;
using System.Runtime.InteropServices;


namespace AlnoTo.Direct.Channel
{
    internal class TablesDLL
    {

        [DllImport("NCTrtlib.dll",
            EntryPoint = "Set_InitTable",
          CharSet = CharSet.Unicode)]
        static public extern UInt32 Set_InitTable(
              Int32 iOffsetType,
          [MarshalAs(UnmanagedType.LPWStr)]string iDataFileName);

        /// <summary>
        /// Both Stop and the result are marshaled as one-byte booleans, not the four-byte default.
        /// </summary>
        [DllImport("NCTrtlib.dll",
            EntryPoint = "Set_ImportStartStop",
          CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.U1)]
        static public extern Boolean Set_ImportStartStop(
              Int32 iOffsetType,
             [MarshalAs(UnmanagedType.U1)] Boolean Stop);

    }
}
