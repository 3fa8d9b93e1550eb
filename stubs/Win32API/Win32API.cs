// Stand-in for the operating system's kernel calls (kernel32 on Windows, coredll on CE, mpr for the
// drive mapping) that CommInterface and ConnStatus use. It is not the Windows API: named events,
// mutexes and file mappings are emulated inside this process with .NET primitives, so the client
// and the stand-in server (a thread of the same process) share them by name. Drive mapping maps a
// share name to a local folder (HMI_SHARE_ROOT, default <temp>/HmiShare/<share>).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace AlnoTo
{
    public static class Win32API
    {
        public enum FileMapProtection : uint
        {
            PageReadonly = 0x02,
            PageReadWrite = 0x04,
        }

        public enum FileMapAccess : uint
        {
            FileMapWrite = 0x0002,
            FileMapRead = 0x0004,
            FileMapAllAccess = 0x001f,
        }

        private const uint WaitObject0 = 0x00000000;
        private const uint WaitTimeout = 0x00000102;
        private const uint WaitFailed = 0xFFFFFFFF;
        private const uint Infinite = 0xFFFFFFFF;
        private const uint ErrorFileNotFound = 2;
        private const uint ErrorInvalidHandle = 6;
        private const uint ErrorAlreadyExists = 183;
        private const uint ErrorNotOwner = 288;
        private const uint ErrorAlreadyAssigned = 85;
        private const uint ErrorNotConnected = 2250;

        private class Mapping
        {
            public IntPtr Memory;
            public int Size;
        }

        private static readonly object sync = new object();
        private static readonly Dictionary<string, object> named = new Dictionary<string, object>();
        private static readonly Dictionary<long, object> handles = new Dictionary<long, object>();
        private static readonly Dictionary<string, string> drives = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private static long nextHandle = 0x100;

        [ThreadStatic]
        private static uint lastError;

        public static uint GetLastError()
        {
            return lastError;
        }

        private static IntPtr NewHandle(object o)
        {
            lock (sync)
            {
                nextHandle += 4;
                handles[nextHandle] = o;
                return new IntPtr(nextHandle);
            }
        }

        private static object FromHandle(IntPtr h)
        {
            lock (sync)
            {
                object o;
                if (handles.TryGetValue(h.ToInt64(), out o))
                    return o;
            }
            lastError = ErrorInvalidHandle;
            return null;
        }

        private static IntPtr CreateNamed(string name, Func<object> create)
        {
            object o;
            lock (sync)
            {
                if (name != null && named.TryGetValue(name, out o))
                    lastError = ErrorAlreadyExists;
                else
                {
                    o = create();
                    if (name != null)
                        named[name] = o;
                    lastError = 0;
                }
            }
            return NewHandle(o);
        }

        private static IntPtr OpenNamed<T>(string name) where T : class
        {
            object o;
            lock (sync)
            {
                if (name == null || !named.TryGetValue(name, out o) || !(o is T))
                {
                    lastError = ErrorFileNotFound;
                    return IntPtr.Zero;
                }
            }
            lastError = 0;
            return NewHandle(o);
        }

        public static IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, string lpName)
        {
            return CreateNamed(lpName, () => new EventWaitHandle(bInitialState, bManualReset ? EventResetMode.ManualReset : EventResetMode.AutoReset));
        }

        public static IntPtr OpenEvent(uint dwDesiredAccess, bool bInheritHandle, string lpName)
        {
            return OpenNamed<EventWaitHandle>(lpName);
        }

        public static IntPtr CreateMutex(IntPtr lpMutexAttributes, bool bInitialOwner, string lpName)
        {
            IntPtr h = CreateNamed(lpName, () => new Mutex(false));
            if (bInitialOwner)
                WaitForSingleObject(h, Infinite);
            return h;
        }

        public static IntPtr OpenMutex(uint dwDesiredAccess, bool bInheritHandle, string lpName)
        {
            return OpenNamed<Mutex>(lpName);
        }

        public static IntPtr CreateFileMapping(int hFile, IntPtr lpAttributes, FileMapProtection flProtect, uint dwMaximumSizeHigh, uint dwMaximumSizeLow, string lpName)
        {
            return CreateNamed(lpName, () =>
            {
                Mapping m = new Mapping();
                m.Size = (int)dwMaximumSizeLow;
                m.Memory = Marshal.AllocHGlobal(m.Size);
                byte[] zero = new byte[m.Size];
                Marshal.Copy(zero, 0, m.Memory, m.Size);
                return m;
            });
        }

        public static IntPtr OpenFileMapping(FileMapAccess dwDesiredAccess, bool bInheritHandle, string lpName)
        {
            return OpenNamed<Mapping>(lpName);
        }

        public static IntPtr MapViewOfFile(IntPtr hFileMappingObject, FileMapAccess dwDesiredAccess, uint dwFileOffsetHigh, uint dwFileOffsetLow, uint dwNumberOfBytesToMap)
        {
            Mapping m = FromHandle(hFileMappingObject) as Mapping;
            if (m == null || dwFileOffsetLow + dwNumberOfBytesToMap > m.Size)
                return IntPtr.Zero;
            return new IntPtr(m.Memory.ToInt64() + dwFileOffsetLow);
        }

        public static bool UnmapViewOfFile(IntPtr lpBaseAddress)
        {
            // the memory lives as long as its mapping's name
            return lpBaseAddress != IntPtr.Zero;
        }

        public static bool CloseHandle(IntPtr hObject)
        {
            lock (sync)
            {
                if (handles.Remove(hObject.ToInt64()))
                    return true;
            }
            lastError = ErrorInvalidHandle;
            return false;
        }

        public static uint WaitForSingleObject(IntPtr hHandle, uint dwMilliseconds)
        {
            WaitHandle w = FromHandle(hHandle) as WaitHandle;
            if (w == null)
                return WaitFailed;
            int timeout = dwMilliseconds == Infinite ? Timeout.Infinite : (int)Math.Min(dwMilliseconds, int.MaxValue);
            try
            {
                return w.WaitOne(timeout) ? WaitObject0 : WaitTimeout;
            }
            catch (AbandonedMutexException)
            {
                return 0x00000080;
            }
        }

        public static bool SetEvent(IntPtr hEvent)
        {
            EventWaitHandle e = FromHandle(hEvent) as EventWaitHandle;
            return e != null && e.Set();
        }

        public static bool ResetEvent(IntPtr hEvent)
        {
            EventWaitHandle e = FromHandle(hEvent) as EventWaitHandle;
            return e != null && e.Reset();
        }

        public static bool ReleaseMutex(IntPtr hMutex)
        {
            Mutex m = FromHandle(hMutex) as Mutex;
            if (m == null)
                return false;
            try
            {
                m.ReleaseMutex();
                return true;
            }
            catch (ApplicationException)
            {
                lastError = ErrorNotOwner;
                return false;
            }
        }

        public static unsafe void CopyMemory(IntPtr Destination, IntPtr Source, uint Length)
        {
            Buffer.MemoryCopy(Source.ToPointer(), Destination.ToPointer(), Length, Length);
        }

        public static bool QueryPerformanceCounter(out long lpPerformanceCount)
        {
            lpPerformanceCount = Stopwatch.GetTimestamp();
            return true;
        }

        public static bool QueryPerformanceFrequency(out long lpFrequency)
        {
            lpFrequency = Stopwatch.Frequency;
            return true;
        }

        /// <summary>
        /// Local folder that stands for the server's share
        /// </summary>
        public static string ShareFolder(string remoteName)
        {
            string root = Environment.GetEnvironmentVariable("HMI_SHARE_ROOT");
            if (string.IsNullOrEmpty(root))
                root = Path.Combine(Path.GetTempPath(), "HmiShare");
            string name = remoteName.Trim('\\', '/').Replace('\\', '_').Replace('/', '_');
            return Path.Combine(root, name);
        }

        public static uint MapRemoteDir(string remoteName, string localName, string user, string password)
        {
            lock (sync)
            {
                if (drives.ContainsKey(localName))
                    return ErrorAlreadyAssigned;
                Directory.CreateDirectory(ShareFolder(remoteName));
                drives[localName] = remoteName;
            }
            return 0;
        }

        public static uint GetRemoteDir(string localName, ref string remoteName)
        {
            lock (sync)
            {
                string r;
                if (!drives.TryGetValue(localName, out r))
                    return ErrorNotConnected;
                remoteName = r;
            }
            return 0;
        }

        public static uint UnmapRemoteDir(string localName)
        {
            lock (sync)
            {
                return drives.Remove(localName) ? 0 : ErrorNotConnected;
            }
        }
    }
}
