/*
 * Keeps, for each controller channel, the last seen value of every modal M-code group and G-code
 * group, plus a P value tied to G group 14. It raises EventMCode or EventGCode for each group
 * whose polled value differs from the cached one. Init should run before the first M poll so every
 * M slot starts at -1; the G caches are never reset and start at 0. Both refresh methods skip
 * channels not marked used in Parameters.Params.ArrayChannelsUsed and channels whose read returns
 * 0. Each changed value is written to the cache before its event fires.
 */
using System;
using System.Collections.Generic;
using AlnoTo.Direct;

namespace AlnoTo.Channel
{
    public class ModalInfo
    {
        /// <summary>
        /// Handlers receive the channel index, the zero-based group index, the new cached value and
        /// a fresh EventArgs; the G delegate below uses the same shape.
        /// </summary>
        public delegate void EventMCodeDelegate(int chIndex, int Group, int Value, EventArgs e);
        public delegate void EventGCodeDelegate(int chIndex, int Group, int Value, EventArgs e);

        /// <summary>
        /// Last M value seen per channel and group; the 16 columns map one to one onto MGR1 to
        /// MGR16, so column 0 holds MGR1.
        /// </summary>
        public static int[,] Mgroup = new int[Config.NumberOfChannels, 16];
        /// <summary>
        /// Last G value seen per channel and group; Init does not touch it, so a first read of 0
        /// for a group raises no event.
        /// </summary>
        public static int[,] Ggroup = new int[Config.NumberOfChannels, Config.NumberOfGroupG];
        /// <summary>
        /// Last accepted group 14 P value per channel; -1 marks a value that was out of range, and
        /// the initial value is 0.
        /// </summary>
        public static int[] Ggroup14_P = new int[Config.NumberOfChannels];
        /// <summary>
        /// Multicast delegate behind EventMCode; it is null while no handler is attached, which the
        /// fire method checks.
        /// </summary>
        private static EventMCodeDelegate _rMCode;
        private static EventGCodeDelegate _rGCode;

        /// <summary>
        /// Sets every M slot to -1, so the next RefreshMCoce fires one event for each group whose
        /// read value is anything other than -1.
        /// </summary>
        public static void Init()
        {   //初始化
            for (int ch = 0; ch < Direct.Config.NumberOfChannels; ch++)
            {
                for (int i = 0; i < Mgroup.GetLength(1); i++)
                {
                    Mgroup[ch, i] = -1;
                }
            }
        }

        /// <summary>
        /// For each used channel whose GetMCodes call returns nonzero, compares MGR1..MGR16 with
        /// columns 0..15 and updates and fires only on a difference. Example: Mgroup[ch,2] is 8 and
        /// tM.MGR3 reads 9, so the slot becomes 9 and handlers get (ch, 2, 9); a group still at 8
        /// stays silent.
        /// </summary>
        public static void RefreshMCoce()
        {   //刷新M代码
            // One instance is passed by ref to the read of every channel in turn.
            Direct.Channel.State.tMCode tM = new Direct.Channel.State.tMCode();
            for (int ch = 0; ch < Direct.Config.NumberOfChannels; ch++)
            {
                // Convert.ToBoolean treats any nonzero return from GetMCodes as success; a channel
                // that returns 0 keeps its old cache and fires nothing.
                if (Parameters.Params.ArrayChannelsUsed[ch] && Convert.ToBoolean(Direct.Channel.State.GetMCodes(ch, ref tM)))
                {
                    if (tM.MGR1 != Mgroup[ch, 0])
                    {
                        // The cache is updated before firing, so a handler that reads Mgroup sees
                        // the new value; the same order holds for every group below.
                        Mgroup[ch, 0] = tM.MGR1;
                        EventMCodeFire(ch, 0, tM.MGR1);
                    }
                    if (tM.MGR2 != Mgroup[ch, 1])
                    {
                        Mgroup[ch, 1] = tM.MGR2;
                        EventMCodeFire(ch, 1, tM.MGR2);
                    }
                    if (tM.MGR3 != Mgroup[ch, 2])
                    {
                        Mgroup[ch, 2] = tM.MGR3;
                        EventMCodeFire(ch, 2, tM.MGR3);
                    }
                    if (tM.MGR4 != Mgroup[ch, 3])
                    {
                        Mgroup[ch, 3] = tM.MGR4;
                        EventMCodeFire(ch, 3, tM.MGR4);
                    }
                    if (tM.MGR5 != Mgroup[ch, 4])
                    {
                        Mgroup[ch, 4] = tM.MGR5;
                        EventMCodeFire(ch, 4, tM.MGR5);
                    }
                    if (tM.MGR6 != Mgroup[ch, 5])
                    {
                        Mgroup[ch, 5] = tM.MGR6;
                        EventMCodeFire(ch, 5, tM.MGR6);
                    }
                    if (tM.MGR7 != Mgroup[ch, 6])
                    {
                        Mgroup[ch, 6] = tM.MGR7;
                        EventMCodeFire(ch, 6, tM.MGR7);
                    }
                    if (tM.MGR8 != Mgroup[ch, 7])
                    {
                        Mgroup[ch, 7] = tM.MGR8;
                        EventMCodeFire(ch, 7, tM.MGR8);
                    }
                    if (tM.MGR9 != Mgroup[ch, 8])
                    {
                        Mgroup[ch, 8] = tM.MGR9;
                        EventMCodeFire(ch, 8, tM.MGR9);
                    }
                    if (tM.MGR10 != Mgroup[ch, 9])
                    {
                        Mgroup[ch, 9] = tM.MGR10;
                        EventMCodeFire(ch, 9, tM.MGR10);
                    }
                    if (tM.MGR11 != Mgroup[ch, 10])
                    {
                        Mgroup[ch, 10] = tM.MGR11;
                        EventMCodeFire(ch, 10, tM.MGR11);
                    }
                    if (tM.MGR12 != Mgroup[ch, 11])
                    {
                        Mgroup[ch, 11] = tM.MGR12;
                        EventMCodeFire(ch, 11, tM.MGR12);
                    }
                    if (tM.MGR13 != Mgroup[ch, 12])
                    {
                        Mgroup[ch, 12] = tM.MGR13;
                        EventMCodeFire(ch, 12, tM.MGR13);
                    }
                    if (tM.MGR14 != Mgroup[ch, 13])
                    {
                        Mgroup[ch, 13] = tM.MGR14;
                        EventMCodeFire(ch, 13, tM.MGR14);
                    }
                    if (tM.MGR15 != Mgroup[ch, 14])
                    {
                        Mgroup[ch, 14] = tM.MGR15;
                        EventMCodeFire(ch, 14, tM.MGR15);
                    }
                    if (tM.MGR16 != Mgroup[ch, 15])
                    {
                        Mgroup[ch, 15] = tM.MGR16;
                        EventMCodeFire(ch, 15, tM.MGR16);
                    }
                }
            }
        }

        /// <summary>
        /// For each used channel, builds and initialises a fresh ChGCode, reads all groups with
        /// GetAllGCode and fires EventGCode for each group whose value changed. Group 14 also fires
        /// when only its P value changed. Example: group 14 stays at 3 while P goes from 1 to 2, so
        /// Ggroup14_P becomes 2 and handlers get (ch, 14, 3).
        /// </summary>
        public static void RefreshGCoce()
        {   //刷新G代码
            for (int ch = 0; ch < Direct.Config.NumberOfChannels; ch++)
            {
                if (Parameters.Params.ArrayChannelsUsed[ch])
                {
                    Direct.Channel.State.ChGCode val = new Direct.Channel.State.ChGCode();
                    val.Init();
                    bool flag = false;
                    if (Convert.ToBoolean(Direct.Channel.State.GetAllGCode(ch, ref val)))
                    {
                        for (int group = 0; group < Config.NumberOfGroupG; group++)
                        {
                            // Cleared for every group, so only group 14 can force an event without
                            // a change in its own value.
                            flag = false;
                            if (group == 14)
                            {
                                int value = val.GGroup14_P;
                                // Accepts 0 through NumberOfSubWorkOffset inclusive; anything else
                                // is stored as -1, so two different out-of-range reads count as no
                                // change.
                                if (value < 0 || value > Direct.Config.NumberOfSubWorkOffset)
                                {
                                    value = -1;
                                }
                                if (value != Ggroup14_P[ch])
                                {
                                    Ggroup14_P[ch] = value;
                                    flag = true;
                                }
                            }
                            // The event carries the group value, not P; a handler that needs P
                            // must read Ggroup14_P, which is already updated at this point.
                            if (Ggroup[ch, group] != val.GGroup[group] || flag)
                            {
                                Ggroup[ch, group] = val.GGroup[group];
                                EventGCodeFire(ch, group, val.GGroup[group]);
                            }
                        }
                    }
                }
            }
        }

        #region MCode触发事件
        /// <summary>
        /// Custom accessors store handlers in _rMCode; Delegate.Remove of a handler that was never
        /// added leaves the list unchanged.
        /// </summary>
        public static event EventMCodeDelegate EventMCode
        {
            add
            {
                _rMCode = (EventMCodeDelegate)Delegate.Combine(_rMCode, value);
            }
            remove
            {
                _rMCode = (EventMCodeDelegate)Delegate.Remove(_rMCode, value);
            }
        }

        /// <summary>
        /// Does nothing when no handler is attached. When AutoRefresh.MainControl is set, the
        /// delegate and its arguments, in parameter order, go through that object's Invoke;
        /// otherwise the handlers run directly on the caller's thread.
        /// </summary>
        private static void EventMCodeFire(int chIndex, int Group, int Value)
        {
            if (_rMCode != null)
            {
                if (AutoRefresh.MainControl != null)
                {
                    AutoRefresh.MainControl.Invoke(_rMCode, new object[] { chIndex, Group, Value, new EventArgs() });
                }
                else
                {
                    _rMCode(chIndex, Group, Value, new EventArgs());
                }
            }
        }
        #endregion
        #region GCode触发事件
        /// <summary>
        /// Same storage scheme as EventMCode, kept in _rGCode.
        /// </summary>
        public static event EventGCodeDelegate EventGCode
        {
            add
            {
                _rGCode = (EventGCodeDelegate)Delegate.Combine(_rGCode, value);
            }
            remove
            {
                _rGCode = (EventGCodeDelegate)Delegate.Remove(_rGCode, value);
            }
        }

        /// <summary>
        /// Mirrors EventMCodeFire for G groups: skipped with no handlers, routed through
        /// MainControl.Invoke when it exists, else called directly.
        /// </summary>
        private static void EventGCodeFire(int chIndex, int Group, int Value)
        {
            if (_rGCode != null)
            {
                if (AutoRefresh.MainControl != null)
                {
                    AutoRefresh.MainControl.Invoke(_rGCode, new object[] { chIndex, Group, Value, new EventArgs() });
                }
                else
                {
                    _rGCode(chIndex, Group, Value, new EventArgs());
                }
            }
        }
        #endregion
    }
}
