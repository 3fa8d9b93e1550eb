using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AlnoTo.Channel
{
    /// <summary>
    /// TimersCounters - VELRETOR timers and counters
    /// </summary>
    public class TimersCounters
    {
        #region Enums

        /// <summary>
        /// Timer types - eTimerTyp
        /// </summary>
        public enum eTimerTyp : byte
        {
            T_TIM_UTC,
            T_TIMPwrOn,
            T_TIMPayMor,
            T_TIMPayOffs,
            T_TIMAuto = 8,
            T_TIMCut,
            T_TIMTimer,
            T_TIMPart,
        }


        /// <summary>
        /// Result codes - eResultVal
        /// </summary>
        public enum eResultVal
        {
            RES_InitVal = -99999,
            /// <summary>
            /// Operation finished successfully
            /// </summary>
            RES_Success = 1,
            /// <summary>
            /// CRC error
            /// </summary>
            RES_CRCError = 0,
            /// <summary>
            /// Operation cannot be performed - mutex error
            /// </summary>
            RES_MutexError = -1,
            /// <summary>
            /// Operation finished WITH error, param.. invalid
            /// </summary>
            RES_ParamInvalid = -2,
            /// <summary>
            /// Operation finished WITH error - out of frame
            /// </summary>
            RES_OutOfFrame = -3,
            /// <summary>
            /// Failure - unspecifed result 
            /// </summary>
            RES_Failure = -4,
            /// <summary>
            /// Mutex timeout - mutex not released
            /// </summary>
            RES_MutexTimout = -5,
            /// <summary>
            /// Event timeout - event not acquired
            /// </summary>
            RES_EventTimout = -6,
            /// <summary>
            /// ECAT Read data error
            /// </summary>
            RES_ECAT_DataErr = -7,
            /// <summary>
            /// ECAT timeout for read data
            /// </summary>
            RES_ECAT_ReadTout = -8,
            /// <summary>
            /// ECAT timeout for write data
            /// </summary>
            RES_ECAT_WriteTout = -9,
            /// <summary>
            /// Value out of range
            /// </summary>
            RES_OutOfRange = -10,
            /// <summary>
            /// Data error
            /// </summary>
            RES_DataError = -11,
            /// <summary>
            /// Blackboxer buisy
            /// </summary>
            RES_BBOX_Work = -12,
            /// <summary>
            /// File error
            /// </summary>
            RES_FileError = -90,
            /// <summary>
            /// File name empty
            /// </summary>
            RES_FileNameEmpty = -91,
            /// <summary>
            /// File initialize error
            /// </summary>
            RES_FileInitErr = -92,
            /// <summary>
            /// Internal error
            /// </summary>
            RES_InternalError = -99,
            /// <summary>
            /// Not implemented
            /// </summary>
            RES_NotImplemented = -100
        }

        #endregion

        /// <summary>
        /// NVRAM callback
        /// </summary>
        /// <param name="Data">Data</param>
        /// <param name="DataLen">Data length</param>
        /// <param name="Result">Result code</param>
        public delegate void NVRAM_Callback_type(IntPtr Data, uint DataLen, eResultVal Result);

        #region Public functions

        #region Timers and counters
        /// <summary>
        /// Timer and counter logc init list
        /// </summary>
        public static List<Direct.Channel.TimersCounters.sTimersMainSub>[] TimerList = new List<Direct.Channel.TimersCounters.sTimersMainSub>[Direct.Config.NumberOfChannels];

        /// <summary>
        /// Timer and counter list
        /// </summary>
        public static Direct.Channel.TimersCounters.sTimersCounters[] ChTimersCounters = new Direct.Channel.TimersCounters.sTimersCounters[Direct.Config.NumberOfChannels];

        /// <summary>
        /// Timer and counter memory
        /// </summary>
        public static Direct.Channel.TimersCounters.sTimersCounters[] ChTimersMem = new Direct.Channel.TimersCounters.sTimersCounters[Direct.Config.NumberOfChannels];

        /// <summary>
        /// Timer and counter refresh
        /// </summary>
        public static void RefreshCounters()
        {
            Direct.Channel.TimersCounters.sTimersCounters TimerMem = new AlnoTo.Direct.Channel.TimersCounters.sTimersCounters();

            for (int i = 0; i < Direct.Config.NumberOfChannels; i++)
            {
                if (Parameters.Params.ArrayChannelsUsed[i])
                {
                    if (Convert.ToBoolean(Direct.Channel.TimersCounters.GetChCounters(i, ref TimerMem)))
                    {
                        ChTimersCounters[i] = TimerMem;
                        if (TimerMem.MachndParts != ChTimersMem[i].MachndParts || TimerMem.ReqrdParts != ChTimersMem[i].ReqrdParts ||
                           TimerMem.TodayParts != ChTimersMem[i].TodayParts || TimerMem.TotalParts != ChTimersMem[i].TotalParts)
                        {
                            ChTimersMem[i] = ChTimersCounters[i];
                            EventPartsCountFire(i);
                        }
                        else
                            ChTimersMem[i] = ChTimersCounters[i];
                    }
                    if (TimerList[i] == null)
                        TimerList[i] = new List<Direct.Channel.TimersCounters.sTimersMainSub>();
                }
            }
        }
        #endregion

        #region Counters
        /// <summary>
        /// Body count delegate
        /// </summary>
        /// <param name="chIndex">Channel index</param>
        /// <param name="e">Event arguments</param>
        public delegate void EventPartsCountDelegate(int chIndex, EventArgs e);

        /// <summary>
        /// Parts count event
        /// </summary>
        public static event EventPartsCountDelegate EventPartsCount
        {
            add
            {
                _rPartsCount += value;
            }

            remove
            {
                _rPartsCount -= value;
            }
        }

        private static EventPartsCountDelegate _rPartsCount = null;

        /// <summary>
        /// Fire body count event
        /// </summary>
        /// <param name="chIndex">Channnel index</param>
        private static void EventPartsCountFire(int chIndex)
        {
            if (_rPartsCount != null)
            {
                if (AutoRefresh.MainControl != null)
                    AutoRefresh.MainControl.Invoke(_rPartsCount, new object[] { chIndex, new EventArgs() });
                else
                    _rPartsCount(chIndex, new EventArgs());
            }
        }
        #endregion

        #region Part timer

        /// <summary>
        /// Part timer delegate
        /// </summary>
        /// <param name="chIndex">Channel index</param>
        /// <param name="e">Event arguments</param>
        public delegate void EventToolTimerCountDelegate(int chIndex, EventArgs e);

        /// <summary>
        /// Tool timer count event
        /// </summary>
        public static event EventToolTimerCountDelegate EventToolTimerCount
        {
            add
            {
                _rToolTCount += value;
            }

            remove
            {
                _rToolTCount -= value;
            }
        }

        private static EventToolTimerCountDelegate _rToolTCount = null;

        /// <summary>
        /// Fire tool timer count event
        /// </summary>
        /// <param name="chIndex">Channnel index</param>
        private static void EventToolTimerCountFire(int chIndex)
        {
            if (_rToolTCount != null)
            {
                if (AutoRefresh.MainControl != null)
                    AutoRefresh.MainControl.Invoke(_rToolTCount, new object[] { chIndex, new EventArgs() });
                else
                    _rToolTCount(chIndex, new EventArgs());
            }
        }
        #endregion
        #endregion
    }
}
