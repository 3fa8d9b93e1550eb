/*
 * Declares entry points into the native NCTrtlib.dll for EtherCAT slave setup: FMMU and sync
 * manager configuration, process data entries, timing, slave mode and distributed-clock sync. It
 * also has get and set pairs for sync managers, PDOs and PDO entries, each addressed by a slave
 * index and an element index.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.EtherCAT
{
    class SlaveSettingsDLL
    {
        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern Byte SetFmmu(IntPtr data, Int32 fmid, Int32 slidx);
        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern Byte SetSm(IntPtr data, Int32 smid, Int32 slidx, Int32 fmmu);
        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern Byte SetEntry(int type, int idx, UInt32 idxAddr, UInt32 smNum, UInt32 addr, Int32 slave);
        /// <summary>
        /// EntryPoint binds this method to the export SetECatTime, so renaming the C# method keeps
        /// the same native call. The next two imports work the same way.
        /// </summary>
        [DllImport("NCTrtlib.dll", EntryPoint = "SetECatTime", SetLastError = true)]
        public static extern void SetTime(Int32 slave, int idx, Int32 value);
        [DllImport("NCTrtlib.dll", EntryPoint = "ECatSlaveMode", SetLastError = true)]
        public static extern void SetSlaveMode(Int32 idx, Byte data);
        [DllImport("NCTrtlib.dll", EntryPoint = "ECatSetDcSync", SetLastError = true)]
        public static extern void SetDcSync(Int32 slid, Int32 idx, Int32 data);

        /// <summary>
        /// SetSM differs from SetSm only by case. Without EntryPoint the export is found by the
        /// exact method name, so each one binds its own native function.
        /// </summary>
        [DllImport("NCTrtlib.dll", SetLastError=true)]
        public static extern Byte SetSM(int iSlaveIdx, int iSMIdx, ushort iStartAddr, ushort iDefSize, Byte iControlByte, Byte iType);
        [DllImport("NCTrtlib.dll", SetLastError=true)]
        public static extern Byte GetSM(int iSlaveIdx, int iSMIdx, ref ushort oStartAddr, ref ushort oDefSize, ref Byte oControlByte, ref Byte ioType);
        /// <summary>
        /// The struct is copied into the call, so its layout must match the native definition.
        /// </summary>
        [DllImport("NCTrtlib.dll", SetLastError=true)]
        public static extern Byte SetPDO(int iSlaveIdx, int iPDOIdx, SlaveSettings.SlavePDO iPDO);
        [DllImport("NCTrtlib.dll", SetLastError=true)]
        public static extern Byte GetPDO(int iSlaveIdx, int iPDOIdx, ref SlaveSettings.SlavePDO oPDO);
        [DllImport("NCTrtlib.dll", SetLastError=true)]
        public static extern Byte SetPDOEntry(int iSlaveIdx, int iEnIdx, SlaveSettings.SlaveEntry iEntry);
        [DllImport("NCTrtlib.dll", SetLastError=true)]
        public static extern Byte GetPDOEntry(int iSlaveIdx, int iEnIdx, ref SlaveSettings.SlaveEntry oEntry);
    }
}
