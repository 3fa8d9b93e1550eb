/*
 * Routes EtherCAT slave configuration calls to either the serialized client backend or the native
 * SlaveSettingsDLL, chosen by Config.HMIClientMode on each call. The calls cover FMMUs, sync
 * managers, PDOs and their entries, timing, mode and DC sync. Apart from SetFmmu and SetSm, each
 * method forwards its arguments unchanged and returns whatever the backend returns. The
 * buffer-based SetFmmu and SetSm copy the managed array into unmanaged memory for the native call
 * and copy it back afterwards. The nested structs give the shapes of PDOs and entries exchanged
 * with both backends.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.EtherCAT
{
    /// <summary>
    /// Ethercat slave configuration direct methods
    /// </summary>
    public class SlaveSettings
    {
        /// <summary>
        /// data is taken by ref so the serialized path can replace the array. The native path edits
        /// the contents of the existing array instead.
        /// </summary>
        public static byte SetFmmu(ref byte[] data, int fmid, int slidx)
        {
            if (Config.HMIClientMode)
            {
                return SlaveSettingsSerialize.SetFmmu(ref data, fmid, slidx);
            }
            else
            {
                // The native call works on a pointer, so the array is copied into a block of
                // data.Length bytes. After the call the same number of bytes is copied back, so
                // changes made on the native side show up in data before the block is freed. data
                // must not be null, since its Length is read first.
                IntPtr ptr = Marshal.AllocHGlobal(data.Length);
                Marshal.Copy(data, 0, ptr, data.Length);
                byte ret = SlaveSettingsDLL.SetFmmu(ptr, fmid, slidx);
                Marshal.Copy(ptr, data, 0, data.Length);
                Marshal.FreeHGlobal(ptr);
                return ret;
            }
        }
        /// <summary>
        /// Same copy-in, copy-back pattern as SetFmmu, with the extra fmmu argument passed through.
        /// </summary>
        public static byte SetSm(ref byte[] data, int smid, int slidx, int fmmu)
        {
            if (Config.HMIClientMode)
            {
                return SlaveSettingsSerialize.SetSm(ref data, smid, slidx, fmmu);
            }
            else
            {
                IntPtr ptr = Marshal.AllocHGlobal(data.Length);
                Marshal.Copy(data, 0, ptr, data.Length);
                byte ret = SlaveSettingsDLL.SetSm(ptr, smid, slidx, fmmu);
                Marshal.Copy(ptr, data, 0, data.Length);
                Marshal.FreeHGlobal(ptr);
                return ret;
            }
        }
        public static byte SetEntry(int type, int idx, UInt32 idxAddr, UInt32 smNum, UInt32 addr, int slave)
        {
            if(Config.HMIClientMode)
            {
                return SlaveSettingsSerialize.SetEntry(type, idx, idxAddr, smNum, addr, slave);
            }
            else
            {
                return SlaveSettingsDLL.SetEntry(type, idx, idxAddr, smNum, addr, slave);
            }
        }
        public static void SetTime(int slave, int idx, int value)
        {
            if(Config.HMIClientMode)
            {
                SlaveSettingsSerialize.SetTime(slave, idx, value);
            }
            else
            {
                SlaveSettingsDLL.SetTime(slave, idx, value);
            }
        }
        public static void SetSlaveMode(int idx, byte data)
        {
            if(Config.HMIClientMode)
            {
                SlaveSettingsSerialize.SetSlaveMode(idx, data);
            }
            else
            {
                SlaveSettingsDLL.SetSlaveMode(idx, data);
            }
        }
        public static void SetDcSync(int slid, int idx, int data)
        {
            if(Config.HMIClientMode)
            {
                SlaveSettingsSerialize.SetDcSync(slid, idx, data);
            }
            else
            {
                SlaveSettingsDLL.SetDcSync(slid, idx, data);
            }
        }

        /// <summary>
        /// Connection details of one entry. Field order and types set the sequential layout used
        /// when the struct is passed by value to the native SetPDOEntry.
        /// </summary>
        public struct SlaveEntryData
        {
            public int type;
            public int typeIdx;
            public uint typeAddr;
            public byte targetBitIdx;
            public uint bitLength;
            public uint smByteShift;
            public byte sourceBitIdx;
        }

        /// <summary>
        /// Carries one PDO entry with its object index, subindex and bit length, and nests its
        /// connection data as ConData.
        /// </summary>
        public struct SlaveEntry
        {
            public int Pdo;
            public ushort Index;
            public byte SubIndex;
            public uint BitLength;
            public byte ConDataRdy;
            public SlaveEntryData ConData;
        }

        /// <summary>
        /// Not the same method as SetSm above. This one sets a sync manager from separate start
        /// address, default size, control byte and type values instead of a byte buffer.
        /// </summary>
        public static byte SetSM(int iSlaveIdx, int iSMIdx, ushort iStartAddr, ushort iDefSize, byte iControlByte, byte iType)
        {
            if (Config.HMIClientMode)
            {
                return SlaveSettingsSerialize.SetSM(iSlaveIdx, iSMIdx, iStartAddr, iDefSize, iControlByte, iType);
            }
            else
            {
                return SlaveSettingsDLL.SetSM(iSlaveIdx, iSMIdx, iStartAddr, iDefSize, iControlByte, iType);
            }
        }

        /// <summary>
        /// Reads the sync manager settings back through the ref parameters. ioType is passed by
        /// ref, so the value it holds on entry also reaches the backend.
        /// </summary>
        public static byte GetSM(int iSlaveIdx, int iSMIdx, ref ushort oStartAddr, ref ushort oDefSize, ref byte oControlByte, ref byte ioType)
        {
            if (Config.HMIClientMode)
            {
                return SlaveSettingsSerialize.GetSM(iSlaveIdx, iSMIdx, ref oStartAddr, ref oDefSize, ref oControlByte, ref ioType);
            }
            else
            {
                return SlaveSettingsDLL.GetSM(iSlaveIdx, iSMIdx, ref oStartAddr, ref oDefSize, ref oControlByte, ref ioType);
            }
        }

        public struct SlavePDO
        {
            public int smIndex;
            public ushort index;
        }

        public static byte SetPDO(int iSlaveIdx, int iPDOIdx, SlavePDO iPDO)
        {
            if (Config.HMIClientMode)
            {
                return SlaveSettingsSerialize.SetPDO(iSlaveIdx, iPDOIdx, iPDO);
            }
            else
            {
                return SlaveSettingsDLL.SetPDO(iSlaveIdx, iPDOIdx, iPDO);
            }
        }

        public static byte GetPDO(int iSlaveIdx, int iPDOIdx, ref SlavePDO oPDO)
        {
            if (Config.HMIClientMode)
            {
                return SlaveSettingsSerialize.GetPDO(iSlaveIdx, iPDOIdx, ref oPDO);
            }
            else
            {
                return SlaveSettingsDLL.GetPDO(iSlaveIdx, iPDOIdx, ref oPDO);
            }
        }

        public static byte SetPDOEntry(int iSlaveIdx, int iEnIdx, SlaveEntry iEntry)
        {
            if (Config.HMIClientMode)
            {
                return SlaveSettingsSerialize.SetPDOEntry(iSlaveIdx, iEnIdx, iEntry);
            }
            else
            {
                return SlaveSettingsDLL.SetPDOEntry(iSlaveIdx, iEnIdx, iEntry);
            }
        }

        /// <summary>
        /// This overload is chosen over the one above when the entry is passed by ref. It calls the
        /// GetPDOEntry routines of either backend, which fill oEntry.
        /// </summary>
        public static byte SetPDOEntry(int iSlaveIdx, int iEnIdx, ref SlaveEntry oEntry)
        {
            if (Config.HMIClientMode)
            {
                return SlaveSettingsSerialize.GetPDOEntry(iSlaveIdx, iEnIdx, ref oEntry);
            }
            else
            {
                return SlaveSettingsDLL.GetPDOEntry(iSlaveIdx, iEnIdx, ref oEntry);
            }
        }
    }
}
