/*
 * Sends tool-row test calls to a remote side through BradeTro.Interface.TransferData. Each public
 * method fills one private struct whose sequential layout is the wire format: a MethodID header,
 * then, for each parameter, a sParData header giving its direction and byte length followed by the
 * value, and finally a return slot. Init writes only the headers and zeroes Return_Data; the
 * methods then set the data fields. After the transfer the method returns Return_Data, or 0 if
 * TransferData reports failure.
 */
namespace AlnoTo.Direct.ToolManagement
{
    using System.Runtime.InteropServices;

    internal class SingleEditToolSerialize
    {
        /// <summary>
        /// One method ID per struct. Each Init copies its own ID into MethodID.MethodID so the
        /// receiver can tell which call the buffer carries.
        /// </summary>
        private static uint M_testToolRow_dataInt = 80501;
        private static uint M_testToolRow_dataUInt = 80502;
        private static uint M_gettestToolRow_dataInt = 80503;
        private static uint M_testToolRow_dataDouble = 80504;
        private static uint M_testToolRow_dataString = 80505;

        public static int testToolRow_dataInt(int dataId, int data)
        {
            s_80501 buffer = new s_80501();
            buffer.Init();
            buffer.dataId_Data = dataId;
            buffer.data_Data = data;
            // The buffer is passed by ref, so Return_Data, read on the next line, reflects what
            // the transfer wrote back into this struct.
            if (!BradeTro.Interface.TransferData<s_80501>(ref buffer))
            {
                return 0;
            }
            return buffer.Return_Data;
        }

        public static int testToolRow_dataUInt(int dataId, uint data)
        {
            s_80502 buffer = new s_80502();
            buffer.Init();
            buffer.dataId_Data = dataId;
            buffer.data_Data = data;
            if (!BradeTro.Interface.TransferData<s_80502>(ref buffer))
            {
                return 0;
            }
            return buffer.Return_Data;
        }

        /// <summary>
        /// Carries only dataId, so its struct has no data header or field.
        /// </summary>
        public static int gettestToolRow_dataInt(int dataId)
        {
            s_80503 buffer = new s_80503();
            buffer.Init();
            buffer.dataId_Data = dataId;
            if (!BradeTro.Interface.TransferData<s_80503>(ref buffer))
            {
                return 0;
            }
            return buffer.Return_Data;
        }

        public static int testToolRow_dataDouble(int dataId, double data)
        {
            s_80504 buffer = new s_80504();
            buffer.Init();
            buffer.dataId_Data = dataId;
            buffer.data_Data = data;
            if (!BradeTro.Interface.TransferData<s_80504>(ref buffer))
            {
                return 0;
            }
            return buffer.Return_Data;
        }

        /// <summary>
        /// Has no dataId. The string travels inline in a fixed-size field of s_80505.
        /// </summary>
        public static int testToolRow_dataString([MarshalAs(UnmanagedType.LPWStr)] string data)
        {
            s_80505 buffer = new s_80505();
            buffer.Init();
            buffer.data_Data = data;
            if (!BradeTro.Interface.TransferData<s_80505>(ref buffer))
            {
                return 0;
            }
            return buffer.Return_Data;
        }

        /// <summary>
        /// LayoutKind.Sequential keeps the fields in declared order, which is the order the headers
        /// and values take in the buffer. Reordering fields changes what the receiver reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        private struct s_80501
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData dataId_Head;
            public int dataId_Data;
            public InterfaceConfig.sParData data_Head;
            public int data_Data;
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;
            public void Init()
            {
                this.MethodID.MethodID = SingleEditToolSerialize.M_testToolRow_dataInt;
                // The count is 3 because it covers dataId, data and the return slot.
                this.MethodID.NumOfParams = 3;
                this.dataId_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // Marshal.SizeOf of a boxed int is 4 bytes. Only the cast's type matters here, not
                // the field's current value.
                this.dataId_Head.Length = (int) Marshal.SizeOf((int) this.dataId_Data);
                this.data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.data_Head.Length = (int) Marshal.SizeOf((int) this.data_Data);
                // d_ret marks the slot the transfer fills with the result; the d_in headers mark
                // values sent out.
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = (int) Marshal.SizeOf((int) this.Return_Data);
                this.Return_Data = 0;
            }
        }

        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        private struct s_80502
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData dataId_Head;
            public int dataId_Data;
            public InterfaceConfig.sParData data_Head;
            public uint data_Data;
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;
            public void Init()
            {
                this.MethodID.MethodID = SingleEditToolSerialize.M_testToolRow_dataUInt;
                this.MethodID.NumOfParams = 3;
                this.dataId_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.dataId_Head.Length = (int) Marshal.SizeOf((int) this.dataId_Data);
                this.data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // A uint is also 4 bytes, so this header matches the int variant.
                this.data_Head.Length = (int) Marshal.SizeOf(this.data_Data);
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = (int) Marshal.SizeOf((int) this.Return_Data);
                this.Return_Data = 0;
            }
        }

        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        private struct s_80503
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData dataId_Head;
            public int dataId_Data;
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;
            public void Init()
            {
                this.MethodID.MethodID = SingleEditToolSerialize.M_gettestToolRow_dataInt;
                // The count is 2 because it covers dataId and the return slot.
                this.MethodID.NumOfParams = 2;
                this.dataId_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.dataId_Head.Length = (int) Marshal.SizeOf((int) this.dataId_Data);
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = (int) Marshal.SizeOf((int) this.Return_Data);
                this.Return_Data = 0;
            }
        }

        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        private struct s_80504
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData dataId_Head;
            public int dataId_Data;
            public InterfaceConfig.sParData data_Head;
            public double data_Data;
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;
            public void Init()
            {
                this.MethodID.MethodID = SingleEditToolSerialize.M_testToolRow_dataDouble;
                this.MethodID.NumOfParams = 3;
                this.dataId_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.dataId_Head.Length = (int) Marshal.SizeOf((int) this.dataId_Data);
                this.data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // A double is 8 bytes, so this data header's length differs from the int and uint
                // variants.
                this.data_Head.Length = (int) Marshal.SizeOf(this.data_Data);
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = (int) Marshal.SizeOf((int) this.Return_Data);
                this.Return_Data = 0;
            }
        }

        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        private struct s_80505
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData data_Head;
            /// <summary>
            /// With CharSet.Unicode this embeds 512 UTF-16 characters directly in the struct. The
            /// marshaler cuts longer strings to fit.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=512)]
            public string data_Data;
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;
            public void Init()
            {
                this.MethodID.MethodID = SingleEditToolSerialize.M_testToolRow_dataString;
                // The count is 2 because it covers the string and the return slot.
                this.MethodID.NumOfParams = 2;
                this.data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // 1024 is 512 characters times 2 bytes each. It is written as a literal rather
                // than taken from SizeOf, so it must change together with SizeConst.
                this.data_Head.Length = 1024;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = (int) Marshal.SizeOf((int) this.Return_Data);
                this.Return_Data = 0;
            }
        }
    }
}
