/*
 * Wraps the start, stop, next-position and difference calls, sending each to ServoGuideSerialize
 * when Config.HMIClientMode is true and to ServoGuideDLL otherwise. ServoGGetNextPos hands back a
 * ServoPos record by ref.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Service
{
    public class ServoGuide
    {
        /// <summary>
        /// Explicit Sequential layout keeps the four doubles in declared order, 32 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct ServoPos
        {
            public Double intpos1;
            public Double intpos2;
            public Double actpos1;
            public Double actpos2;
        };

        public static void ServoGStart()
        {
            if (Config.HMIClientMode)
                ServoGuideSerialize.ServoGStart();
            else
                ServoGuideDLL.ServoGStart();
        }

        public static void ServoGStop()
        {
            if (Config.HMIClientMode)
                ServoGuideSerialize.ServoGStop();
            else
                ServoGuideDLL.ServoGStop();
        }

        /// <summary>
        /// servPos is by ref, so the backend can write the positions into the caller's struct. The
        /// byte return is separate.
        /// </summary>
        public static byte ServoGGetNextPos(ref ServoPos servPos)
        {
            if (Config.HMIClientMode)
                return ServoGuideSerialize.ServoGGetNextPos(ref servPos);
            else
                return ServoGuideDLL.ServoGGetNextPos(ref servPos);
        }

        public static Int32 ServoAskDiff()
        {
            if (Config.HMIClientMode)
                return ServoGuideSerialize.ServoAskDiff();
            else
                return ServoGuideDLL.ServoAskDiff();
        }
    }
}
