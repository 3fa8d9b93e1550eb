/*
 * Reads the machine keyboard lamp state for index 0 through the Direct layer. When that call
 * returns nonzero, it raises a static event carrying the two lamp bit fields and the yaxley and
 * spindle values. Handlers run through AutoRefresh.MainControl.Invoke when that control is set,
 * and directly on the calling thread otherwise.
 */
using System;

namespace AlnoTo.Common
{
    public class SwMachineKeyb
    {
        public delegate void EventKeyLedChangeDelegate(int ch, int lowled, int highled, short yaxley, short spindle);

        public static void RefreshKeyLed()
        {
            int index = 0;
            int keybLow = 0;
            int keybHigh = 0;
            short yaxley = 0;
            short spindle = 0;

            // Convert.ToBoolean treats any nonzero byte as success; on 0 no event fires and the
            // out values are dropped.
            if (Convert.ToBoolean(AlnoTo.Direct.Common.SwMachineKeyb.GetDispLed(index, out keybLow, out keybHigh, out yaxley, out spindle)))
            {
                EventKeyLedChangeFire(index, keybLow, keybHigh, yaxley, spindle);
            }
        }

        private static EventKeyLedChangeDelegate _rKeyLed;

        /// <summary>
        /// Occurs when PLC keybord lamp changed
        /// </summary>
        public static event EventKeyLedChangeDelegate EventKeyLedChange
        {
            add { _rKeyLed += value; }
            remove { _rKeyLed -= value; }
        }

        private static void EventKeyLedChangeFire(int index, int lowled, int highled, short yaxley, short spindle)
        {
            if (_rKeyLed != null)
            {
                if (AutoRefresh.MainControl != null)
                    AutoRefresh.MainControl.Invoke(_rKeyLed, index, lowled, highled, yaxley, spindle);
                else
                    _rKeyLed(index, lowled, highled, yaxley, spindle);
            }
        }
    }
}
