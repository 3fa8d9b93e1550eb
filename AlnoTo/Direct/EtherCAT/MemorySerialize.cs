/*
 * Packs each of three remote memory operations into a sequential struct, passes it by reference to
 * BradeTro.Interface.TransferData, and turns the outcome into a byte result. Every struct starts
 * with a method ID and parameter count, followed by header/value pairs whose headers give
 * direction and byte length. Init must run before any header is read, because the set and get
 * paths size their buffer from data_Head.Length, which stays zero until Init sets it to 50.
 */
using System;
using System.Runtime.InteropServices;


namespace AlnoTo.Direct.EtherCAT
{
    internal class MemorySerialize
    {
        static private UInt32 M_SetECatMemX = 50401;
        static private UInt32 M_GetECatMemX = 50402;
        static private UInt32 M_RstECatMemX = 50403;

        /// <summary>
        /// Returns 255 when TransferData reports failure, without copying anything back; otherwise
        /// it returns the byte left in Return_Data. data must not be null, because data.Length is
        /// read before any check.
        /// </summary>
        static public Byte SetECatMemX(int sl, int addr, int len, ref Byte[] data)
        {
            s_50401 Data = new s_50401();
            Data.Init();

            Data.sl_Data = sl;
            Data.addr_Data = addr;
            Data.len_Data = len;
            // Widens a short buffer to the 50 bytes declared by SizeConst: an 8-byte array becomes
            // a new 50-byte array whose first 8 bytes are copied and whose other 42 stay zero.
            if (data.Length < Data.data_Head.Length)
            {
                Data.data_Data = new byte[Data.data_Head.Length];
                Buffer.BlockCopy(data, 0, Data.data_Data, 0, data.Length);
            }
            else
            {
                Data.data_Data = data;
            }

            if (!BradeTro.Interface.TransferData(ref Data))
            {
                return 255;
            }

            // Copies back only as many bytes as the caller passed, so an 8-byte buffer receives
            // bytes 0–7 of the 50; otherwise the ref parameter is pointed at the struct's array.
            if (Data.data_Head.Length > data.Length)
            {
                Buffer.BlockCopy(Data.data_Data, 0, data, 0, data.Length);
            }
            else
            {
                data = Data.data_Data;
            }

            // Init set this to 0, so the byte seen here is whatever the transfer wrote into the
            // d_ret slot.
            return Data.Return_Data;
        }

        /// <summary>
        /// Same padding, transfer and copy-back steps as SetECatMemX; here data_Head is d_out, so
        /// the block carries results back, yet the caller's current bytes are still copied in
        /// first.
        /// </summary>
        static public Byte GetECatMemX(int sl, int addr, int len, ref Byte[] data)
        {
            s_50402 Data = new s_50402();
            Data.Init();

            Data.sl_Data = sl;
            Data.addr_Data = addr;
            Data.len_Data = len;
            if (data.Length < Data.data_Head.Length)
            {
                Data.data_Data = new byte[Data.data_Head.Length];
                Buffer.BlockCopy(data, 0, Data.data_Data, 0, data.Length);
            }
            else
            {
                Data.data_Data = data;
            }

            if (!BradeTro.Interface.TransferData(ref Data))
            {
                return 255;
            }

            if (Data.data_Head.Length > data.Length)
            {
                Buffer.BlockCopy(Data.data_Data, 0, data, 0, data.Length);
            }
            else
            {
                data = Data.data_Data;
            }

            return Data.Return_Data;
        }
        /// <summary>
        /// Sends a request with only a return slot; both the bool from TransferData and Return_Data
        /// are discarded, so callers learn nothing about the outcome.
        /// </summary>
        static public void RstECatMemX()
        {
            s_50403 Data = new s_50403();
            Data.Init();
            BradeTro.Interface.TransferData(ref Data);
            return;

        }
        #region Struct
        /// <summary>
        /// Under LayoutKind.Sequential the field order is the transfer layout: MethodID first, then
        /// each header directly before its value, so reordering fields changes what the other side
        /// reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_50401
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData sl_Head;
            public int sl_Data;
            public InterfaceConfig.sParData addr_Head;
            public int addr_Data;
            public InterfaceConfig.sParData len_Head;
            public int len_Data;
            public InterfaceConfig.sParData data_Head;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public byte[] data_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_SetECatMemX;
                // Counts the four input parameters plus the return slot.
                MethodID.NumOfParams = 5;
                sl_Head.Dir = InterfaceConfig.eDataDir.d_in;
                sl_Head.Length = 4;
                addr_Head.Dir = InterfaceConfig.eDataDir.d_in;
                addr_Head.Length = 4;
                len_Head.Dir = InterfaceConfig.eDataDir.d_in;
                len_Head.Length = 4;
                data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // Must match SizeConst = 50 on data_Data, and SetECatMemX uses it as its padding
                // target.
                data_Head.Length = 50;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_50402
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData sl_Head;
            public int sl_Data;
            public InterfaceConfig.sParData addr_Head;
            public int addr_Data;
            public InterfaceConfig.sParData len_Head;
            public int len_Data;
            public InterfaceConfig.sParData data_Head;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public byte[] data_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_GetECatMemX;
                MethodID.NumOfParams = 5;
                sl_Head.Dir = InterfaceConfig.eDataDir.d_in;
                sl_Head.Length = 4;
                addr_Head.Dir = InterfaceConfig.eDataDir.d_in;
                addr_Head.Length = 4;
                len_Head.Dir = InterfaceConfig.eDataDir.d_in;
                len_Head.Length = 4;
                // d_out here, unlike d_in in s_50401, marks the 50-byte block as output of the get
                // call.
                data_Head.Dir = InterfaceConfig.eDataDir.d_out;
                data_Head.Length = 50;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_50403
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;

            /// <summary>
            /// NumOfParams is 1 because Return_Head is the only header; it is marked d_void
            /// although its Length is 1 and a byte field follows.
            /// </summary>
            public void Init()
            {
                MethodID.MethodID = M_RstECatMemX;
                MethodID.NumOfParams = 1;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }

        #endregion
    }
}
