/*
 * Connects this process to a server through named Win32 shared memory, events and a mutex. Init
 * opens the query objects, or creates them on Windows CE. It also sets up the per-process callback
 * objects, starts a listener thread and, off CE, sends a registration query carrying the process
 * ID. A query takes the named mutex, writes a header and payload into the query view, sets the
 * send event, waits for the ready event and reads the reply from the same view. The listener
 * thread waits on its callback event and dispatches the method ID found in the callback view to
 * delegates in a lock-guarded table; Close unregisters and releases everything.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace AlnoTo
{
    internal class CommInterface : IDisposable
    {
        #region Varibles
        /// <summary>
        /// Capacity of CallbackList; RegisterCallback refuses new entries once NumOfCallbacks
        /// reaches this count.
        /// </summary>
        private const int MaxCallbacks = 128;
        /// <summary>
        /// Milliseconds given to each wait on the query mutex and on the query ready event.
        /// </summary>
        private const uint DefaultTimeout = 10000;

        /// <summary>
        /// Byte size of the query mapping; Init maps a view of this size minus QueryHeadSize.
        /// </summary>
        private const int QueryMapSize = 65515;
        /// <summary>
        /// Offset at which the non-generic TransferData copies its payload, just past the internal
        /// header.
        /// </summary>
        private const int QueryHeadSize = 8;
        /// <summary>
        /// Size used both to create the callback mapping on CE and to map its view.
        /// </summary>
        private const int CallbackMapSize = 1500;

        /// <summary>
        /// Objects are found only by name, so these strings must match the server's names exactly;
        /// the Local prefix keeps them in the session namespace.
        /// </summary>
        private const string QuerySendEventName = "Local\\VELRETOR_Qurey_SEvent";
        private const string QueryReadyEventName = "Local\\VELRETOR_Query_REvent";
        private const string QueryMutexName = "Local\\VELRETOR_Query_Mutex";
        private const string QueryMemMapName = "Local\\VELRETOR_Query_Mem";
        /// <summary>
        /// Prefixes only: Init appends this process's ID, so each client gets its own pair of
        /// callback events, while the callback mapping name is shared.
        /// </summary>
        private const string CallbackSEventName = "Local\\VELRETOR_CallbackS_";
        private const string CallbackREventName = "Local\\VELRETOR_CallbackR_";
        private const string CallbackMemMapName = "Local\\VELRETOR_Callback_Mem";

        /// <summary>
        /// Rights requested by OpenEvent and OpenMutex on the non-CE path.
        /// </summary>
        private const uint EventAccessRights = 0x00100002;   // SYNCHRONIZE | EVENT_MODIFY_STATE
        private const uint MutexAccessRights = 0x00100000;   // SYNCHRONIZE

        /// <summary>
        /// Return codes of WaitForSingleObject; Infinite is the timeout value used by the callback
        /// thread's wait.
        /// </summary>
        private const uint WaitObject0 = 0x00000000;
        private const uint WaitAbandoned = 0x00000080;
        private const uint WaitFailed = 0xFFFFFFFF;
        private const uint Infinite = 0xFFFFFFFF;

        // Shared varible with query
        private ushort RequestID = 0;

        /// <summary>
        /// Also reset in Init, so each Init restores the 10 s wait.
        /// </summary>
        private uint MsgTimeout = DefaultTimeout;   //.. default = 10 sec should never timeout

        //.. query sharemem
        private IntPtr hQueryFileMap = IntPtr.Zero;
        /// <summary>
        /// Every handle and view stays IntPtr.Zero until opened and is set back to zero by Close,
        /// so zero means "not open" throughout the class.
        /// </summary>
        private IntPtr hQuerySendEvent = IntPtr.Zero;
        private IntPtr hQueryReadyEvent = IntPtr.Zero;
        private IntPtr hQueryMutex = IntPtr.Zero;
        /// <summary>
        /// Base of the mapped query view; Connected reads its first 32-bit value and every query
        /// writes its header at this address.
        /// </summary>
        private IntPtr pQuerySharedMemory = IntPtr.Zero;

        //.. status sharemem
        private IntPtr hStatusMapping = IntPtr.Zero;
        /// <summary>
        /// Released by Close; ReadStatusSharedMem reads from pStatusSharedMemory only when it is
        /// non-zero.
        /// </summary>
        private IntPtr hStatusSharedMemMutex = IntPtr.Zero;
        private IntPtr pStatusSharedMemory = IntPtr.Zero;

       // Callback register varibles
        private struct sCallbackList
        {
            /// <summary>
            /// Method ID this delegate answers; DecodeAndCallback compares it with the MethodID in
            /// the callback buffer.
            /// </summary>
            public int FuncID;
            public Delegate Function;
        }
        /// <summary>
        /// Packed table: entries 0 to NumOfCallbacks-1 are live, and UnregisterCallback shifts
        /// later entries down to keep them contiguous.
        /// </summary>
        private sCallbackList[] CallbackList = new sCallbackList[MaxCallbacks];
        private int NumOfCallbacks = 0;

        /// <summary>
        /// Loop flag for CallbackMainLoop; Close clears it before setting the callback event, so
        /// the woken thread skips dispatch and leaves the loop.
        /// </summary>
        private bool CallbackLoopEn = false;
        private System.Threading.Thread hCallbackThread = null;
        private IntPtr hCallbackFileMap = IntPtr.Zero;
        private IntPtr hCallbackEvent = IntPtr.Zero;
        private IntPtr hCallbackReadyEvent = IntPtr.Zero;
        private IntPtr pCallbackSharedMem = IntPtr.Zero;
        /// <summary>
        /// Lock object guarding CallbackList and NumOfCallbacks between registering callers and the
        /// listener thread.
        /// </summary>
        private object CallbackSect;

        /// <summary>
        /// Timing statistics are gathered only while fMeasureEnabled is true; results are in
        /// microseconds.
        /// </summary>
        private bool fMeasureEnabled = false;
        private bool QueryTimerNotSupport = false;
        /// <summary>
        /// Raw QueryPerformanceCounter ticks; freq holds ticks per second, read once in the
        /// constructor.
        /// </summary>
        private long startTime = 0;
        private long stopTime = 0;
        private long freq = 0;
        private double min = 0;
        private double max = 0;
        private double avg = 0;
        /// <summary>
        /// Count of timed calls, used to keep avg as a running mean.
        /// </summary>
        private long Numb = 0;

        /// <summary>
        /// True from the moment Init has every handle and starts registering with the server, until
        /// Close or the next Init.
        /// </summary>
        private bool fRegistering = false;
        public bool RegisteringApp
        {
            get { return fRegistering; }
        }

        /// <summary>
        /// Sent as HMISubID in each generic query and compared with the copy echoed in the reply.
        /// </summary>
        private int MyProcessID = System.Diagnostics.Process.GetCurrentProcess().Id;
        #endregion

        #region Initialization
        /// <summary>
        /// Resets every field to its idle value and reads the counter frequency; no OS object is
        /// opened until Init.
        /// </summary>
        public CommInterface()
        {
            //. init all
            MsgTimeout = DefaultTimeout;   //.. default = 10 sec should never timeout

            //.. query sharemem
            hQueryFileMap = IntPtr.Zero;
            hQuerySendEvent = IntPtr.Zero;
            hQueryReadyEvent = IntPtr.Zero;
            hQueryMutex = IntPtr.Zero;
            pQuerySharedMemory = IntPtr.Zero;
            fMeasureEnabled = false;
            //.. status sharemem
            hStatusMapping = IntPtr.Zero;
            hStatusSharedMemMutex = IntPtr.Zero;
            pStatusSharedMemory = IntPtr.Zero;
            //.. callback init
            NumOfCallbacks = 0;
            hCallbackFileMap = IntPtr.Zero;
            hCallbackEvent = IntPtr.Zero;
            hCallbackReadyEvent = IntPtr.Zero;
            pCallbackSharedMem = IntPtr.Zero;
            hCallbackThread = null;
            CallbackLoopEn = false;
            CallbackSect = new object();
            //.. timer setup
            QueryTimerNotSupport = false;
            startTime = 0;
            stopTime = 0;
            freq = 0;
            min = 0;
            max = 0;
            avg = 0;
            Numb = 0;
            Win32API.QueryPerformanceFrequency(out freq);

            fRegistering = false;
        }

        /// <summary>
        /// Same as Close: unregisters, stops the listener thread and releases all handles and
        /// views.
        /// </summary>
        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Returns true only when every query and callback object is open and mapped. On any
        /// failure Close runs, so partial state is released before returning false. Off CE the
        /// objects must already exist, so Init keeps failing until the server has created them.
        /// </summary>
        public bool Init()
        {
            fRegistering = false;

            MsgTimeout = DefaultTimeout;

            // On CE the query objects are created, and CreateEvent, CreateMutex and
            // CreateFileMapping attach to existing objects of the same name.
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                // Windows CE API is very differnt!
                hQuerySendEvent = Win32API.CreateEvent(IntPtr.Zero, true, false, QuerySendEventName);
                hQueryReadyEvent = Win32API.CreateEvent(IntPtr.Zero, true, false, QueryReadyEventName);
                hQueryMutex = Win32API.CreateMutex(IntPtr.Zero, false, QueryMutexName);
                hQueryFileMap = Win32API.CreateFileMapping(-1, IntPtr.Zero, Win32API.FileMapProtection.PageReadWrite, 0, QueryMapSize, QueryMemMapName);
            }
            else
            {
                // Each open is checked at once; the first failure releases what was opened so far
                // and returns false.
                hQuerySendEvent = Win32API.OpenEvent(EventAccessRights, false, QuerySendEventName);
                if (hQuerySendEvent == System.IntPtr.Zero) { Close(); return false; }
                hQueryReadyEvent = Win32API.OpenEvent(EventAccessRights, false, QueryReadyEventName);
                if (hQueryReadyEvent == System.IntPtr.Zero) { Close(); return false; }
                hQueryMutex = Win32API.OpenMutex(MutexAccessRights, false, QueryMutexName);
                if (hQueryMutex == System.IntPtr.Zero) { Close(); return false; }
                hQueryFileMap = Win32API.OpenFileMapping(Win32API.FileMapAccess.FileMapAllAccess, false, QueryMemMapName);
                if (hQueryFileMap == System.IntPtr.Zero) { Close(); return false; }
            }

            // The view starts at offset 0 and spans QueryMapSize - QueryHeadSize bytes, i.e. 65515
            // - 8 = 65507, so a header plus payload must fit in that.
            pQuerySharedMemory = Win32API.MapViewOfFile(hQueryFileMap, Win32API.FileMapAccess.FileMapWrite, 0, 0, QueryMapSize - QueryHeadSize);


            // Callback we don't need a mutex for this one...
            int mypid = System.Diagnostics.Process.GetCurrentProcess().Id;
            // The names carry this PID, e.g. the prefix followed by "1234", so each client has its
            // own events; both are manual-reset and start unsignaled.
            hCallbackEvent = Win32API.CreateEvent(IntPtr.Zero, true, false, CallbackSEventName + mypid.ToString());
            hCallbackReadyEvent = Win32API.CreateEvent(IntPtr.Zero, true, false, CallbackREventName + mypid.ToString());
            // As with the query objects, the callback mapping is created on CE and must already
            // exist elsewhere.
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                hCallbackFileMap = Win32API.CreateFileMapping(-1, IntPtr.Zero, Win32API.FileMapProtection.PageReadWrite, 0, CallbackMapSize, CallbackMemMapName);
            }
            else
            {
                hCallbackFileMap = Win32API.OpenFileMapping(Win32API.FileMapAccess.FileMapAllAccess, false, CallbackMemMapName);
            }
            if (hCallbackFileMap != IntPtr.Zero)
            {
                pCallbackSharedMem = Win32API.MapViewOfFile(hCallbackFileMap, Win32API.FileMapAccess.FileMapWrite, 0, 0, CallbackMapSize);
            }
            // The listener thread starts only when the callback mapping, its view and both events
            // are valid; if the later check still fails, Close stops it.
            if ((hCallbackFileMap != IntPtr.Zero) && (hCallbackEvent != IntPtr.Zero)
                   && (hCallbackReadyEvent != IntPtr.Zero) && (pCallbackSharedMem != IntPtr.Zero))
            {
                CallbackLoopEn = true;
                hCallbackThread = new System.Threading.Thread(CallbackMainLoop);
                hCallbackThread.Start();
            }

            // Registration is sent only when every query and callback handle and both views are
            // valid.
            if ((hQueryFileMap != IntPtr.Zero)
                   && (hQuerySendEvent != IntPtr.Zero)
                   && (hQueryReadyEvent != IntPtr.Zero)
                   && (hQueryMutex != IntPtr.Zero)
                   && (pQuerySharedMemory != IntPtr.Zero)
                   && (hCallbackFileMap != IntPtr.Zero)
                   && (hCallbackEvent != IntPtr.Zero)
                   && (hCallbackReadyEvent != IntPtr.Zero)
                   && (pCallbackSharedMem != IntPtr.Zero))
            {
                // Set before RegProcToServer, so RegisteringApp is true while the registration
                // query is in flight.
                fRegistering = true;
                RegProcToServer();
                return true;
            }
            else
            {
                Close();
                return false;
            }
        }

        /// <summary>
        /// Each handle is released only if non-zero and then zeroed, so repeated calls release
        /// nothing twice. Unregistration runs first, while the query objects are still open.
        /// </summary>
        public void Close()
        {
            UnregProcToServer();
            fRegistering = false;

            //. query handel
            if (pQuerySharedMemory != IntPtr.Zero)
            {
                Win32API.UnmapViewOfFile(pQuerySharedMemory);
                pQuerySharedMemory = IntPtr.Zero;
            }
            if (hQueryFileMap != IntPtr.Zero)
            {
                Win32API.CloseHandle(hQueryFileMap);
                hQueryFileMap = IntPtr.Zero;
            }
            if (hQuerySendEvent != IntPtr.Zero)
            {
                Win32API.CloseHandle(hQuerySendEvent);
                hQuerySendEvent = IntPtr.Zero;
            }
            if (hQueryReadyEvent != IntPtr.Zero)
            {
                Win32API.CloseHandle(hQueryReadyEvent);
                hQueryReadyEvent = IntPtr.Zero;
            }
            if (hQueryMutex != IntPtr.Zero)
            {
                Win32API.CloseHandle(hQueryMutex);
                hQueryMutex = IntPtr.Zero;
            }

            // ... Status Memory
            if (pStatusSharedMemory != IntPtr.Zero)
            {
                Win32API.UnmapViewOfFile(pStatusSharedMemory);
                pStatusSharedMemory = IntPtr.Zero;
            }
            if (hStatusSharedMemMutex != IntPtr.Zero)
            {
                Win32API.CloseHandle(hStatusSharedMemMutex);
                hStatusSharedMemMutex = IntPtr.Zero;
            }
            if (hStatusMapping != IntPtr.Zero)
            {
                Win32API.CloseHandle(hStatusMapping);
                hStatusMapping = IntPtr.Zero;
            }

            //... callback
            if (hCallbackEvent != IntPtr.Zero)
            {
                CallbackLoopEn = false;
                Win32API.SetEvent(hCallbackEvent);  // First causes thread to drop past wait...
                if (hCallbackThread != null) hCallbackThread.Abort();   // Then we can safely kill the thread.
                // The callback event handle is closed only after the thread has been told to stop
                // and aborted.
                Win32API.CloseHandle(hCallbackEvent);
                hCallbackEvent = IntPtr.Zero;
            }
            if (hCallbackReadyEvent != IntPtr.Zero)
            {
                Win32API.CloseHandle(hCallbackReadyEvent);
                hCallbackReadyEvent = IntPtr.Zero;
            }
            // The view is unmapped before its mapping handle is closed.
            if (pCallbackSharedMem != IntPtr.Zero)
            {
                Win32API.UnmapViewOfFile(pCallbackSharedMem);
                pCallbackSharedMem = IntPtr.Zero;
            }
            if (hCallbackFileMap != IntPtr.Zero)
            {
                Win32API.CloseHandle(hCallbackFileMap);
                hCallbackFileMap = IntPtr.Zero;
            }
        }
        #endregion

        #region Core Functions
        /// <summary>
        /// Request and reply share one buffer and one size, so the reply overwrites the request in
        /// place.
        /// </summary>
        public bool TransferData(IntPtr ioStructData, int ioStructSize)
        {
            return TransferData(ioStructData, ioStructData, ioStructSize, ioStructSize);
        }

        /// <summary>
        /// Raw byte exchange. It writes an internal header whose DataLen is iStructSize, copies the
        /// input after QueryHeadSize, signals, waits, and copies the reply only if the server's
        /// DataLen equals oStructSize. Every exit after the mutex is taken releases it. It does not
        /// check Connected and writes no ID header.
        /// </summary>
        public bool TransferData(IntPtr iStructData, IntPtr oStructData, int iStructSize, int oStructSize)
        {
            StartMeasure();
            uint retval = 0;
            // Waits up to MsgTimeout for exclusive use of the query view; on timeout or failure
            // nothing has been written and false is returned.
            retval = Win32API.WaitForSingleObject(hQueryMutex, MsgTimeout);
            if (retval == WaitFailed)
            { 
                uint errno = Win32API.GetLastError(); StopMeasure(); return false; 
            }
            else if ((retval != WaitObject0) && (retval != WaitAbandoned))    // An abandoned mutex is owned as well
            { 
                StopMeasure(); return false; 
            }
            InterfaceConfig.sInternalHead Header = new InterfaceConfig.sInternalHead();
            // DataLen is 16 bits, so the cast keeps only the low 16 bits of iStructSize.
            Header.DataLen = (ushort)iStructSize;
            Marshal.StructureToPtr(Header, pQuerySharedMemory, false);      // Copy the header into the shared memory...
            // Copy the external structure into the shared memory...
            Win32API.CopyMemory((IntPtr)(pQuerySharedMemory.ToInt64() + QueryHeadSize), iStructData, (uint)iStructSize);

            // Signal server to process request..
            bool ret = Win32API.SetEvent(hQuerySendEvent);
            if (ret == false)
            {
                uint errno = Win32API.GetLastError();
                ret = Win32API.ReleaseMutex(hQueryMutex);
                StopMeasure(); 
                return false;
            }

            // The server sets the ready event once its reply is in the view. Only WAIT_OBJECT_0 is
            // accepted, and the manual-reset event is reset before the mutex is released, leaving
            // it unsignaled for the next caller.
            retval = Win32API.WaitForSingleObject(hQueryReadyEvent, MsgTimeout);
            if (retval == WaitFailed)
            { 
                uint errno = Win32API.GetLastError();
                ret = Win32API.ReleaseMutex(hQueryMutex);
                StopMeasure(); 
                return false; 
            }
            else if (retval != WaitObject0)
            {
                ret = Win32API.ReleaseMutex(hQueryMutex);
                StopMeasure();
                return false; 
            }
            ret = Win32API.ResetEvent(hQueryReadyEvent);
            if (ret == false)
            {
                uint errno = Win32API.GetLastError();
                ret = Win32API.ReleaseMutex(hQueryMutex);
                StopMeasure(); 
                return false; 
            }

            Header = (InterfaceConfig.sInternalHead)Marshal.PtrToStructure(pQuerySharedMemory, typeof(InterfaceConfig.sInternalHead));
            // A reply length that differs from the caller's buffer size is rejected, so the copy
            // never writes more than oStructSize bytes.
            if (Header.DataLen != oStructSize)
            {
                ret = Win32API.ReleaseMutex(hQueryMutex);
                StopMeasure(); 
                return false;
            }
            Win32API.CopyMemory(oStructData, (IntPtr)(pQuerySharedMemory.ToInt64() + QueryHeadSize), Header.DataLen);

            ret = Win32API.ReleaseMutex(hQueryMutex);
            StopMeasure();
            return true;    // If we are here.. it worked...
        }

        /// <summary>
        /// Sends StructData and, on success, replaces it with a reply of the same type.
        /// </summary>
        public bool TransferData<T>(ref T StructData) where T : struct
        {
            return TransferData<T, T>(StructData, ref StructData);
        }

        /// <summary>
        /// Layout in the view: sInternalHead at offset 0, then sIDHead, then the marshaled Ti. The
        /// reply must have a DataLen equal to the To size plus the ID header size, and must echo
        /// the same HMISubID and ReqID0. Otherwise the method returns false.
        /// </summary>
        public bool TransferData<Ti, To>(Ti iStructData, ref To oStructData)
            where Ti : struct
            where To : struct
        {
            // Returns at once when the view is unmapped or its first 32-bit value is zero.
            if (!Connected) return false;

            StartMeasure();
            uint retval = 0;
            // Records ownership so the finally block releases the mutex only when it was taken.
            bool mutex = false;
            try
            {
                retval = Win32API.WaitForSingleObject(hQueryMutex, MsgTimeout);
                if (retval == WaitFailed)
                {
                    uint errno = Win32API.GetLastError(); StopMeasure(); return false;
                }
                else if ((retval != WaitObject0) && (retval != WaitAbandoned))    // An abandoned mutex is owned as well
                {
                    StopMeasure(); return false;
                }
                mutex = true;
                int iDataSize = Marshal.SizeOf(typeof(Ti));
                int oDataSize = Marshal.SizeOf(typeof(To));

                // Set the header info (connection status, size of data struct.., etc.)
                InterfaceConfig.sInternalHead Header = new InterfaceConfig.sInternalHead();
                int HeadSize = Marshal.SizeOf(Header);
                // Connected is read again while holding the mutex and written into the header's
                // Connected field as 1 or 0.
                bool ret = Connected;
                if (ret) Header.Connected = 1;
                else Header.Connected = 0;

                // Build the ID header..
                InterfaceConfig.sIDHead IDHeader = new InterfaceConfig.sIDHead();
                // RequestID is a ushort, so it wraps from 65535 to 0; the post-increment sends the
                // old value and readies the next.
                IDHeader.ReqID0 = RequestID++;
                IDHeader.HMISubID = MyProcessID;
                int IDHeadSize = Marshal.SizeOf(IDHeader);

                // DataLen counts the ID header plus the payload, e.g. a 12-byte Ti with a 6-byte
                // ID header gives 18.
                Header.DataLen = (ushort)(iDataSize + IDHeadSize);
                Marshal.StructureToPtr(Header, pQuerySharedMemory, false);      // Copy the header into the shared memory...
                Marshal.StructureToPtr(IDHeader, (IntPtr)(pQuerySharedMemory.ToInt64() + HeadSize), false);      // Copy the header into the shared memory...
                // Copy the external structure into the shared memory...
                Marshal.StructureToPtr(iStructData, (IntPtr)(pQuerySharedMemory.ToInt64() + HeadSize + IDHeadSize), false);

                // Signal server to process request..
                ret = Win32API.SetEvent(hQuerySendEvent);
                if (ret == false)
                {
                    uint errno = Win32API.GetLastError();
                    StopMeasure();
                    return false;
                }

                retval = Win32API.WaitForSingleObject(hQueryReadyEvent, MsgTimeout);
                if (retval == WaitFailed)
                {
                    uint errno = Win32API.GetLastError();
                    StopMeasure(); return false;
                }
                else if (retval != WaitObject0)
                {
                    StopMeasure(); return false;
                }
                ret = Win32API.ResetEvent(hQueryReadyEvent);
                if (ret == false)
                {
                    uint errno = Win32API.GetLastError();
                    StopMeasure(); 
                    return false;
                }

                // The reply's DataLen minus the ID header must equal the To size, e.g. 18 - 6 = 12
                // for a 12-byte To.
                Header = (InterfaceConfig.sInternalHead)Marshal.PtrToStructure(pQuerySharedMemory, typeof(InterfaceConfig.sInternalHead));
                if ((Header.DataLen - IDHeadSize) != oDataSize)
                {
                    StopMeasure();
                    return false;
                }
                // The reply is read before the ID check, so on an ID mismatch oStructData already
                // holds the reply even though false is returned.
                oStructData = (To)Marshal.PtrToStructure((IntPtr)(pQuerySharedMemory.ToInt64() + HeadSize + IDHeadSize), typeof(To));

                InterfaceConfig.sIDHead RetIDHeader = (InterfaceConfig.sIDHead)Marshal.PtrToStructure((IntPtr)(pQuerySharedMemory.ToInt64() + HeadSize), typeof(InterfaceConfig.sIDHead));
                if ((IDHeader.HMISubID != RetIDHeader.HMISubID) ||
                        (IDHeader.ReqID0 != RetIDHeader.ReqID0))
                {
                    StopMeasure(); 
                    return false;
                }
                StopMeasure();
                return true;    // If we are here.. it worked...
            }
            catch (System.Exception exc)
            {
                // Any exception becomes a false return; the finally block still releases the
                // mutex.
                string myExc = exc.Message;
                return false;
            }
            finally
            {              
                // Runs on every exit after the mutex was taken. A failed release throws
                // Win32Exception with the OS error code, which replaces the method's return value.
                if (mutex)
                {
                    bool ret = Win32API.ReleaseMutex(hQueryMutex);
                    if (!ret)
                    {
                        uint errno = Win32API.GetLastError();
                        throw new System.ComponentModel.Win32Exception((int)errno);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the delegate under iFuncID. A delegate that is already registered adds nothing: the
        /// call returns true if its ID matches and false if not. The same ID with a different
        /// delegate is added, so one ID can fire several delegates. Returns false when the table is
        /// full.
        /// </summary>
        public bool RegisterCallback(int iFuncID, System.Delegate iFunction)
        {
            // Check to make sure we are not full...
            if (NumOfCallbacks >= MaxCallbacks) return false;

            lock (CallbackSect)
            {
                // First see if the change already exists..
                for (int i = 0; i < NumOfCallbacks; i++)
                {
                    if (CallbackList[i].Function == iFunction)
                    {
                        // It exists.. is it the same ID?
                        bool retval = true;
                        if (CallbackList[i].FuncID != iFuncID) retval = false;
                        return retval;
                    }
                }

                // It's new add it..
                CallbackList[NumOfCallbacks].Function = iFunction;
                CallbackList[NumOfCallbacks].FuncID = iFuncID;
                NumOfCallbacks++;
            }
            return true;
        }

        /// <summary>
        /// Removes the first entry matching both delegate and ID and shifts later entries down one.
        /// With 3 entries, removing index 0 copies 1 to 0 and 2 to 1, leaving a count of 2. Returns
        /// false if nothing matches.
        /// </summary>
        public bool UnregisterCallback(int iFuncID, System.Delegate iFunction)
        {
            // Check to see if there are any callbacks...
            if (NumOfCallbacks == 0) return false;

            int i;
            lock (CallbackSect)
            {

                // Find the change..
                for (i = 0; i < NumOfCallbacks; i++)
                {
                    if ((CallbackList[i].Function == iFunction) &&
                         (CallbackList[i].FuncID == iFuncID))
                        break;
                }
                if (i >= NumOfCallbacks) return false;

                // Here it is remove both and move everything up one..
                NumOfCallbacks--;
                for (; i < NumOfCallbacks; i++)
                {
                    CallbackList[i] = CallbackList[i + 1];
                }
            }

            return true;        
        }

        // This is not currently being used..
        private int ReadStatusSharedMem(int iStartAddress, int iDataLen, ref IntPtr oData)
        {
            if (pStatusSharedMemory != IntPtr.Zero)
            {
                Win32API.CopyMemory((IntPtr)(pStatusSharedMemory.ToInt64() + iStartAddress), oData, (uint)iDataLen);
                return 0;
            }
            else
            {
                return -4;    // Handle is not found...
            }
        }
        #region MeasureTiming
        /// <summary>
        /// Both timing calls do nothing unless MeasureEnabled is true.
        /// </summary>
        private void StartMeasure() { if (fMeasureEnabled) { Win32API.QueryPerformanceCounter(out startTime); } }
        private void StopMeasure()
        {
            if (fMeasureEnabled)
            {
                Win32API.QueryPerformanceCounter(out stopTime);
                double tim = getDuration();
                // A min of 0 counts as unset, so the first sample always becomes the minimum.
                if ((tim < min) || (min == 0)) min = tim;
                if (max < tim) max = tim;
                // Running mean: avg 10 over 2 calls plus a 16 µs call gives (20 + 16) / 3 = 12.
                avg = ((avg * Numb) + tim) / (++Numb);
            }
        }
        /// <summary>
        /// Ticks divided by ticks per microsecond: with freq 10,000,000 there are 10 ticks per µs,
        /// so 250 ticks is 25 µs.
        /// </summary>
        private double getDuration()
        {
            double retval = 1;
            retval = (double)(stopTime - startTime);
            return retval / ((double)freq / 1000000);   // Convert to Microseconds..
        }

        /// <summary>
        /// The setters let callers reset statistics; Numb is not reset by them, so later means keep
        /// the old call count as weight.
        /// </summary>
        public double TimMin { set { min = value; } get { return min; } }
        public double TimMax { set { max = value; } get { return max; } }
        public double TimAvg { set { avg = value; } get { return avg; } }
        public bool MeasureEnabled { set { fMeasureEnabled = value; } get { return fMeasureEnabled; } }
        #endregion
        #endregion

        #region Internals
        /// <summary>
        /// True only when the query view is mapped and its first 32-bit value is non-zero.
        /// </summary>
        public bool Connected
        {
            get
            {
                if (pQuerySharedMemory == IntPtr.Zero) return false;
                if (Marshal.ReadInt32(pQuerySharedMemory) == 0) return false;
                return true;
            }
        }

        /// <summary>
        /// Reads an sBuffData header at the start of the callback view, with the callback's data
        /// right after it. Each registered entry whose FuncID equals MethodID is called in table
        /// order while CallbackSect is held, so registration from other threads waits until
        /// dispatch ends.
        /// </summary>
        private void DecodeAndCallback()
        {
            InterfaceConfig.sBuffData BuffData = (InterfaceConfig.sBuffData)Marshal.PtrToStructure(pCallbackSharedMem, typeof(InterfaceConfig.sBuffData));
            IntPtr DataPtr = (IntPtr)(pCallbackSharedMem.ToInt64() + Marshal.SizeOf(BuffData));
            // Check main callbacks...
            lock (CallbackSect)
            {
                for (int i = 0; i < NumOfCallbacks; i++)
                {
                    if (CallbackList[i].FuncID == BuffData.MethodID)
                        //... here it is!
                        CallbackInternal.SelectAndCall(BuffData.MethodID, DataPtr, CallbackList[i].Function);
                }
            }
        }

        /// <summary>
        /// Per-callback handshake: wait for the callback event, reset it because it is
        /// manual-reset, dispatch, then set the ready event so the server knows the data has been
        /// handled.
        /// </summary>
        private void CallbackMainLoop()
        {
            while (CallbackLoopEn) 
            {
                // Here is the meat of this callback section
                Win32API.WaitForSingleObject(hCallbackEvent, Infinite);
                // Checked again after waking, because Close sets the event only to release this
                // wait.
                if (CallbackLoopEn)
                {
                    Win32API.ResetEvent(hCallbackEvent);
                    DecodeAndCallback();
                    Win32API.SetEvent(hCallbackReadyEvent);
                }
            }
        }
        #endregion

        /// <summary>
        /// Builds a two-parameter RegProc message with this PID as input and an int return slot. It
        /// marshals the message to unmanaged memory and sends it through the single-buffer
        /// TransferData, and the reply is not examined.
        /// </summary>
        private void RegProcToServer()
        {
            InterfaceConfig.sProcessRegLocal ProcReg = new InterfaceConfig.sProcessRegLocal();
            ProcReg.MethodID.MethodID = (uint)InterfaceConfig.eInternalMethodId.RegProc;
            ProcReg.MethodID.NumOfParams = 2;
            int thispid = System.Diagnostics.Process.GetCurrentProcess().Id;
            ProcReg.ProcId_Data = thispid;     //... set to PID for the time being
            ProcReg.ProcId_Head.Dir = InterfaceConfig.eDataDir.d_in;
            // Each Length is the marshaled size of its data field.
            ProcReg.ProcId_Head.Length = Marshal.SizeOf(ProcReg.ProcId_Data);
            ProcReg.Return_Data = 0;
            ProcReg.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
            ProcReg.Return_Head.Length = Marshal.SizeOf(ProcReg.Return_Data);

            // ... #ifdef not RTOS
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                int size = Marshal.SizeOf(ProcReg);
                IntPtr ptrStruct = Marshal.AllocHGlobal(size);
                Marshal.StructureToPtr(ProcReg, ptrStruct, false);
                TransferData(ptrStruct, size);
                Marshal.FreeHGlobal(ptrStruct);
            }
        }

        /// <summary>
        /// Mirrors RegProcToServer with the UnregProc method ID; Close calls it before releasing
        /// the query objects.
        /// </summary>
        private void UnregProcToServer()
        {
            InterfaceConfig.sProcessRegLocal ProcReg = new InterfaceConfig.sProcessRegLocal();
            ProcReg.MethodID.MethodID = (uint)InterfaceConfig.eInternalMethodId.UnregProc;
            ProcReg.MethodID.NumOfParams = 2;
            ProcReg.ProcId_Data = System.Diagnostics.Process.GetCurrentProcess().Id;     //... set to PID for the time being
            ProcReg.ProcId_Head.Dir = InterfaceConfig.eDataDir.d_in;
            ProcReg.ProcId_Head.Length = Marshal.SizeOf(ProcReg.ProcId_Data);
            ProcReg.Return_Data = 0;
            ProcReg.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
            ProcReg.Return_Head.Length = Marshal.SizeOf(ProcReg.Return_Data);

            // ... #ifdef not RTOS
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                int size = Marshal.SizeOf(ProcReg);
                IntPtr ptrStruct = Marshal.AllocHGlobal(size);
                Marshal.StructureToPtr(ProcReg, ptrStruct, false);
                TransferData(ptrStruct, size);
                Marshal.FreeHGlobal(ptrStruct);
            }
        }
    }
}
