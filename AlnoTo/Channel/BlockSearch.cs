/*
 * Keeps a per-channel cache of the program block search state and reports changes to it. Init sets
 * the window index of each used channel to -1. RefreshBlockSrch is called repeatedly: it polls the
 * Direct layer for each used channel, stores any new state and raises EventProgSearchState.
 * Handlers run through AutoRefresh.MainControl when that is set.
 */
using System;
using AlnoTo.Direct;
using AlnoTo.Parameters;
using AlnoTo.Direct.Channel;

namespace AlnoTo.Channel
{
    /// <summary>
    /// cte informace o aktualni bloku
    /// </summary>
    public class BlockSearch
    {
        #region Blok Search

        public struct BlockSearchProp
        {
            public AlnoTo.Direct.Channel.BlockSearch.BlockSearchState SearchState;
            public int WindowIndex;
        }

        public delegate void EventProgSearchStateDelegate(int chIndex, byte state, int index, EventArgs e);
        /// <summary>
        /// Static, so a handler stays attached for the whole process until it is removed.
        /// </summary>
        private static EventProgSearchStateDelegate _rProgSearchState;
        public static event EventProgSearchStateDelegate EventProgSearchState
        {
            add { _rProgSearchState += value; }
            remove { _rProgSearchState -= value; }
        }

        private static void EventProgSearchStateFire(int chIndex, byte state, int index)
        {
            if (_rProgSearchState != null)
            {
                // When MainControl exists, the handlers are dispatched through its Invoke.
                // Otherwise they are called directly on the polling thread.
                if (AutoRefresh.MainControl != null)
                    AutoRefresh.MainControl.Invoke(_rProgSearchState, chIndex, state, index, new EventArgs());
                else
                    _rProgSearchState(chIndex, state, index, new EventArgs());
            }
        }

        /// <summary>
        /// stav hledani bloku
        /// </summary>
        public static BlockSearchProp[] ChProgSearchState = new BlockSearchProp[Config.NumberOfChannels];

        /// <summary>
        /// inkything dosaci bloku
        /// </summary>
        public static void Init()
        {
            for (int ch = 0; ch < Config.NumberOfChannels; ch++)
            {
                if (Params.ArrayChannelsUsed[ch])
                {
                    // -1 is the index passed to handlers until other code sets WindowIndex.
                    // Channels that are not used keep the default 0.
                    ChProgSearchState[ch].WindowIndex = -1;
                }
            }
        }

        /// <summary>
        /// manual
        /// BlockSrch:   refresh
        /// </summary>
        public static void RefreshBlockSrch()
        {
            for (int i = 0; i < Config.NumberOfChannels; i++)
            {
                if (Params.ArrayChannelsUsed[i])
                {
                    byte tmpState = 0;
                    // The state is taken only when the call returns 1. Any other return leaves
                    // both the cache and the event untouched.
                    if (AlnoTo.Direct.Channel.BlockSearch.GetProgramSearchState(i, 1, ref tmpState) == 1)
                    {
                        // SearchState starts at the enum's zero value, so a first poll that reads
                        // 0 fires nothing. For example, with 0 cached, reading 2 stores 2 and
                        // fires (i, 2, WindowIndex).
                        if (tmpState != (byte)ChProgSearchState[i].SearchState)
                        {
                            ChProgSearchState[i].SearchState = (AlnoTo.Direct.Channel.BlockSearch.BlockSearchState)tmpState;
                            EventProgSearchStateFire(i, tmpState, ChProgSearchState[i].WindowIndex);
                        }
                    }
                }
            }
        }

        #endregion
    }


}
