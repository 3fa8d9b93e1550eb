/*
 * Packs buffer-watch calls into fixed-layout request structs and sends them through
 * BradeTro.Interface.TransferData. Each struct starts with a MethodID header and then has one
 * head/data pair per parameter, with the return value as the last pair. A call creates the struct,
 * runs Init to stamp the method ID and parameter heads, and fills the inputs. It then transfers
 * the struct by ref and, only if the transfer succeeds, copies outputs back to the caller.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Development
{
    internal class BufferWatchSerialize
    {
        /// <summary>
        /// Method IDs stamped into MethodID by the matching struct's Init; each struct's name
        /// repeats its ID.
        /// </summary>
        private static uint M_PufferWatch = 100101;
        private static uint M_PufferWatchOnTheFly = 100102;
        private static uint M_GetChannelFields = 100103;

        /// <summary>
        /// CharSet.Unicode makes the 512-character ByValTStr fields 1024 bytes, which matches the
        /// 1024 set in the heads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_100101
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData popIndex_Head;
            public Int32 popIndex_Data;
            public InterfaceConfig.sParData pushIndex_Head;
            public Int32 pushIndex_Data;
            public InterfaceConfig.sParData ChannelNumb_Head;
            public Int32 ChannelNumb_Data;
            public InterfaceConfig.sParData Block_Head;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string Block_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;

            /// <summary>
            /// Must run after new, since a new struct has all heads zeroed. NumOfParams counts the
            /// return head too: popIndex, pushIndex, ChannelNumb, Block and Return make 5.
            /// </summary>
            public void Init()
            {
                MethodID.MethodID = M_PufferWatch;
                MethodID.NumOfParams = 5;

                popIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                popIndex_Head.Length = 4;

                pushIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                pushIndex_Head.Length = 4;

                ChannelNumb_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ChannelNumb_Head.Length = 4;

                Block_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Block_Head.Length = 1024;

                // Marked d_void rather than d_ret as in the other structs, and Watch never reads
                // Return_Data.
                Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                Return_Head.Length = 1;
                Return_Data = 0;
            }

        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_100102
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData iChecked_Head;
            public byte iChecked_Data;
            public InterfaceConfig.sParData ChannelNumb_Head;
            public Int32 ChannelNumb_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_PufferWatchOnTheFly;
                // iChecked, ChannelNumb and Return make 3 parameters.
                MethodID.NumOfParams = 3;

                iChecked_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iChecked_Head.Length = 4;

                ChannelNumb_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ChannelNumb_Head.Length = 4;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }

        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_100103
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData ch_Head;
            public Int32 ch_Data;
            public InterfaceConfig.sParData data_Head;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string data_Data;
            public InterfaceConfig.sParData iBuffLength_Head;
            public Int32 iBuffLength_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetChannelFields;
                // ch, data, iBuffLength and Return make 4 parameters.
                MethodID.NumOfParams = 4;

                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = 4;

                data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                data_Head.Length = 1024;

                iBuffLength_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iBuffLength_Head.Length = 4;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }


        public static void Watch(ref Int32 popIndex, ref Int32 pushIndex, ref Int32 ChannelNumb, ref IntPtr Block)
        {
            s_100101 res;
            res = new s_100101();
            res.Init();
            res.popIndex_Data = popIndex;
            res.pushIndex_Data = pushIndex;
            res.ChannelNumb_Data = ChannelNumb;

            // On a failed transfer the method returns at once, and the caller's ref values stay as
            // they were.
            if (!BradeTro.Interface.TransferData(ref res))
                return;

            popIndex = res.popIndex_Data;
            pushIndex = res.pushIndex_Data;
            ChannelNumb = res.ChannelNumb_Data;
            // StringToBSTR allocates a new BSTR; the caller owns it and must release it with
            // Marshal.FreeBSTR.
            Block = Marshal.StringToBSTR(res.Block_Data);
        }

        public static byte WatchOnTheFly(byte iChecked, ref Int32 ChannelNumb)
        {
            s_100102 res;
            res = new s_100102();
            res.Init();
            res.iChecked_Data = iChecked;
            res.ChannelNumb_Data = ChannelNumb;

            // A failed transfer returns 0, the same value as a zero result, and leaves ChannelNumb
            // unchanged.
            if (!BradeTro.Interface.TransferData(ref res))
                return 0;

            ChannelNumb = res.ChannelNumb_Data;

            return res.Return_Data;
        }

        public static byte GetChannelFields(Int32 ch, IntPtr data, Int32 iBuffLength)
        {
            s_100103 res;
            res = new s_100103();
            res.Init();
            res.ch_Data = ch;
            // The caller's buffer is read as a BSTR for the request and later overwritten with the
            // reply.
            res.data_Data = Marshal.PtrToStringBSTR(data);
            res.iBuffLength_Data = iBuffLength;

            if (!BradeTro.Interface.TransferData(ref res))
                return 0;

            string fields = res.data_Data ?? string.Empty;
            // Chars are two bytes, so at most iBuffLength / 2 fit. With iBuffLength = 10 and a
            // reply "ABCDEFG", count = min(7, 5) = 5; with iBuffLength = 9, integer division
            // allows 4.
            int count = System.Math.Min(fields.Length, iBuffLength / 2);
            Marshal.Copy(fields.ToCharArray(), 0, data, count);
            // The 16-bit terminator is written only if it still fits. A 3-char reply in 10 bytes
            // gets it at bytes 6–7 since 8 <= 10, while 5 chars in 10 bytes fill the buffer and
            // get none, since 12 > 10.
            if ((count + 1) * 2 <= iBuffLength)
                Marshal.WriteInt16(data, count * 2, 0);

            return res.Return_Data;
            
        }

    }
}
