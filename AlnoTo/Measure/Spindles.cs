/*
 * Polls spindle data, keeps the last seen values for each spindle and raises an event for each
 * field that changed. RefreshSp reads every spindle marked as used and compares each field with
 * SpDataMem. For each changed field it updates the stored value and fires that field's event, then
 * it replaces the whole stored entry. Last, it raises EventSpData with the full array. Each Fire
 * method runs the handlers on the thread of AutoRefresh.MainControl through Control.Invoke when
 * that control is set, and on the caller's thread otherwise.
 */
namespace AlnoTo.Measure
{
    using System;
    using System.Windows.Forms;
    using static AlnoTo.Direct.Config;
    using AlnoTo.Direct.Measure;
    using AlnoTo.Parameters;


    /// <summary>Contains functions to get information about the NCK spindles.</summary>
    public class Spindles
    {

        // spindle data array
        /// <summary>Array for spindle data.</summary>
        public static Direct.Measure.Spindles.tSpData[] SpDataMem = new Direct.Measure.Spindles.tSpData[NumberOfSpindles];

        #region ***** Auto Refresh Events *****

        #region ----- Spindle Data Event -----
        /// <summary>
        /// Backing field for EventSpData. Its add and remove accessors combine handlers into, and
        /// remove them from, this one static multicast delegate.
        /// </summary>
        static SpDataDelegate _spDataEvent;
        // Delegate declaration.
        public delegate void SpDataDelegate(Direct.Measure.Spindles.tSpData[] _spData);

        public static event SpDataDelegate EventSpData
        {
            // Delegate.Combine with a null field returns the added handler, so the first
            // subscription needs no special case.
            add { _spDataEvent = (SpDataDelegate)Delegate.Combine(_spDataEvent, value); }
            // When the last handler is removed, Delegate.Remove returns null, which is what
            // RefreshSp checks before raising the event.
            remove { _spDataEvent = (SpDataDelegate)Delegate.Remove(_spDataEvent, value); }
        }
        #endregion



        #region ----- EventSpCurVal -----
        /// <summary>
        /// Backing field for EventSpCurVal. It is null while no handler is subscribed.
        /// </summary>
        private static EventSpCurValDelegate _rSpCurVal;
        public delegate void EventSpCurValDelegate(int SpIndex, EventArgs e);
        public static event EventSpCurValDelegate EventSpCurVal
        {
            add { _rSpCurVal = (EventSpCurValDelegate)Delegate.Combine(_rSpCurVal, value); }
            remove { _rSpCurVal = (EventSpCurValDelegate)Delegate.Remove(_rSpCurVal, value); }
        }

        /// <summary>
        /// Does nothing when no handler is subscribed. Control.Invoke is synchronous, so the
        /// polling thread waits until every handler has returned on the control's thread.
        /// </summary>
        public static void EventSpCurValFire(int SpIndex)
        {
            if (_rSpCurVal != null)
            {
                // Passing the multicast delegate to Control.Invoke runs all of its handlers on the
                // control's thread, with SpIndex and a new EventArgs as the arguments.
                if (AutoRefresh.MainControl != null)
                    AutoRefresh.MainControl.Invoke(_rSpCurVal, SpIndex, new EventArgs());
                else
                    _rSpCurVal(SpIndex, new EventArgs());
            }
        }
        #endregion

        #region ----- EventSpCodeM -----
        private static EventSpCodeMDelegate _rSpCodeM;
        public delegate void EventSpCodeMDelegate(int SpIndex, EventArgs e);
        public static event EventSpCodeMDelegate EventSpCodeM
        {
            add { _rSpCodeM = (EventSpCodeMDelegate)Delegate.Combine(_rSpCodeM, value); }
            remove { _rSpCodeM = (EventSpCodeMDelegate)Delegate.Remove(_rSpCodeM, value); }
        }

        /// <summary>
        /// Same dispatch as EventSpCurValFire: does nothing with no handlers, marshals to
        /// MainControl when it is set, and otherwise calls directly.
        /// </summary>
        public static void EventSpCodeMFire(int SpIndex)
        {
            if (_rSpCodeM != null)
            {
                if (AutoRefresh.MainControl != null)
                    AutoRefresh.MainControl.Invoke(_rSpCodeM, SpIndex, new EventArgs());
                else
                    _rSpCodeM(SpIndex, new EventArgs());
            }
        }
        #endregion

        #region ----- EventSpMyChannel -----
        private static EventSpMyChannelDelegate _rSpMyChannel;
        public delegate void EventSpMyChannelDelegate(int SpIndex, EventArgs e);
        public static event EventSpMyChannelDelegate EventSpMyChannel
        {
            add { _rSpMyChannel = (EventSpMyChannelDelegate)Delegate.Combine(_rSpMyChannel, value); }
            remove { _rSpMyChannel = (EventSpMyChannelDelegate)Delegate.Remove(_rSpMyChannel, value); }
        }

        /// <summary>
        /// Fired when a spindle's channel changes. It uses the same MainControl dispatch as the
        /// other Fire methods.
        /// </summary>
        public static void EventSpMyChannelFire(int SpIndex)
        {
            if (_rSpMyChannel != null)
            {
                if (AutoRefresh.MainControl != null)
                    AutoRefresh.MainControl.Invoke(_rSpMyChannel, SpIndex, new EventArgs());
                else
                    _rSpMyChannel(SpIndex, new EventArgs());
            }
        }
        #endregion

        #region ----- EventSpNAkt -----
        private static EventSpNAktDelegate _rSpNAkt;
        public delegate void EventSpNAktDelegate(int SpIndex, EventArgs e);
        public static event EventSpNAktDelegate EventSpNAkt
        {
            add { _rSpNAkt = (EventSpNAktDelegate)Delegate.Combine(_rSpNAkt, value); }
            remove { _rSpNAkt = (EventSpNAktDelegate)Delegate.Remove(_rSpNAkt, value); }
        }

        /// <summary>
        /// Same dispatch as the other Fire methods, for changes to NAkt.
        /// </summary>
        public static void EventSpNAktFire(int SpIndex)
        {
            if (_rSpNAkt != null)
            {
                if (AutoRefresh.MainControl != null)
                    AutoRefresh.MainControl.Invoke(_rSpNAkt, SpIndex, new EventArgs());
                else
                    _rSpNAkt(SpIndex, new EventArgs());
            }
        }
        #endregion

        #region ----- EventSpOverR -----
        private static EventSpOverRDelegate _rSpOverR;
        public delegate void EventSpOverRDelegate(int SpIndex, EventArgs e);
        public static event EventSpOverRDelegate EventSpOverR
        {
            add { _rSpOverR = (EventSpOverRDelegate)Delegate.Combine(_rSpOverR, value); }
            remove { _rSpOverR = (EventSpOverRDelegate)Delegate.Remove(_rSpOverR, value); }
        }

        /// <summary>
        /// Same dispatch as the other Fire methods. RefreshSp may fire the channel override event
        /// just before calling this.
        /// </summary>
        public static void EventSpOverRFire(int SpIndex)
        {
            if (_rSpOverR != null)
            {
                if (AutoRefresh.MainControl != null)
                    AutoRefresh.MainControl.Invoke(_rSpOverR, SpIndex, new EventArgs());
                else
                    _rSpOverR(SpIndex, new EventArgs());
            }
        }
        #endregion

        #region ----- EventSpRange -----
        private static EventSpRangeDelegate _rSpRange;
        public delegate void EventSpRangeDelegate(int SpIndex, EventArgs e);
        public static event EventSpRangeDelegate EventSpRange
        {
            add { _rSpRange = (EventSpRangeDelegate)Delegate.Combine(_rSpRange, value); }
            remove { _rSpRange = (EventSpRangeDelegate)Delegate.Remove(_rSpRange, value); }
        }

        /// <summary>
        /// Same dispatch as the other Fire methods, for changes to Range.
        /// </summary>
        public static void EventSpRangeFire(int SpIndex)
        {
            if (_rSpRange != null)
            {
                if (AutoRefresh.MainControl != null)
                    AutoRefresh.MainControl.Invoke(_rSpRange, SpIndex, new EventArgs());
                else
                    _rSpRange(SpIndex, new EventArgs());
            }
        }
        #endregion

        #region ----- EventSpPhysNr -----
        private static EventSpPhysNrDelegate _rSpPhysNr;
        public delegate void EventSpPhysNrDelegate(int SpIndex, EventArgs e);
        public static event EventSpPhysNrDelegate EventSpPhysNr
        {
            add { _rSpPhysNr = (EventSpPhysNrDelegate)Delegate.Combine(_rSpPhysNr, value); }
            remove { _rSpPhysNr = (EventSpPhysNrDelegate)Delegate.Remove(_rSpPhysNr, value); }
        }

        /// <summary>
        /// Same dispatch as the other Fire methods. The index it receives is already derived from
        /// the new SpNr.
        /// </summary>
        public static void EventSpPhysNrFire(int SpIndex)
        {
            if (_rSpPhysNr != null)
            {
                if (AutoRefresh.MainControl != null)
                    AutoRefresh.MainControl.Invoke(_rSpPhysNr, SpIndex, new EventArgs());
                else
                    _rSpPhysNr(SpIndex, new EventArgs());
            }
        }
        #endregion

        #region ----- EventSpStatus -----
        private static EventSpStatusDelegate _rSpStatus;
        public delegate void EventSpStatusDelegate(int SpIndex, EventArgs e);
        public static event EventSpStatusDelegate EventSpStatus
        {
            add { _rSpStatus = (EventSpStatusDelegate)Delegate.Combine(_rSpStatus, value); }
            remove { _rSpStatus = (EventSpStatusDelegate)Delegate.Remove(_rSpStatus, value); }
        }

        /// <summary>
        /// Same dispatch as the other Fire methods, for changes to Status.
        /// </summary>
        public static void EventSpStatusFire(int SpIndex)
        {
            if (_rSpStatus != null)
            {
                if (AutoRefresh.MainControl != null)
                    AutoRefresh.MainControl.Invoke(_rSpStatus, SpIndex, new EventArgs());
                else
                    _rSpStatus(SpIndex, new EventArgs());
            }
        }
        #endregion

        #region ----- EventSpOvrDis -----
        private static EventSpOvrDelegate _rSpOvrDis;
        public delegate void EventSpOvrDelegate(int SpIndex, EventArgs e);
        public static event EventSpOvrDelegate EventSpOvrDis
        {
            add { _rSpOvrDis = (EventSpOvrDelegate)Delegate.Combine(_rSpOvrDis, value); }
            remove { _rSpOvrDis = (EventSpOvrDelegate)Delegate.Remove(_rSpOvrDis, value); }
        }

        /// <summary>
        /// Same dispatch as the other Fire methods, for changes to OvrDis.
        /// </summary>
        public static void EventSpOvrDisFire(int SpIndex)
        {
            if (_rSpOvrDis != null)
            {
                if (AutoRefresh.MainControl != null)
                    AutoRefresh.MainControl.Invoke(_rSpOvrDis, SpIndex, new EventArgs());
                else
                    _rSpOvrDis(SpIndex, new EventArgs());
            }
        }
        #endregion

        #region ----- Refresh spindle -----
        /// <summary>Refresh the spindle.</summary>
        public static void RefreshSp()
        {
            // A single instance is reused as the read buffer for every spindle in the loop.
            Direct.Measure.Spindles.tSpData _spData = new Direct.Measure.Spindles.tSpData();

            for (int i = 0; i < NumberOfSpindles; i++)
            {
                // Only spindles flagged in Params.ArraySpindlesUsed are polled. Entries for unused
                // spindles keep their earlier contents, and those are still passed on with
                // EventSpData.
                if (Params.ArraySpindlesUsed[i])
                {
                    // When GetSpData returns zero, the spindle is skipped for this pass: its
                    // stored data stays as it was and none of its field events fire.
                    if (Direct.Measure.Spindles.GetSpData(ref _spData, i) != 0)
                    {
                        // The stored field is updated before its event fires, so SpDataMem already
                        // holds the new value when a handler runs.
                        if (_spData.CurVal != SpDataMem[i].CurVal)
                        {
                            SpDataMem[i].CurVal = _spData.CurVal;
                            // The event index is the fresh SpNr minus 1, so SpNr 3 gives index 2.
                            // It equals the loop index i only when SpNr is i + 1.
                            EventSpCurValFire(_spData.SpNr - 1);
                        }
                        if (_spData.MCode != SpDataMem[i].MCode)
                        {
                            SpDataMem[i].MCode = _spData.MCode;
                            EventSpCodeMFire(_spData.SpNr - 1);
                        }
                        if (_spData.MyChannel != SpDataMem[i].MyChannel)
                        {
                            // A channel change also updates Params.Spindle[i].Ch, which makes this
                            // the only field written outside SpDataMem.
                            Params.Spindle[i].Ch = _spData.MyChannel;
                            SpDataMem[i].MyChannel = _spData.MyChannel;
                            EventSpMyChannelFire(_spData.SpNr - 1);
                        }
                        if (_spData.NAkt != SpDataMem[i].NAkt)
                        {
                            SpDataMem[i].NAkt = _spData.NAkt;
                            EventSpNAktFire(_spData.SpNr - 1);
                        }
                        if (_spData.OverR != SpDataMem[i].OverR)
                        {
                            SpDataMem[i].OverR = _spData.OverR;


                            // MyChannel is treated as 1-based: channel 2 fires the channel
                            // override event for index 1. A value of 0, or one above
                            // NumberOfChannels, skips the channel event. The spindle's own
                            // override event fires in every case.
                            if( ((_spData.MyChannel -1) > -1) && 
                                ((_spData.MyChannel -1) < Direct.Config.NumberOfChannels))
                                    AlnoTo.Channel.State.EventOverrideFire(_spData.MyChannel-1);  

                            EventSpOverRFire(_spData.SpNr - 1);
                        }
                        if (_spData.Range != SpDataMem[i].Range)
                        {
                            SpDataMem[i].Range = _spData.Range;
                            EventSpRangeFire(_spData.SpNr - 1);
                        }
                        // A change of number fires with the new SpNr, so the index passed to
                        // handlers follows the new physical number.
                        if (_spData.SpNr != SpDataMem[i].SpNr)
                        {
                            SpDataMem[i].SpNr = _spData.SpNr;
                            EventSpPhysNrFire(_spData.SpNr - 1);
                        }
                        if (_spData.Status != SpDataMem[i].Status)
                        {
                            SpDataMem[i].Status = _spData.Status;
                            EventSpStatusFire(_spData.SpNr - 1);
                        }
                        if (_spData.OvrDis != SpDataMem[i].OvrDis)
                        {
                            SpDataMem[i].OvrDis = _spData.OvrDis;
                            EventSpOvrDisFire(_spData.SpNr - 1);
                        }
                        // The whole entry is replaced after the comparisons, which also carries
                        // over any fields of _spData that are not compared above.
                        SpDataMem[i] = _spData;
                    }
                }
            }

            // EventSpData fires after every pass, even when nothing changed or no spindle was
            // read. Handlers receive the shared SpDataMem array itself, not a copy.
            if (_spDataEvent != null)
            {
                if (AutoRefresh.MainControl != null)
                    AutoRefresh.MainControl.Invoke(_spDataEvent, SpDataMem);
                else
                    _spDataEvent(SpDataMem);
            }
        }
        #endregion
        #endregion
    }
}
