/*
 * Wraps twelve slave-configuration requests (FMMU, SM, entry, time, slave mode, DC sync, PDO and
 * PDO entry) as fixed-layout structs passed by ref to TransferData. Each public method makes one
 * private struct with default, calls its Init to set the method ID from the matching static field,
 * then sets each parameter's direction and byte length. It then copies its arguments into the
 * value fields and sends the struct. When TransferData returns false, the byte-returning methods
 * return 0 and leave their ref arguments as they were. On success they copy the ref fields back
 * and return Return_Data. The three void setters ignore both the transfer result and the return
 * slot.
 */
namespace AlnoTo.Direct.EtherCAT {
    using System.Runtime.InteropServices;

    /// <summary>
    /// A static class with no per-call state; the only shared data is the method-ID table read by
    /// the structs' Init methods.
    /// </summary>
    internal class SlaveSettingsSerialize {
        /// <summary>
        /// Each Init copies exactly one of these into MethodID.MethodID. The twelve values run
        /// consecutively. M_SetSm and M_SetSM differ only in letter case but carry different IDs,
        /// so SetSm and SetSM send different requests.
        /// </summary>
        private static uint M_SetFmmu = 0xc47d;
        private static uint M_SetSm = 0xc47e;
        private static uint M_SetEntry = 0xc47f;
        private static uint M_SetECatTime = 0xc480;
        private static uint M_ECatSlaveMode = 0xc481;
        private static uint M_ECatSetDcSync = 0xc482;
        private static uint M_SetSM = 0xc483;
        private static uint M_GetSM = 0xc484;
        private static uint M_SetPDO = 0xc485;
        private static uint M_GetPDO = 0xc486;
        private static uint M_SetPDOEntry = 0xc487;
        private static uint M_GetPDOEntry = 0xc488;

        /// <summary>
        /// Sends a 16-byte buffer together with fmid and slidx. If the transfer succeeds, the array
        /// held in call.data_Data is assigned back to the caller's reference. A failed transfer
        /// returns 0, which looks the same as a result of 0 from the receiver.
        /// </summary>
        public static byte SetFmmu(ref byte[] data, int fmid, int slidx) {
            // default leaves MethodID and every header zeroed; Init must run before TransferData,
            // or the request carries no method ID, directions or lengths.
            s_50301 call = default(s_50301);
            call.Init();
            call.data_Data = data;
            call.fmid_Data = fmid;
            call.slidx_Data = slidx;
            // On failure the early return skips the write-back, so the caller keeps its original
            // array reference.
            if (!BradeTro.Interface.TransferData<s_50301>(ref call)) {
                return 0;
            }
            data = call.data_Data;
            return call.Return_Data;
        }

        /// <summary>
        /// Follows the SetFmmu pattern with an 8-byte buffer. The parameters arrive as smid, slidx,
        /// fmmu, matching the struct's field order. Fields are set by name, so the order of the
        /// assignments below has no effect on the layout.
        /// </summary>
        public static byte SetSm(ref byte[] data, int smid, int slidx, int fmmu) {
            s_50302 call = default(s_50302);
            call.Init();
            call.data_Data = data;
            call.smid_Data = smid;
            call.fmmu_Data = fmmu;
            call.slidx_Data = slidx;
            if (!BradeTro.Interface.TransferData<s_50302>(ref call)) {
                return 0;
            }
            data = call.data_Data;
            return call.Return_Data;
        }

        /// <summary>
        /// Six inputs and no outputs. The conditional yields 0 when the transfer fails and
        /// otherwise the byte left in Return_Data.
        /// </summary>
        public static byte SetEntry(int type, int idx, uint idxAddr, uint smNum, uint addr, int slave) {
            s_50303 call = default(s_50303);
            call.Init();
            call.type_Data = type;
            call.idx_Data = idx;
            call.idxAddr_Data = idxAddr;
            call.smNum_Data = smNum;
            call.addr_Data = addr;
            call.slave_Data = slave;
            return (!BradeTro.Interface.TransferData<s_50303>(ref call) ? ((byte)0) : call.Return_Data);
        }

        /// <summary>
        /// The bool from TransferData is discarded, and s_50304 marks its return slot d_void, so
        /// the caller gets no sign of success or failure.
        /// </summary>
        public static void SetTime(int slave, int idx, int value) {
            s_50304 call = default(s_50304);
            call.Init();
            call.slave_Data = slave;
            call.idx_Data = idx;
            call.value_Data = value;
            BradeTro.Interface.TransferData<s_50304>(ref call);
        }

        /// <summary>
        /// Like SetTime, this sends the request and drops both the transfer result and the return
        /// slot.
        /// </summary>
        public static void SetSlaveMode(int idx, byte data) {
            s_50305 call = default(s_50305);
            call.Init();
            call.idx_Data = idx;
            call.data_Data = data;
            BradeTro.Interface.TransferData<s_50305>(ref call);
        }

        /// <summary>
        /// Fire-and-forget like SetTime: the transfer result is not checked and nothing is
        /// returned.
        /// </summary>
        public static void SetDcSync(int slid, int idx, int data) {
            s_50306 call = default(s_50306);
            call.Init();
            call.slid_Data = slid;
            call.idx_Data = idx;
            call.data_Data = data;
            BradeTro.Interface.TransferData<s_50306>(ref call);
        }

        /// <summary>
        /// Takes the SM settings as separate typed values instead of SetSm's packed 8-byte buffer:
        /// a 2-byte start address, a 2-byte size, a control byte and a type byte. It sends them
        /// under its own method ID.
        /// </summary>
        public static byte SetSM(int iSlaveIdx, int iSMIdx, ushort iStartAddr, ushort iDefSize, byte iControlByte, byte iType) {
            s_50307 call = default(s_50307);
            call.Init();
            call.iSlaveIdx_Data = iSlaveIdx;
            call.iSMIdx_Data = iSMIdx;
            call.iStartAddr_Data = iStartAddr;
            call.iDefSize_Data = iDefSize;
            call.iControlByte_Data = iControlByte;
            call.iType_Data = iType;
            return (!BradeTro.Interface.TransferData<s_50307>(ref call) ? ((byte)0) : call.Return_Data);
        }

        /// <summary>
        /// The four ref arguments are copied into the struct before sending, and on success they
        /// are overwritten with the values left in the matching fields. For example, if oStartAddr
        /// is 0x100 and the transfer fails, the caller still sees 0x100 and the method returns 0.
        /// </summary>
        public static byte GetSM(int iSlaveIdx, int iSMIdx, ref ushort oStartAddr, ref ushort oDefSize, ref byte oControlByte, ref byte ioType) {
            s_50308 call = default(s_50308);
            call.Init();
            call.iSlaveIdx_Data = iSlaveIdx;
            call.iSMIdx_Data = iSMIdx;
            call.oStartAddr_Data = oStartAddr;
            call.oDefSize_Data = oDefSize;
            call.oControlByte_Data = oControlByte;
            call.ioType_Data = ioType;
            if (!BradeTro.Interface.TransferData<s_50308>(ref call)) {
                return 0;
            }
            oStartAddr = call.oStartAddr_Data;
            oDefSize = call.oDefSize_Data;
            oControlByte = call.oControlByte_Data;
            ioType = call.ioType_Data;
            return call.Return_Data;
        }

        /// <summary>
        /// The whole SlavePDO value is embedded in the request. Its header length is computed in
        /// Init, not fixed, so it follows SlavePDO's marshalled size.
        /// </summary>
        public static byte SetPDO(int iSlaveIdx, int iPDOIdx, SlaveSettings.SlavePDO iPDO) {
            s_50309 call = default(s_50309);
            call.Init();
            call.iSlaveIdx_Data = iSlaveIdx;
            call.iPDOIdx_Data = iPDOIdx;
            call.iPDO_Data = iPDO;
            return (!BradeTro.Interface.TransferData<s_50309>(ref call) ? ((byte)0) : call.Return_Data);
        }

        /// <summary>
        /// Follows GetSM's pattern for one embedded struct: oPDO goes in as sent, and on success it
        /// is replaced by the value left in oPDO_Data.
        /// </summary>
        public static byte GetPDO(int iSlaveIdx, int iPDOIdx, ref SlaveSettings.SlavePDO oPDO) {
            s_50310 call = default(s_50310);
            call.Init();
            call.iSlaveIdx_Data = iSlaveIdx;
            call.iPDOIdx_Data = iPDOIdx;
            call.oPDO_Data = oPDO;
            if (!BradeTro.Interface.TransferData<s_50310>(ref call)) {
                return 0;
            }
            oPDO = call.oPDO_Data;
            return call.Return_Data;
        }

        /// <summary>
        /// s_50311 names its index and entry fields without the _Data suffix used elsewhere, so
        /// these assignments target iEnIdx and iEntry directly.
        /// </summary>
        public static byte SetPDOEntry(int iSlaveIdx, int iEnIdx, SlaveSettings.SlaveEntry iEntry) {
            s_50311 call = default(s_50311);
            call.Init();
            call.iSlaveIdx_Data = iSlaveIdx;
            call.iEnIdx = iEnIdx;
            call.iEntry = iEntry;
            return (!BradeTro.Interface.TransferData<s_50311>(ref call) ? ((byte)0) : call.Return_Data);
        }

        /// <summary>
        /// Same in-then-copy-back handling as GetPDO, applied to a SlaveEntry through the
        /// unsuffixed oEntry field.
        /// </summary>
        public static byte GetPDOEntry(int iSlaveIdx, int iEnIdx, ref SlaveSettings.SlaveEntry oEntry) {
            s_50312 call = default(s_50312);
            call.Init();
            call.iSlaveIdx_Data = iSlaveIdx;
            call.iEnIdx = iEnIdx;
            call.oEntry = oEntry;
            if (!BradeTro.Interface.TransferData<s_50312>(ref call)) {
                return 0;
            }
            oEntry = call.oEntry;
            return call.Return_Data;
        }

        /// <summary>
        /// The in-memory image of one SetFmmu request. Sequential layout keeps declaration order:
        /// the method block comes first, then each parameter as a header followed by its value, and
        /// the return slot last.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        private struct s_50301 {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData data_Head;
            /// <summary>
            /// ByValArray with SizeConst 16 lays the array inline as 16 bytes, matching
            /// data_Head.Length below.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x10)]
            public byte[] data_Data;
            public InterfaceConfig.sParData fmid_Head;
            public int fmid_Data;
            public InterfaceConfig.sParData slidx_Head;
            public int slidx_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init() {
                this.MethodID.MethodID = SlaveSettingsSerialize.M_SetFmmu;
                // NumOfParams counts the return slot as well: data, fmid, slidx and Return give 4.
                this.MethodID.NumOfParams = 4;
                this.data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.data_Head.Length = 0x10;
                this.fmid_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.fmid_Head.Length = 4;
                this.slidx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.slidx_Head.Length = 4;
                // d_ret marks the slot whose byte becomes the method's result; Return_Data starts
                // at 0.
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }

        /// <summary>
        /// Request image for SetSm: four inputs, then a one-byte return slot.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        private struct s_50302 {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData data_Head;
            /// <summary>
            /// The buffer is inline with 8 bytes, matching data_Head.Length of 8 in Init.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
            public byte[] data_Data;
            public InterfaceConfig.sParData smid_Head;
            public int smid_Data;
            public InterfaceConfig.sParData slidx_Head;
            public int slidx_Data;
            public InterfaceConfig.sParData fmmu_Head;
            public int fmmu_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init() {
                this.MethodID.MethodID = SlaveSettingsSerialize.M_SetSm;
                // Four inputs plus the return slot give 5.
                this.MethodID.NumOfParams = 5;
                this.data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.data_Head.Length = 8;
                this.smid_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.smid_Head.Length = 4;
                this.slidx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.slidx_Head.Length = 4;
                this.fmmu_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.fmmu_Head.Length = 4;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }

        /// <summary>
        /// Request image for SetEntry: six 4-byte inputs in the same order as SetEntry's
        /// parameters, then the return slot.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        private struct s_50303 {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData type_Head;
            public int type_Data;
            public InterfaceConfig.sParData idx_Head;
            public int idx_Data;
            public InterfaceConfig.sParData idxAddr_Head;
            public uint idxAddr_Data;
            public InterfaceConfig.sParData smNum_Head;
            public uint smNum_Data;
            public InterfaceConfig.sParData addr_Head;
            public uint addr_Data;
            public InterfaceConfig.sParData slave_Head;
            public int slave_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init() {
                this.MethodID.MethodID = SlaveSettingsSerialize.M_SetEntry;
                // Six inputs plus the return slot give 7; the int and uint fields both use length
                // 4.
                this.MethodID.NumOfParams = 7;
                this.type_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.type_Head.Length = 4;
                this.idx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.idx_Head.Length = 4;
                this.idxAddr_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.idxAddr_Head.Length = 4;
                this.smNum_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.smNum_Head.Length = 4;
                this.addr_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.addr_Head.Length = 4;
                this.slave_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.slave_Head.Length = 4;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }

        /// <summary>
        /// Request image for SetTime; its return slot is laid out but marked as carrying no result.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        private struct s_50304 {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData slave_Head;
            public int slave_Data;
            public InterfaceConfig.sParData idx_Head;
            public int idx_Data;
            public InterfaceConfig.sParData value_Head;
            public int value_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init() {
                this.MethodID.MethodID = SlaveSettingsSerialize.M_SetECatTime;
                this.MethodID.NumOfParams = 4;
                this.slave_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.slave_Head.Length = 4;
                this.idx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.idx_Head.Length = 4;
                this.value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.value_Head.Length = 4;
                // d_void marks the slot as carrying no result, but the slot keeps length 1 and
                // stays in the layout.
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }

        /// <summary>
        /// Request image for SetSlaveMode, with an int index and a single-byte value.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        private struct s_50305 {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData idx_Head;
            public int idx_Data;
            public InterfaceConfig.sParData data_Head;
            public byte data_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init() {
                this.MethodID.MethodID = SlaveSettingsSerialize.M_ECatSlaveMode;
                // idx, data and Return give 3; data is one byte, so its length below is 1.
                this.MethodID.NumOfParams = 3;
                this.idx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.idx_Head.Length = 4;
                this.data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.data_Head.Length = 1;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }

        /// <summary>
        /// Request image for SetDcSync: three 4-byte inputs and a return slot marked d_void.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        private struct s_50306 {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData slid_Head;
            public int slid_Data;
            public InterfaceConfig.sParData idx_Head;
            public int idx_Data;
            public InterfaceConfig.sParData data_Head;
            public int data_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init() {
                this.MethodID.MethodID = SlaveSettingsSerialize.M_ECatSetDcSync;
                this.MethodID.NumOfParams = 4;
                this.slid_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.slid_Head.Length = 4;
                this.idx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.idx_Head.Length = 4;
                this.data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.data_Head.Length = 4;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }

        /// <summary>
        /// Request image for SetSM. The field order here decides the order in which the values are
        /// laid out, independent of how SetSM assigns them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        private struct s_50307 {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData iSlaveIdx_Head;
            public int iSlaveIdx_Data;
            public InterfaceConfig.sParData iSMIdx_Head;
            public int iSMIdx_Data;
            public InterfaceConfig.sParData iStartAddr_Head;
            public ushort iStartAddr_Data;
            public InterfaceConfig.sParData iDefSize_Head;
            public ushort iDefSize_Data;
            public InterfaceConfig.sParData iControlByte_Head;
            public byte iControlByte_Data;
            public InterfaceConfig.sParData iType_Head;
            public byte iType_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init() {
                this.MethodID.MethodID = SlaveSettingsSerialize.M_SetSM;
                // Six inputs plus the return slot give 7; lengths follow the field types, 4 per
                // int, 2 per ushort and 1 per byte.
                this.MethodID.NumOfParams = 7;
                this.iSlaveIdx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.iSlaveIdx_Head.Length = 4;
                this.iSMIdx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.iSMIdx_Head.Length = 4;
                this.iStartAddr_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.iStartAddr_Head.Length = 2;
                this.iDefSize_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.iDefSize_Head.Length = 2;
                this.iControlByte_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.iControlByte_Head.Length = 1;
                this.iType_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.iType_Head.Length = 1;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }

        /// <summary>
        /// Request image for GetSM: two input indexes, then four output fields of the same types as
        /// SetSM's settings.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        private struct s_50308 {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData iSlaveIdx_Head;
            public int iSlaveIdx_Data;
            public InterfaceConfig.sParData iSMIdx_Head;
            public int iSMIdx_Data;
            public InterfaceConfig.sParData oStartAddr_Head;
            public ushort oStartAddr_Data;
            public InterfaceConfig.sParData oDefSize_Head;
            public ushort oDefSize_Data;
            public InterfaceConfig.sParData oControlByte_Head;
            public byte oControlByte_Data;
            public InterfaceConfig.sParData ioType_Head;
            public byte ioType_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init() {
                this.MethodID.MethodID = SlaveSettingsSerialize.M_GetSM;
                this.MethodID.NumOfParams = 7;
                this.iSlaveIdx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.iSlaveIdx_Head.Length = 4;
                this.iSMIdx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.iSMIdx_Head.Length = 4;
                // These four parameters are marked d_out; ioType is marked d_out like the other
                // three.
                this.oStartAddr_Head.Dir = InterfaceConfig.eDataDir.d_out;
                this.oStartAddr_Head.Length = 2;
                this.oDefSize_Head.Dir = InterfaceConfig.eDataDir.d_out;
                this.oDefSize_Head.Length = 2;
                this.oControlByte_Head.Dir = InterfaceConfig.eDataDir.d_out;
                this.oControlByte_Head.Length = 1;
                this.ioType_Head.Dir = InterfaceConfig.eDataDir.d_out;
                this.ioType_Head.Length = 1;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }

        /// <summary>
        /// Request image for SetPDO: two indexes, then the SlavePDO value laid out inline.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        private struct s_50309 {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData iSlaveIdx_Head;
            public int iSlaveIdx_Data;
            public InterfaceConfig.sParData iPDOIdx_Head;
            public int iPDOIdx_Data;
            public InterfaceConfig.sParData iPDO_Head;
            public SlaveSettings.SlavePDO iPDO_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init() {
                this.MethodID.MethodID = SlaveSettingsSerialize.M_SetPDO;
                this.MethodID.NumOfParams = 4;
                this.iSlaveIdx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.iSlaveIdx_Head.Length = 4;
                this.iPDOIdx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.iPDOIdx_Head.Length = 4;
                this.iPDO_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // Marshal.SizeOf on the boxed iPDO_Data gives SlavePDO's unmanaged size, so this
                // length stays in step with that type's layout.
                this.iPDO_Head.Length = Marshal.SizeOf(this.iPDO_Data);
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }

        /// <summary>
        /// Request image for GetPDO; same layout as s_50309, but the PDO slot is an output.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        private struct s_50310 {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData iSlaveIdx_Head;
            public int iSlaveIdx_Data;
            public InterfaceConfig.sParData iPDOIdx_Head;
            public int iPDOIdx_Data;
            public InterfaceConfig.sParData oPDO_Head;
            public SlaveSettings.SlavePDO oPDO_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init() {
                this.MethodID.MethodID = SlaveSettingsSerialize.M_GetPDO;
                this.MethodID.NumOfParams = 4;
                this.iSlaveIdx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.iSlaveIdx_Head.Length = 4;
                this.iPDOIdx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.iPDOIdx_Head.Length = 4;
                this.oPDO_Head.Dir = InterfaceConfig.eDataDir.d_out;
                // Computed as in s_50309, so a change to SlavePDO's layout changes both requests
                // alike.
                this.oPDO_Head.Length = Marshal.SizeOf(this.oPDO_Data);
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }

        /// <summary>
        /// Request image for SetPDOEntry, with the SlaveEntry value inline after the two indexes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        private struct s_50311 {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData iSlaveIdx_Head;
            public int iSlaveIdx_Data;
            public InterfaceConfig.sParData iEnIdx_Head;
            /// <summary>
            /// This field and iEntry have no _Data suffix; SetPDOEntry assigns them under these
            /// names.
            /// </summary>
            public int iEnIdx;
            public InterfaceConfig.sParData iEntry_Head;
            public SlaveSettings.SlaveEntry iEntry;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init() {
                this.MethodID.MethodID = SlaveSettingsSerialize.M_SetPDOEntry;
                this.MethodID.NumOfParams = 4;
                this.iSlaveIdx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.iSlaveIdx_Head.Length = 4;
                this.iEnIdx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.iEnIdx_Head.Length = 4;
                this.iEntry_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // The length comes from SlaveEntry's marshalled size, computed when Init runs.
                this.iEntry_Head.Length = Marshal.SizeOf(this.iEntry);
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }

        /// <summary>
        /// Request image for GetPDOEntry; it mirrors s_50311 but marks the entry slot as an output.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        private struct s_50312 {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData iSlaveIdx_Head;
            public int iSlaveIdx_Data;
            public InterfaceConfig.sParData iEnIdx_Head;
            public int iEnIdx;
            public InterfaceConfig.sParData oEntry_Head;
            public SlaveSettings.SlaveEntry oEntry;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init() {
                this.MethodID.MethodID = SlaveSettingsSerialize.M_GetPDOEntry;
                this.MethodID.NumOfParams = 4;
                this.iSlaveIdx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.iSlaveIdx_Head.Length = 4;
                this.iEnIdx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.iEnIdx_Head.Length = 4;
                this.oEntry_Head.Dir = InterfaceConfig.eDataDir.d_out;
                // The same SizeOf-derived length as s_50311, so the set and get requests agree on
                // the entry size.
                this.oEntry_Head.Length = Marshal.SizeOf(this.oEntry);
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }
    }
}
