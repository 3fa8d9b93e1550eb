/*
 * Declares P/Invoke entry points for runtime messages, split across two native libraries,
 * NCTrtlib.dll and NCTrt.dll, so a caller uses the variant from the library it targets.
 * SetLastError lets callers read the native error with Marshal.GetLastWin32Error after a call.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Common
{
    class MessagesDLL
    {

        /// <summary>
        /// Every part of a message comes back through a ref argument: the timestamp fields, the
        /// numeric parameters and the text pointer in Ps.
        /// </summary>
        [DllImport("NCTrtlib.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int GetRtMsg(ref AlnoTo.Direct.Common.Messages.tMsgT T, ref int Ch, ref int Gr, ref int Nr, ref int Ind, ref int Year, ref int Month, ref int Day, ref int Hour, ref int Min, ref int Sec, ref int Ms, ref int P, ref Double Pd, ref System.IntPtr Ps);

        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern int SetActMsg(int Ch, int Gr, int Nr, int Ind, byte Cancel);

        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern int GetNumberOfRtMsg();

        [DllImport("NCTrt.dll", SetLastError = true)]
        public static extern int GetMsgToScreen(int iIndex, ref AlnoTo.Direct.Common.Messages.tMessage oMessage);

        [DllImport("NCTrt.dll", SetLastError = true)]
        public static extern int SetMsgFromCSharp(ref AlnoTo.Direct.Common.Messages.tMessage iMessage);

        [DllImport("NCTrt.dll", SetLastError = true)]
        public static extern int SetActMessage(int iIndex, int Ch, int Gr, int Nr, int Ind, byte Cancel);

        /// <summary>
        /// The managed name drops the API suffix of the exported entry point.
        /// </summary>
        [DllImport("NCTrt.dll", EntryPoint = "GetCurrentLogFileAPI", SetLastError = true)]
        public static extern int GetCurrentLogFile(ref IntPtr oName);
    }
}
