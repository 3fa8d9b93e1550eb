using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace AlnoTo.Direct.Common
{
    /// <summary>
    /// Class that provides states of the system
    /// </summary>
    public class State
    {
        #region EmTypes
        /// <summary>
        /// Definition of real time emulation modes
        /// </summary>
        public enum EmTypes
        {
            /// <summary>
            /// Isn't used
            /// </summary>
            RealRun = 0,

            /// <summary>
            /// Isn't used
            /// </summary>
            RealTest = 1,

            /// <summary>
            /// Isn't used
            /// </summary>
            EmulTimer = 2,

            /// <summary>
            /// Isn't used
            /// </summary>
            EmulCE = 3,

            /// <summary>
            /// Isn't used
            /// </summary>
            EmulXP = 4
        };
        #endregion

        #region RtStates
        /// <summary>
        /// Definition of state states of real time iteration
        /// </summary>
        public enum RtStates
        {
            /// <summary>
            /// Keyboard error
            /// </summary>
            KbdError = -2,

            /// <summary>
            /// Watchdog error
            /// </summary>
            WdError = -1,

            /// <summary>
            /// Timeout error
            /// </summary>
            Timeout = 0,

            /// <summary>
            /// Running ok
            /// </summary>
            Running,

            /// <summary>
            /// Open error
            /// </summary>
            OpenErr,

            /// <summary>
            /// Read error
            /// </summary>
            ReadErr,

            /// <summary>
            /// Write error
            /// </summary>
            WriteErr,

            /// <summary>
            /// Mutext error
            /// </summary>
            RtMutexErr,

            /// <summary>
            /// HMI watchdog error
            /// </summary>
            HMIwdErr,

            /// <summary>
            /// HW driver closed
            /// </summary>
            HwDrvClosed,

            /// <summary>
            /// PLC mutex error
            /// </summary>
            PlcMutexErr,

            /// <summary>
            /// Channel no. 1 isn't started
            /// </summary>
            NotStarted
        };
        #endregion

        #region eResultEnums
        /// <summary>
        /// Definition of native results
        /// </summary>
        public enum eResultVal
        {
            /// <summary>
            /// Success
            /// </summary>
            RES_Success = 1,

            /// <summary>
            /// Error in crc sumation
            /// </summary>
            RES_CRCError = 0,

            /// <summary>
            /// Mutex error
            /// </summary>
            RES_MutexError = -1,

            /// <summary>
            /// Invalid parameter
            /// </summary>
            RES_ParamInvalid = -2,

            /// <summary>
            /// Data out of frame
            /// </summary>
            RES_OutOfFrame = -3,

            /// <summary>
            /// Process failure
            /// </summary>
            RES_Failure = -4,

            /// <summary>
            /// Timeout error
            /// </summary>
            RES_MutexTimout = -5,

            /// <summary>
            /// Timeout for event
            /// </summary>
            RES_EventTimout = -6,

            /// <summary>
            /// ECat data error
            /// </summary>
            RES_ECAT_DataErr = -7,

            /// <summary>
            /// ECat timeout error
            /// </summary>
            RES_ECAT_ReadTout = -8,   /* Timeout pri cteni dat z ECATU */

            /// <summary>
            /// ECat write timeout error
            /// </summary>
            RES_ECAT_WriteTout = -9,

            /// <summary>
            /// Results of the NV data commands (NV_GetSt)
            /// </summary>
            OK = RES_Success,
            ERR_CFG_FILE_NEXIST = -100,
            ERR_GET_USB_DIR = -101,
            ERR_CFG_FILE_OPEN = -102,
            ERR_NOSYSKEY_FILE = -103,
            ERR_GET_MC_NAME = -104,
            ERR_OPER_SAVE_MASTER = -105,

            /// <summary>
            /// Out of range
            /// </summary>
            RES_OutOfRange = -10,

            /// <summary>
            /// Data error
            /// </summary>
            RES_DataError = -11,   /* IsDataValid() == false */

            /// <summary>
            /// BBox currently blocked
            /// </summary>
            RES_BBOX_Work = -12,

            /// <summary>
            /// Error in NV memory file
            /// </summary>
            RES_FileError = -90, /* na file o velikosti 0bytu */

            /// <summary>
            /// File name is empty
            /// </summary>
            RES_FileNameEmpty = -91,

            /// <summary>
            /// Error in initialization of file in NV memory
            /// </summary>
            RES_FileInitErr = -92,

            /// <summary>
            /// Internal error during a NV processing
            /// </summary>
            RES_InternalError = -99,

            /// <summary>
            /// Unrecognized parameter n NV memory method
            /// </summary>
            RES_NotImplemented = -100, /* Chyba ve struct-u pri porovnani */

            /// <summary>
            /// Initialization value for all NV memory error constants
            /// </summary>
            RES_InitVal = -99999
        }
        #endregion

        #region NVRAM_Callback_type
        /// <summary>
        /// Delegate for reading data from floppy disk drive
        /// </summary>
        /// <param name="Data">Data</param>
        /// <param name="DataLen">Length of data</param>
        /// <param name="Result">Returned result</param>
        public delegate void NVRAM_Callback_type(IntPtr Data, UInt32 DataLen, eResultVal Result);
        #endregion

        #region eTimerEnums
        /// <summary>
        /// Definition of types of timers
        /// </summary>
        public enum eTimerTyp : byte
        {
            T_TIM_UTC = 0,
            T_TIMPwrOn = 1,
            T_TIMPayMor = 2,
            T_TIMPayOffs = 3,
        }
        #endregion

        #region tRtInfo
        /// <summary>
        /// Information that define the real-time process in which run the HMI
        /// </summary>
        public struct tRtInfo
        {
            public EmTypes EmType;   /* Isn't used */
            public RtStates Status;   /* Realtime status */
            public PLC.PLCStates.PlcStates StatusPlc;   /* Status of PLC process */
            public UInt32 CycleCount;   /* Iteration cycle count */
            public Int32 TimeUsed;   /* Used time */
            public Int32 TimeUsedMax;   /* Maximal used time */
            public Int32 PlcCycle;   /* PLC cycle */
            public Int32 PlcCycleMax;   /* Maximal PLC cycle */
            public double Test1;   /* Isn't used */
            public double Test2;   /* Isn't used */
            public double Test3;   /* Isn't used */
            public double Test4;   /* Isn't used */
            public Int32 HwTimeUsed;   /* Used time on hardware layer */
            public Int32 HwTimeMax;   /* Maximal used time on hardware layer */
            public Int32 ChTimeUsed;   /* Used time in interpolation layer */
            public Int32 ChTimeMax;   /* Maximal used time in interpolation layer */
            public Int32 PhyTimeUsed;   /* Used time in physical layer */
            public Int32 PhyTimeMax;   /* Maximal used time in physical layer */
            public Int32 PlcTimeUsed;   /* Used time in logical layer */
            public Int32 PlcTimeMax;   /* Maximal used time in logical layer */

            /* Entries added for data range */
            public Int32 PlcTimeMin;   /* Minimal used time in logical layer */
            public Int32 PhyTimeMin;   /* Minimal used time in physical layer */
            public Int32 ChTimeMin;   /* Minimal used time in interpolation layer */
            public Int32 HwTimeMin;   /* Minimal used time on hardware layer */
            public Int32 PlcCycleMin;   /* Minimal PLC cycle */
            public Int32 TimeUsedMin;   /* Minimal used time */
        };

        #endregion
        
        #region tRtStatus
        /// <summary>
        /// Definition of states of all NC modules
        /// </summary>
        public struct tRtStatus
        {
            [MarshalAs(UnmanagedType.U1)]
            public bool NCReady;   /* Signals that all NC modules are Ready */
            [MarshalAs(UnmanagedType.U1)]
            public bool NCKeybReady;   /* Isn't used */
            [MarshalAs(UnmanagedType.U1)]
            public bool ECATReady;   /* ECAT process is ready */
            [MarshalAs(UnmanagedType.U1)]
            public bool MchOK;   /* IOMch communication is up */
            public long Date;   /* Current date */
            [MarshalAs(UnmanagedType.U1)]
            public bool Saving;   /* Isn't used */
            [MarshalAs(UnmanagedType.U1)]
            public bool ShutDownReq;   /* Isn't used */
            public int PlcChSelKeyb;   /* Number of channel, which in keyboard is selected */
            public UInt32 AccessDis;   /* Isn't used */
            [MarshalAs(UnmanagedType.U1)]
            public bool NCInitOK;   /* NC initializatin was done successfully */
            [MarshalAs(UnmanagedType.U1)]
            public bool ModeDemo;   /* NC is in demo mode */
            [MarshalAs(UnmanagedType.U1)]
            public bool ModeScreenOff;   /* Isn't used */
            public int NumbOfMsgsOnScreen;   /* Number of error messages */
            public int MsgChngId;   /* Current index of error message which appeard on screen */
        };
        #endregion

        /// <summary>
        /// Calls GetRtInfo() trough NC state core
        /// </summary>
        /// <param name="p">Shows the information related to the real-time process</param>
        /// <returns>Zero if was done successfully</returns>
        public static byte GetRtInfo(ref tRtInfo p)
        {
            if (Config.HMIClientMode)
                return StateSerialize.GetRtInfo(ref p);
            else
                return StateDLL.GetRtInfo(ref p);
        }        
       
        /// <summary>
        /// Calls GetRtStatus() trough NC state core
        /// </summary>
        /// <param name="oStatus">Shows the information about the running modules in NC</param>
        /// <returns>True if action was done successfully</returns>
        public static bool GetRtStatus(ref tRtStatus oStatus)
        {
            if (Config.HMIClientMode)
                return StateSerialize.GetRtStatus(ref oStatus);
            else
                return StateDLL.GetRtStatus(ref oStatus);
        }

        /// <summary>
        /// Calls HMIWatchdog() trough NC state core
        /// </summary>
        /// <param name="HMIWDfeed">A number that shows the safety level in NC</param>
        /// <returns>Zero if action was done successfully</returns>
        public static byte HMIWatchdog(int HMIWDfeed)
        {
            if (Config.HMIClientMode)
                return StateSerialize.HMIWatchdog(HMIWDfeed);
            else
                return StateDLL.HMIWatchdog(HMIWDfeed);
        }

        /// <summary>
        /// Calls MaxTimeReset() trough NC state core
        /// </summary>
        public static void MaxTimeReset()
        {
            if (Config.HMIClientMode)
                StateSerialize.MaxTimeReset();
            else
                StateDLL.MaxTimeReset();
        }
        
        /// <summary>
        /// Calls SetConfigMOPlog() trough NC state core
        /// </summary>
        /// <param name="enable">Enable or disable MOP log</param>
        /// <returns>True if action was done successfully</returns>
        public static bool SetConfigMOPlog(bool enable)
        {
            if (Config.HMIClientMode)
                return StateSerialize.SetConfigMOPlog(enable);
            else
                return StateDLL.SetConfigMOPlog(enable);
        }

        /// <summary>
        /// Calls GetConfigMOPlog() trough NC state core
        /// </summary>
        /// <param name="enable">Shows if MOP log is enable</param>
        /// <returns>True if action was done successfully</returns>
        public static bool GetConfigMOPlog(ref bool enable)
        {
            if (Config.HMIClientMode)
                return StateSerialize.GetConfigMOPlog(ref enable);
            else
                return StateDLL.GetConfigMOPlog(ref enable);
        }

        /// <summary>
        /// Calls SetGroundState() trough NC state core
        /// </summary>
        /// <param name="value">Sets ground of state</param>
        public static void SetGroundState(int value)
        {
            if (Config.HMIClientMode)
                StateSerialize.SetGroundState(value);
            else
                StateDLL.SetGroundState(value);
        }

        /// <summary>
        /// Calls GetGroundState() trough NC state core
        /// </summary>
        /// <returns>True, if everything before was done successfully</returns>
        public static bool GetGroundState()
        {
            if (Config.HMIClientMode)
                return StateSerialize.GetGroundState();
            else
                return StateDLL.GetGroundState();
        }

        /// <summary>
        /// Calls SetBeepWave_API() trough NC state core
        /// </summary>
        /// <param name="iData">Array containig the wave data</param>
        /// <param name="iLength">Length of array</param>
        /// <returns>True if action was done successfully</returns>
        public static bool SetBeepWave_API(byte[] iData, int iLength)
        {
            if (Config.HMIClientMode)
                return StateSerialize.SetBeepWave_API(iData, iLength);
            else
                return StateDLL.SetBeepWave_API(iData, iLength);
        }

        /// <summary>
        /// Calls PlayBeep() trough NC state core
        /// </summary>
        public static void PlayBeep()
        {
            if (Config.HMIClientMode)
                StateSerialize.PlayBeep();
            else
                StateDLL.PlayBeep();
        }

        /// <summary>
        /// Calls SetBeepEnable_API() trough NC state core
        /// </summary>
        /// <param name="enable"></param>
        public static void SetBeepEnable_API(bool enable)
        {
            if (Config.HMIClientMode)
                StateSerialize.SetBeepEnable_API(enable);
            else
                StateDLL.SetBeepEnable_API(enable);
        }

        /// <summary>
        /// Calls GetHwTemperature() trough NC state core
        /// </summary>
        /// <param name="cpuTemp">Cpu temperature</param>
        /// <param name="sysTemp">System temperature</param>
        /// <returns>True if action was done successfully</returns>
        public static bool GetHwTemperature(ref byte cpuTemp, ref byte sysTemp)
        {
            if (Config.HMIClientMode)
                return StateSerialize.GetHwTemperature(ref cpuTemp, ref sysTemp);
            else
                return StateDLL.GetHwTemperature(ref cpuTemp, ref sysTemp);
        }

        /// <summary>
        /// Calls SetDatHMI() hwich manage data separation from and to NVRAM memory trough NC state core
        /// </summary>
        /// <param name="iCmd">Command</param>
        /// <param name="iFileName">Name of file</param>
        /// <param name="iCancel">Storno operation</param>
        /// <returns>Zero if was done successfully</returns>
        public static int SetDatHMI(int iCmd, string iFileName, bool iCancel)
        {
            if (Config.HMIClientMode)
                return StateSerialize.SetDatHMI(iCmd, iFileName, iCancel);
            else
                return StateDLL.NV_SetDatHMI(iCmd, iFileName, iCancel);
        }

        /// <summary>
        /// Calls GetSt() hwich get external drive state trough NC state core
        /// </summary>
        /// <param name="iCmd">Command</param>
        /// <param name="oRes">External drive state</param>
        /// <returns>Zero if was done successfully</returns>
        public static int GetSt(int iCmd, ref int oRes)
        {
            if (Config.HMIClientMode)
                return StateSerialize.GetSt(iCmd, ref oRes);
            else
                return StateDLL.NV_GetSt(iCmd, ref oRes);
        }

        /// <summary>
        /// Calls GetNV_ExtGen() which realizes emulation of external generator driver, great for HMI simulator trough NC state core
        /// </summary>
        /// <param name="ioNmb">Output number</param>
        /// <param name="iMode">Returned status</param>
        /// <param name="iTest">Sets test mode</param>
        /// <returns>Zero, if was done successfully</returns>
        public static int ExtGen(ref string ioNmb, bool iMode, bool iTest)
        {
            StringBuilder lsbNmb = new StringBuilder(ioNmb, 20);
            int lres = -2;

            if (Config.HMIClientMode)
                return lres;
            else
                lres = StateDLL.NV_ExtGen(lsbNmb, iMode, iTest);
                ioNmb = lsbNmb.ToString();
                return lres;
        }

        /// <summary>
        /// Calls GetNV_GetEData() which fill-in NV structure suitable for HMI trough NC state core
        /// </summary>
        /// <param name="oVer">Internal SW type</param>
        /// <param name="oSer">Serial no.</param>
        /// <param name="oType">Control type</param>
        /// <param name="oYear">Serial no. - year number</param>
        /// <param name="oCh">No. of channel</param>
        /// <param name="oChTyp">Channel type</param>
        /// <param name="oAx">No. of axis</param>
        /// <param name="oSp">No.of spindle</param>
        /// <param name="oDat">Array of data</param>
        /// <param name="oDate">Date</param>
        /// <param name="oOffs">Offset</param>
        /// <returns>Zero, if was done successfully</returns>
        public static int GetEData(ref uint oVer, ref uint oSer, ref int oType, ref int oYear, ref int oCh, ref int oChTyp, ref int oAx, ref int oSp, ref uint oDat, ref long oDate, ref long oOffs)
        {
            if (Config.HMIClientMode)
                return StateSerialize.GetEData(ref oVer, ref oSer, ref oType, ref oYear, ref oCh, ref oChTyp, ref oAx, ref oSp, ref oDat, ref oDate, ref oOffs);
            else
                return StateDLL.GetEData(ref oVer, ref oSer, ref oType, ref oYear, ref oCh, ref oChTyp, ref oAx, ref oSp, ref oDat, ref oDate, ref oOffs);
        }

        /// <summary>
        /// Calls GetNV_GetSer() which returned original serial no. trough NC state core
        /// </summary>
        /// <param name="oSer">Serial no.</param>
        /// <param name="oType">Control type</param>
        /// <param name="oYear">Serial no. - year number</param>
        /// <returns>True, if was done successfully</returns>
        public static bool GetSer(ref uint oSer, ref int oType, ref int oYear)
        {
            if (Config.HMIClientMode)
                return StateSerialize.GetSer(ref oSer, ref oType, ref oYear);
            else
                return StateDLL.GetSer(ref oSer, ref oType, ref oYear);
        }

        /// <summary>
        /// Calls GetNV_GetDistN() which return name of distributor trough NC state core
        /// </summary>
        /// <param name="oName">Name of distributor</param>
        /// <returns>Length of return string</returns>
        public static int GetDistributor(ref string oName)
        {
            StringBuilder lsbName = new StringBuilder("", 64);
            int lres = -1;

            if (Config.HMIClientMode)
            {
                lres = StateSerialize.GetDistributor(oName);
            }
            else
            {
                lres = StateDLL.NV_GetDistN(lsbName);
                oName = lsbName.ToString();
            }
            return lres;
        }

        /// <summary>
        /// Calls getTIMER() which behaves as callback function between Direct and DLL library trough NC state core
        /// Support function for read data from NVRAM
        /// </summary>
        /// <param name="iType">Timer type</param>
        /// <param name="oData">Output array data</param>
        /// <param name="oCRCData">Output array CRC data</param>
        /// <param name="iCh">Channel number</param>
        /// <param name="iNumbOfData">Number of data</param>
        /// <returns>RES_Success if was done successfully</returns>
        public static eResultVal getTIMER(eTimerTyp iType, ref ulong[] oData, ref byte[] oCRCData, uint iCh, uint iNumbOfData)
        {
            if (Config.HMIClientMode)
                return eResultVal.RES_NotImplemented;
            else
                return StateDLL.getTIMER(iType, null, oData, oCRCData, iCh, iNumbOfData);
        }

        /// <summary>
        /// Calls setTIMER() which behaves as callback function between Direct and DLL library trough NC state core
        /// Support function for separating data from NVRAM
        /// </summary>
        /// <param name="iType">Timer type</param>
        /// <param name="iData">Output array data</param>
        /// <param name="iCh">Channel number</param>
        /// <param name="iNumbOfData">Number of data</param>
        /// <returns>RES_Success if was done successfully</returns>
        public static eResultVal setTIMER(eTimerTyp iType, ref ulong[] iData, uint iCh, uint iNumbOfData)
        {
            if (Config.HMIClientMode)
                return eResultVal.RES_NotImplemented;
            else
                return StateDLL.setTIMER(iType, null, iData, iCh, iNumbOfData);
        }

        /// <summary>
        /// Calls NVRAM_Callback_type which behaves as callback function between Direct and DLL library trough NC state core
        /// Support function for detect, when was disk inserted
        /// </summary>
        /// <param name="iType">Timer type</param>
        /// <param name="LPCallBack">Reading data from floppy disk drive</param>
        /// <param name="iCh">Number of channel</param>
        /// <param name="iNumbOfData">Number of data</param>
        /// <returns>RES_Success if action was done successfully</returns>
        public static eResultVal getTIMER_Callback(eTimerTyp iType, NVRAM_Callback_type LPCallBack, uint iCh, uint iNumbOfData)
        {
            if (Config.HMIClientMode)
                return eResultVal.RES_NotImplemented;
            else
                return StateDLL.getTIMER(iType, LPCallBack, null, null, iCh, iNumbOfData);
        }

        /// <summary>
        /// Calls NVRAM_Callback_type which behaves as callback function between Direct and DLL library trough NC state core
        /// Support function for detect, when was disk inserted
        /// </summary>
        /// <param name="iType">Timer type</param>
        /// <param name="LPCallBack">Reading data from floppy disk drive</param>
        /// <param name="iData">Output data</param>
        /// <param name="iCh">Number of channel</param>
        /// <param name="iNumbOfData">Number of data</param>
        /// <returns>RES_Success if action was done successfully</returns>
        public static eResultVal setTIMER_Callback(eTimerTyp iType, NVRAM_Callback_type LPCallBack, ulong[] iData, uint iCh, uint iNumbOfData)
        {
            if (Config.HMIClientMode)
                return eResultVal.RES_NotImplemented;
            else
                return StateDLL.setTIMER(iType, LPCallBack, iData, iCh, iNumbOfData);
        }
    }
}
