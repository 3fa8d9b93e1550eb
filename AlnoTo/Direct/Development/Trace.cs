/*
 * Routes each trace operation to one of two back ends, chosen on every call by
 * Config.HMIClientMode: TraceSerialize in HMI client mode and TraceDLL otherwise. Arguments and
 * results pass through unchanged, so callers see exactly what the chosen back end returns.
 */
using System;


namespace AlnoTo.Direct.Development
{
    public class Trace
    {
        public static void Start()
        {
            // The mode is read on every call, not cached, so a change to HMIClientMode takes
            // effect on the next call.
            if (Config.HMIClientMode)
            {
                TraceSerialize.Start();
            }
            else
            {
                TraceDLL.Start();
            }
        }

        public static void Stop()
        {
            if (Config.HMIClientMode)
            {
                TraceSerialize.Stop();
            }
            else
            {
                TraceDLL.Stop();
            }
        }

        public static byte IsRunning()
        {
            if (Config.HMIClientMode)
            {
                return TraceSerialize.IsRunning();
            }
            else
            {
                return TraceDLL.IsRunning();
            }
        }

        public static int GetIndex()
        {
            if (Config.HMIClientMode)
            {
                return TraceSerialize.GetIndex();
            }
            else
            {
                return TraceDLL.GetIndex();
            }
        }

        public static int GetBuffSize()
        {
            if (Config.HMIClientMode)
            {
                return TraceSerialize.GetBuffSize();
            }
            else
            {
                return TraceDLL.GetBuffSize();
            }
        }

        /// <summary>
        /// Time, Name, P1 and P2 are passed by ref so the chosen back end can write record i into
        /// them; Name comes back as a raw pointer, not a string.
        /// </summary>
        public static byte GetRec(int i, ref int Time, ref IntPtr Name, ref double P1, ref double P2)
        {
            if (Config.HMIClientMode)
            {
                return TraceSerialize.GetRec(i, ref Time, ref Name, ref P1, ref P2);
            }
            else
            {
                return TraceDLL.GetRec(i, ref Time, ref Name, ref P1, ref P2);
            }
        }

        public static void CsharpTrace(int param)
        {
            if (Config.HMIClientMode)
            {
                TraceSerialize.CsharpTrace(param);
            }
            else
            {
                TraceDLL.CsharpTrace(param);
            }
        }
    }
}
