/*
 * Polls every channel marked as used, reading its state through Direct.Channel.State.GetChState
 * into one shared scratch record. Each group of fields is compared with a per-channel remembered
 * copy in ChMemState. When a group differs, the copy is updated and one event for that group is
 * raised, so subscribers only hear about changes. All state is static and shared. RefreshChanels
 * is the only writer of the remembered copies and has to be called repeatedly to detect changes.
 * Each event raiser calls its handlers synchronously: through AutoRefresh.MainControl.Invoke when
 * that control is set, otherwise directly on the polling thread.
 */
using AlnoTo.Direct;
using static AlnoTo.Direct.Math;
using AlnoTo.Parameters;
using System;
using System.Windows.Forms;

namespace AlnoTo.Channel
{
    /// <summary>
    /// Every member is static, so the process has one set of remembered channel states and one
    /// subscriber list per event, no matter which code polls or subscribes.
    /// </summary>
    public class State
    {
        /// <summary>
        /// Scratch bit packer for the eight operating-mode flags. It is shared by all channels, so
        /// it is cleared before each use and is only meaningful during a single mode-change
        /// notification.
        /// </summary>
        private static IntBits IntChModes = new IntBits(0);
        /// <summary>
        /// A single buffer that GetChState overwrites for whichever channel is being processed.
        /// After a poll it holds what the last GetChState call left in it, not any particular
        /// channel, so outside code that needs a channel's state should read ChMemState[channel]
        /// instead.
        /// </summary>
        public static Direct.Channel.State.tChState ChState = new Direct.Channel.State.tChState();
        /// <summary>
        /// Last-reported state per channel, indexed by channel number. A field is copied here when
        /// its group is found changed, and ActFeed and SecCorr are copied on every pass. On the
        /// first poll, comparisons run against the array's initial contents, so every group whose
        /// live value differs from them fires once.
        /// </summary>
        public static Direct.Channel.State.tChState[] ChMemState = new Direct.Channel.State.tChState[Config.NumberOfChannels];
        /// <summary>
        /// Per-channel flag that is true when MLOCK or TEST is nonzero. It is recomputed only
        /// inside the TEST/MLOCK/FLOCK change branch, so between changes it keeps the value from
        /// the last change.
        /// </summary>
        public static bool[] ArrayTest = new bool[Config.NumberOfChannels];
        /// <summary>
        /// Per-channel bit mask: bit i set makes channel i report the tool code of its active
        /// physical spindle instead of the controller's ToolNumber. For example, 5 (binary 101)
        /// selects channels 0 and 2. C# takes an int shift count modulo 32, so only channels 0 to
        /// 31 map to distinct bits.
        /// </summary>
        public static int EnableSpindleToolNr = 0;
        /// <summary>
        /// Holds the tool number derived for the channel currently being processed. It is shared
        /// scratch and is overwritten for each channel.
        /// </summary>
        private static int toolNr = 0;
        /// <summary>
        /// Walks channels 0 to NumberOfChannels-1 in ascending order. Unused channels, and channels
        /// whose read returns zero, are skipped without touching ChMemState or raising anything.
        /// Within one channel, the groups are checked in a fixed order and each event is raised
        /// right after its fields are stored. Because Invoke waits for the handlers, a handler that
        /// reads ChMemState sees new values for groups already handled and old values for groups
        /// still ahead in the same pass.
        /// </summary>
        public static void RefreshChanels()
        {
            // Records whether INTD changed for the current channel, so that the start/stop check
            // further down also fires in that case. It is reassigned on both branches of the INTD
            // test, so a change on one channel never carries over to the next.
            bool flag = false;
            int index = 0;
            while (index < Config.NumberOfChannels)
            {
                // The && short-circuits, so GetChState is called only for used channels. Its
                // return value is treated as success when nonzero, and the ref argument overwrites
                // the shared ChState.
                if (Params.ArrayChannelsUsed[index] && Convert.ToBoolean(Direct.Channel.State.GetChState(index, ref State.ChState)))
                {
                    // ActFeed and the three SecCorr values are copied on every successful read and
                    // raise no event of their own. Subscribers see them only by reading ChMemState
                    // when some other event or their own timer prompts them.
                    State.ChMemState[index].ActFeed = State.ChState.ActFeed;
                    State.ChMemState[index].SecCorrX = State.ChState.SecCorrX;
                    State.ChMemState[index].SecCorrY = State.ChState.SecCorrY;
                    State.ChMemState[index].SecCorrZ = State.ChState.SecCorrZ;
                    // The eight mode flags are compared as one group. A change in any one of them
                    // copies all eight and raises a single event that carries the whole set, not
                    // one event per flag.
                    if (State.ChState.Jog != State.ChMemState[index].Jog || State.ChState.Incr != State.ChMemState[index].Incr || State.ChState.Hndl != State.ChMemState[index].Hndl || State.ChState.Ref != State.ChMemState[index].Ref || State.ChState.Edit != State.ChMemState[index].Edit || State.ChState.Aut != State.ChMemState[index].Aut || State.ChState.Mdi != State.ChMemState[index].Mdi || State.ChState.Sbex != State.ChMemState[index].Sbex)
                    {
                        State.ChMemState[index].Jog = State.ChState.Jog;
                        State.ChMemState[index].Incr = State.ChState.Incr;
                        State.ChMemState[index].Hndl = State.ChState.Hndl;
                        State.ChMemState[index].Ref = State.ChState.Ref;
                        State.ChMemState[index].Edit = State.ChState.Edit;
                        State.ChMemState[index].Aut = State.ChState.Aut;
                        State.ChMemState[index].Mdi = State.ChState.Mdi;
                        State.ChMemState[index].Sbex = State.ChState.Sbex;
                        // Clearing the packed value first keeps positions set for an earlier
                        // channel or an earlier change from leaking into this report, because
                        // IntChModes is shared.
                        State.IntChModes.IntNumber = 0;
                        State.IntChModes[0] = Convert.ToBoolean(State.ChState.Jog);
                        State.IntChModes[1] = Convert.ToBoolean(State.ChState.Incr);
                        State.IntChModes[2] = Convert.ToBoolean(State.ChState.Hndl);
                        State.IntChModes[3] = Convert.ToBoolean(State.ChState.Ref);
                        State.IntChModes[4] = Convert.ToBoolean(State.ChState.Edit);
                        State.IntChModes[5] = Convert.ToBoolean(State.ChState.Aut);
                        State.IntChModes[6] = Convert.ToBoolean(State.ChState.Mdi);
                        State.IntChModes[7] = Convert.ToBoolean(State.ChState.Sbex);
                        // chModes is IntChModes.IntNumber after positions 0 to 7 were written in
                        // the order Jog, Incr, Hndl, Ref, Edit, Aut, Mdi, Sbex. Handlers must
                        // decode it with the same position order.
                        State.EventOperationModesFire(index, State.IntChModes.IntNumber);
                    }
                    // TEST, MLOCK and FLOCK form one group with one event that carries only the
                    // channel index. Handlers read the new values from ChMemState or ArrayTest.
                    if (State.ChState.TEST != State.ChMemState[index].TEST || State.ChState.MLOCK != State.ChMemState[index].MLOCK || State.ChState.FLOCK != State.ChMemState[index].FLOCK)
                    {
                        State.ChMemState[index].TEST = State.ChState.TEST;
                        State.ChMemState[index].MLOCK = State.ChState.MLOCK;
                        State.ChMemState[index].FLOCK = State.ChState.FLOCK;
                        // Uses the freshly stored values. For example, TEST 0 and MLOCK 1 gives
                        // true, and TEST 0 and MLOCK 0 gives false. A change in FLOCK alone still
                        // raises the event but cannot change this flag.
                        State.ArrayTest[index] = Convert.ToBoolean(State.ChMemState[index].MLOCK) || Convert.ToBoolean(State.ChMemState[index].TEST);
                        State.EventOperationTestFire(index);
                    }
                    // Dry-run is tracked on its own, so toggling it does not raise the test event.
                    if (State.ChState.DRYRUN != State.ChMemState[index].DRYRUN)
                    {
                        State.ChMemState[index].DRYRUN = State.ChState.DRYRUN;
                        State.EventOperationDryRunFire(index);
                    }
                    // The logical and physical spindle indices are compared together, so a change
                    // in either raises one spindle-index event.
                    if (State.ChState.ActSpindleLog != State.ChMemState[index].ActSpindleLog || State.ChState.ActSpindlePhys != State.ChMemState[index].ActSpindlePhys)
                    {
                        State.ChMemState[index].ActSpindleLog = State.ChState.ActSpindleLog;
                        State.ChMemState[index].ActSpindlePhys = State.ChState.ActSpindlePhys;
                        State.EventSpindleIndexFire(index);
                    }
                    // Move, HOLD and Wait each have their own stored field and event, so one poll
                    // can raise any combination of the three.
                    if (State.ChState.Move != State.ChMemState[index].Move)
                    {
                        State.ChMemState[index].Move = State.ChState.Move;
                        State.EventMoveFire(index);
                    }
                    if (State.ChState.HOLD != State.ChMemState[index].HOLD)
                    {
                        State.ChMemState[index].HOLD = State.ChState.HOLD;
                        State.EventHoldFire(index);
                    }
                    if (State.ChState.Wait != State.ChMemState[index].Wait)
                    {
                        State.ChMemState[index].Wait = State.ChState.Wait;
                        State.EventWaitFire(index);
                    }
                    // An INTD change raises its own event and also sets flag, which forces the
                    // start/stop event below even when Start and Stop are unchanged.
                    if (State.ChState.INTD != State.ChMemState[index].INTD)
                    {
                        flag = true;
                        State.ChMemState[index].INTD = State.ChState.INTD;
                        State.EventINTDFire(index);
                    }
                    else
                        flag = false;
                    // Fin and Pos are handled between INTD and start/stop, so their handlers run
                    // before the start/stop handlers in the same pass.
                    if (State.ChState.Fin != State.ChMemState[index].Fin)
                    {
                        State.ChMemState[index].Fin = State.ChState.Fin;
                        State.EventFinFire(index);
                    }
                    if (State.ChState.Pos != State.ChMemState[index].Pos)
                    {
                        State.ChMemState[index].Pos = State.ChState.Pos;
                        State.EventPosFire(index);
                    }
                    // Fires on a change of Start or Stop, or when INTD changed in this pass. Start
                    // and Stop are re-stored even when only INTD triggered the branch, which
                    // leaves them unchanged.
                    if (State.ChState.Start != State.ChMemState[index].Start || State.ChState.Stop != State.ChMemState[index].Stop || flag)
                    {
                        State.ChMemState[index].Start = State.ChState.Start;
                        State.ChMemState[index].Stop = State.ChState.Stop;
                        State.EventStartStopFire(index);
                    }
                    // Feed and rapid overrides share one event, so a handler has to read both from
                    // ChMemState to tell which one moved.
                    if (State.ChState.FOverride != State.ChMemState[index].FOverride || State.ChState.ROverride != State.ChMemState[index].ROverride)
                    {
                        State.ChMemState[index].FOverride = State.ChState.FOverride;
                        State.ChMemState[index].ROverride = State.ChState.ROverride;
                        State.EventOverrideFire(index);
                    }
                    // Only the MmRot field is compared here. The handler gets just the channel
                    // index and reads the new value from ChMemState.
                    if (State.ChState.MmRot != State.ChMemState[index].MmRot)
                    {
                        State.ChMemState[index].MmRot = State.ChState.MmRot;
                        State.EventFeedChangeMMRotFire(index);
                    }
                    // The new increment value goes to the handler directly as a double, so the
                    // handler does not need to read ChMemState.
                    if (State.ChState.IncrVal != State.ChMemState[index].IncrVal)
                    {
                        State.ChMemState[index].IncrVal = State.ChState.IncrVal;
                        State.EventIncrValFire(index, State.ChState.IncrVal);
                    }
                    // The length-correction cell number is passed straight to the handler. Equal
                    // values on later polls raise nothing.
                    if (State.ChState.iLengthCorrCell != State.ChMemState[index].iLengthCorrCell)
                    {
                        State.ChMemState[index].iLengthCorrCell = State.ChState.iLengthCorrCell;
                        State.EventLengthCorrCellFire(index, State.ChState.iLengthCorrCell);
                    }
                    // Fires when the radius-correction cell, ToolRadius or QValue changes, but
                    // passes only the cell number. A change in ToolRadius or QValue alone reaches
                    // the handler with an unchanged cell, and the new radius and Q must be read
                    // from ChMemState.
                    if (State.ChState.iRadiusCorrCell != State.ChMemState[index].iRadiusCorrCell || (State.ChState.ToolRadius != State.ChMemState[index].ToolRadius || State.ChState.QValue != State.ChMemState[index].QValue))
                    {
                        State.ChMemState[index].iRadiusCorrCell = State.ChState.iRadiusCorrCell;
                        State.ChMemState[index].ToolRadius = State.ChState.ToolRadius;
                        State.ChMemState[index].QValue = State.ChState.QValue;
                        State.EventRadiusCorrCellFire(index, State.ChState.iRadiusCorrCell);
                    }
                    // The set feed is compared as a whole and handed to the handler after it is
                    // stored.
                    if (State.ChState.SetFeed != State.ChMemState[index].SetFeed)
                    {
                        State.ChMemState[index].SetFeed = State.ChState.SetFeed;
                        State.EventSetFeedFire(index, State.ChState.SetFeed);
                    }
                    // The default is the tool number reported by the controller for this channel.
                    State.toolNr = State.ChState.ToolNumber;
                    // When this channel's bit is set in EnableSpindleToolNr, the tool number comes
                    // from spindle data instead of the controller value.
                    if ((State.EnableSpindleToolNr & 1 << index) != 0)
                    {
                        // The physical spindle index must lie in 0 to NumberOfSpindles-1 before it
                        // is used to index SpDataMem. Anything else gives tool 0. For example,
                        // with two spindles, an ActSpindlePhys of 1 reads SpDataMem[1].TCode,
                        // while -1 or 2 yields 0.
                        if (State.ChState.ActSpindlePhys >= 0 && State.ChState.ActSpindlePhys < Config.NumberOfSpindles)
                            State.toolNr = Measure.Spindles.SpDataMem[State.ChState.ActSpindlePhys].TCode;
                        else
                            State.toolNr = 0;
                    }
                    // The comparison uses the derived tool number, so ChMemState.ToolNumber holds
                    // the derived value, not always the raw controller field. Setting or clearing
                    // a channel's bit in EnableSpindleToolNr can therefore raise this event on the
                    // next poll without any change on the controller.
                    if (State.toolNr != State.ChMemState[index].ToolNumber)
                    {
                        State.ChMemState[index].ToolNumber = State.toolNr;
                        State.EventToolNumberFire(index, State.toolNr);
                    }
                    if (State.ChState.DisOvr != State.ChMemState[index].DisOvr)
                    {
                        State.ChMemState[index].DisOvr = State.ChState.DisOvr;
                        State.EventDisOvrFire(index);
                    }
                    // Tool and workpiece calibration flags, their spindle selections and the
                    // offset number form one group. A change raises the touch event with touch set
                    // to false.
                    if (State.ChState.TLCalibrate != State.ChMemState[index].TLCalibrate || State.ChState.WPCalibrate != State.ChMemState[index].WPCalibrate || State.ChMemState[index].TLSpSel != State.ChState.TLSpSel || State.ChMemState[index].WPSpSel != State.ChState.WPSpSel || State.ChMemState[index].OffsetNo != State.ChState.OffsetNo)
                    {
                        State.ChMemState[index].TLCalibrate = State.ChState.TLCalibrate;
                        State.ChMemState[index].WPCalibrate = State.ChState.WPCalibrate;
                        State.ChMemState[index].TLSpSel = State.ChState.TLSpSel;
                        State.ChMemState[index].WPSpSel = State.ChState.WPSpSel;
                        State.ChMemState[index].OffsetNo = State.ChState.OffsetNo;
                        State.EventTouchTlWpChangeFire(index, false);
                    }
                    // A new TouchMask is always stored, but the event (touch true) fires only when
                    // the new mask is nonzero. For example, 0 to 4 fires, 4 to 0 stores silently,
                    // and a later 0 to 4 fires again.
                    if (State.ChMemState[index].TouchMask != State.ChState.TouchMask)
                    {
                        State.ChMemState[index].TouchMask = State.ChState.TouchMask;
                        if (State.ChState.TouchMask != 0)
                            State.EventTouchTlWpChangeFire(index, true);
                    }
                }
                // Advances after every channel, including skipped ones, so each index from 0 to
                // NumberOfChannels-1 is visited exactly once per call.
                ++index;
            }
        }

        /// <summary>
        /// chModes is the packed operating-mode value built from IntChModes in RefreshChanels.
        /// </summary>
        public delegate void EventOperationModesDelegate(int chIndex, int chModes, EventArgs e);

        /// <summary>
        /// Backing list for EventOperationModes. A null value means no subscribers, and each Fire
        /// helper checks for that before doing anything.
        /// </summary>
        private static State.EventOperationModesDelegate _rModes;

        /// <summary>
        /// The custom accessors only combine and remove delegates. Adding the same handler twice
        /// makes it run twice per event, and removing a handler that was never added leaves the
        /// list as it was.
        /// </summary>
        public static event State.EventOperationModesDelegate EventOperationModes
        {
            add
            {
                State._rModes += value;
            }
            remove
            {
                State._rModes -= value;
            }
        }

        /// <summary>
        /// Runs nothing when nobody is subscribed. When AutoRefresh.MainControl is set,
        /// Control.Invoke runs the handlers on that control's UI thread and blocks the polling loop
        /// until they return. An exception thrown by a handler propagates back into RefreshChanels.
        /// Without a main control, the handlers run directly on the caller's thread.
        /// </summary>
        private static void EventOperationModesFire(int chIndex, int chModes)
        {
            if (State._rModes == null)
                return;
            // Invoke binds the object array to the delegate's parameters by position, so the array
            // must keep the order chIndex, chModes, EventArgs. Control.Invoke also needs the
            // control's window handle to exist; before that, it throws instead of calling the
            // handlers.
            if (AutoRefresh.MainControl != null)
                AutoRefresh.MainControl.Invoke(State._rModes, new object[3]
                                                              {
                                                                (object)chIndex,
                                                                (object)chModes,
                                                                (object)new EventArgs()
                                                              });
            else
                State._rModes(chIndex, chModes, new EventArgs());
        }

        /// <summary>
        /// Raised when either the logical or the physical active spindle index of a channel
        /// changes. It carries only the channel index.
        /// </summary>
        public delegate void EventSpindleIndexDelegate(int chIndex, EventArgs e);

        private static State.EventSpindleIndexDelegate _rSpindleIndex;

        /// <summary>
        /// Same subscription pattern as the other events: plain combine and remove on the private
        /// backing field.
        /// </summary>
        public static event State.EventSpindleIndexDelegate EventSpindleIndex
        {
            add
            {
                State._rSpindleIndex += value;
            }
            remove
            {
                State._rSpindleIndex -= value;
            }
        }

        /// <summary>
        /// Same dispatch rule as EventOperationModesFire. The two-element array matches the
        /// (chIndex, e) signature.
        /// </summary>
        private static void EventSpindleIndexFire(int chIndex)
        {
            if (State._rSpindleIndex == null)
                return;
            if (AutoRefresh.MainControl != null)
                AutoRefresh.MainControl.Invoke(State._rSpindleIndex, new object[2]
                                                                     {
                                                                       (object)chIndex,
                                                                       (object)new EventArgs()
                                                                     });
            else
                State._rSpindleIndex(chIndex, new EventArgs());
        }

        /// <summary>
        /// Raised when TEST, MLOCK or FLOCK changes. ArrayTest[chIndex] has already been updated
        /// when the handlers run.
        /// </summary>
        public delegate void EventOperationTestDelegate(int chIndex, EventArgs e);

        private static State.EventOperationTestDelegate _rOpTest;

        public static event State.EventOperationTestDelegate EventOperationTest
        {
            add
            {
                State._rOpTest += value;
            }
            remove
            {
                State._rOpTest -= value;
            }
        }

        /// <summary>
        /// Dispatches on the main control's thread when one is set, otherwise inline. Either way,
        /// RefreshChanels waits for the handlers.
        /// </summary>
        private static void EventOperationTestFire(int chIndex)
        {
            if (State._rOpTest == null)
                return;
            if (AutoRefresh.MainControl != null)
                AutoRefresh.MainControl.Invoke(State._rOpTest, new object[2]
                                                               {
                                                                 (object)chIndex,
                                                                 (object)new EventArgs()
                                                               });
            else
                State._rOpTest(chIndex, new EventArgs());
        }

        /// <summary>
        /// Raised only on a DRYRUN change. It is independent of the test/lock group.
        /// </summary>
        public delegate void EventOperationDryRunDelegate(int chIndex, EventArgs e);

        private static State.EventOperationDryRunDelegate _rOpDry;

        public static event State.EventOperationDryRunDelegate EventOperationDryRun
        {
            add
            {
                State._rOpDry += value;
            }
            remove
            {
                State._rOpDry -= value;
            }
        }

        /// <summary>
        /// Same synchronous dispatch as the other Fire helpers, with the arguments in (chIndex, e)
        /// order.
        /// </summary>
        private static void EventOperationDryRunFire(int chIndex)
        {
            if (State._rOpDry == null)
                return;
            if (AutoRefresh.MainControl != null)
                AutoRefresh.MainControl.Invoke(State._rOpDry, new object[2]
                                                              {
                                                                (object)chIndex,
                                                                (object)new EventArgs()
                                                              });
            else
                State._rOpDry(chIndex, new EventArgs());
        }

        /// <summary>
        /// Raised when the channel's Move field changes in either direction. The new value is in
        /// ChMemState.
        /// </summary>
        public delegate void EventMoveDelegate(int chIndex, EventArgs e);

        private static State.EventMoveDelegate _rMove;

        public static event State.EventMoveDelegate EventMove
        {
            add
            {
                State._rMove += value;
            }
            remove
            {
                State._rMove -= value;
            }
        }

        /// <summary>
        /// Skips work when no handler is attached. Otherwise it marshals to the main control if one
        /// exists.
        /// </summary>
        private static void EventMoveFire(int chIndex)
        {
            if (State._rMove == null)
                return;
            if (AutoRefresh.MainControl != null)
                AutoRefresh.MainControl.Invoke(State._rMove, new object[2]
                                                             {
                                                               (object)chIndex,
                                                               (object)new EventArgs()
                                                             });
            else
                State._rMove(chIndex, new EventArgs());
        }

        /// <summary>
        /// Raised when HOLD changes. Handlers read the new value from ChMemState.
        /// </summary>
        public delegate void EventHoldDelegate(int chIndex, EventArgs e);

        private static State.EventHoldDelegate _rHold;

        public static event State.EventHoldDelegate EventHold
        {
            add
            {
                State._rHold += value;
            }
            remove
            {
                State._rHold -= value;
            }
        }

        /// <summary>
        /// Same dispatch rule as the other single-index events.
        /// </summary>
        private static void EventHoldFire(int chIndex)
        {
            if (State._rHold == null)
                return;
            if (AutoRefresh.MainControl != null)
                AutoRefresh.MainControl.Invoke(State._rHold, new object[2]
                                                             {
                                                               (object)chIndex,
                                                               (object)new EventArgs()
                                                             });
            else
                State._rHold(chIndex, new EventArgs());
        }

        /// <summary>
        /// Raised when the Wait field of a channel changes.
        /// </summary>
        public delegate void EventWaitDelegate(int chIndex, EventArgs e);

        private static State.EventWaitDelegate _rWait;

        public static event State.EventWaitDelegate EventWait
        {
            add
            {
                State._rWait += value;
            }
            remove
            {
                State._rWait -= value;
            }
        }

        /// <summary>
        /// Marshals through AutoRefresh.MainControl when available, otherwise calls inline.
        /// </summary>
        private static void EventWaitFire(int chIndex)
        {
            if (State._rWait == null)
                return;
            if (AutoRefresh.MainControl != null)
                AutoRefresh.MainControl.Invoke(State._rWait, new object[2]
                                                             {
                                                               (object)chIndex,
                                                               (object)new EventArgs()
                                                             });
            else
                State._rWait(chIndex, new EventArgs());
        }

        /// <summary>
        /// Raised when INTD changes. In the same pass this is always followed by the start/stop
        /// event for the channel, whether or not Start and Stop changed.
        /// </summary>
        public delegate void EventINTDDelegate(int chIndex, EventArgs e);

        private static State.EventINTDDelegate _rINTD;

        public static event State.EventINTDDelegate EventINTD
        {
            add
            {
                State._rINTD += value;
            }
            remove
            {
                State._rINTD -= value;
            }
        }

        /// <summary>
        /// Runs before Fin, Pos and start/stop are checked, so a handler here still sees their old
        /// stored values.
        /// </summary>
        private static void EventINTDFire(int chIndex)
        {
            if (State._rINTD == null)
                return;
            if (AutoRefresh.MainControl != null)
                AutoRefresh.MainControl.Invoke(State._rINTD, new object[2]
                                                             {
                                                               (object)chIndex,
                                                               (object)new EventArgs()
                                                             });
            else
                State._rINTD(chIndex, new EventArgs());
        }

        /// <summary>
        /// Raised when the channel's Fin field changes.
        /// </summary>
        public delegate void EventFinDelegate(int chIndex, EventArgs e);

        private static State.EventFinDelegate _rFin;

        public static event State.EventFinDelegate EventFin
        {
            add
            {
                State._rFin += value;
            }
            remove
            {
                State._rFin -= value;
            }
        }

        /// <summary>
        /// Same synchronous, optionally marshalled dispatch as the other helpers.
        /// </summary>
        private static void EventFinFire(int chIndex)
        {
            if (State._rFin == null)
                return;
            if (AutoRefresh.MainControl != null)
                AutoRefresh.MainControl.Invoke(State._rFin, new object[2]
                                                            {
                                                              (object)chIndex,
                                                              (object)new EventArgs()
                                                            });
            else
                State._rFin(chIndex, new EventArgs());
        }

        /// <summary>
        /// Raised when the channel's Pos field changes.
        /// </summary>
        public delegate void EventPosDelegate(int chIndex, EventArgs e);

        private static State.EventPosDelegate _rPos;

        public static event State.EventPosDelegate EventPos
        {
            add
            {
                State._rPos += value;
            }
            remove
            {
                State._rPos -= value;
            }
        }

        /// <summary>
        /// Dispatch follows the same rule as the other Fire helpers.
        /// </summary>
        private static void EventPosFire(int chIndex)
        {
            if (State._rPos == null)
                return;
            if (AutoRefresh.MainControl != null)
                AutoRefresh.MainControl.Invoke(State._rPos, new object[2]
                                                            {
                                                              (object)chIndex,
                                                              (object)new EventArgs()
                                                            });
            else
                State._rPos(chIndex, new EventArgs());
        }

        /// <summary>
        /// Raised when MmRot changes. It carries only the channel index.
        /// </summary>
        public delegate void EventFeedChangeMMRotDelegate(int chIndex, EventArgs e);

        private static State.EventFeedChangeMMRotDelegate _rFeedMmRot;

        public static event State.EventFeedChangeMMRotDelegate EventFeedChangeMMRot
        {
            add
            {
                State._rFeedMmRot += value;
            }
            remove
            {
                State._rFeedMmRot -= value;
            }
        }

        /// <summary>
        /// Calls the handlers on the main control's thread when it is set, otherwise directly.
        /// </summary>
        private static void EventFeedChangeMMRotFire(int chIndex)
        {
            if (State._rFeedMmRot == null)
                return;
            if (AutoRefresh.MainControl != null)
                AutoRefresh.MainControl.Invoke(State._rFeedMmRot, new object[2]
                                                                  {
                                                                    (object)chIndex,
                                                                    (object)new EventArgs()
                                                                  });
            else
                State._rFeedMmRot(chIndex, new EventArgs());
        }

        /// <summary>
        /// Raised when Start or Stop changes, and also whenever INTD changed in the same pass.
        /// </summary>
        public delegate void EventStartStopDelegate(int chIndex, EventArgs e);

        private static State.EventStartStopDelegate _rStartStop;

        public static event State.EventStartStopDelegate EventStartStop
        {
            add
            {
                State._rStartStop += value;
            }
            remove
            {
                State._rStartStop -= value;
            }
        }

        /// <summary>
        /// Runs after the INTD, Fin and Pos handlers for the same channel, because RefreshChanels
        /// checks those first.
        /// </summary>
        private static void EventStartStopFire(int chIndex)
        {
            if (State._rStartStop == null)
                return;
            if (AutoRefresh.MainControl != null)
                AutoRefresh.MainControl.Invoke(State._rStartStop, new object[2]
                                                                  {
                                                                    (object)chIndex,
                                                                    (object)new EventArgs()
                                                                  });
            else
                State._rStartStop(chIndex, new EventArgs());
        }

        /// <summary>
        /// Raised when the feed override or the rapid override changes. It carries only the channel
        /// index.
        /// </summary>
        public delegate void EventOverrideDelegate(int chIndex, EventArgs e);

        private static State.EventOverrideDelegate _rOverride;

        public static event State.EventOverrideDelegate EventOverride
        {
            add
            {
                State._rOverride += value;
            }
            remove
            {
                State._rOverride -= value;
            }
        }

        /// <summary>
        /// Unlike the other Fire helpers this one is public, so other code can raise the override
        /// event without a detected change, for example to make subscribers re-read the current
        /// overrides.
        /// </summary>
        public static void EventOverrideFire(int chIndex)
        {
            if (State._rOverride == null)
                return;
            if (AutoRefresh.MainControl != null)
                AutoRefresh.MainControl.Invoke(State._rOverride, new object[2]
                                                                 {
                                                                   (object)chIndex,
                                                                   (object)new EventArgs()
                                                                 });
            else
                State._rOverride(chIndex, new EventArgs());
        }

        /// <summary>
        /// Unlike most events here, the handler gets the value itself and no EventArgs.
        /// </summary>
        public delegate void EventIncrValDelegate(int chIndex, double incVal);

        private static State.EventIncrValDelegate _incEvent;

        public static event State.EventIncrValDelegate EventIncrVal
        {
            add
            {
                State._incEvent += value;
            }
            remove
            {
                State._incEvent -= value;
            }
        }

        /// <summary>
        /// The double is boxed into the Invoke array in the same position as the incVal parameter.
        /// </summary>
        private static void EventIncrValFire(int ChIndex, double p)
        {
            if (State._incEvent == null)
                return;
            if (AutoRefresh.MainControl != null)
                AutoRefresh.MainControl.Invoke(State._incEvent, new object[2]
                                                                {
                                                                  (object)ChIndex,
                                                                  (object)p
                                                                });
            else
                State._incEvent(ChIndex, p);
        }

        /// <summary>
        /// LengthCell is the newly stored iLengthCorrCell value of the channel.
        /// </summary>
        public delegate void EventLengthCorrCellDelegate(int chIndex, int LengthCell, EventArgs e);

        private static State.EventLengthCorrCellDelegate _rLengthCorrCell;

        public static event State.EventLengthCorrCellDelegate EventLengthCorrCell
        {
            add
            {
                State._rLengthCorrCell += value;
            }
            remove
            {
                State._rLengthCorrCell -= value;
            }
        }

        /// <summary>
        /// Sends the channel index and the new length-correction cell, in that order, to match the
        /// delegate.
        /// </summary>
        private static void EventLengthCorrCellFire(int chIndex, int LengthCell)
        {
            if (State._rLengthCorrCell == null)
                return;
            if (AutoRefresh.MainControl != null)
                AutoRefresh.MainControl.Invoke(State._rLengthCorrCell, new object[3]
                                                                       {
                                                                         (object)chIndex,
                                                                         (object)LengthCell,
                                                                         (object)new EventArgs()
                                                                       });
            else
                State._rLengthCorrCell(chIndex, LengthCell, new EventArgs());
        }

        /// <summary>
        /// RadiusCell is the stored iRadiusCorrCell. It can equal the previous value when only
        /// ToolRadius or QValue changed.
        /// </summary>
        public delegate void EventRadiusCorrCellDelegate(int chIndex, int RadiusCell, EventArgs e);

        private static State.EventRadiusCorrCellDelegate _rRadiusCorrCell;

        public static event State.EventRadiusCorrCellDelegate EventRadiusCorrCell
        {
            add
            {
                State._rRadiusCorrCell += value;
            }
            remove
            {
                State._rRadiusCorrCell -= value;
            }
        }

        /// <summary>
        /// Dispatches the same way as the length-cell event, with the radius cell as the second
        /// argument.
        /// </summary>
        private static void EventRadiusCorrCellFire(int chIndex, int RadiusCell)
        {
            if (State._rRadiusCorrCell == null)
                return;
            if (AutoRefresh.MainControl != null)
                AutoRefresh.MainControl.Invoke(State._rRadiusCorrCell, new object[3]
                                                                       {
                                                                         (object)chIndex,
                                                                         (object)RadiusCell,
                                                                         (object)new EventArgs()
                                                                       });
            else
                State._rRadiusCorrCell(chIndex, RadiusCell, new EventArgs());
        }

        /// <summary>
        /// SetFeed is the newly stored set feed of the channel.
        /// </summary>
        public delegate void EventSetFeedDelegate(int chIndex, double SetFeed, EventArgs e);

        private static State.EventSetFeedDelegate _rSetFeed;

        public static event State.EventSetFeedDelegate EventSetFeed
        {
            add
            {
                State._rSetFeed += value;
            }
            remove
            {
                State._rSetFeed -= value;
            }
        }

        /// <summary>
        /// The feed value is boxed as a double in the Invoke array, matching the delegate's second
        /// parameter.
        /// </summary>
        private static void EventSetFeedFire(int chIndex, double SetFeed)
        {
            if (State._rSetFeed == null)
                return;
            if (AutoRefresh.MainControl != null)
                AutoRefresh.MainControl.Invoke(State._rSetFeed, new object[3]
                                                                {
                                                                  (object)chIndex,
                                                                  (object)SetFeed,
                                                                  (object)new EventArgs()
                                                                });
            else
                State._rSetFeed(chIndex, SetFeed, new EventArgs());
        }

        /// <summary>
        /// ToolNumber is the derived tool number: a spindle's TCode, 0 for an out-of-range spindle,
        /// or the controller value, depending on EnableSpindleToolNr.
        /// </summary>
        public delegate void EventToolNumberDelegate(int chIndex, int ToolNumber, EventArgs e);

        private static State.EventToolNumberDelegate _rToolNumber;

        public static event State.EventToolNumberDelegate EventToolNumber
        {
            add
            {
                State._rToolNumber += value;
            }
            remove
            {
                State._rToolNumber -= value;
            }
        }

        /// <summary>
        /// Dispatches with the channel index and the derived tool number, in that order.
        /// </summary>
        private static void EventToolNumberFire(int chIndex, int ToolNumber)
        {
            if (State._rToolNumber == null)
                return;
            if (AutoRefresh.MainControl != null)
                AutoRefresh.MainControl.Invoke(State._rToolNumber, new object[3]
                                                                   {
                                                                     (object)chIndex,
                                                                     (object)ToolNumber,
                                                                     (object)new EventArgs()
                                                                   });
            else
                State._rToolNumber(chIndex, ToolNumber, new EventArgs());
        }

        /// <summary>
        /// Raised when the channel's DisOvr field changes.
        /// </summary>
        public delegate void EventDisOvrDelegate(int chIndex, EventArgs e);

        private static State.EventDisOvrDelegate _rDisOvr;

        public static event State.EventDisOvrDelegate EventDisOvr
        {
            add
            {
                State._rDisOvr += value;
            }
            remove
            {
                State._rDisOvr -= value;
            }
        }

        /// <summary>
        /// Same dispatch rule as the other Fire helpers.
        /// </summary>
        private static void EventDisOvrFire(int chIndex)
        {
            if (State._rDisOvr == null)
                return;
            if (AutoRefresh.MainControl != null)
                AutoRefresh.MainControl.Invoke(State._rDisOvr, new object[2]
                                                               {
                                                                 (object)chIndex,
                                                                 (object)new EventArgs()
                                                               });
            else
                State._rDisOvr(chIndex, new EventArgs());
        }

        /// <summary>
        /// touch is false when a calibration flag, spindle selection or offset number changed. It
        /// is true when TouchMask changed to a nonzero value.
        /// </summary>
        public delegate void EventTouchTlWpChangeDelegate(int chIndex, bool touch, EventArgs e);

        private static State.EventTouchTlWpChangeDelegate _rTouch;

        public static event State.EventTouchTlWpChangeDelegate EventTouchTlWpChange
        {
            add
            {
                State._rTouch += value;
            }
            remove
            {
                State._rTouch -= value;
            }
        }

        /// <summary>
        /// Can run twice for one channel in a single poll: first with false from the calibration
        /// group, then with true from the TouchMask check.
        /// </summary>
        private static void EventTouchTlWpChangeFire(int chIndex, bool touch)
        {
            if (State._rTouch == null)
                return;
            if (AutoRefresh.MainControl != null)
                AutoRefresh.MainControl.Invoke(State._rTouch, new object[3]
                                                              {
                                                                (object)chIndex,
                                                                (object)touch,
                                                                (object)new EventArgs()
                                                              });
            else
                State._rTouch(chIndex, touch, new EventArgs());
        }
    }
}
