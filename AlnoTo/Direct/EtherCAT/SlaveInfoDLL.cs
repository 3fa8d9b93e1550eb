using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.EtherCAT
{
    internal class SlaveInfoDLL
    {
        /// <summary>GetECatSlave()
        /// Parameters:
        /// - tslDes: AlnoTo.Direct.EtherCAT.SlaveInfo.sSlaveInfo
        /// - i: int
        /// Return value: byte</summary>
        [DllImport("NCTrtlib.dll", EntryPoint = "GetECatSlave", SetLastError = true)]
        public static extern byte GetSlave(ref EtherCAT.SlaveInfo.sSlaveInfo tslDes, int i);

        /// <summary>GetECatDriveData()
        /// Parameters:
        /// - drvidx: int
        /// - message: int
        /// - data: float
        /// Return value: byte</summary>
        [DllImport("NCTrtlib.dll", EntryPoint = "GetECatDriveData", SetLastError = true)]
        public static extern byte GetDriveData(int drvidx, int message, ref float data);

        /// <summary>ECatGetSlData()
        /// Parameters:
        /// - data: IntPtr
        /// - len: int
        /// - slidx: int
        /// - dataType: int
        /// Return value: byte</summary>
        [DllImport("NCTrtlib.dll", EntryPoint = "ECatGetSlData", SetLastError = true)]
        public static extern byte GetSlData(IntPtr data, int len, int slidx, int dataType);
    }
}
