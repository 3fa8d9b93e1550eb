/*
 * Sends PLC register requests over BradeTro.Interface as flat request structs. Each struct starts
 * with a MethodID block holding the remote method number and parameter count, followed by one
 * header (direction and byte length) and data field per parameter, in the sequential order the
 * fields are declared. Every public method creates its struct, calls Init to fill the fixed
 * headers, copies in the arguments and transfers it; on success it returns Return_Data, and on a
 * failed transfer it returns 0, which a caller cannot tell apart from a remote result of 0.
 * GetIoPorts alone uses separate request and reply structs.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.PLC
{
    class RegistersSerialize
    {

        #region GetIoPorts

        /// <summary>
        /// Remote method number written into MethodID by Init; each region pairs such a number with
        /// a struct named after it.
        /// </summary>
        private static UInt32 M_GetIoPorts = 30201;
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_30201
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData size_Head;
            public int size_Data;

            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            /// <summary>
            /// Fills only the method block, the headers and Return_Data, leaving size_Data for the
            /// caller to set after this call.
            /// </summary>
            public void Init()
            {
                MethodID.MethodID = M_GetIoPorts;
                MethodID.NumOfParams = 3;

                size_Head.Dir = InterfaceConfig.eDataDir.d_in; size_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_void; Return_Head.Length = 4; Return_Data = 0;
            }
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_30201o
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData size_Head;
            public int size_Data;

            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public InterfaceConfig.sParData mem_Head;
            /// <summary>
            /// Fixed inline array of 10000 ints (40,000 bytes); the marshaller expects exactly this
            /// many elements, so the reply struct has this size whatever size_Data was sent.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10000)]
            public int[] mem_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetIoPorts;
                MethodID.NumOfParams = 3;

                mem_Head.Dir = InterfaceConfig.eDataDir.d_in; mem_Head.Length = 0;
                size_Head.Dir = InterfaceConfig.eDataDir.d_in; size_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_void; Return_Head.Length = 4; Return_Data = 0;
            }
        }

        /// <summary>
        /// Sends size as the only input and, on a successful transfer, replaces mem with the
        /// reply's array and returns its Return_Data; on failure mem is left as passed in and 0 is
        /// returned.
        /// </summary>
        public static int GetIoPorts(ref int[] mem, int size)
        {
             s_30201 tStr = new s_30201();
             s_30201o tStrO = new s_30201o();

            tStr.Init();
            tStr.size_Data = size;

            // The two-type overload sends tStr and fills the separate tStrO, whose extra mem field
            // carries the port data back.
            if (BradeTro.Interface.TransferData<s_30201,s_30201o>(tStr, ref tStrO))
            {
                mem = tStrO.mem_Data;
                return tStrO.Return_Data;
            }
            return 0;
        }

        #endregion

        #region GetPlcCHSEL

        private static UInt32 M_GetPlcCHSEL = 30202;
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_30202
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetPlcCHSEL;
                // One parameter: the return slot alone, as the call takes no inputs.
                MethodID.NumOfParams = 1;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret; Return_Head.Length = 4; Return_Data = 0;
            }
        }

        public static int GetPlcCHSEL()
        {
            s_30202 tStr = new s_30202();

            tStr.Init();

            // The single-type overload sends the struct and writes the reply back into it, which
            // is why Return_Data is read from tStr afterwards.
            if (BradeTro.Interface.TransferData<s_30202>(ref tStr))
                return tStr.Return_Data;
            return 0;
        }
        #endregion

        #region PlcSetBit

        private static UInt32 M_PlcSetBit = 30203;
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_30203
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData addr_Head;
            public int addr_Data;
            public InterfaceConfig.sParData mask_Head;
            public int mask_Data;
            public InterfaceConfig.sParData value_Head;
            public int value_Data;

            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_PlcSetBit;
                // Four parameters: addr, mask and value as inputs plus the return slot.
                MethodID.NumOfParams = 4;

                addr_Head.Dir = InterfaceConfig.eDataDir.d_in; addr_Head.Length = 4;
                mask_Head.Dir = InterfaceConfig.eDataDir.d_in; mask_Head.Length = 4;
                value_Head.Dir = InterfaceConfig.eDataDir.d_in; value_Head.Length = 4;
                // d_ret marks the slot the remote side fills with the result; its 4 bytes match
                // the int Return_Data.
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret; Return_Head.Length = 4; Return_Data = 0;
            }
        }

        public static int PlcSetBit(int addr, int mask, int value)
        {
            s_30203 tStr = new s_30203();

            tStr.Init();
            tStr.addr_Data = addr;
            tStr.mask_Data = mask;
            tStr.value_Data = value;

            if (BradeTro.Interface.TransferData<s_30203>(ref tStr))
                return tStr.Return_Data;
            return 0;
        }

        #endregion

        #region PlcSetReg

        private static UInt32 M_PlcSetReg = 30204;
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_30204
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData addr_Head;
            public int addr_Data;
            public InterfaceConfig.sParData value_Head;
            public int value_Data;

            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_PlcSetReg;
                // Three parameters: addr and value plus the return slot.
                MethodID.NumOfParams = 3;

                addr_Head.Dir = InterfaceConfig.eDataDir.d_in; addr_Head.Length = 4;
                value_Head.Dir = InterfaceConfig.eDataDir.d_in; value_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret; Return_Head.Length = 4; Return_Data = 0;
            }
        }

        /// <summary>
        /// Sends addr and value and returns the remote result, or 0 if the transfer fails.
        /// </summary>
        public static int PlcSetReg(int addr, int value)
        {
            s_30204 tStr = new s_30204();

            tStr.Init();
            tStr.addr_Data = addr;
            tStr.value_Data = value;

            if (BradeTro.Interface.TransferData<s_30204>(ref tStr))
                return tStr.Return_Data;
            return 0;
        }

        #endregion

        #region PlcSetDouble

        private static UInt32 M_PlcSetDouble = 30205;
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_30205
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData addr_Head;
            public int addr_Data;
            public InterfaceConfig.sParData value_Head;
            public double value_Data;

            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_PlcSetDouble;
                MethodID.NumOfParams = 3;

                addr_Head.Dir = InterfaceConfig.eDataDir.d_in; addr_Head.Length = 4;
                // Length 8 matches the size of the double in value_Data, where the int fields use
                // 4.
                value_Head.Dir = InterfaceConfig.eDataDir.d_in; value_Head.Length = 8;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret; Return_Head.Length = 4; Return_Data = 0;
            }
        }

        public static int PlcSetDouble(int addr, double value)
        {
            s_30205 tStr = new s_30205();

            tStr.Init();
            tStr.addr_Data = addr;
            tStr.value_Data = value;

            if (BradeTro.Interface.TransferData<s_30205>(ref tStr))
                return tStr.Return_Data;
            return 0;
        }

        #endregion
    }
}
