/*
 * Wraps seven controller trace functions: start and stop tracing, ask whether tracing runs, read
 * the buffer position and size, fetch one record, and pass an int parameter to the trace manager.
 * Each method fills a sequential-layout request struct with a method header, a direction and
 * length header per slot and a return slot, then hands it by ref to
 * BradeTro.Interface.TransferData. Start, Stop and CsharpTrace mark their return as d_void and
 * ignore the transfer result. The query methods return 0 when the transfer fails, and GetRec
 * copies record fields back only after a successful transfer.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Development
{
    class TraceSerialize
    {
        #region struct
        /// <summary>
        /// 开始追踪
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_100201 
        {
            /// <summary>
            /// For calls with no arguments NumOfParams is 1, counting only the return slot.
            /// </summary>
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init()
            {
                this.MethodID.MethodID = M_TracerStart;
                this.MethodID.NumOfParams = 1;
                // d_void marks a return with no value, so the return byte is never read and Start
                // returns nothing.
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }
        /// <summary>
        /// 终止追踪
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_100202 
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init()
            {
                this.MethodID.MethodID = M_TracerStop;
                this.MethodID.NumOfParams = 1;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }
        /// <summary>
        /// 确认追踪编辑器
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_100203 
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init()
            {
                this.MethodID.MethodID = M_TracerIsRunning;
                this.MethodID.NumOfParams = 1;
                // A one-byte d_ret return, read by IsRunning.
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }
        /// <summary>
        /// 确认追踪缓冲区位置
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_100204 
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;
            public void Init()
            {
                this.MethodID.MethodID = M_TracerGetIndex;
                this.MethodID.NumOfParams = 1;
                // A 4-byte int return carrying the buffer position.
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 4;
                this.Return_Data = 0;
            }
        }
        /// <summary>
        /// 确认追踪缓冲区大小
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_100205 
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;
            public void Init()
            {
                this.MethodID.MethodID = M_TracerGetBuffSize;
                this.MethodID.NumOfParams = 1;
                // A 4-byte int return carrying the buffer size.
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 4;
                this.Return_Data = 0;
            }
        }
        /// <summary>
        /// 追踪数据进入缓冲区
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_100206 
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData i_Head;
            public int i_Data;
            public InterfaceConfig.sParData Time_Head;
            public int Time_Data;
            public InterfaceConfig.sParData Name_Head;
            /// <summary>
            /// With CharSet.Unicode this field is a fixed 512-character UTF-16 buffer, 512 × 2 =
            /// 1024 bytes, which is the length its header states.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string Name_Data;
            public InterfaceConfig.sParData P1_Head;
            public double P1_Data;
            public InterfaceConfig.sParData P2_Head;
            public double P2_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            /// <summary>
            /// NumOfParams 6 counts index, time, name, two values and the return slot; all five
            /// parameter headers are set to d_in.
            /// </summary>
            public void Init()
            {
                this.MethodID.MethodID = M_TracerGetRec;
                this.MethodID.NumOfParams = 6;
                this.i_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.i_Head.Length = 4;
                this.Time_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.Time_Head.Length = 4;
                this.Name_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.Name_Head.Length = 1024;
                this.P1_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.P1_Head.Length = 8;
                this.P2_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.P2_Head.Length = 8;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }
        /// <summary>
        /// 访问TraceManager
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_100207
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData param_Head;
            public int param_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init()
            {
                this.MethodID.MethodID = M_CsharpTrace;
                // NumOfParams 2 is the int parameter plus a d_void return slot.
                this.MethodID.NumOfParams = 2;
                this.param_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.param_Head.Length = 4;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }
        #endregion
        #region 函数名
        /// <summary>
        /// Function numbers written into each request header; each matches its struct's numeric
        /// suffix.
        /// </summary>
        static uint M_TracerStart = 100201;
        static uint M_TracerStop = 100202;
        static uint M_TracerIsRunning = 100203;
        static uint M_TracerGetIndex = 100204;
        static uint M_TracerGetBuffSize = 100205;
        static uint M_TracerGetRec = 100206;
        static uint M_CsharpTrace = 100207;
        #endregion
        #region 公共函数
        /// <summary>
        /// 开始追踪
        /// </summary>
        public static void Start()
        {
            s_100201 TracerStart = new s_100201();
            TracerStart.Init();
            // The bool from TransferData is discarded, so a caller cannot tell whether tracing
            // actually started.
            BradeTro.Interface.TransferData(ref TracerStart);
        }
        /// <summary>
        /// 终止追踪
        /// </summary>
        public static void Stop()
        {
            s_100202 TracerStop = new s_100202();
            TracerStop.Init();
            // As with Start, a failed transfer goes unreported.
            BradeTro.Interface.TransferData(ref TracerStop);
        }
        /// <summary>
        /// 确认追踪编辑器
        /// </summary>
        /// <returns>1启用追踪编辑器并且进入缓冲区；0未启用追踪编辑器</returns>
        public static byte IsRunning()
        {
            s_100203 TracerIsRunning = new s_100203();
            TracerIsRunning.Init();
            // A failed transfer returns 0, which looks the same as a reply that tracing is not
            // running.
            if (!BradeTro.Interface.TransferData(ref TracerIsRunning))
                return 0;
            return TracerIsRunning.Return_Data;
        }
        /// <summary>
        /// 确认追踪缓冲区位置
        /// </summary>
        /// <returns>追踪缓冲区的下一个存放索引（1,2,3,...,1024,1,2...）</returns>
        public static int GetIndex()
        {
            s_100204 TracerGetIndex = new s_100204();
            TracerGetIndex.Init();
            // Returns 0 when the transfer fails, which falls outside the 1-based cycle the summary
            // describes.
            if (!BradeTro.Interface.TransferData(ref TracerGetIndex))
                return 0;
            return TracerGetIndex.Return_Data;
        }
        /// <summary>
        /// 确认追踪缓冲区大小
        /// </summary>
        /// <returns>追踪缓冲区大小</returns>
        public static int GetBuffSize()
        {
            s_100205 TracerGetBuffSize = new s_100205();
            TracerGetBuffSize.Init();
            // A size of 0 can mean either a failed transfer or a zero reply from the controller.
            if (!BradeTro.Interface.TransferData(ref TracerGetBuffSize))
                return 0;
            return TracerGetBuffSize.Return_Data;
        }
        /// <summary>
        /// 追踪数据进入缓冲区
        /// </summary>
        /// <param name="i">The index.</param>
        /// <param name="Time">The time.追踪显示的时间（ms）</param>
        /// <param name="Name">The name.追踪数据名称</param>
        /// <param name="P1">The P1.追踪数据值</param>
        /// <param name="P2">The P2.追踪数据值</param>
        /// <returns>1成功；0失败</returns>
        public static byte GetRec(int i, ref int Time, ref IntPtr Name, ref double P1, ref double P2)
        {
            // Index, time and both values are copied in; Name's incoming value is not sent. On a
            // false transfer the method returns 0 and leaves every ref argument as it was.
            s_100206 TracerGetRec = new s_100206();
            TracerGetRec.Init();
            TracerGetRec.i_Data = i;
            TracerGetRec.Time_Data = Time;
            TracerGetRec.P1_Data = P1;
            TracerGetRec.P2_Data = P2;
            if (!BradeTro.Interface.TransferData(ref TracerGetRec))
                return 0;
            Time = TracerGetRec.Time_Data;
            // Marshal.StringToBSTR allocates a new unmanaged BSTR on every successful call; the
            // caller owns it and must release it with Marshal.FreeBSTR.
            Name = Marshal.StringToBSTR(TracerGetRec.Name_Data);
            P1 = TracerGetRec.P1_Data;
            P2 = TracerGetRec.P2_Data;
            return TracerGetRec.Return_Data;
        }
        /// <summary>
        /// 访问TraceManager
        /// </summary>
        /// <param name="param">The param.</param>
        public static void CsharpTrace(int param)
        {
            // Sends one int and ignores the transfer result; nothing is returned to the caller.
            s_100207 Trace = new s_100207();
            Trace.Init();
            Trace.param_Data = param;
            BradeTro.Interface.TransferData(ref Trace);
        }
        #endregion
    }
}
