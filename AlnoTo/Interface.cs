/*
 * Exposes the single static CommInterface held in BradeTro.Interface through static members for
 * startup, shutdown, connection state, timing values and two remote queries. Init chooses between
 * a connection dialog and direct initialization based on Direct.Config.HMIClientMode, and Close
 * disposes the shared instance. The remote queries fill an InterfaceConfig.sLocalGetPath request,
 * send it through TransferData and copy the returned string out only on success.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace AlnoTo
{
    static class BradeTro
    {
        /// <summary>
        /// One instance, created when BradeTro is first used, shared by these wrappers and by the
        /// Channel serializers such as GraphicsLineSerialize.
        /// </summary>
        public static CommInterface Interface = new CommInterface();
    }

    public class Interface
    {
        /// <summary>
        /// In client mode the result depends only on whether the ConnStatus dialog ends with OK;
        /// BradeTro.Interface.Init is not called from this branch. The dialog is disposed on both
        /// outcomes.
        /// </summary>
        public static Boolean Init()
        {
            if (Direct.Config.HMIClientMode == true)
            {
                ConnStatus Conn = new ConnStatus();
                if (Conn.ShowDialog() == DialogResult.OK)
                {
                    Conn.Dispose();
                    return true;
                }
                else
                {
                    Conn.Dispose();
                    return false;
                }
            }
            return BradeTro.Interface.Init();
        }
        public static void Close()
        {
            BradeTro.Interface.Dispose();
        }
        public static Boolean Connected
        {
            get
            {
                return BradeTro.Interface.Connected;
            }
        }
        public static Int32 TimAverage
        {
            get
            {
                // The getters cast the CommInterface values to Int32, while the setters assign the
                // Int32 value directly.
                return (Int32)BradeTro.Interface.TimAvg;
            }
        }
        public static Int32 TimMaxVal
        {
            get
            {
                return (Int32)BradeTro.Interface.TimMax;
            }
            set
            {
                BradeTro.Interface.TimMax = value;
            }
        }
        public static Int32 TimMinVal
        {
            get
            {
                return (Int32)BradeTro.Interface.TimMin;
            }
            set
            {
                BradeTro.Interface.TimMin = value;
            }
        }
        public static Boolean MeasureEnable
        {
            get
            {
                return BradeTro.Interface.MeasureEnabled;
            }
            set
            {
                BradeTro.Interface.MeasureEnabled = value;
            }
        }

        /// <summary>
        /// Returns a fixed path and true without any remote call.
        /// </summary>
        public static Boolean GetPathRootOnCE(ref string oPath)
        {
            oPath = "\\Storage Card\\";
            return true;
        }
        public static Boolean GetRemotePathCE(ref string oPath)
        {
            InterfaceConfig.sLocalGetPath b;
            b = new InterfaceConfig.sLocalGetPath();

            // GetRemotePathCE and GetRemoteServerName build the same request and differ only in
            // method ID, 6 here and 7 there.
            b.MethodID.MethodID = 6;
            b.MethodID.NumOfParams = 2;


            b.Return_Data = false;
            b.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
            b.Return_Head.Length = Marshal.SizeOf(b.Return_Data);

            // The request is prepared before this check, but on Windows CE the method returns
            // false without calling TransferData and leaves oPath unchanged.
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                // cannot run from CE directly
                return false;
            }

            Boolean ret;
            ret = BradeTro.Interface.TransferData(ref b);
            // oPath is replaced with a clone of oData only when the transfer reports true;
            // otherwise it keeps its prior value.
            if (ret) oPath = (string) b.oData.Clone();
            return ret;
        }
        /// <summary>
        /// Same flow as GetRemotePathCE with method ID 7, writing the result into oName.
        /// </summary>
        public static Boolean GetRemoteServerName(ref string oName)
        {
            InterfaceConfig.sLocalGetPath b;
            b = new InterfaceConfig.sLocalGetPath();

            b.MethodID.MethodID = 7;
            b.MethodID.NumOfParams = 2;


            b.Return_Data = false;
            b.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
            b.Return_Head.Length = Marshal.SizeOf(b.Return_Data);

            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                // cannot run from CE directly
                return false;
            }
            Boolean ret;
            ret = BradeTro.Interface.TransferData(ref b);
            if (ret) oName = (string)b.oData.Clone();
            return ret;
        }
    }
}
