namespace AlnoTo.Direct.EtherCAT {
    using System;
    using System.Runtime.InteropServices;

    internal class SlaveInfoSerialize {
        private static uint M_GetSlave = 50201;
        private static uint M_GetDriveData = 50202;
        private static uint M_GetSlData = 50203;

        public static byte GetSlave(ref SlaveInfo.sSlaveInfo tslDes, int i) {
            s_50201 call = default(s_50201);
            call.Init();
            call.tslDes_Data = tslDes;
            call.i_Data = i;
            if (!BradeTro.Interface.TransferData<s_50201>(ref call)) {
                return (byte)0;
            }
            tslDes = call.tslDes_Data;
            return call.Return_Data;
        }

        public static byte GetDriveData(int drvidx, int message, ref float data) {
            s_50202 call = default(s_50202);
            call.Init();
            call.drvidx_Data = drvidx;
            call.message_Data = message;
            call.data_Data = data;
            if (!BradeTro.Interface.TransferData<s_50202>(ref call)) {
                return (byte)0;
            }
            data = call.data_Data;
            return call.Return_Data;
        }

        public static byte GetSlData(ref byte[] data, int len, int slidx, int dataType) {
            s_50203 call = default(s_50203);
            call.Init();
            if (data.Length < call.data_Head.Length) {
                call.data_Data = new byte[call.data_Head.Length];
                Buffer.BlockCopy(data, 0, call.data_Data, 0, data.Length);
            }
            else {
                call.data_Data = data;
            }
            call.len_Data = len;
            call.slidx_Data = slidx;
            call.dataType_Data = dataType;
            if (!BradeTro.Interface.TransferData<s_50203>(ref call)) {
                return (byte)0;
            }
            if (call.data_Head.Length > data.Length) {
                Buffer.BlockCopy(call.data_Data, 0, data, 0, data.Length);
            }
            else {
                data = call.data_Data;
            }
            return call.Return_Data;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_50201 {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData tslDes_Head;
            public SlaveInfo.sSlaveInfo tslDes_Data;
            public InterfaceConfig.sParData i_Head;
            public int i_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init() {
                this.MethodID.MethodID = M_GetSlave;
                this.MethodID.NumOfParams = 3;
                this.tslDes_Head.Dir = InterfaceConfig.eDataDir.d_out;
                this.tslDes_Head.Length = Marshal.SizeOf(this.tslDes_Data);
                this.i_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.i_Head.Length = 4;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_50202 {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData drvidx_Head;
            public int drvidx_Data;
            public InterfaceConfig.sParData message_Head;
            public int message_Data;
            public InterfaceConfig.sParData data_Head;
            public float data_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init() {
                this.MethodID.MethodID = M_GetDriveData;
                this.MethodID.NumOfParams = 4;
                this.drvidx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.drvidx_Head.Length = 4;
                this.message_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.message_Head.Length = 4;
                this.data_Head.Dir = InterfaceConfig.eDataDir.d_out;
                this.data_Head.Length = 4;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_50203 {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData data_Head;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1000)]
            public byte[] data_Data;
            public InterfaceConfig.sParData len_Head;
            public int len_Data;
            public InterfaceConfig.sParData slidx_Head;
            public int slidx_Data;
            public InterfaceConfig.sParData dataType_Head;
            public int dataType_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init() {
                this.MethodID.MethodID = M_GetSlData;
                this.MethodID.NumOfParams = 5;
                this.data_Head.Dir = InterfaceConfig.eDataDir.d_out;
                this.data_Head.Length = 1000;
                this.len_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.len_Head.Length = 4;
                this.slidx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.slidx_Head.Length = 4;
                this.dataType_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.dataType_Head.Length = 4;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }
    }
}
