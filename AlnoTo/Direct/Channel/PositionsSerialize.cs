/*
 * Offers the same axis and touch queries as the native declarations, but routes each call through
 * BradeTro.Interface.TransferData instead of calling the DLL. Each wrapper builds a private struct
 * whose field order is the transfer layout: a method header with an ID and parameter count, then a
 * header and data field per argument, then a return header and value. Init sets the ID, each
 * direction and each byte length. The wrapper copies the arguments in, transfers the struct by
 * reference and copies results back. If the transfer fails, each wrapper returns a fixed fallback
 * and leaves its ref arguments unchanged.
 */
namespace AlnoTo.Direct.Channel
{
    using System.Runtime.InteropServices;
    using static AlnoTo.Direct.Channel.Positions;

    class PositionsSerialize 
    {
        /// <summary>
        /// Method IDs, one per query. The matching struct's Init writes the ID into its method
        /// header, and that ID identifies the call in the transferred data.
        /// </summary>
        private static uint M_GetOffsetsAndRemaind = 70201;
        private static uint M_GetAxisNumber = 70202;
        private static uint M_GetAxisProp = 70203;
        private static uint M_GetAxisChange = 70204;
        private static uint M_GetTouchPosition = 70205;
        private static uint M_GetPolarAxisIndex = 70206;
        private static uint M_GetCylindricalAxisIndex = 70207;
        private static uint M_GetBasicRotationInfo = 70208;


        /// <summary>
        /// This struct has no StructLayout attribute, but C# structs default to sequential layout,
        /// so the field order here is still the transfer order.
        /// </summary>
        private struct s_70201
        {
            public InterfaceConfig.sBuffData MethodID;
                public InterfaceConfig.sParData ax_Head;
                public int ax_Data;
                public InterfaceConfig.sParData p_Head;
                public Positions.tAxPosOffs p_Data;
                public InterfaceConfig.sParData Return_Head;
                public byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetOffsetsAndRemaind;
                // NumOfParams counts the return slot too: ax, p and the return give 3.
                MethodID.NumOfParams = 3;

                ax_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // Each Length is the byte size of the data field after that header, for example 4
                // for an int.
                ax_Head.Length = 4;
                p_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // The length of p is taken from p_Data.Sizeof rather than a fixed count, so it
                // follows the size reported by tAxPosOffs.
                p_Head.Length = p_Data.Sizeof;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;

                Return_Data = 0;
            }
        }

        /// <summary>
        /// Returns 0 when the transfer fails, which is also the value Init puts in Return_Data, so
        /// a caller sees 0 for both a failed transfer and a zero result.
        /// </summary>
        public static byte GetOffsetsAndRemaind(int ax, ref Positions.tAxPosOffs oAxisCoords)
        {
            s_70201 oData = new s_70201();
            oData.Init();

            oData.ax_Data = ax;
            // The caller's struct is copied in before the transfer and copied back only if the
            // transfer succeeds.
            oData.p_Data = oAxisCoords;

            if (!BradeTro.Interface.TransferData(ref oData))
                return 0;

            oAxisCoords = oData.p_Data;

            return oData.Return_Data;
        }



        #region --- TOUCH FUNCTIONS ---

        #region 'PosAll'

        // axis number
        // GetAxisNumber
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70202
        {
            public InterfaceConfig.sBuffData MethodID;
                public InterfaceConfig.sParData ch_Head;
                public int ch_Data;
                public InterfaceConfig.sParData Return_Head;
                public int Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetAxisNumber;
                // ch plus the return slot give 2 parameters.
                MethodID.NumOfParams = 2;

                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                // The return slot is 4 bytes here because the result is an int, not the one-byte
                // status used by the other byte returns.
                Return_Head.Length = 4;

                Return_Data = 0;
            }
        }

        /// <summary>
        /// Returns 0 if the transfer fails, so a failed transfer and a reported count of zero look
        /// the same.
        /// </summary>
        public static int GetAxisNumber(int ch)
        {
            s_70202 oData = new s_70202();
            oData.Init();

            oData.ch_Data = ch;

            if (!BradeTro.Interface.TransferData(ref oData))
                return 0;

            return oData.Return_Data;
        }



        // GetAxisProp
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70203
        {
            public InterfaceConfig.sBuffData MethodID;
                public InterfaceConfig.sParData ch_Head;
                public int ch_Data;
                public InterfaceConfig.sParData Ax_Head;
                public int Ax_Data;
                public InterfaceConfig.sParData p_Head;
                public int p_Data;
                public InterfaceConfig.sParData Return_Head;
                public byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetAxisProp;
                // ch, Ax, p and the return slot give 4 parameters.
                MethodID.NumOfParams = 4;

                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = 4;
                Ax_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Ax_Head.Length = 4;
                p_Head.Dir = InterfaceConfig.eDataDir.d_in;
                p_Head.Length = 4;
                // The return slot is marked d_void because the matching native declaration returns
                // void. Its one byte still stays in the layout, and NumOfParams still counts it.
                Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                Return_Head.Length = 1;

                Return_Data = 0;
            }
        }

        /// <summary>
        /// Returns nothing. The only result is p, which receives whatever the transfer left in
        /// p_Data. If the transfer fails, p keeps the caller's value.
        /// </summary>
        public static void GetAxisProp(int ch, int Ax, ref int p)
        {
            s_70203 oData = new s_70203();
            oData.Init();

            oData.ch_Data = ch;
            oData.Ax_Data = Ax;
            oData.p_Data = p;

            if (!BradeTro.Interface.TransferData(ref oData))
                return;

            p = oData.p_Data;
        }


        // GetAxisChange
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70204
        {
            public InterfaceConfig.sBuffData MethodID;
                public InterfaceConfig.sParData ch_Head;
                public int ch_Data;
                public InterfaceConfig.sParData Return_Head;
                /// <summary>
                /// U1 keeps the bool at one byte, so it matches Return_Head.Length 1.
                /// </summary>
                [MarshalAs(UnmanagedType.U1)]
                public bool Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetAxisChange;
                MethodID.NumOfParams = 2;

                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;

                Return_Data = false;
            }
        }

        /// <summary>
        /// Returns false both when the transfer fails and when the remote call reports no change.
        /// </summary>
        public static bool GetAxisChange(int ch)
        {
            s_70204 oData = new s_70204();
            oData.Init();

            oData.ch_Data = ch;

            if (!BradeTro.Interface.TransferData(ref oData))
                return false;

            return oData.Return_Data;
        }


        
        // GetTouchPosition
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70205
        {
            public InterfaceConfig.sBuffData MethodID;
                public InterfaceConfig.sParData ch_Head;
                public int ch_Data;
                public InterfaceConfig.sParData ax_Head;
                public int ax_Data;
                public InterfaceConfig.sParData dir_Head;
                /// <summary>
                /// U1 keeps dir_Data at one byte, matching dir_Head.Length 1.
                /// </summary>
                [MarshalAs(UnmanagedType.U1)]
                public bool dir_Data;
                public InterfaceConfig.sParData val_Head;
                public double val_Data;
                public InterfaceConfig.sParData Return_Head;
                [MarshalAs(UnmanagedType.U1)]
                public bool Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetTouchPosition;
                // ch, ax, dir, val and the return slot give 5 parameters.
                MethodID.NumOfParams = 5;

                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = 4;
                ax_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ax_Head.Length = 4;
                dir_Head.Dir = InterfaceConfig.eDataDir.d_in;
                dir_Head.Length = 1;
                val_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // val is a double, so its header length is 8.
                val_Head.Length = 8;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;

                Return_Data = false;
            }
        }

        /// <summary>
        /// If the transfer fails, returns false and leaves dir and val unchanged. Otherwise both
        /// are copied back from the struct along with the boolean result.
        /// </summary>
        public static bool GetTouchPosition(int ch, int ax, ref bool dir, ref double val)
        {
            s_70205 oData = new s_70205();
            oData.Init();

            oData.ch_Data = ch;
            oData.ax_Data = ax;
            oData.dir_Data = dir;
            oData.val_Data = val;

            if (!BradeTro.Interface.TransferData(ref oData))
                return false;

            dir = oData.dir_Data;
            val = oData.val_Data;
            return oData.Return_Data;
        }


        // GetPolarAxisIndex
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70206
        {
            public InterfaceConfig.sBuffData MethodID;
                public InterfaceConfig.sParData ch_Head;
                public int ch_Data;
                public InterfaceConfig.sParData ax1_Head;
                public int ax1_Data;
                public InterfaceConfig.sParData ax2_Head;
                public int ax2_Data;
                public InterfaceConfig.sParData Return_Head;
                public byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetPolarAxisIndex;
                MethodID.NumOfParams = 4;

                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = 4;
                ax1_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ax1_Head.Length = 4;
                ax2_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ax2_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;

                // Return_Data starts at 0, so a transfer that leaves it untouched still yields 0.
                Return_Data = 0;
            }
        }

        /// <summary>
        /// ax1 and ax2 are copied in before the transfer and overwritten from the struct
        /// afterwards. If the transfer fails, both keep the caller's values and the method returns
        /// 0.
        /// </summary>
        public static byte GetPolarAxisIndex(int ch, ref int ax1, ref int ax2)
        {
            s_70206 oData = new s_70206();
            oData.Init();

            oData.ch_Data = ch;
            oData.ax1_Data = ax1;
            oData.ax2_Data = ax2;

            if (!BradeTro.Interface.TransferData(ref oData))
                return 0;

            ax1 = oData.ax1_Data;
            ax2 = oData.ax2_Data;
            return oData.Return_Data;
        }



        // GetCylindricalAxisIndex
        #region *** C_ERR_CYCURT ***
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70207
        {
            public InterfaceConfig.sBuffData MethodID;
                public InterfaceConfig.sParData ch_Head;
                public int ch_Data;
                public InterfaceConfig.sParData cylSize_Head;
                public double cylSize_Data;
                public InterfaceConfig.sParData ax1_Head;
                public int ax1_Data;
                public InterfaceConfig.sParData ax2_Head;
                public int ax2_Data;
                public InterfaceConfig.sParData Return_Head;
                public byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetCylindricalAxisIndex;
                MethodID.NumOfParams = 5;

                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = 4;
                // cylSize, ax1 and ax2 are marked d_out because the remote side fills them. The
                // caller's values are still copied into the struct beforehand.
                cylSize_Head.Dir = InterfaceConfig.eDataDir.d_out;
                cylSize_Head.Length = 8;
                ax1_Head.Dir = InterfaceConfig.eDataDir.d_out;
                ax1_Head.Length = 4;
                ax2_Head.Dir = InterfaceConfig.eDataDir.d_out;
                ax2_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;

                Return_Data = 0;
            }
        }

        /// <summary>
        /// Unlike the other byte-returning wrappers, this one returns 255 when the transfer fails.
        /// A 0 from the remote call can therefore be told apart from a failed transfer.
        /// </summary>
        public static byte GetCylindricalAxisIndex(int ch, ref double cylSize, ref int ax1, ref int ax2)
        {
            s_70207 oData = new s_70207();
            oData.Init();

            oData.ch_Data = ch;
            oData.cylSize_Data = cylSize;
            oData.ax1_Data = ax1;
            oData.ax2_Data = ax2;

            if (!BradeTro.Interface.TransferData(ref oData))
                return 255;

            ax1 = oData.ax1_Data;
            ax2 = oData.ax2_Data;
            // All three outputs are copied back only after a successful transfer. The order of
            // these copies does not matter because they touch separate variables.
            cylSize = oData.cylSize_Data;
            return oData.Return_Data;
        }
        #endregion



        // GetBasicRotationInfo
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70208
        {
            public InterfaceConfig.sBuffData MethodID;
                public InterfaceConfig.sParData ch_Head;
                public int ch_Data;
                public InterfaceConfig.sParData rotVal_Head;
                public double rotVal_Data;
                public InterfaceConfig.sParData ax1_Head;
                public int ax1_Data;
                public InterfaceConfig.sParData ax2_Head;
                public int ax2_Data;
                public InterfaceConfig.sParData Return_Head;
                [MarshalAs(UnmanagedType.U1)]
                public bool Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_GetBasicRotationInfo;
                MethodID.NumOfParams = 5;

                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = 4;
                // rotVal, ax1 and ax2 are outputs filled by the remote side, with lengths 8, 4 and
                // 4 for a double and two ints.
                rotVal_Head.Dir = InterfaceConfig.eDataDir.d_out;
                rotVal_Head.Length = 8;
                ax1_Head.Dir = InterfaceConfig.eDataDir.d_out;
                ax1_Head.Length = 4;
                ax2_Head.Dir = InterfaceConfig.eDataDir.d_out;
                ax2_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;

                Return_Data = false;
            }
        }

        /// <summary>
        /// If the transfer fails, returns false and leaves rotVal, ax1 and ax2 unchanged. A false
        /// from the remote call looks the same to the caller.
        /// </summary>
        public static bool GetBasicRotationInfo(int ch, ref double rotVal, ref int ax1, ref int ax2)
        {
            s_70208 oData = new s_70208();
            oData.Init();

            oData.ch_Data = ch;
            oData.rotVal_Data = rotVal;
            oData.ax1_Data = ax1;
            oData.ax2_Data = ax2;

            if (!BradeTro.Interface.TransferData(ref oData))
                return false;

            ax1 = oData.ax1_Data;
            ax2 = oData.ax2_Data;
            rotVal = oData.rotVal_Data;
            return oData.Return_Data;
        }

        #endregion

        #endregion
    }
}
