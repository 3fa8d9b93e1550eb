/*
 * Declares P/Invoke entry points into NCTrtch.dll for loading a program or a single block into a
 * channel and for reading program names, macro levels and an alarm position. SetLastError = true
 * lets callers read the native error with Marshal.GetLastWin32Error after a call.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Channel
{
    class ProgramsDLL
    {
        [DllImport("NCTrtch.dll", SetLastError = true)]
        public static extern byte SetBlock(Int32 ch, [MarshalAs(UnmanagedType.LPWStr)] String block);

        [DllImport("NCTrtch.dll", SetLastError = true)]
        public static extern Int32 SetProgram(Int32 ch, Int32 aut, [MarshalAs(UnmanagedType.LPWStr)] string path, [MarshalAs(UnmanagedType.LPWStr)] string filename, [MarshalAs(UnmanagedType.LPWStr)] string ext);

        [DllImport("NCTrtch.dll", EntryPoint = "GetPrgAndLevel", SetLastError = true)]
        public static extern Int32 GetPrgAndLevel(Int32 ch, Int32 aut, ref Int32 level, ref IntPtr program, ref Int32 CharNumber, ref Int32 repeatNumber, ref bool listEn);

        [DllImport("NCTrtch.dll", SetLastError = true)]
        public static extern Int32 GetPrgName(Int32 ch, Int32 aut, Int32 level, ref IntPtr program, ref Int32 CharNumber, ref Int32 repeatNumber, ref bool listEn);

        [DllImport("NCTrtch.dll", SetLastError = true)]
        public static extern Int32 GetMacroLevelValue(Int32 ch, Int32 aut, ref Int32 number);

        /// <summary>
        /// The result is marshalled as a one-byte bool, whereas the ref bool listEn parameters
        /// above use the default four-byte form.
        /// </summary>
        [DllImport("NCTrtch.dll", SetLastError = true)]
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static extern bool GetAlarmValuePos(Int32 ch, ref Int32 level, ref Int32 pos);
    }
}
