/*
 * Holds process-wide configuration as static members: the HMI client flags and path prefixes, plus
 * counts and limits used to size arrays elsewhere. Most counts are fixed defaults exposed through
 * read-only properties. LoadConfigFromRt overwrites only the timing values, the PLC memory size,
 * the channel, axis and spindle limits, and two save flags, all taken from the real-time side. The
 * wrapper classes read HMIClientMode to choose between the serializer and DLL paths. The two path
 * converters also read it and act only in client mode.
 */
using System;
using System.Windows.Forms;
using AlnoTo.Direct.Common;


namespace AlnoTo.Direct
{
    /// <summary>
    /// Parametery konfigurace
    /// 
    /// Vetsina polozek je nacitana z RT
    /// </summary>

    public class Config
    {
        /// <summary>
        /// Public and writable. Its value at each call decides which backend a wrapper uses, so
        /// changing it switches every later call.
        /// </summary>
        public static bool HMIClientMode = false;   // run as HMI Client
        public static bool HMIClientRun = false;    // Server is already running
        /// <summary>
        /// Each C# literal holds one backslash per escape, so the prefixes are x:\ and \Storage
        /// Card\ .
        /// </summary>
        public static string HMIClientClientName = "x:\\";   // this pc
        public static string HMIClientServerName = "\\Storage Card\\";   // server side
        
        public static bool RT_OK = false;
        
        #region Parameters

        /// <summary>
        /// Set only by LoadConfigFromRt, from RT parameters 10 and 11.
        /// </summary>
        private static bool fNewSaveToFram = false;
        public static bool NewSaveToFram { get { return fNewSaveToFram; } }
        private static bool fNewEcatNVRAM = false;
        public static bool NewEcatNVRAM { get { return fNewEcatNVRAM; } }

        /// <summary>
        /// These defaults of 1000 apply until LoadConfigFromRt replaces them.
        /// </summary>
        private static int fRT_TimeSlice = 1000;
        public static int RT_TimeSlice { get { return fRT_TimeSlice; } }

        private static int fRT_PlcPeriod = 1000;
        public static int RT_PlcPeriod { get { return fRT_PlcPeriod; } }

        private static int fNumberPlcMemSize = 10000;
        public static int NumberPlcMemSize { get { return fNumberPlcMemSize; } }
        private static int fNumberOfSubWorkOffset = 99;
        public static int NumberOfSubWorkOffset { get { return fNumberOfSubWorkOffset; } }
        private static int fNumberOfMachineGroups = 10;
        public static int NumberOfMachineGroups { get { return fNumberOfMachineGroups; } }
        /// <summary>
        /// NumberOfChannels is never reassigned, so arrays sized from it at type initialization,
        /// such as BlockSearch.ChProgSearchState, have 8 entries. LimitOfChannels is the one
        /// LoadConfigFromRt changes.
        /// </summary>
        private static int fNumberOfChannels = 8;
        public static int NumberOfChannels { get { return fNumberOfChannels; } }
        private static int fLimitOfChannels = 4;
        public static int LimitOfChannels { get { return fLimitOfChannels; } }
        // mk2 suffecs + 4 planato (incl. Gantry)
        private static int fNumberOfAxes = 32;        
        public static int NumberOfAxes { get { return fNumberOfAxes; } }
        private static int fLimitOfAxes = 16;
        public static int LimitOfAxes { get { return fLimitOfAxes; } }
        private static int fNumberOfSpindles = 16;
        public static int NumberOfSpindles { get { return fNumberOfSpindles; } }
        private static int fLimitOfSpindles = 2;
        public static int LimitOfSpindles { get { return fLimitOfSpindles; } }
        private static int fNumberOfRanges = 8;
        public static int NumberOfRanges { get { return fNumberOfRanges; } }
        private static int fNumberOfParams = 6000;
        public static int NumberOfParams { get { return fNumberOfParams; } }
        private static int fNumberOfPosSwitch = 32;
        public static int NumberOfPosSwitch { get { return fNumberOfPosSwitch; } }
        private static int fNumberOfPLCConst = 32;
        public static int NumberOfPLCConst { get { return fNumberOfPLCConst; } }
        private static int fNumberOfIptAxes = 16;
        public static int NumberOfIptAxes { get { return fNumberOfIptAxes; } }
        private static int fNumberOfPLCInputs = 32;
        public static int NumberOfPLCInputs { get { return fNumberOfPLCInputs; } }
        private static int fNumberOfPLCOutputs = 32;
        public static int NumberOfPLCOutputs { get { return fNumberOfPLCOutputs; } }
        private static int fNumberOfPLCKeybNumber = 4;
        public static int NumberOfPLCKeybNumber { get { return fNumberOfPLCKeybNumber; } }
        private static int fNumberOfPLCHwNumber = 4;
        public static int NumberOfPLCHwNumber { get { return fNumberOfPLCHwNumber; } }
        private static int fNumberOfProbe = 8;
        public static int NumberOfProbe { get { return fNumberOfProbe; } }
        private static int fNumberOfAnalog = 32;
        public static int NumberOfAnalog { get { return fNumberOfAnalog; } }
        private static readonly int fNumberOfSBlocksNr = 20;
        public static int NumberOfSBlocksNr { get { return fNumberOfSBlocksNr; } }
        private const int fNumberOfGroupG = 35;
        public static int NumberOfGroupG { get { return fNumberOfGroupG; } }
        public const int NumberOfCharsInStrPar = 32;
        private static int fNumberOfGroupM = 16;
        public static int NumberOfGroupM { get { return fNumberOfGroupM; } }

        private static int fNumberOfTools = 10;
        private static int fNumberOfMaxToolOffsets = 1000;

        public static int NumberOfMaxToolOffsets { get { return fNumberOfMaxToolOffsets; } }
        #endregion  // Parameters
            /// <summary>
            /// Always returns 0. The values from GetConfigRtParam are stored without range checks,
            /// so a limit of 0 from the RT side is kept as 0.
            /// </summary>
            public static int LoadConfigFromRt()
            {
                fRT_TimeSlice = SystemStart.GetConfigRtParam(0);
                fRT_PlcPeriod = SystemStart.GetConfigRtParam(1);
                fNumberPlcMemSize = SystemStart.GetConfigRtParam(3);

                fLimitOfChannels = SystemStart.GetConfigRtParam(17);
                fLimitOfSpindles = SystemStart.GetConfigRtParam(23);
                fLimitOfAxes = SystemStart.GetConfigRtParam(21);
                // Only exactly 1 turns a flag on; 0, 2 or any other value leaves it false.
                fNewSaveToFram = SystemStart.GetConfigRtParam(10) == 1;
                fNewEcatNVRAM = SystemStart.GetConfigRtParam(11) == 1;
                return 0;

            }
        
        /// <summary>
        /// replace path on client side by path on server side
        /// </summary>
        /// <param name="iPath"></param>
        /// <param name="oPath"></param>
        /// <returns></returns>
        public static bool Conv_ClientToServer(string iPath, ref string oPath)
        {
            // Outside client mode no path is rewritten, and oPath keeps its incoming value.
            if (HMIClientMode == false) { return false; }
            // StartsWith with a string argument is case- and culture-sensitive, so X:\prog does
            // not match. A null iPath throws here.
            if (iPath.StartsWith(HMIClientClientName))
            {
                // Only the prefix is swapped: with the default prefixes, x:\prog\a.nc becomes
                // \Storage Card\prog\a.nc.
                oPath = HMIClientServerName + iPath.Remove(0, HMIClientClientName.Length);
                return true; 
            }
            return false; 
        }
        /// <summary>
        /// replace path on server side by path on client side
        /// </summary>
        /// <param name="iPath"></param>
        /// <param name="oPath"></param>
        /// <returns></returns>
        public static bool Conv_ServerToClient(string iPath, ref string oPath)
        {
            if (HMIClientMode == false) { return false; }
            if (iPath.StartsWith(HMIClientServerName))
            {
                // Mirror of Conv_ClientToServer: \Storage Card\prog\a.nc becomes x:\prog\a.nc. The
                // rest of the path is left as it is.
                oPath = HMIClientClientName + iPath.Remove(0, HMIClientServerName.Length);
                return true;
            }
            return false;
        }
                
    }   // class Config
}
