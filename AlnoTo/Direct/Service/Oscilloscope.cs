using System;

namespace AlnoTo.Direct.Service
{
    /// <summary>
    /// Public class handling the oscilloscope actions
    /// </summary>
    public class Oscilloscope
    {
        
        /// <summary>
        /// Calls GetNumberOfData() trougth oscilloscope driver
        /// </summary>
        /// <returns></returns>
        public static int GetNumberOfData()
        {
            if (Config.HMIClientMode)
                return OscilloscopeSerialize.GetNumberOfData();
            else
                return OscilloscopeDLL.GetNumberOfData();
        }

        /// <summary>
        /// Calls GetInitNumberOfData() trougth oscilloscope driver
        /// </summary>
        /// <returns></returns>
        public static int GetInitNumberOfData()
        {
            if (Config.HMIClientMode)
                return OscilloscopeSerialize.GetInitNumberOfData();
            else
                return OscilloscopeDLL.GetInitNumberOfData();
        }

        /// <summary>
        /// Calls GetData() trougth oscilloscope driver
        /// </summary>
        /// <returns></returns>
        public static bool GetData(int ch, int index, ref double ret)
        {
            if (Config.HMIClientMode)
                return OscilloscopeSerialize.GetData(ch, index, ref ret);
            else
                return OscilloscopeDLL.GetData(ch, index, ref ret);
        }

        /// <summary>
        /// Calls GetSamplingRate() trougth oscilloscope driver
        /// </summary>
        /// <returns></returns>
        public static void GetSamplingRate(out double ret)
        {
            if (Config.HMIClientMode)
                OscilloscopeSerialize.GetSamplingRate(out ret);
            else
                OscilloscopeDLL.GetSamplingRate(out ret);
        }

        /// <summary>
        /// Calls SetSamplingRate() trougth oscilloscope driver
        /// </summary>
        /// <returns></returns>
        public static bool SetSamplingRate(double value)
        {
            if (Config.HMIClientMode)
                return OscilloscopeSerialize.SetSamplingRate(value);
            else
                return OscilloscopeDLL.SetSamplingRate(value);
        }

        /// <summary>
        /// Calls GetBaseSamplingRate() trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static void GetBaseSamplingRate(out double ret)
        {
            if (Config.HMIClientMode)
                OscilloscopeSerialize.GetBaseSamplingRate(out ret);
            else
                OscilloscopeDLL.GetBaseSamplingRate(out ret);
        }

        /// <summary>
        /// Calls GetSecPerDivX() trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static void GetSecPerDivX(out double ret)
        {
            if (Config.HMIClientMode)
                OscilloscopeSerialize.GetSecPerDivX(out ret);
            else
                OscilloscopeDLL.GetSecPerDivX(out ret);
        }

        /// <summary>
        /// Calls SetSecPerDivX() trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static void SetSecPerDivX(double value)
        {
            if (Config.HMIClientMode)
                OscilloscopeSerialize.SetSecPerDivX(value);
            else
                OscilloscopeDLL.SetSecPerDivX(value);
        }

        /// <summary>
        /// Calls GetCounter() trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static int GetCounter()
        {
            if (Config.HMIClientMode)
                return OscilloscopeSerialize.GetCounter();
            else
                return OscilloscopeDLL.GetCounter();
        }

        /// <summary>
        /// Calls GetCountCikl() trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static int GetCountCikl()
        {
            if (Config.HMIClientMode)
                return OscilloscopeSerialize.GetCountCikl();
            else
                return OscilloscopeDLL.GetCountCikl();
        }

        /// <summary>
        /// Calls GetPixelPerDiv() trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static void GetPixelPerDiv(out double ret)
        {
            if (Config.HMIClientMode)
                OscilloscopeSerialize.GetPixelPerDiv(out ret);
            else
                OscilloscopeDLL.GetPixelPerDiv(out ret);
        }

        /// <summary>
        /// Calls SetSource() trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static void SetSource(int ch, int reg, uint param1, uint param2)
        {
            if (Config.HMIClientMode)
                OscilloscopeSerialize.SetSource(ch, reg, param1, param2);
            else
                OscilloscopeDLL.SetSource(ch, reg, param1, param2);
        }

        /// <summary>
        /// Calls Start() trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static void Start()
        {
            if (Config.HMIClientMode)
                OscilloscopeSerialize.Start();
            else
                OscilloscopeDLL.Start();
        }

        /// <summary>
        /// Calls Stop() trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static void Stop()
        {
            if (Config.HMIClientMode)
                OscilloscopeSerialize.Stop();
            else
                OscilloscopeDLL.Stop();
        }

        /// <summary>
        /// Calls SetTrig(ch) trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static void SetTrig(int ch)
        {
            if (Config.HMIClientMode)
                OscilloscopeSerialize.SetTrig(ch);
            else
                OscilloscopeDLL.SetTrig(ch);
        }

        /// <summary>
        /// Calls GetTrig() trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static int GetTrig()
        {
            if (Config.HMIClientMode)
                return OscilloscopeSerialize.GetTrig();
            else
                return OscilloscopeDLL.GetTrig();
        }

        /// <summary>
        /// Calls SetTriggerLevel(level) trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static void SetTriggerLevel(double level)
        {
            if (Config.HMIClientMode)
                OscilloscopeSerialize.SetTriggerLevel(level);
            else
                OscilloscopeDLL.SetTriggerLevel(level);
        }

        /// <summary>
        /// Calls GetNumberOfChannels() trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static int GetNumberOfChannels()
        {
            if (Config.HMIClientMode)
                return OscilloscopeSerialize.GetNumberOfChannels();
            else
                return OscilloscopeDLL.GetNumberOfChannels();
        }

        /// <summary>
        /// Calls Init() trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static void Init()
        {
            if (Config.HMIClientMode)
                OscilloscopeSerialize.Init();
            else
                OscilloscopeDLL.Init();
        }

        /// <summary>
        /// Calls ResetParameters() trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static void ResetParameters()
        {
            if (Config.HMIClientMode)
                OscilloscopeSerialize.ResetParameters();
            else
                OscilloscopeDLL.ResetParameters();
        }

        /// <summary>
        /// Calls SetCtrlWIdth(value) trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static void SetCtrlWidth(int value)
        {
            if (Config.HMIClientMode)
                OscilloscopeSerialize.SetCtrlWidth(value);
            else
                OscilloscopeDLL.SetCtrlWidth(value);
        }

        /// <summary>
        /// Calls SetTriggerValueUp(value) trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static void SetTriggerValueUp(bool value)
        {
            if (Config.HMIClientMode)
                OscilloscopeSerialize.SetTriggerValueUp(value);
            else
                OscilloscopeDLL.SetTriggerValueUp(value);
        }

        /// <summary>
        /// Calls GetTriggerManual() trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static bool GetTriggerManual()
        {
            if (Config.HMIClientMode)
                return OscilloscopeSerialize.GetTriggerManual();
            else
                return OscilloscopeDLL.GetTriggerManual();
        }

        /// <summary>
        /// Calls SetTriggerManual() trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static void SetTriggerManual(bool value)
        {
            if (Config.HMIClientMode)
                OscilloscopeSerialize.SetTriggerManual(value);
            else
                OscilloscopeDLL.SetTriggerManual(value);
        }

        /// <summary>
        /// Calls GetTrigPosition() trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static int GetTrigPosition()
        {
            if (Config.HMIClientMode)
                return OscilloscopeSerialize.GetTrigPosition();
            else
                return OscilloscopeDLL.GetTrigPosition();
        }

        /// <summary>
        /// Calls GetReady() trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static bool GetReady()
        {
            if (Config.HMIClientMode)
                return OscilloscopeSerialize.GetReady();
            else
                return OscilloscopeDLL.GetReady();
        }

        /// <summary>
        /// Calls GetTrigged() trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static bool GetTrigged()
        {
            if (Config.HMIClientMode)
                return OscilloscopeSerialize.GetTrigged();
            else
                return OscilloscopeDLL.GetTrigged();
        }

        /// <summary>
        /// Calls GetScopeId(symbName) trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static int GetScopeId(string symbName)
        {
            if (Config.HMIClientMode)
                return OscilloscopeSerialize.GetScopeId(symbName);
            else
                return OscilloscopeDLL.GetScopeId(symbName);
        }

        /// <summary>
        /// Calls GetNumberOfScopeSymb() trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static int GetNumberOfScopeSymb()
        {
            if (Config.HMIClientMode)
                return OscilloscopeSerialize.GetNumberOfScopeSymb();
            else
                return OscilloscopeDLL.GetNumberOfScopeSymb();
        }

        /// <summary>
        /// Calls GetSymbNameRtScope() which shows the names of the measured quantities trougth osciloscope driver
        /// </summary>
        /// <returns>Pointer to string with the measured quantity name</returns>
        public static void GetSymbNameRtScope(int id, out IntPtr pSymb)
        {
            if (Config.HMIClientMode)
                OscilloscopeSerialize.GetSymbNameRtScope(id, out pSymb);
            else
                OscilloscopeDLL.GetSymbNameRtScope(id, out pSymb);
        }

        /// <summary>
        /// Calls GetScopeValRtPlc() trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static void GetScopeValRtPlc(uint id, uint param1, uint param2, ref double ret)
        {
            if (Config.HMIClientMode)
                OscilloscopeSerialize.GetScopeValRtPlc(id, param1, param2, ref ret);
            else
                OscilloscopeDLL.GetScopeValRtPlc(id, param1, param2, ref ret);
        }

        /// <summary>
        /// Calls GetEndPos() trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static int GetEndPos()
        {
            if (Config.HMIClientMode)
                return OscilloscopeSerialize.GetEndPos();
            else
                return OscilloscopeDLL.GetEndPos();
        }

        /// <summary>
        /// Calls GetChUsed(ch) trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static bool GetChUsed(int ch)
        {
            if (Config.HMIClientMode)
                return OscilloscopeSerialize.GetChUsed(ch);
            else
                return OscilloscopeDLL.GetChUsed(ch);
        }

        /// <summary>
        /// Calls GetDAvg(ch) trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static void GetDAvg(int ch, ref double value)
        {
            if (Config.HMIClientMode)
                OscilloscopeSerialize.GetDAvg(ch, ref value);
            else
                OscilloscopeDLL.GetDAvg(ch, ref value);
        }

        /// <summary>
        /// Calls GetScopeSymb() trougth osciloscope driver
        /// </summary>
        /// <returns></returns>
        public static byte GetScopeSymb(uint id, ref IntPtr symbname, ref IntPtr param1name, ref IntPtr param2name, ref IntPtr comment)
        {
            if (Config.HMIClientMode)
                return OscilloscopeSerialize.GetScopeSymb(id, ref symbname, ref param1name, ref  param2name, ref comment);
            else
                return OscilloscopeDLL.GetScopeSymb(id, ref symbname, ref param1name, ref  param2name, ref comment);
        }
    }
}
