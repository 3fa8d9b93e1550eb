/*
 * Exposes native functions from NCTrt.dll and NCTrtlib.dll to managed code through P/Invoke,
 * covering runtime info and status, a watchdog feed, logging configuration, ground state, beeps,
 * hardware temperatures, NVRAM data and timers. The class holds no state, so each method is a
 * direct call into native code and any required call order is set by the native libraries.
 */
using System;
using System.Runtime.InteropServices;
using System.Text; 

namespace AlnoTo.Direct.Common
{
    class StateDLL
    {

        /////////////////////////////// State.VELRETOR_RT.dll ///////////////////////

        [DllImport("NCTrt.dll", SetLastError = true)]
        public static extern Byte GetRtInfo(ref State.tRtInfo p);
        /// <summary>
        /// The return is marshaled as a one-byte bool (U1) instead of the default four-byte Win32
        /// BOOL, so it must match a one-byte native return.
        /// </summary>
        [DllImport("NCTrt.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool GetRtStatus(ref State.tRtStatus oStatus);
        [DllImport("NCTrt.dll", SetLastError = true)]
        public static extern Byte HMIWatchdog(int HMIWDfeed);

        [DllImport("NCTrt.dll", SetLastError = true)]
        public static extern void MaxTimeReset();
        
        
        /// <summary>
        /// The return is U1, but the unannotated bool parameter uses the default four-byte BOOL
        /// marshaling.
        /// </summary>
        [DllImport("NCTrt.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool SetConfigMOPlog(bool enable);
        [DllImport("NCTrt.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool GetConfigMOPlog(ref bool enable);

        /* RT Function
        */
        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern void SetGroundState(int value);

        /// <summary>
        /// The getter returns a one-byte bool while SetGroundState takes an int.
        /// </summary>
        [DllImport("NCTrtlib.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool GetGroundState();

        /* Beep Function
           */
        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern bool SetBeepWave_API(byte[] iData, int iLength);

        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern void PlayBeep();

        /// <summary>
        /// With no MarshalAs, the bool parameter and the bool return of SetBeepWave_API use the
        /// default four-byte BOOL marshaling.
        /// </summary>
        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern void SetBeepEnable_API(bool enable);

        /* HW Function
        */
        [DllImport("NCTrtlib.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool GetHwTemperature(ref byte cpuTemp, ref byte sysTemp);

        /* NVRAM API Function
        */
        [DllImport("NCTrt.dll", CharSet = CharSet.Unicode)]
        public static extern int NV_SetDatHMI(int iCmd, [MarshalAs(UnmanagedType.LPWStr)]string iFileName, [MarshalAs(UnmanagedType.U1)] bool iCancel);

        [DllImport("NCTrt.dll", CharSet = CharSet.Unicode)]
        public static extern int NV_GetSt(int iCmd, ref int oRes);

        /// <summary>
        /// No CharSet is given, so the StringBuilder is marshaled as an ANSI buffer; the caller
        /// must set its capacity before the call, since the native side writes into it.
        /// </summary>
        [DllImport("NCTrt.dll")]
        public static extern int NV_ExtGen(StringBuilder ioNmb, [MarshalAs(UnmanagedType.U1)] bool iMode, [MarshalAs(UnmanagedType.U1)] bool iTest);

        [DllImport("NCTrt.dll", CharSet = CharSet.Unicode)]
        public static extern int GetEData(ref uint oVer, ref uint oSer, ref int oType,
                                     ref int oYear, ref int oCh, ref int oChTyp,
                                     ref int oAx, ref int oSp, ref uint oDat, ref long oDate, ref long oOffs);

        [DllImport("NCTrt.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool GetSer(ref uint oSer, ref int oType, ref int oYear);

        /// <summary>
        /// Here CharSet.Unicode makes the StringBuilder a wide-character buffer whose capacity the
        /// caller sets.
        /// </summary>
        [DllImport("NCTrt.dll", CharSet = CharSet.Unicode)]
        public static extern int NV_GetDistN(StringBuilder oData);

        /// <summary>
        /// EntryPoint maps this name to the native export. The arrays go as pointers to their first
        /// elements, so their lengths are not passed. If native code keeps the callback pointer,
        /// the caller must keep the delegate referenced.
        /// </summary>
        [DllImport("NCTrtlib.dll", EntryPoint = "NV_getTIMER", CharSet = CharSet.Unicode)]
        public static extern State.eResultVal getTIMER(State.eTimerTyp iType, State.NVRAM_Callback_type LPCallBack, [MarshalAs(UnmanagedType.LPArray)] ulong[] oData, [MarshalAs(UnmanagedType.LPArray)] byte[] oCRCData, uint iCh, uint iNumbOfData); 
        /// <summary>
        /// Same marshaling as getTIMER, with iData as the input array.
        /// </summary>
        [DllImport("NCTrtlib.dll", EntryPoint = "NV_setTIMER", CharSet = CharSet.Unicode)]
        public static extern State.eResultVal setTIMER(State.eTimerTyp iType, State.NVRAM_Callback_type LPCallBack, [MarshalAs(UnmanagedType.LPArray)] ulong[] iData, uint iCh, uint iNumbOfData); 
    }
}
