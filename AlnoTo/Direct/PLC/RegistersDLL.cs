/*
 * Declares native entry points in NCTrtplc.dll for reading a block of PLC memory and for writing a
 * bit, an integer register or a double by address.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.PLC
{
    /// <summary>
    /// Interface to Registers
    /// </summary>
    class RegistersDLL
    {
        /// <summary>
        /// GetIoPorts binds to the native PlcGetMem export; the array is marshalled in and out so
        /// the native side can fill it.
        /// </summary>
        [DllImport("NCTrtplc.dll", EntryPoint="PlcGetMem", SetLastError = true)]
        public static extern int GetIoPorts([In, Out] Int32[] mem, int size);

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern int PlcSetBit(int addr, int mask, int value);

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern int PlcSetReg(int addr, int value);

        [DllImport("NCTrtplc.dll", SetLastError = true)]
        public static extern int PlcSetDouble(int addr, double value);
    }
}
