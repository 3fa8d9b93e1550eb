/*
 * Forwards every logic-analyzer call to one of two backends, picked at each call by
 * Config.HMIClientMode: LogicAnalyzerSerialize when the flag is true, LogicAnalyzerDLL when it is
 * false. Arguments go through unchanged and results come back unchanged, so this class adds no
 * checks, caching or state of its own. The flag is read on every call rather than stored, so a
 * change to it takes effect on the very next call.
 */
namespace AlnoTo.Direct.Service
{
    public class LogicAnalyzer
    {
        /// <summary>
        /// Both backends get the same index; any bounds rule for it is up to the backend, since
        /// nothing here checks it.
        /// </summary>
        public static int GetAnalData(int index)
        {
            if (Config.HMIClientMode)
            {
                return LogicAnalyzerSerialize.GetAnalData(index);
            }
            return LogicAnalyzerDLL.GetAnalData(index);
        }

        /// <summary>
        /// Sets one source slot; all six arguments, including the trig and isTrue flags, are passed
        /// in the same order to whichever backend is active.
        /// </summary>
        public static void SetAnalSource(int index, int id, int p1, int p2, bool trig, bool isTrue)
        {
            if (Config.HMIClientMode)
            {
                LogicAnalyzerSerialize.SetAnalSource(index, id, p1, p2, trig, isTrue);
                // Returning here stops the void methods from also calling the DLL backend after
                // the serialized one has run.
                return;
            }
            LogicAnalyzerDLL.SetAnalSource(index, id, p1, p2, trig, isTrue);
        }

        public static void ResetAnalParameters()
        {
            if (Config.HMIClientMode)
            {
                LogicAnalyzerSerialize.ResetAnalParameters();
                return;
            }
            LogicAnalyzerDLL.ResetAnalParameters();
        }

        public static void StartAnal()
        {
            if (Config.HMIClientMode)
            {
                LogicAnalyzerSerialize.StartAnal();
                return;
            }
            LogicAnalyzerDLL.StartAnal();
        }

        public static void StopAnal()
        {
            if (Config.HMIClientMode)
            {
                LogicAnalyzerSerialize.StopAnal();
                return;
            }
            LogicAnalyzerDLL.StopAnal();
        }

        /// <summary>
        /// The boolean and integer status getters from here down all follow the same pattern and
        /// report only what the active backend returns.
        /// </summary>
        public static bool GetAnalTrig()
        {
            if (Config.HMIClientMode)
            {
                return LogicAnalyzerSerialize.GetAnalTrig();
            }
            return LogicAnalyzerDLL.GetAnalTrig();
        }
        public static bool GetAnalReady()
        {
            if (Config.HMIClientMode)
            {
                return LogicAnalyzerSerialize.GetAnalReady();
            }
            return LogicAnalyzerDLL.GetAnalReady();
        }
        public static int GetAnalTrigTime()
        {
            if (Config.HMIClientMode)
            {
                return LogicAnalyzerSerialize.GetAnalTrigTime();
            }
            return LogicAnalyzerDLL.GetAnalTrigTime();
        }
        public static int GetAnalStopTime()
        {
            if (Config.HMIClientMode)
            {
                return LogicAnalyzerSerialize.GetAnalStopTime();
            }
            return LogicAnalyzerDLL.GetAnalStopTime();
        }
        public static int GetSizeOfAnalPuff()
        {
            if (Config.HMIClientMode)
            {
                return LogicAnalyzerSerialize.GetSizeOfAnalPuff();
            }
            return LogicAnalyzerDLL.GetSizeOfAnalPuff();
        }
        public static bool GetAnalStart()
        {
            if (Config.HMIClientMode)
            {
                return LogicAnalyzerSerialize.GetAnalStart();
            }
            return LogicAnalyzerDLL.GetAnalStart();
        }
        public static int GetAnalTime()
        {
            if (Config.HMIClientMode)
            {
                return LogicAnalyzerSerialize.GetAnalTime();
            }
            return LogicAnalyzerDLL.GetAnalTime();
        }
        public static int GetAnalCycle()
        {
            if (Config.HMIClientMode)
            {
                return LogicAnalyzerSerialize.GetAnalCycle();
            }
            return LogicAnalyzerDLL.GetAnalCycle();
        }
        public static bool GetAnalUsed(int index)
        {
            if (Config.HMIClientMode)
            {
                return LogicAnalyzerSerialize.GetAnalUsed(index);
            }
            return LogicAnalyzerDLL.GetAnalUsed(index);
        }
        /// <summary>
        /// The plc flag is forwarded as is; what it selects is decided by the backend.
        /// </summary>
        public static void SetAnalTime(bool plc)
        {
            if (Config.HMIClientMode)
            {
                LogicAnalyzerSerialize.SetAnalTime(plc);
                return;
            }
            LogicAnalyzerDLL.SetAnalTime(plc);
        }
    }
}
