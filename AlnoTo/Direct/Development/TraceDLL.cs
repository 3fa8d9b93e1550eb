/*
 * Declares P/Invoke entry points for the native tracer in NCTrtlib.dll, plus CsharpTrace from
 * NCTrt.dll. SetLastError lets callers read the native error through Marshal.GetLastWin32Error
 * after each call.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Development
{
    internal class TraceDLL
    {
        [DllImport("NCTrtlib.dll",
            EntryPoint = "TracerStart",
            SetLastError = true)]        
        static public extern void Start();
        [DllImport("NCTrtlib.dll",
            EntryPoint = "TracerStop",
            SetLastError = true)]
        static public extern void Stop();
        [DllImport("NCTrtlib.dll",
            EntryPoint = "TracerIsRunning",
            SetLastError = true)]
        static public extern byte IsRunning();
        [DllImport("NCTrtlib.dll",
            EntryPoint = "TracerGetIndex",
            SetLastError = true)]
        static public extern Int32 GetIndex();

        [DllImport("NCTrtlib.dll",
            EntryPoint = "TracerGetBuffSize",
            SetLastError = true)]
        static public extern Int32 GetBuffSize();
        /// <summary>
        /// Record i comes back through the ref arguments; Name arrives as an IntPtr, so the caller
        /// has to marshal the string itself.
        /// </summary>
        [DllImport("NCTrtlib.dll",
            EntryPoint = "TracerGetRec",
            SetLastError = true)]
        static public extern byte GetRec(Int32 i, ref Int32 Time, 
         ref System.IntPtr Name , ref double P1, ref double P2);

        /// <summary>
        /// Unlike the others, this entry loads NCTrt.dll rather than NCTrtlib.dll.
        /// </summary>
        [DllImport("NCTrt.dll",
            EntryPoint = "CsharpTrace",
            SetLastError = true)]
        static public extern void CsharpTrace( Int32 param);

    }

}
