/*
 * Drives the HMI's startup and its periodic data refresh. LoadBaseData runs first: it picks local
 * or remote-client mode by checking for NCTrt.dll and, in client mode, opens the interface and
 * asks whether the server is running. CallRTInitialize then initialises the channel and program
 * modules, sets RT_OK and fires the RT-init event. RefreshData is called repeatedly after that to
 * pull fresh state into each module, and it honours the mode LoadBaseData chose. Hardware
 * temperatures read during each refresh are cached in static fields and exposed read-only.
 */
namespace AlnoTo
{
    using AlnoTo.Channel;
    using AlnoTo.Common;
    using AlnoTo.Direct;
    using AlnoTo.Direct.Common;
    using AlnoTo.Direct.Development;
    using AlnoTo.Measure;
    using AlnoTo.PLC;
    using System;
    using System.IO;
    using System.Windows.Forms;

    public class AutoRefresh
    {
        /// <summary>
        /// Set to true when a refresh cycle throws, and cleared only after a cycle completes every
        /// step.
        /// </summary>
        private static bool bErrorWas = false;
        /// <summary>
        /// Counts refresh cycles that threw; nothing shown here resets it.
        /// </summary>
        private static int errorCountNr = 0;
        private static byte ftempCpu = 0;
        private static byte ftempSys = 0;
        private static bool bInitRun = true;
        private static string fTextCPUInfo = "";
        public static Control MainControl = null;
        public static string VersionText = "1.0.0.1D";

        public static byte tempCpu
        {
            get
            {
                return ftempCpu;
            }
        }

        public static byte tempSys
        {
            get
            {
                return ftempSys;
            }
        }

        public static string TextCPUInfo
        {
            get
            {
                return fTextCPUInfo;
            }
        }

        public static int RefreshData()
        {
            try
            {
                // A client with no live connection returns -1 before any module is touched, so no
                // step runs against a missing link.
                if (Config.HMIClientMode && !Interface.Connected)
                {
                    return -1;
                }
                RefreshCEHwTemp();
                AlnoTo.Direct.Common.State.GetRtInfo(ref AlnoTo.Common.State.RtInfo);
                Positions.RefreshAxisChange();
                AlnoTo.Common.State.GetRtStatusData();
                PLCButtons.RefreshPLCButton();
                PLCStates.PlcMemoryRefresh();
                AlnoTo.Common.SwMachineKeyb.RefreshKeyLed();
                Axes.RefreshAx();
                Spindles.RefreshSp();
                Positions.RefreshPos();
                Positions.RefreshCommonOffset();
                ModalInfo.RefreshGCoce();
                AlnoTo.Channel.State.RefreshChanels();
                BlockSearch.RefreshBlockSrch();
                Programs.RefreshProg();
                TimersCounters.RefreshCounters();
                // The graphics line is refreshed only while the machine is on.
                if (AlnoTo.Common.State.MchOn)
                {
                    GraphicsLine.RefreshGraph();
                }
                ModalInfo.RefreshMCoce();
                bErrorWas = false;
            }
            catch (Exception)
            {
                // An exception in any step skips the remaining steps for this cycle. The method
                // still returns 0, so the return value alone does not separate a failed cycle from
                // a good one.
                errorCountNr++;
                try
                {
                    AutoRefresh.bErrorWas = true;
                }
                catch
                {
                }
            }
            return 0;
        }

        private static int RefreshCEHwTemp()
        {
            bool flag = AlnoTo.Direct.Common.State.GetHwTemperature(ref ftempCpu, ref ftempSys);
            if (flag)
            {
                // With a CPU reading of 45 and a board reading of 38, this gives "CPU: 45°C Board:
                // 38°C\r\n".
                object[] objArray1 = new object[] { "CPU: ", tempCpu, "°C Board: ", tempSys, "°C\r\n" };
                fTextCPUInfo = string.Concat(objArray1);
            }
            else
            {
                fTextCPUInfo = "--°C ";
            }
            return 0;
        }

        public static bool LoadBaseData(string iMainDir, Control iMainControl)
        {
            // iMainDir is concatenated as is, so it needs a trailing separator: "C:\Hmi\" gives
            // "C:\Hmi\NCTrt.dll", while "C:\Hmi" would give "C:\HmiNCTrt.dll".
            if (new FileInfo(iMainDir + "NCTrt.dll").Exists)
            {
                Config.HMIClientMode = false;
            }
            else
            {
                Config.HMIClientMode = true;
                Interface.Init();
                Interface.GetRemotePathCE(ref Config.HMIClientClientName);
                Interface.GetPathRootOnCE(ref Config.HMIClientServerName);
                bool run = false;
                // If the query itself fails, the server is treated as not running, whatever it
                // wrote to run.
                if (!SystemStart.GetServerIsRun(ref run))
                {
                    run = false;
                }
                Config.HMIClientRun = run;
            }
            bInitRun = true;
            return Config.HMIClientMode;
        }

        public static void CallRTInitialize()
        {
            AlnoTo.Channel.Positions.Init();
            ModalInfo.Init();
            Axes.Init();
            Programs.Init();
            BlockSearch.Init();
            // RT_OK is set before the event fires, so handlers already see it as true.
            Config.RT_OK = true;
            AlnoTo.Common.State.EventRTInitFire();
        }
    }
}
