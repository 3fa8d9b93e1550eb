/*
 * Reads, writes and resets EtherCAT slave memory. In HMI client mode the request goes through
 * MemorySerialize; otherwise MemoryDLL is called with a temporary unmanaged buffer.
 */
using System;
using System.Runtime.InteropServices;


namespace AlnoTo.Direct.EtherCAT
{
    public class Memory
    {
        public static byte SetECatMemory(int sl, int addr, int len, ref byte[] data)
        {
            if (Config.HMIClientMode)
            {
                return MemorySerialize.SetECatMemX(sl, addr, len, ref data);
            }
            else
            {
                // The buffer is sized by data.Length, not by len; a null data array throws
                // NullReferenceException here.
                IntPtr pData = Marshal.AllocHGlobal(data.Length);
                Marshal.Copy(data, 0, pData, data.Length);
                byte retval = MemoryDLL.SetECatMemX(sl, addr, len, pData);
                Marshal.FreeHGlobal(pData);
                return retval;
            }
        }

        public static byte GetECatMemory(int sl, int addr, int len, ref byte[] data)
        {
            if (Config.HMIClientMode)
            {
                return MemorySerialize.GetECatMemX(sl, addr, len, ref data);
            }
            else
            {
                // AllocHGlobal does not clear memory. All data.Length bytes of the buffer,
                // whatever the DLL wrote into them, are copied into the array before it is freed.
                IntPtr pData = Marshal.AllocHGlobal(data.Length);
                byte retval = MemoryDLL.GetECatMemX(sl, addr, len, pData);
                Marshal.Copy(pData, data, 0, data.Length);
                Marshal.FreeHGlobal(pData);
                return retval;
            }
        }

        public static void RstECatMemory()
        {
            if (Config.HMIClientMode)
            {
                MemorySerialize.RstECatMemX();
            }
            else
            {
                MemoryDLL.RstECatMemX();
            }
        }
    }
}
