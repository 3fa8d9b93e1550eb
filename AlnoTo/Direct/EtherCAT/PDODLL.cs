using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.EtherCAT
{
    internal class PDODLL
    {
        [DllImport("NCTrtlib.dll", EntryPoint = "SetECatSlaveSmData", SetLastError = true)]
        public static extern byte SetSlaveSmData(int slid, int smid, IntPtr data, int offset, int len);

        [DllImport("NCTrtlib.dll", EntryPoint = "GetECatSlaveSmData", SetLastError = true)]
        public static extern byte GetSlaveSmData(int slid, int smid, IntPtr data, int offset, int len);
    }
}
