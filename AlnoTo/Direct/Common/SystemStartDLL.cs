/*
 * Declares P/Invoke entry points into three native runtime libraries. They reset hardware, read
 * runtime configuration parameters, start and stop the runtime, load configuration, read and set
 * the server and client directories and the server-running flag, toggle ping-pong, and set channel
 * macro and default program paths.
 */
namespace AlnoTo.Direct.Common {
    using System.Runtime.InteropServices;

    internal class SystemStartDLL {
        /// <summary>
        /// SetLastError lets a caller read the native error code with Marshal.GetLastWin32Error
        /// straight after any of these calls.
        /// </summary>
        [DllImport("NCTrt.dll", SetLastError=true)]
        public static extern void HardwareReset();
        [DllImport("NCTrt.dll", SetLastError=true)]
        public static extern int GetConfigRtParam(int index);
        /// <summary>
        /// The native side writes both paths into the caller's StringBuilders as UTF-16 text, so
        /// each builder needs enough capacity before the call; the one-byte bool return is a
        /// separate result.
        /// </summary>
        [DllImport("NCTrtlib.dll", SetLastError=true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool GetDirName([MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder oServerPath, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder oClientPath);
        [DllImport("NCTrt.dll", SetLastError=true)]
        public static extern void PingPongOn();
        [DllImport("NCTrt.dll", SetLastError=true)]
        public static extern void PingPongOff();
        /// <summary>
        /// EntryPoint binds the managed names StartRt, StopRt and LoadConfig to exports with
        /// different names.
        /// </summary>
        [DllImport("NCTrt.dll", EntryPoint="StartRtAPI", SetLastError=true)]
        public static extern int StartRt();
        [DllImport("NCTrt.dll", EntryPoint="StopRtAPI", SetLastError=true)]
        public static extern int StopRt();
        [DllImport("NCTrt.dll", EntryPoint="LoadConfigAPI", SetLastError=true)]
        public static extern int LoadConfig();
        /// <summary>
        /// The running state comes back through oState as a one-byte bool, apart from the bool the
        /// function returns.
        /// </summary>
        [DllImport("NCTrtlib.dll", SetLastError=true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool GetServerIsRun([MarshalAs(UnmanagedType.U1)] ref bool oState);
        [DllImport("NCTrtlib.dll", SetLastError=true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool SetServerIsRun([MarshalAs(UnmanagedType.U1)] bool iNewVal);
        [DllImport("NCTrtlib.dll", SetLastError=true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool SetDirName([MarshalAs(UnmanagedType.LPWStr)] string iServerPath, [MarshalAs(UnmanagedType.LPWStr)] string iClientPath);
        [DllImport("NCTrtch.dll", SetLastError=true)]
        public static extern byte SetSystemMacros(int ch, [MarshalAs(UnmanagedType.LPWStr)] string path);
        [DllImport("NCTrtch.dll", SetLastError=true)]
        public static extern byte SetDefaultProgPath([MarshalAs(UnmanagedType.LPWStr)] string path);
    }
}
