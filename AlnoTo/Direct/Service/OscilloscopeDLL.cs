/*
 * Declares managed entry points into native libraries for a sampled-signal capture: sampling rate,
 * seconds per division, trigger channel and level, start and stop, status flags, and per-channel
 * sample reads through GetData. The class holds no state of its own. Every member is a static
 * extern that goes straight to native code, so all capture settings and data live on the native
 * side. Results come back as return values or through out and ref Double parameters. Symbol
 * lookups by name or id return ids or raw pointers that callers must resolve further.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Service
{
    /// <summary>
    /// SetLastError = true on every import lets a caller read the native error code with
    /// Marshal.GetLastWin32Error right after a call.
    /// </summary>
    class OscilloscopeDLL
    {
        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern Int32 GetNumberOfData();

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern Int32 GetInitNumberOfData();

        /// <summary>
        /// The native bool is one byte, hence U1; without it the default marshalling would read a
        /// four-byte BOOL. ret is passed by reference, so its prior value also reaches the native
        /// side before being overwritten.
        /// </summary>
        [DllImport("NCTrtplc.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool GetData(Int32 ch, Int32 index, ref Double ret);

        /// <summary>
        /// With out, the caller's value is not sent; the native side only writes ret.
        /// </summary>
        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern void GetSamplingRate(out Double ret);

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool SetSamplingRate(Double value);

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern void GetBaseSamplingRate(out Double ret);

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern void GetSecPerDivX(out Double ret);

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern void SetSecPerDivX(Double value);

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern Int32 GetCounter();

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern Int32 GetCountCikl();

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern void GetPixelPerDiv(out Double ret);

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern void SetSource(Int32 ch, Int32 reg, UInt32 param1, UInt32 param2);

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern void Start();

        [DllImport("NCTrtplc.dll", SetLastError = true)]        
        public static extern void Stop();
        
        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern void SetTrig(Int32 ch);

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern Int32 GetTrig();

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern void SetTriggerLevel(Double level);

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern Int32 GetNumberOfChannels();

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern void Init();

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern void ResetParameters();

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern void SetCtrlWidth(Int32 value);

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern void SetTriggerValueUp(bool value);

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool GetTriggerManual();

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern void SetTriggerManual(bool value);

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern Int32 GetTrigPosition();

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool GetReady();

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool GetTrigged();

        /// <summary>
        /// EntryPoint maps this managed name to a differently named exported symbol. The name is
        /// passed as a null-terminated UTF-16 pointer.
        /// </summary>
        [DllImport("NCTrtplc.dll", EntryPoint = "GetScopeIdRtPlc", SetLastError = true)]
        public static extern Int32 GetScopeId([MarshalAs(UnmanagedType.LPWStr)] string symbName);

        [DllImport("NCTrtplc.dll", EntryPoint = "GetNumberOfScopeSymbRtPlc", SetLastError = true)]
        public static extern Int32 GetNumberOfScopeSymb();

        /// <summary>
        /// pSymb receives a native pointer, not a string; the caller has to convert it with one of
        /// the Marshal.PtrToString methods.
        /// </summary>
        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern void GetSymbNameRtScope(Int32 id, out IntPtr pSymb);

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern void GetScopeValRtPlc(UInt32 id, UInt32 param1, UInt32 param2, ref Double ret);

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool GetChUsed(Int32 ch);

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern void GetDAvg(Int32 ch, ref Double value);
        
        /// <summary>
        /// Unlike the other imports, this one binds to NCTrt.dll, so that library must also be
        /// loadable at call time. The four ref IntPtr arguments receive native string pointers that
        /// the caller has to convert.
        /// </summary>
        [DllImport("NCTrt.dll", SetLastError = true)]
        public static extern Byte GetScopeSymb(UInt32 id, ref IntPtr symbname, ref IntPtr param1name, ref IntPtr param2name, ref IntPtr comment);

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern Int32 GetEndPos();

    }
}
