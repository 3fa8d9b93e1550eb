/*
 * Polls the real-time status through Direct.Common.State.GetRtStatus, keeps selected flags and
 * values in static fields, and raises static events when a polled value differs from its cached
 * copy. The power-off event is the exception: it is raised on every poll that carries a shutdown
 * request. Each event stores its subscribers in a private delegate field. Its Fire method calls
 * them through AutoRefresh.MainControl.Invoke when that control is set, and directly otherwise.
 * Any exception while polling forces the machine and NC flags to false and raises EventEmg with
 * code 1.
 */
using System;
using static AlnoTo.Direct.Math;


namespace AlnoTo.Common
{
    public class State
    {
    

        public static bool EventEnabled = false;

        public static AlnoTo.Direct.Common.State.tRtInfo RtInfo = new AlnoTo.Direct.Common.State.tRtInfo();        
        /// <summary>
        /// Last status that GetRtStatusData read successfully; GetRtStatusData replaces it only
        /// when GetRtStatus returns true.
        /// </summary>
        public static AlnoTo.Direct.Common.State.tRtStatus RtStatus = new AlnoTo.Direct.Common.State.tRtStatus();

        /// <summary>
        /// Buffer passed by ref to GetRtStatus on each poll; the public cached fields are compared
        /// against it.
        /// </summary>
        private static AlnoTo.Direct.Common.State.tRtStatus memRtStatus= new AlnoTo.Direct.Common.State.tRtStatus();


        /// <summary>
        /// Last seen NCInitOK, kept so the position re-initialisation runs on a change of that flag
        /// rather than on every poll.
        /// </summary>
        private static bool bRtEcatOk = false;




        public static int KeyboardChSel = 0;    //Keyboard Channel Select in PLC
        public static bool NcKbReady = false;    //Keyboard HW ready
        public static bool MchOn = false;       //Machine Enabled / Power ON
        public static bool NcReady = false;     //RT ready 
        public static bool NcECATReady = false; //ECAT Ready


        /// <summary>
        /// Its IntNumber mirrors AccessDis from the last poll; a difference raises
        /// EventPlcAccessChange.
        /// </summary>
        public static IntBits NCAccessProtect;  //Components inhibited from Access in PLC

        

        /// <summary>
        /// Cached on-screen message count and change id; a difference in either one triggers a
        /// message refresh.
        /// </summary>
        private static int NumberOfMessages = 0;
        private static int MessageChangeId = 0;





        public delegate void EventEmgDelegate(int type, EventArgs e);

        /// <summary>
        /// Codes of EventEmg: 0 machine on, 1 NC ready, 2 NC keyboard ready, 3 EtherCAT ready
        /// </summary>
        public static class EStopCode
        {
            public const int PROG5Error = 4;   // program level error
        }




        private static EventEmgDelegate _rEmg;


        /// <summary>
        /// Custom accessors keep subscribers in _rEmg so EventEmgFire can call the combined
        /// delegate. GetRtStatusData raises it with codes 0 to 3 when the matching flag changes,
        /// and with code 1 after a polling exception.
        /// </summary>
        public static event EventEmgDelegate EventEmg
        {
            add { _rEmg += value; }
            remove { _rEmg -= value; }
        }

        /// <summary>
        /// Does nothing without subscribers. When AutoRefresh.MainControl is set, the handlers run
        /// through its Invoke with the code and a new EventArgs; otherwise they run synchronously
        /// on the caller's thread.
        /// </summary>
        public static void EventEmgFire(int type)
        {
            if (_rEmg != null)
            {
                if (AlnoTo.AutoRefresh.MainControl != null)
                {

                    AlnoTo.AutoRefresh.MainControl.Invoke(_rEmg, type, new EventArgs());
                }
                else
                {
                    _rEmg(type, new EventArgs());
                }

            }

        }










        //Direct commands to update PLC Key Led managment
        public delegate void EventKeyLedChangeDelegate(int ch, int lowled, int highled, short yaxley, short spindle );



        private static EventKeyLedChangeDelegate _rKeyLed;

        public static event EventKeyLedChangeDelegate EventKeyLedChange
        {
            add { _rKeyLed += value; }
            remove { _rKeyLed -= value; }
        }

        /// <summary>
        /// Passes the channel index and LED words to subscribers with the same Invoke-or-direct
        /// dispatch as EventEmgFire.
        /// </summary>
        private static void EventKeyLedChangeFire(int index, int lowled, int highled, short yaxley, short spindle)
        {
            if (_rKeyLed != null)
            {
                if (AlnoTo.AutoRefresh.MainControl != null)
                {
                    AlnoTo.AutoRefresh.MainControl.Invoke(_rKeyLed, index, lowled, highled, yaxley, spindle);
                }
                else
                {
                    _rKeyLed(index, lowled, highled, yaxley, spindle);
                }

            }

        }






        //Direct PLC commands
        public delegate void EventKeyboardChSelDelegate(EventArgs e);

        private static EventKeyboardChSelDelegate _rChSel;

        public static event EventKeyboardChSelDelegate EventKeyboardChSel
        {
            add { _rChSel += value; }
            remove { _rChSel -= value; }
        }

        /// <summary>
        /// Raised after KeyboardChSel has been updated, so handlers can read the new channel from
        /// that field.
        /// </summary>
        private static void EventKeyboardChSelFire()
        {
            if (_rChSel != null)
            {
                if (AlnoTo.AutoRefresh.MainControl != null)
                {

                    AlnoTo.AutoRefresh.MainControl.Invoke(_rChSel, new EventArgs());
                }
                else
                {

                    _rChSel(new EventArgs());
                }

            }
        }






        //Direct PLC commands
        public delegate void EventPlcAccessChangeDelegate(EventArgs e);

        private static EventPlcAccessChangeDelegate _rAccess;

        public static event EventPlcAccessChangeDelegate EventPlcAccessChange
        {
            add { _rAccess += value; }
            remove { _rAccess -= value; }
        }

        /// <summary>
        /// Raised after NCAccessProtect.IntNumber has been updated, so handlers see the new bits.
        /// </summary>
        private static void EventPlcAccessChangeFire()
        {
            if (_rAccess != null)
            {
                if (AlnoTo.AutoRefresh.MainControl != null)
                {

                    AlnoTo.AutoRefresh.MainControl.Invoke(_rAccess, new EventArgs());
                }
                else
                {

                    _rAccess(new EventArgs());
                }

            }
        }








        public delegate void EventRTInitDelegate(EventArgs e);

        private static EventRTInitDelegate _rRTInit;

        public static event EventRTInitDelegate EventRTInit
        {
            add { _rRTInit += value; }
            remove { _rRTInit -= value; }
        }

        /// <summary>
        /// In GetRtStatusData this is raised only after Channel.Positions has been re-initialised.
        /// </summary>
        public static void EventRTInitFire()
        {
            if (_rRTInit != null)
            {
                if (AlnoTo.AutoRefresh.MainControl != null)
                {

                    AlnoTo.AutoRefresh.MainControl.Invoke(_rRTInit, new EventArgs());
                }
                else
                {
                    _rRTInit(new EventArgs());
                }

            }

        }


        //Shutdown event handler
        public delegate void PWROffDelegate();

        private static PWROffDelegate _pWROffevent;

        /// <summary>
        /// Raised inline from GetRtStatusData, with no Fire method, on each poll whose status has
        /// ShutDownReq set.
        /// </summary>
        public static event PWROffDelegate EventPWROff
        {
            add { _pWROffevent += value; }
            remove { _pWROffevent -= value; }
        }

        /// <summary>
        /// A failed read (GetRtStatus returning false) updates and raises nothing. The checks run
        /// in a fixed order, so when several values change in one poll their events fire in that
        /// order: machine on, shutdown, NC ready, keyboard, EtherCAT, channel select, access, RT
        /// init, messages. Each cached field is written before its event, so handlers read the new
        /// value.
        /// </summary>
        public static void GetRtStatusData()
        {

            try
            {
                // The buffer is stamped with the current time as a UTC file time before the read.
                memRtStatus.Date = DateTime.Now.ToFileTimeUtc();
                if (Direct.Common.State.GetRtStatus(ref memRtStatus))
                {
                    RtStatus = memRtStatus;
                    //EventPWROffFire - PWROFF procedure if ShutReq (shutdown request)
                    if (memRtStatus.MchOK != MchOn)
                    {
                        MchOn = memRtStatus.MchOK;
                        EventEmgFire(0);
                    }
                    // A shutdown request returns right after the power-off handlers. The NC ready,
                    // keyboard, EtherCAT, channel, access, init and message caches stay unchanged
                    // for this poll; MchOn has already been handled above.
                    if (memRtStatus.ShutDownReq)
                    {
                        if(_pWROffevent!=null)
                        {
                            if (AlnoTo.AutoRefresh.MainControl != null)
                            {

                                AlnoTo.AutoRefresh.MainControl.Invoke(_pWROffevent);
                            }
                            else
                            {

                                _pWROffevent();
                            }

                        }
                        return;
                    }
                    if (memRtStatus.NCReady != NcReady)
                    {
                        NcReady = memRtStatus.NCReady;
                        EventEmgFire(1);
                    }
                    // NcKbReady caches the inverse of NCKeybReady. With NCKeybReady true and
                    // NcKbReady false the two sides are equal and nothing fires; when NCKeybReady
                    // drops to false, NcKbReady becomes true and code 2 fires.
                    if (memRtStatus.NCKeybReady != !NcKbReady)
                    {
                        NcKbReady = !memRtStatus.NCKeybReady;
                        EventEmgFire(2);
                    }
                    if(memRtStatus.ECATReady != NcECATReady)
                    {
                        NcECATReady = memRtStatus.ECATReady;
                        EventEmgFire(3);
                    }

                    //PlcChSelKeyb
                    if (memRtStatus.PlcChSelKeyb != KeyboardChSel)
                    {
                        KeyboardChSel = memRtStatus.PlcChSelKeyb;
                        // run fire for keyboard
                        EventKeyboardChSelFire();
                    }
                    //protected modes
                    if( (uint)memRtStatus.AccessDis!=NCAccessProtect.IntNumber)
                    {
                        NCAccessProtect.IntNumber = (int)memRtStatus.AccessDis;
                        //run firer for object safe & component inhibited 
                        EventPlcAccessChangeFire();
                    }

                    //RTInit when  ecat ready and RT ready
                    if (memRtStatus.NCInitOK!= bRtEcatOk)
                    {
                        // Only a change to true while Direct.Config.RT_OK is true rebuilds the
                        // positions and raises EventRTInit. A change to false only updates
                        // bRtEcatOk, so the next change to true triggers the rebuild again.
                        bRtEcatOk = memRtStatus.NCInitOK;
                        if (bRtEcatOk && Direct.Config.RT_OK == true)
                        {
                            if (AlnoTo.Channel.Positions.ChannelAxisList.Count > 0)
                            {
                                // Emptied first so Positions.Init starts from an empty axis list
                                // on each re-initialisation.
                                AlnoTo.Channel.Positions.ChannelAxisList.Clear();
                            }
                            AlnoTo.Channel.Positions.Init();
                            EventRTInitFire();
                        }
                    }
                    // Messages
                    if (memRtStatus.MsgChngId != MessageChangeId || memRtStatus.NumbOfMsgsOnScreen != NumberOfMessages)
                    {
                        // Both values are cached before the refresh, and the handler gets the
                        // on-screen count. For example, an id change with the count still 3
                        // refreshes with 3.
                        MessageChangeId = memRtStatus.MsgChngId;
                        NumberOfMessages = memRtStatus.NumbOfMsgsOnScreen;
                        AlnoTo.Common.Messages.EventRefreshMessagesFire(NumberOfMessages);
                    }

                }




            }
            catch (Exception k)
            {

                string s = k.Message;
      

                // Reached by any exception inside the try. MchOn and NcReady are forced false and
                // EventEmg fires with code 1, while the other cached fields keep their values.
                MchOn = false;
                NcReady = false;
                EventEmgFire(1);
            }


        }
    }
}
