using System.Text;

namespace AlnoTo.Direct.Common
{
    /// <summary>
    /// Start, stop and configuration of the run time
    /// </summary>
    public class SystemStart
    {
        public static void HardwareReset()
        {
            if (Config.HMIClientMode)
                SystemStartSerialize.HardwareReset();
            else
                SystemStartDLL.HardwareReset();
        }

        public static int GetConfigRtParam(int index)
        {
            if (Config.HMIClientMode)
                return SystemStartSerialize.GetConfigRtParam(index);

            return SystemStartDLL.GetConfigRtParam(index);
        }

        public static bool GetDirName(ref string oServerPath, ref string oClientPath)
        {
            if (Config.HMIClientMode)
                return SystemStartSerialize.GetDirName(ref oServerPath, ref oClientPath);

            StringBuilder server = new StringBuilder(Configuration.MAX_PATH);
            StringBuilder client = new StringBuilder(Configuration.MAX_PATH);
            bool ret = SystemStartDLL.GetDirName(server, client);
            oServerPath = server.ToString();
            oClientPath = client.ToString();
            return ret;
        }

        public static void PingPongOn()
        {
            if (Config.HMIClientMode)
                SystemStartSerialize.PingPongOn();
            else
                SystemStartDLL.PingPongOn();
        }

        public static void PingPongOff()
        {
            if (Config.HMIClientMode)
                SystemStartSerialize.PingPongOff();
            else
                SystemStartDLL.PingPongOff();
        }

        public static void StartRt()
        {
            if (Config.HMIClientMode)
                SystemStartSerialize.StartRt();
            else
                SystemStartDLL.StartRt();
        }

        public static void StopRt()
        {
            if (Config.HMIClientMode)
                SystemStartSerialize.StopRt();
            else
                SystemStartDLL.StopRt();
        }

        public static int LoadConfig()
        {
            if (Config.HMIClientMode)
                return SystemStartSerialize.LoadConfig();

            return SystemStartDLL.LoadConfig();
        }

        public static bool GetServerIsRun(ref bool oData)
        {
            if (Config.HMIClientMode)
                return SystemStartSerialize.GetServerIsRun(ref oData);

            return SystemStartDLL.GetServerIsRun(ref oData);
        }

        public static bool SetServerIsRun(bool iNewVal)
        {
            if (Config.HMIClientMode)
                return SystemStartSerialize.SetServerIsRun(iNewVal);

            return SystemStartDLL.SetServerIsRun(iNewVal);
        }

        public static bool SetDirName(string iServerPath, string iClientPath)
        {
            if (Config.HMIClientMode)
                return SystemStartSerialize.SetDirName(iServerPath, iClientPath);

            return SystemStartDLL.SetDirName(iServerPath, iClientPath);
        }

        public static byte SetSystemMacros(int ch, string path)
        {
            if (Config.HMIClientMode)
                return SystemStartSerialize.SetSystemMacros(ch, path);

            return SystemStartDLL.SetSystemMacros(ch, path);
        }

        public static byte SetDefaultProgPath(string path)
        {
            if (Config.HMIClientMode)
                return SystemStartSerialize.SetDefaultProgPath(path);

            return SystemStartDLL.SetDefaultProgPath(path);
        }
    }
}
