/*
 * Reads and sets per-channel timer and part counters, choosing the back end from
 * Config.HMIClientMode on each call. Counter reads and the today-parts setter work in both modes;
 * the timer calls have only a DLL path, so in client mode they return false.
 */
namespace AlnoTo.Direct.Channel
{
    public class TimersCounters
    {


        public static  byte GetChCounters(int ChNr, ref sTimersCounters p)
        {
            if (Config.HMIClientMode)
                return TimersCountersSerialize.GetChCounters(ChNr, ref p);
            else
                return TimersCountersDLL.GetChCounters(ChNr, ref p);
        }

        /// <summary>
        /// number is forwarded unchanged to the back end's SetTodayPartsNrm, and the bool result is
        /// that back end's answer.
        /// </summary>
        public static  bool SetTodayPartsNumber(int ChNr, uint number)
        {
            if (Config.HMIClientMode)
                return TimersCountersSerialize.SetTodayPartsNrm( ChNr,  number);
            else
                return TimersCountersDLL.SetTodayPartsNrm(ChNr,  number);
        }



        /// <summary>
        /// In client mode false is returned at once and timers and index keep the values the caller
        /// passed, so check the result before reading them.
        /// </summary>
        public static  bool GetTimersMainSub(int ch, ref sTimersMainSub timers,  ref int index)
        {
            if (Config.HMIClientMode)
                return false;
            else
                return TimersCountersDLL.GetTimersMainSub(ch, ref timers, ref index);
        }

        public static bool GetTimerPuffDistance(int ch, ref int dist)
        {
            if (Config.HMIClientMode)
                return false;
            else
                return TimersCountersDLL.GetTimerPuffDistance(ch, ref dist);
        }


        public static bool ClearTimerPuff(int ch)
        {
            if (Config.HMIClientMode)
                return false;
            else
                return TimersCountersDLL.ClearTimerPuff(ch);
        }



        /// <summary>
        /// Filled by GetChCounters; time fields are long and part counts are uint.
        /// </summary>
        public struct sTimersCounters
        {
            public long PwrOnTime;
            public long OprtTime;
            public long CuttigTime;
            public long IntervalMeter;
            public long PartTime;
            public long LastPartTime;
            public uint TotalParts;
            public uint MachndParts;
            public uint ReqrdParts;
            public uint TodayParts;
        }

        public struct sTimersMainSub
        {
            public int ToolNumber;
            public long ToolTime;
            public long DwellTime;
            public long MainTime;
            public long SubTime;
        }
    }
}
