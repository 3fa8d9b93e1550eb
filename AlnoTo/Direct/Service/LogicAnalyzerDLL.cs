/*
 * Declares P/Invoke entry points into NCTrtplc.dll for a logic analyzer: configuring sources and
 * timing, starting and stopping capture, and reading its trigger, ready and buffer state. Every
 * import sets SetLastError, so Marshal.GetLastWin32Error can be read right after a call.
 */
using System.Runtime.InteropServices;
using AlnoTo.Direct;


namespace AlnoTo.Direct.Service
{
    class LogicAnalyzerDLL
    {
        #region Logic Analyzer
        /// <summary>
        ///  import
        ///  index : 0,1,2,3
        ///  return  Puffer[index]
        /// </summary>
        [DllImport("NCTrtplc.dll", EntryPoint = "GetAnalData", SetLastError = true)]
        public static extern int GetAnalData(int index);

        /// <summary>
        ///  import
        ///  k,W1,W2,S,V  -bbbbb 
        /// </summary>
        [DllImport("NCTrtplc.dll", EntryPoint = "SetAnalSource", SetLastError = true)]
        public static extern void SetAnalSource(int index, int id, int p1, int p2, [MarshalAs(UnmanagedType.Bool)]bool trig, [MarshalAs(UnmanagedType.Bool)]bool isTrue);

        [DllImport("NCTrtplc.dll", EntryPoint = "ResetAnalParameters", SetLastError = true)]
        public static extern void ResetAnalParameters();


        /// <summary>
        /// StartAnal and StopAnal return void, giving the caller no result code.
        /// </summary>
        [DllImport("NCTrtplc.dll", EntryPoint = "StartAnal", SetLastError = true)]
        public static extern void StartAnal();

        [DllImport("NCTrtplc.dll", EntryPoint = "StopAnal", SetLastError = true)]
        public static extern void StopAnal();

        /// <summary>
        /// Boolean results are marshaled as one byte (U1) instead of the default four-byte Win32
        /// BOOL, so the native functions must return a one-byte bool.
        /// </summary>
        [DllImport("NCTrtplc.dll", EntryPoint = "GetAnalTrig", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool GetAnalTrig();

        [DllImport("NCTrtplc.dll", EntryPoint = "GetAnalReady", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool GetAnalReady();

        [DllImport("NCTrtplc.dll", EntryPoint = "GetAnalTrigTime", SetLastError = true)]
        public static extern int GetAnalTrigTime();

        [DllImport("NCTrtplc.dll", EntryPoint = "GetAnalStopTime", SetLastError = true)]
        public static extern int GetAnalStopTime();

        [DllImport("NCTrtplc.dll", EntryPoint = "GetSizeOfAnalPuff", SetLastError = true)]
        public static extern int GetSizeOfAnalPuff();

        [DllImport("NCTrtplc.dll", EntryPoint = "GetAnalStart", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool GetAnalStart();
       
        [DllImport("NCTrtplc.dll", EntryPoint = "GetAnalTime", SetLastError = true)]
        public static extern int GetAnalTime();

        [DllImport("NCTrtplc.dll", EntryPoint = "GetAnalCycle", SetLastError = true)]
        public static extern int GetAnalCycle();

        /// <summary>
        /// Takes an index like GetAnalData. The range 0 to 3 stated there is not checked on the
        /// managed side.
        /// </summary>
        [DllImport("NCTrtplc.dll", EntryPoint = "GetAnalUsed", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool GetAnalUsed(int index);

        /// <summary>
        /// Boolean parameters here, as in SetAnalSource, use UnmanagedType.Bool, the four-byte
        /// form, unlike the one-byte returns.
        /// </summary>
        [DllImport("NCTrtplc.dll", EntryPoint = "SetAnalTime", SetLastError = true)]
        public static extern void SetAnalTime([MarshalAs(UnmanagedType.Bool)]bool plc);
        #endregion
    }
}
