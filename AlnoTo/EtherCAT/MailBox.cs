/*
 * Queues EtherCAT mailbox requests and works them off one at a time on a single background thread.
 * It uses the Dispatcher functions (the Direct.EtherCAT.MailBox class) to start, write, poll and
 * read each transfer. Callers enqueue with AskReq, and the worker peeks at the head of the shared
 * list. It then runs that request through a Ready → Write or Read state machine and removes it
 * only after its callback has been invoked, so the head entry is always the one in progress. The
 * list is guarded by MBReqListLock, and Init must run before AskReq or GetReqCounter because it
 * creates both the lock and the list, while Close ends the worker loop.
 */
using System;
using System.Collections.Generic;
using AlnoTo.Direct.EtherCAT;
using System.Threading;
using Dispatcher = AlnoTo.Direct.EtherCAT.MailBox;
using MBDataHeader = AlnoTo.Direct.EtherCAT.MailBox.MBDataHeader;
using MailTypes = AlnoTo.Direct.EtherCAT.MailBox.MailTypes;
using MailRequest = AlnoTo.Direct.EtherCAT.MailBox.MailRequest;
using MBDataRes = AlnoTo.Direct.EtherCAT.MailBox.MBDataRes;
using MBDataState = AlnoTo.Direct.EtherCAT.MailBox.MBDataState;

namespace AlnoTo.EtherCAT
{
    #region Interface zu Mailboxen
    
        //struct das für die MailBoxFuncktionen benutzt wird
        //um information die für die LayerFunktionen passen
        //static AlnoTo.EtherCAT.MailBox.tMBQueue alle Mailbox Request sind alle in den verschiedenen Klassen nur eine Instanz die hier gespeichert wird.
        //auch nur ein Slave kommuniziert nur ein message, darüber wird synhronisiert
    public static class MailBox
    {
        /// <summary>
        /// Invoked on the worker thread when a request ends and, in Read state, on every status
        /// poll. iData is null except on the read completion and read-error paths; iErrCode carries
        /// the dispatcher error code, or the timeout value in status polls.
        /// </summary>
        public delegate void MBCallBack(MBDataHeader iHeader, Byte[] iData, UInt32 iDataSize, UInt32 iErrCode, MBDataState iMBState, MailRequest iLastReq, int iSlaveIndex);
        /// <summary>
        /// Ready means the worker is idle or about to start the head request; Write and Read both
        /// poll the slave state, but each poll acts differently in them.
        /// </summary>
        private enum MBReqState { Write, Read, Ready };
		/// <summary>
		/// Upper bound for one chunk: the first write is clamped to it, and every read uses a
		/// scratch buffer of this size.
		/// </summary>
		public static ushort MaxMBSize = 5120;

		

        /// <summary>
        /// One queued request exactly as given to AskReq; being a struct, the worker handles a copy
        /// of the head entry, not the list element itself.
        /// </summary>
        private struct tMBQue
        {
            public MBDataHeader header;
            /// <summary>
            /// Referenced, not copied, and written later from offset transferCount, so its contents
            /// are what gets sent until the callback runs.
            /// </summary>
            public Byte[] data;
            /// <summary>
            /// Number of payload bytes; zero makes the request go straight to Read after
            /// DispNewRequest.
            /// </summary>
            public UInt32 dataSize;
            public MailBox.MBCallBack callBackFunction;
            public int slIndex;
            public MailTypes type;
            public MailRequest reqType;

            public tMBQue(MBDataHeader iHead, Byte[] iData, UInt32 iSize, int iSlIndex, MailTypes iMBType, MailRequest iMBReqType, MBCallBack iCallBack)
            {
                header = iHead;
                data = iData;
                dataSize = iSize;
                callBackFunction = iCallBack;
                slIndex = iSlIndex;
                type = iMBType;
                reqType = iMBReqType;
            }
        }

        /// <summary>
        /// FIFO of pending requests; index 0 is the request in progress and stays there until its
        /// callback has run.
        /// </summary>
        private static List<tMBQue> MBReqList;
        /// <summary>
        /// Guards MBReqList between callers and the worker; callbacks are always invoked outside
        /// this lock.
        /// </summary>
        private static Object MBReqListLock;
        private static Thread threadToDo;
        /// <summary>
        /// Cleared by Close; the worker tests it once per loop pass.
        /// </summary>
        private static bool threadRun;
        private static MBReqState state;
        
        /// <summary>
        /// Auto-reset, so each Set releases one wait of the idle worker; set by AskReq when the
        /// list goes from empty to one entry, and by Close.
        /// </summary>
        private static AutoResetEvent MailBoxEnableEvent = new AutoResetEvent(false);

        public static void Init()
        {
            // Lock and list exist only after this, so Init must precede AskReq and GetReqCounter.
            MBReqListLock = new Object();
            MBReqList = new List<tMBQue>(20);
            threadRun = true;
            state = MBReqState.Ready;

            threadToDo = new Thread(new ThreadStart(MailBox.ToDo));
            threadToDo.Priority = ThreadPriority.Normal;
            threadToDo.Name = "MB_Communication_Thread";
            threadToDo.Start();
        }

        public static void Close()
        {
            // Cleared before the Set below, so a worker blocked in WaitOne wakes, re-tests
            // threadRun and leaves its loop; a worker in Write or Read leaves after its current
            // pass.
            threadRun= false;
            MailBoxEnableEvent.Set();
        }

      
        /// Abfrage einer neuen Mailbox-Aktion.
        /// <param name="iHead">Header-Daten</param>
        /// <param name="iData">Pointer auf die Nutzdaten (ist Clientdatei noch gültig nur bei Static)</param>
        /// <param name="iSize">Größe der Nutzdaten</param>
        /// <param name="iSlIndex">Slave-Index</param>
        /// <param name="iMBType">Mailbox-Typ</param>
        /// <param name="iMBReqType">Art der Anfrage</param>
        /// <param name="iCallBack">Funktion die nach Erfolg oder Fehler aufgerufen wird.</param>
        /// <returns>Erfolg</returns>
        public static bool AskReq(MBDataHeader iHead, Byte[] iData, UInt32 iSize, int iSlIndex, MailTypes iMBType, MailRequest iMBReqType, MBCallBack iCallBack)
        {
            // Any exception, e.g. locking before Init, becomes false; true only means the request
            // was queued, while its outcome arrives through iCallBack.
            try
            {
                lock (MBReqListLock)
                {
                    // Appended at the end, so requests are served in order of arrival.
                    MBReqList.Add(new tMBQue(iHead, iData, iSize, iSlIndex, iMBType, iMBReqType, iCallBack));

                    // The worker waits only after finding the list empty, so signalling on the
                    // first entry is enough; later entries are picked up as each finished request
                    // is removed.
                    if (MBReqList.Count == 1)
                    {
                        MailBoxEnableEvent.Set();
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

		/// <summary>
		/// Includes the request in progress, since it is removed only after completion; one active
		/// and two waiting requests give 3.
		/// </summary>
		public static int GetReqCounter()
		{
			Int32 counter = 0;
			lock (MBReqListLock)
			{
				counter = MBReqList.Count;
			}
			return (int)counter;
		}

        /// <summary>
        /// Worker loop: Ready takes the head request and starts it, Write or Read polls
        /// DispGetMBState and moves data chunk by chunk until the slave reports Rdy or an error,
        /// then it calls back, removes the request and returns to Ready. transferCount counts bytes
        /// written or received for the current request.
        /// </summary>
        private static void ToDo()
        {
            // Receives the payload of a read; replaced by an array of the size reported by
            // DispReadHeader once the header is read.
            Byte[] receiveData = new Byte[1];
            UInt32 transferCount = 0;
			MBDataHeader newHeader = new MBDataHeader();
            // Set true once DispReadHeader has succeeded for the current request, so the header is
            // read only once and receiveData is sized before any data is copied.
            bool headerInvalid = false;
            tMBQue newRequest = new tMBQue();

            while (threadRun)
            {
                switch (state)
                {
                    case MBReqState.Ready:
                        {
                            bool dataIsAvailable=false;
                            lock (MBReqListLock)
                            {
                                Int32 counter = MBReqList.Count;

                                if (counter > 0)
                                {
                                    // Peeked, not removed, so GetReqCounter still counts it and
                                    // each later RemoveAt(0) removes this same entry, as AskReq
                                    // only appends.
                                    newRequest = MBReqList[0];
									dataIsAvailable = true;
                                }
                            }

                            if (dataIsAvailable)
                            {
								// Reset per request; receiveData is not reset here and is replaced
								// only when a new header is read.
								headerInvalid=false;
                                transferCount = 0;

                                // The header is updated by ref in the local copy; that copy's
                                // header is what later Write-state and status callbacks pass back.
                                MBDataRes rCode = Dispatcher.DispNewRequest(newRequest.slIndex, newRequest.type, newRequest.reqType, ref newRequest.header, newRequest.dataSize);
                                if (rCode == MBDataRes.MBDataRes_OK)
                                {
                                    if (newRequest.dataSize > 0)
                                    {
										state = MBReqState.Write;
										UInt16 tmpLenght = 0;
										// Only the first chunk is bounded by MaxMBSize; dataSize
										// 8000 gives a first write of 5120 bytes, and the
										// remaining 2880 go out during Write-state polls.
										if (newRequest.dataSize > MaxMBSize)
										{
											tmpLenght = MaxMBSize;
										}
										else
										{
											tmpLenght = (UInt16)newRequest.dataSize;
										}
                                        MBDataRes putRes = Dispatcher.DispWriteData(newRequest.slIndex,newRequest.data, 0,tmpLenght);
                                        if (putRes == MBDataRes.MBDataRes_OK)
                                        {
											// Counted only when the write succeeded.
											transferCount += tmpLenght;
                                        }
                                        else
                                        {
                                            // A failed first write ends the request at once with
                                            // ParErr.
                                            transferCount = 0;
                                            if (newRequest.callBackFunction != null)
                                            {
                                                newRequest.callBackFunction(newRequest.header, null, 0, 0, MBDataState.MBDataSt_ParErr, newRequest.reqType, newRequest.slIndex);
                                            }

                                            lock (MBReqListLock)
                                            {
                                                MBReqList.RemoveAt(0);
                                            }
                                            state = MBReqState.Ready;
                                        }
                                    }
                                    else
                                    {
                                        state = MBReqState.Read;
                                    }
                                }
                                else
                                {
                                    // ProcRun leaves the request at the head with state Ready, so
                                    // the next pass calls DispNewRequest again without waiting;
                                    // any other code ends it with NotRdy or ParErr.
                                    if (rCode != MBDataRes.MSDataRes_ProcRun)
                                    {
                                        MBDataState mbState = MBDataState.MBDataSt_ParErr;
                                        if (rCode == MBDataRes.MBDataRes_NotRdy)
                                        {
                                            mbState = MBDataState.MBDataSt_NotRdy;
                                        }
                                        if (newRequest.callBackFunction != null)
                                        {
                                            newRequest.callBackFunction(newRequest.header, null, 0, 0, mbState, newRequest.reqType, newRequest.slIndex);
                                        }

                                        lock (MBReqListLock)
                                        {
                                            MBReqList.RemoveAt(0);
                                        }
                                    }

                                    state = MBReqState.Ready;
                                }
								
                            }
                            else
                            {
                                // Blocks until AskReq or Close signals; a Set made between the
                                // empty check above and this call is kept by the event, so WaitOne
                                // then returns at once.
                                MailBoxEnableEvent.WaitOne(); 
                            }
                        }
                        break;
                    
                    case MBReqState.Write:
                    case MBReqState.Read:
                        {
                            Byte timeOut = 0;
                            UInt32 sizeLeft = 0;
                            UInt32 sendSize = 0;
                            UInt32 errCode = 0;
                            // One status poll per loop pass; sizeLeft bounds the next write and
                            // gates the next read, errCode is forwarded to callbacks.
                            MBDataState rCode = Dispatcher.DispGetMBState(newRequest.slIndex, ref timeOut, ref sizeLeft, ref sendSize, ref errCode);
                            switch (rCode)
                            {
                                case MBDataState.MBDataSt_Rdy:
                                    {
                                        // In Write state Rdy ends the request (else branch below)
                                        // with its own header and no data; in Read state the
                                        // remaining data is collected first.
                                        if (state == MBReqState.Read)
                                        {
                                            //read data						
                                            
                                            if (!headerInvalid)
                                            {
                                                UInt32 headerSize = 0;
                                                if (Dispatcher.DispReadHeader(newRequest.slIndex, ref newHeader, ref headerSize) == MBDataState.MBDataSt_Rdy)
                                                {
                                                    receiveData = new Byte[headerSize];
                                                    headerInvalid = true;
                                                }
                                            }

                                            if (headerInvalid)
                                            {
                                                // Reads only while the slave reports data and it
                                                // fits into receiveData; headerSize 300, sizeLeft
                                                // 300 and transferCount 0 give 0+300 ≤ 300, so one
                                                // read of up to MaxMBSize bytes follows.
                                                if ((sizeLeft > 0) && (transferCount + sizeLeft <= receiveData.Length))
                                                {
                                                    Byte[] tmpRead = new Byte[MaxMBSize];
                                                    UInt32 rSize = 0;
                                                    if (Dispatcher.DispReadData(newRequest.slIndex, ref tmpRead, MaxMBSize, ref rSize) == MBDataRes.MBDataRes_OK)
                                                    {
                                                        try
                                                        {
                                                            // If rSize exceeds the room left in receiveData,
                                                            // Array.Copy throws, the exception is swallowed and
                                                            // transferCount stays unchanged.
                                                            Array.Copy(tmpRead, 0, receiveData, transferCount, rSize);
                                                            transferCount += rSize;
                                                        }
                                                        catch
                                                        {

                                                        }
                                                    }
                                                }

                                                // Completes when the buffer is full or nothing is
                                                // left; continuing the example, rSize 300 makes
                                                // transferCount 300 and the data is handed over.
                                                // Otherwise state stays Read and the next pass polls
                                                // again.
                                                if (transferCount == receiveData.Length || sizeLeft == 0)
                                                {
                                                    //copy Data
                                                    //Callback call
                                                    if (newRequest.callBackFunction != null)
                                                    {
                                                        // transferCount is passed as the size, so it can be
                                                        // smaller than receiveData.Length when sizeLeft
                                                        // reached 0 first.
                                                        newRequest.callBackFunction(newHeader, receiveData, transferCount, errCode, rCode, newRequest.reqType, newRequest.slIndex);
                                                    }
                                                    lock (MBReqListLock)
                                                    {
                                                        MBReqList.RemoveAt(0);
                                                    }
                                                    state = MBReqState.Ready;
                                                }
                                            }
                                            else
                                            {
                                                //Callback call
                                                if (newRequest.callBackFunction != null)
                                                {
                                                    // Rdy without a readable header ends the read with
                                                    // DataErr.
                                                    newRequest.callBackFunction(newHeader, receiveData, transferCount, errCode, MBDataState.MBDataSt_DataErr, newRequest.reqType, newRequest.slIndex);
                                                }
                                                lock (MBReqListLock)
                                                {
                                                    MBReqList.RemoveAt(0);
                                                }
                                                state = MBReqState.Ready;

                                            }
                                        }
                                        else
                                        {
                                            //Callback call
                                            if (newRequest.callBackFunction != null)
                                            {
                                                // Write request finished: the callback gets the
                                                // request header, null data and the slave's final
                                                // state.
                                                newRequest.callBackFunction(newRequest.header, null, 0, errCode, rCode, newRequest.reqType, newRequest.slIndex);
                                            }
                                            lock (MBReqListLock)
                                            {
                                                MBReqList.RemoveAt(0);
                                            }
                                            state = MBReqState.Ready;
                                        }
                                    }
                                    break;
                                case MBDataState.MBDataSt_Work:
                                case MBDataState.MBDataSt_WaitForRead:
                                case MBDataState.MBDataSt_WaitForWrite:
                                    {
                                        // While the slave is still busy, Read state fetches the
                                        // header and any available chunk early, and reports status
                                        // on every poll.
                                        if (state == MBReqState.Read)
                                        {
                                            //read data
                                            if ((sizeLeft > 0) && (!headerInvalid))
                                            {
                                                UInt32 headerSize = 0;
                                                if (Dispatcher.DispReadHeader(newRequest.slIndex, ref newHeader, ref headerSize) == MBDataState.MBDataSt_Rdy)
                                                {
                                                    receiveData = new Byte[headerSize];
                                                    headerInvalid = true;
                                                }
                                            }

                                            // Only some room is required here, unlike the Rdy
                                            // path, so a chunk larger than the remaining room ends
                                            // in the swallowed copy exception.
                                            if (headerInvalid && sizeLeft > 0 && transferCount < receiveData.Length)
                                            {
                                                Byte[] tmpRead = new Byte[MaxMBSize];
                                                UInt32 rSize = 0;
                                                if (Dispatcher.DispReadData(newRequest.slIndex, ref tmpRead, MaxMBSize, ref rSize) == MBDataRes.MBDataRes_OK)
                                                {
                                                    try
                                                    {
                                                        Array.Copy(tmpRead, 0, receiveData, transferCount, rSize);
                                                        transferCount += rSize;
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }

                                            //Callback call (Statusabfrage
                                            if (newRequest.callBackFunction != null)
                                            {
												// Status callback: request header, null data, and
												// the timeout value in the iErrCode slot.
												newRequest.callBackFunction(newRequest.header, null, 0, timeOut, rCode, newRequest.reqType, newRequest.slIndex);
                                            }
                                        }
                                        else
                                        {
                                            // Write state sends the rest in pieces bounded by
                                            // sizeLeft; dataSize 8000, transferCount 5120 and
                                            // sizeLeft 1000 give a 1000-byte write from offset
                                            // 5120. Once everything is sent, polling continues
                                            // until Rdy.
                                            if (transferCount < newRequest.dataSize)
                                            {
                                                //write data
                                                UInt16 writeToSend = (UInt16)(newRequest.dataSize-transferCount);
                                                if (writeToSend > sizeLeft)
                                                {
                                                    writeToSend=(UInt16)sizeLeft;
                                                }
                                                
                                                // transferCount is the offset into the caller's data
                                                // array, so pieces go out in order without gaps.
                                                MBDataRes putRes = Dispatcher.DispWriteData(newRequest.slIndex, newRequest.data,(int)transferCount, writeToSend);
                                                if (putRes == MBDataRes.MBDataRes_OK)
                                                {
                                                    transferCount += writeToSend;
                                                }
                                                else
                                                {
                                                    //Callback call
                                                    if (newRequest.callBackFunction != null)
                                                    {
                                                        // A failed follow-up write ends the request with
                                                        // ParErr, like a failed first write.
                                                        newRequest.callBackFunction(newRequest.header, null, 0, 0, MBDataState.MBDataSt_ParErr, newRequest.reqType, newRequest.slIndex);
                                                    }

                                                    lock (MBReqListLock)
                                                    {
                                                        MBReqList.RemoveAt(0);
                                                    }
                                                    state = MBReqState.Ready;
                                                }
                                            }

                                        }
                                    }
                                    break;
                                default:
                                    {
                                        //Callback call
                                        if (newRequest.callBackFunction != null)
                                        {
                                            // Any other state, including error states, ends the
                                            // request with the dispatcher's errCode and that
                                            // state.
                                            newRequest.callBackFunction(newRequest.header, null, 0, errCode, rCode, newRequest.reqType, newRequest.slIndex);
                                        }
                                        lock (MBReqListLock)
                                        {
                                            MBReqList.RemoveAt(0);
                                        }
                                        state = MBReqState.Ready;
                                    }
                                    break;

                            }

                        }

                        break;
                }
            }

        }



        
    }
    #endregion
}
