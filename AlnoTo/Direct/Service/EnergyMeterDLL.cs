/*
 * Binds the energy meter functions exported by NCTrtlib.dll, each under a managed name without the
 * PWRM_ prefix of its entry point. Every call except ControlData returns a PWRRESULT status, and
 * read values come back through ref arguments.
 */
using System.Runtime.InteropServices; //for DLLImport method

namespace AlnoTo.Direct.Service
{
    class EnergyMeterDLL
    {
        [DllImport("NCTrtlib.dll", EntryPoint = "PWRM_ControlWord", SetLastError = true)]
        public static extern AlnoTo.Direct.Service.EnergyMeter.PWRRESULT ControlWord(AlnoTo.Direct.Service.EnergyMeter.PWRCTRLW iCtrl);

        [DllImport("NCTrtlib.dll", EntryPoint = "PWRM_GetSamples", SetLastError = true)]
        public static extern AlnoTo.Direct.Service.EnergyMeter.PWRRESULT GetSamples(ref AlnoTo.Direct.Service.EnergyMeter.PWRDATA oData, ref uint oIndex);

        [DllImport("NCTrtlib.dll", EntryPoint = "PWRM_GetStatus", SetLastError = true)]
        public static extern AlnoTo.Direct.Service.EnergyMeter.PWRRESULT GetStatus(ref uint oRdMut, ref uint oWrMut);

        /// <summary>
        /// iMode is passed straight to PWRM_GetTime, and the result lands in oTime as a long.
        /// </summary>
        [DllImport("NCTrtlib.dll", EntryPoint = "PWRM_GetTime", SetLastError = true)]
        public static extern AlnoTo.Direct.Service.EnergyMeter.PWRRESULT GetTime(AlnoTo.Direct.Service.EnergyMeter.PWRTIME iMode, ref long oTime);

        [DllImport("NCTrtlib.dll", EntryPoint = "PWRM_Value", SetLastError = true)]
        public static extern AlnoTo.Direct.Service.EnergyMeter.PWRRESULT Value(AlnoTo.Direct.Service.EnergyMeter.PWRVAL iType, ref float oVal);

        /// <summary>
        /// Returns nothing, so a caller gets no status from this call.
        /// </summary>
        [DllImport("NCTrtlib.dll", EntryPoint = "PWRM_ControlData", SetLastError = true)]
        public static extern void ControlData(AlnoTo.Direct.Service.EnergyMeter.PWRCTRL iCtrlData);
    }
}
