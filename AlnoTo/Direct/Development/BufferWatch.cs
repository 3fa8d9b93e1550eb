/*
 * Forwards buffer-watch calls to BufferWatchSerialize when Config.HMIClientMode is true and to
 * BufferWatchDLL otherwise, passing arguments and ref values through unchanged.
 */
using System;

namespace AlnoTo.Direct.Development
{
    public class BufferWatch
    {
        /// <summary>
        /// Returns nothing; all results come back through the four ref parameters, including Block
        /// as a pointer.
        /// </summary>
        public static void Watch(ref Int32 popIndex, ref Int32 pushIndex, ref Int32 ChannelNumb, ref IntPtr Block)
        {
            if (Config.HMIClientMode)
                BufferWatchSerialize.Watch(ref popIndex, ref pushIndex, ref ChannelNumb, ref Block);
            else
                BufferWatchDLL.Watch(ref popIndex, ref pushIndex, ref ChannelNumb, ref Block);
        }

        public static byte WatchOnTheFly(byte iChecked, ref Int32 ChannelNumb)
        {
            if (Config.HMIClientMode)
                return BufferWatchSerialize.WatchOnTheFly(iChecked, ref ChannelNumb);
            else
                return BufferWatchDLL.WatchOnTheFly(iChecked, ref ChannelNumb);
        }

        /// <summary>
        /// data is a caller-owned buffer of iBuffLength bytes, handed to the backend as is.
        /// </summary>
        public static byte GetChannelFields(Int32 ch, IntPtr data, Int32 iBuffLength)
        {
            if (Config.HMIClientMode)
                return BufferWatchSerialize.GetChannelFields(ch, data, iBuffLength);
            else
                return BufferWatchDLL.GetChannelFields(ch, data, iBuffLength);
        }
    }
}
