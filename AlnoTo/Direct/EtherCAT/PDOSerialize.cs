/*
 * Writes and reads process data for one sync manager of one EtherCAT slave through
 * BradeTro.Interface.TransferData. Both calls use the same struct shape and differ only in method
 * ID. That shape holds the slave and sync manager numbers, a fixed 1000-byte data block, an offset
 * and a length, each behind a direction and length header. Neither wrapper reports a result. A
 * failed transfer returns and leaves the caller's array reference as it was; a successful one
 * replaces it with the struct's array.
 */
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.EtherCAT
{
    internal class PDOSerialize
    {

        #region Parameters For SlaveSmData       

        /// <summary>
        /// Készít SetECatSlaveSmData-ú hívást
        /// </summary>
        private static uint M_ECatSlaveSmData = 50501;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_50501
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData slid_Head;
            public int slid_Data;
            public InterfaceConfig.sParData smid_Head;
            public int smid_Data;
            public InterfaceConfig.sParData data_Head;
            /// <summary>
            /// ByValArray embeds exactly 1000 bytes in the layout, whatever len says.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1000)]
            public byte[] data_Data;
            public InterfaceConfig.sParData offset_Head;
            public int offset_Data;
            public InterfaceConfig.sParData len_Head;
            public int len_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;

            public void Init()
            {
                this.MethodID.MethodID = M_ECatSlaveSmData;
                // Six parameters: slid, smid, data, offset, len and the return slot.
                this.MethodID.NumOfParams = 6;
                this.slid_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.slid_Head.Length = sizeof(int);
                this.smid_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.smid_Head.Length = sizeof(int);
                this.data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // The data header always declares 1000 bytes; offset and len travel as separate
                // values and do not change this length.
                this.data_Head.Length = 1000;
                this.offset_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.offset_Head.Length = sizeof(int);
                this.len_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.len_Head.Length = sizeof(int);
                // The return slot is marked d_void, in line with the wrapper returning nothing;
                // the wrapper never reads Return_Data.
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                this.Return_Head.Length = sizeof(byte);
                this.Return_Data = 0;
            }

        }

        public static void SetSlaveSmData(int slid, int smid, ref byte[] data, int offset, int len)
        {
            s_50501 param = new s_50501();
            param.Init();
            param.slid_Data = slid;
            param.smid_Data = smid;
            // The caller's array is placed in the struct as it is; offset and len are not applied
            // here and are sent unchanged.
            param.data_Data = data;
            param.offset_Data = offset;
            param.len_Data = len;

            if (BradeTro.Interface.TransferData<s_50501>(ref param) == false)
                return;

            // This hands the caller whatever array the transfer left in the struct.
            data = param.data_Data;         
        }

        /// <summary>
        /// Készít GetECatSlaveSmData-ú hívást
        /// </summary>
        private static uint M_ECatGetSlaveSmData = 50502;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_50502
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData slid_Head;
            public int slid_Data;
            public InterfaceConfig.sParData smid_Head;
            public int smid_Data;
            public InterfaceConfig.sParData data_Head;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1000)]
            public byte[] data_Data;
            public InterfaceConfig.sParData offset_Head;
            public int offset_Data;
            public InterfaceConfig.sParData len_Head;
            public int len_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;

            public void Init()
            {
                // Same layout and headers as the set request; only the method ID differs.
                this.MethodID.MethodID = M_ECatGetSlaveSmData;
                this.MethodID.NumOfParams = 6;
                this.slid_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.slid_Head.Length = sizeof(int);
                this.smid_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.smid_Head.Length = sizeof(int);
                this.data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.data_Head.Length = 1000;
                this.offset_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.offset_Head.Length = sizeof(int);
                this.len_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.len_Head.Length = sizeof(int);
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                this.Return_Head.Length = sizeof(byte);
                this.Return_Data = 0;
            }

        }

        public static void GetSlaveSmData(int slid, int smid, ref byte[] data, int offset, int len)
        {
            s_50502 param = new s_50502();
            param.Init();
            param.slid_Data = slid;
            param.smid_Data = smid;
            // The caller's array goes out with the request and is swapped for the struct's array
            // only after a successful transfer.
            param.data_Data = data;
            param.offset_Data = offset;
            param.len_Data = len;

            if (BradeTro.Interface.TransferData<s_50502>(ref param) == false)
                return;

            data = param.data_Data;
        }

        #endregion
    }
}
