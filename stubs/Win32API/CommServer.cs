// Stand-in for the controller's communication server (VELRETORCommTray and the run time behind it), not the
// real one. A thread of this process creates the named objects that CommInterface opens (through the Win32API
// stand-in), waits for each request and answers it from the request's own layout: the ID header is echoed,
// d_in data is kept, d_out and d_ret data are zeroed. The internal requests answer as well: RegProc/UnregProc
// succeed, the path requests (IDs 5-7) give the local folder that stands for the server's share and its name.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace AlnoTo
{
    public static class CommServer
    {
        private const int QueryMapSize = InterfaceConfig.DEFAULT_BUFLEN + InterfaceConfig.DEFAULT_HEADSIZE;
        private const int CallbackMapSize = InterfaceConfig.CALLBACK_BUFLEN;
        private const uint WaitObject0 = 0x00000000;
        private const uint PollTime = 100;
        private const string ShareSuffix = "sc1";   // ConnStatus maps <server name> + "sc1"

        private static readonly object sync = new object();
        private static Thread hServerThread = null;
        private static volatile bool ServerLoopEn = false;

        private static IntPtr hQuerySendEvent = IntPtr.Zero;
        private static IntPtr hQueryReadyEvent = IntPtr.Zero;
        private static IntPtr hQueryMutex = IntPtr.Zero;
        private static IntPtr hQueryFileMap = IntPtr.Zero;
        private static IntPtr pQuerySharedMemory = IntPtr.Zero;
        private static IntPtr hCallbackFileMap = IntPtr.Zero;
        private static IntPtr pCallbackSharedMem = IntPtr.Zero;

        public static void Start()
        {
            lock (sync)
            {
                if (hServerThread != null) return;

                hQuerySendEvent = Win32API.CreateEvent(IntPtr.Zero, true, false, InterfaceConfig.QuerySEvName);
                hQueryReadyEvent = Win32API.CreateEvent(IntPtr.Zero, true, false, InterfaceConfig.QueryREvName);
                hQueryMutex = Win32API.CreateMutex(IntPtr.Zero, false, InterfaceConfig.QueryMutexName);
                hQueryFileMap = Win32API.CreateFileMapping(-1, IntPtr.Zero, Win32API.FileMapProtection.PageReadWrite, 0, QueryMapSize, InterfaceConfig.QueryMemName);
                pQuerySharedMemory = Win32API.MapViewOfFile(hQueryFileMap, Win32API.FileMapAccess.FileMapWrite, 0, 0, QueryMapSize);
                hCallbackFileMap = Win32API.CreateFileMapping(-1, IntPtr.Zero, Win32API.FileMapProtection.PageReadWrite, 0, CallbackMapSize, InterfaceConfig.CallbackMemName);
                pCallbackSharedMem = Win32API.MapViewOfFile(hCallbackFileMap, Win32API.FileMapAccess.FileMapWrite, 0, 0, CallbackMapSize);

                // The server is there: the clients see it in the head of the query memory
                InterfaceConfig.sInternalHead Header = new InterfaceConfig.sInternalHead();
                Header.Connected = 1;
                Marshal.StructureToPtr(Header, pQuerySharedMemory, false);

                ServerLoopEn = true;
                hServerThread = new Thread(ServerMainLoop);
                hServerThread.Name = "CommServer";
                hServerThread.IsBackground = true;
                hServerThread.Start();
            }
        }

        public static void Stop()
        {
            lock (sync)
            {
                if (hServerThread == null) return;
                ServerLoopEn = false;
                hServerThread.Join();
                hServerThread = null;

                Marshal.WriteInt32(pQuerySharedMemory, 0);     // not connected any more
                Win32API.UnmapViewOfFile(pQuerySharedMemory);
                Win32API.UnmapViewOfFile(pCallbackSharedMem);
                pQuerySharedMemory = pCallbackSharedMem = IntPtr.Zero;
                foreach (IntPtr h in new IntPtr[] { hQuerySendEvent, hQueryReadyEvent, hQueryMutex, hQueryFileMap, hCallbackFileMap })
                    Win32API.CloseHandle(h);
                hQuerySendEvent = hQueryReadyEvent = hQueryMutex = hQueryFileMap = hCallbackFileMap = IntPtr.Zero;
            }
        }

        private static void ServerMainLoop()
        {
            while (ServerLoopEn)
            {
                if (Win32API.WaitForSingleObject(hQuerySendEvent, PollTime) != WaitObject0) continue;
                Win32API.ResetEvent(hQuerySendEvent);
                AnswerRequest();
                Win32API.SetEvent(hQueryReadyEvent);
            }
        }

        private static void AnswerRequest()
        {
            int HeadSize = Marshal.SizeOf(typeof(InterfaceConfig.sInternalHead));
            InterfaceConfig.sInternalHead Header = (InterfaceConfig.sInternalHead)Marshal.PtrToStructure(pQuerySharedMemory, typeof(InterfaceConfig.sInternalHead));
            // A connected client puts the ID header before its data; the registration requests
            // (sent with a blank head) carry the data alone. The ID header is left as it came: echoed.
            int IDHeadSize = (Header.Connected != 0) ? Marshal.SizeOf(typeof(InterfaceConfig.sIDHead)) : 0;
            int DataLen = Header.DataLen - IDHeadSize;
            if ((DataLen >= Marshal.SizeOf(typeof(InterfaceConfig.sBuffData))) && (HeadSize + IDHeadSize + DataLen <= QueryMapSize))
                AnswerData(new IntPtr(pQuerySharedMemory.ToInt64() + HeadSize + IDHeadSize), DataLen);

            Header.Connected = 1;
            Header.ErrorCode = 0;
            Marshal.StructureToPtr(Header, pQuerySharedMemory, false);
        }

        private static void AnswerData(IntPtr pData, int DataLen)
        {
            InterfaceConfig.sBuffData BuffData = (InterfaceConfig.sBuffData)Marshal.PtrToStructure(pData, typeof(InterfaceConfig.sBuffData));
            switch (BuffData.MethodID)
            {
                case InterfaceConfig.M_GetPathRootOnCE:
                case InterfaceConfig.M_GetRemotePathCE:
                case InterfaceConfig.M_GetRemoteServerName:
                    if (DataLen != Marshal.SizeOf(typeof(InterfaceConfig.sLocalGetPath))) return;
                    InterfaceConfig.sLocalGetPath Path = (InterfaceConfig.sLocalGetPath)Marshal.PtrToStructure(pData, typeof(InterfaceConfig.sLocalGetPath));
                    string ServerName = "\\\\" + Environment.MachineName + "\\";
                    if (BuffData.MethodID == InterfaceConfig.M_GetRemoteServerName)
                        Path.oData = ServerName;
                    else
                        Path.oData = Win32API.ShareFolder(ServerName + ShareSuffix) + System.IO.Path.DirectorySeparatorChar;
                    Path.Return_Data = true;
                    Marshal.StructureToPtr(Path, pData, false);
                    return;
            }

            // The run time's calls: zero what it gives back; the interface's own requests succeed
            byte Result = 0;
            if ((BuffData.MethodID == (uint)InterfaceConfig.eInternalMethodId.RegProc) || (BuffData.MethodID == (uint)InterfaceConfig.eInternalMethodId.UnregProc))
                Result = 1;
            AnswerParams(pData, DataLen, BuffData.NumOfParams, Result);
        }

        /// <summary>
        /// Walks the parameters as the Serialize structs lay them out: each one an sParData head on a 4-byte
        /// boundary (8 after a padded struct), then its data (8-byte data on an 8-byte boundary, as the
        /// marshaller aligns it). d_out data is zeroed, d_ret data is set to iResult, the rest stays as it came.
        /// </summary>
        private static void AnswerParams(IntPtr pData, int DataLen, int NumOfParams, byte iResult)
        {
            int ParSize = Marshal.SizeOf(typeof(InterfaceConfig.sParData));
            int Offset = Marshal.SizeOf(typeof(InterfaceConfig.sBuffData));
            for (int i = 0; i < NumOfParams; i++)
            {
                int Length;
                InterfaceConfig.eDataDir Dir;
                Offset = HeadAfter(pData, Offset, DataLen);
                if ((Offset < 0) || !ReadHead(pData, Offset, DataLen, out Length, out Dir)) return;

                int Data = Offset + ParSize;
                int Aligned = (Data + 7) & ~7;
                if ((Aligned != Data) && (Length > 0) && ((Length % 8) == 0) && (Aligned + Length <= DataLen))
                {
                    // Data that may hold doubles or longs: its place is the one followed closest by the next head
                    // (the last one: a lone double or long is aligned)
                    if (i + 1 >= NumOfParams)
                    {
                        if (Length == 8) Data = Aligned;
                    }
                    else
                    {
                        int Next = HeadAfter(pData, Data + Length, DataLen);
                        int NextAligned = HeadAfter(pData, Aligned + Length, DataLen);
                        if ((NextAligned >= 0) && ((Next < 0) || (NextAligned - Aligned - Length < Next - Data - Length)
                                || ((NextAligned - Aligned - Length == Next - Data - Length) && (Length == 8))))
                            Data = Aligned;
                    }
                }

                if ((Dir == InterfaceConfig.eDataDir.d_out) || (Dir == InterfaceConfig.eDataDir.d_ret))
                {
                    byte[] Answer = new byte[Length];
                    if ((Dir == InterfaceConfig.eDataDir.d_ret) && (Length > 0))
                        Answer[0] = iResult;
                    Marshal.Copy(Answer, 0, new IntPtr(pData.ToInt64() + Data), Length);
                }
                Offset = Data + Length;
            }
        }

        private static int HeadAfter(IntPtr pData, int End, int DataLen)
        {
            int Length;
            InterfaceConfig.eDataDir Dir;
            if (ReadHead(pData, (End + 3) & ~3, DataLen, out Length, out Dir)) return (End + 3) & ~3;
            if (ReadHead(pData, (End + 7) & ~7, DataLen, out Length, out Dir)) return (End + 7) & ~7;
            return -1;
        }

        private static bool ReadHead(IntPtr pData, int Offset, int DataLen, out int Length, out InterfaceConfig.eDataDir Dir)
        {
            Length = 0;
            Dir = InterfaceConfig.eDataDir.d_void;
            int ParSize = Marshal.SizeOf(typeof(InterfaceConfig.sParData));
            if (Offset + ParSize > DataLen) return false;
            InterfaceConfig.sParData Head = (InterfaceConfig.sParData)Marshal.PtrToStructure(new IntPtr(pData.ToInt64() + Offset), typeof(InterfaceConfig.sParData));
            if ((Head.Length < 0) || (Head.Length > DataLen - Offset - ParSize) || (Head.Dir > InterfaceConfig.eDataDir.d_void)) return false;
            Length = Head.Length;
            Dir = Head.Dir;
            return true;
        }
    }
}
