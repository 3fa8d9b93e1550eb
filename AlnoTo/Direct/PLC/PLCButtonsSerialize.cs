/*
 * Sends PLC message set and get requests as fixed-layout structs through
 * BradeTro.Interface.TransferData. Each wrapper builds its struct, lets Init stamp the method ID
 * and the direction and 4-byte length of each parameter, copies in the arguments, and transfers
 * the struct by reference. It then returns Return_Data. Both wrappers return 0 when the transfer
 * fails, and Return_Data is also preset to 0, so a 0 result alone does not show whether the
 * transfer ran.
 */
using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.PLC
{
    class PLCButtonsSerialize
    {
        #region MethodIDs
        //PlcSetMsg 30301

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_30301
        {
            
            /// <summary>
            /// NumOfParams is 3, counting val, index and the return head, each 4 bytes long.
            /// </summary>
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData val_Head;
            public UInt32 val_Data;
            
            public InterfaceConfig.sParData index_Head;
            public UInt32 index_Data;
            
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = ( UInt32)M_PlcSetMsg;
                this.MethodID.NumOfParams = 3;

                val_Head.Dir = InterfaceConfig.eDataDir.d_in;
                val_Head.Length = 4;

                index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                index_Head.Length = 4;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        //PlcGetMsg 30302

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_30302
        {
            
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData val_Head;
            public UInt32 val_Data;
            
            public InterfaceConfig.sParData index_Head;
            public UInt32 index_Data;
            
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = ( UInt32)M_PlcGetMsg;
                this.MethodID.NumOfParams = 3;

                // Marked d_out here where s_30301 marks it d_in, and the wrapper reads val back
                // from this field after the transfer.
                val_Head.Dir = InterfaceConfig.eDataDir.d_out;
                val_Head.Length = 4;

                index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                index_Head.Length = 4;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        /// <summary>
        /// Init reads these method IDs when it builds each message.
        /// </summary>
        static UInt32 M_PlcSetMsg = 30301;
        static UInt32 M_PlcGetMsg = 30302;
        #endregion

        public static int PlcSetMsg(UInt32 val, UInt32 index)
        {
            s_30301 s_30301 = new s_30301();
            s_30301.Init();
            s_30301.val_Data = val;
            s_30301.index_Data = index;

            if ( !BradeTro.Interface.TransferData<s_30301>(ref s_30301) )
                return 0;

            return s_30301.Return_Data;
        }

        /// <summary>
        /// val is copied in before the transfer and overwritten from val_Data after a successful
        /// one. On failure it keeps the caller's value.
        /// </summary>
        public static int PlcGetMsg(ref UInt32 val, UInt32 index)
        {
            s_30302 s_30302 = new s_30302();
            s_30302.Init();
            s_30302.val_Data = val;
            s_30302.index_Data = index;

            if ( !BradeTro.Interface.TransferData<s_30302>(ref s_30302) )
                return 0;

            val = s_30302.val_Data;
            return s_30302.Return_Data;
        }
    }
}
