/*
 * Declares P/Invoke entry points into NCTrtlib.dll for EtherCAT memory. SetECatMemX and
 * GetECatMemX take a slave number, an address, a length and an unmanaged buffer pointer, and
 * return a byte. RstECatMemX takes no arguments.
 */
using System;
using System.Runtime.InteropServices;
using AlnoTo.Direct.EtherCAT;

namespace AlnoTo.Direct.EtherCAT
{
    class MemoryDLL
    {
        #region GetECatMem, SetECatMem
        [DllImport("NCTrtlib.dll", EntryPoint = "SetECatMemX", SetLastError = true)]
        public static extern byte SetECatMemX(int slNum, int addr, int len, IntPtr data);

        [DllImport("NCTrtlib.dll", EntryPoint = "GetECatMemX", SetLastError = true)]
        public static extern byte GetECatMemX(int slNum, int addr, int len, IntPtr data);

        [DllImport("NCTrtlib.dll", EntryPoint = "RstECatMemX", SetLastError = true)]
        public static extern void RstECatMemX();

        #endregion

    }
}
