/*
 * Wraps nine controller functions for tool length compensation, tool number and list index, work
 * offset values and refreshing offsets into controller parameters. Each public method fills one
 * sequential-layout struct: a method header holding the function number and the slot count, then a
 * direction and byte-length header before each data field, then a return slot. The struct is
 * passed by ref to BradeTro.Interface.TransferData. A false result from that call makes the method
 * return 0 and leave any ref arguments unchanged; otherwise out-direction fields are copied back
 * and Return_Data is returned.
 */
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Channel
{
    /// <summary>
    /// Every struct below keeps declared field order in memory, so each header must sit right
    /// before its data field and must state that field's size: 4 for int, 8 for double, 1 for a
    /// byte or a one-byte bool.
    /// </summary>
    class ActiveToolCompSerialize
    {
        #region struct
        /// <summary>
        /// 设定长度补偿机能 注册组号
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_70501
        {
            /// <summary>
            /// Method header; Init sets its function number and NumOfParams.
            /// </summary>
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData ch_Head;
            public int ch_Data;
            public InterfaceConfig.sParData cell_Head;
            public int cell_Data;
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;
            /// <summary>
            /// NumOfParams is 3 here: channel, cell and the return slot are all counted.
            /// </summary>
            public void Init()
            {
                this.MethodID.MethodID = M_SetLengthCorrCell;
                this.MethodID.NumOfParams = 3;
                this.ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.ch_Head.Length = 4;
                this.cell_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.cell_Head.Length = 4;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 4;
                this.Return_Data = 0;
            }
        }
        /// <summary>
        /// 读取长度补偿机能 量
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_70502
        {
            /// <summary>
            /// Same slot order as s_70503; only the value header's direction differs.
            /// </summary>
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData ch_Head;
            public int ch_Data;
            public InterfaceConfig.sParData ax_Head;
            public int ax_Data;
            public InterfaceConfig.sParData val_Head;
            public double val_Data;
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;
            /// <summary>
            /// NumOfParams 4 counts channel, axis, value and return; the value slot is d_out with
            /// length 8 because it carries a double back.
            /// </summary>
            public void Init()
            {
                this.MethodID.MethodID = M_GetLengthValue;
                this.MethodID.NumOfParams = 4;
                this.ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.ch_Head.Length = 4;
                this.ax_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.ax_Head.Length = 4;
                this.val_Head.Dir = InterfaceConfig.eDataDir.d_out;
                this.val_Head.Length = 8;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 4;
                this.Return_Data = 0;
            }
        }
        /// <summary>
        /// 设定长度补偿机能 量
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_70503
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData ch_Head;
            public int ch_Data;
            public InterfaceConfig.sParData ax_Head;
            public int ax_Data;
            public InterfaceConfig.sParData val_Head;
            public double val_Data;
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;
            /// <summary>
            /// Identical layout to s_70502, but the value slot is d_in, so the double is sent to
            /// the controller instead of read back.
            /// </summary>
            public void Init()
            {
                this.MethodID.MethodID = M_SetLengthValue;
                this.MethodID.NumOfParams = 4;
                this.ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.ch_Head.Length = 4;
                this.ax_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.ax_Head.Length = 4;
                this.val_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.val_Head.Length = 8;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 4;
                this.Return_Data = 0;
            }
        }
        /// <summary>
        /// 读取长度补偿机能 量的数据编号
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_70504
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData ch_Head;
            public int ch_Data;
            public InterfaceConfig.sParData ax_Head;
            public int ax_Data;
            public InterfaceConfig.sParData val_Head;
            public int val_Data;
            public InterfaceConfig.sParData Return_Head;
            /// <summary>
            /// One-byte return field; Return_Head.Length is 1 to match, and the public wrapper
            /// returns byte rather than int.
            /// </summary>
            public byte Return_Data;
            public void Init()
            {
                // The value slot is a 4-byte int marked d_out, so the controller writes the data
                // number into it.
                this.MethodID.MethodID = M_GetLengthIndex;
                this.MethodID.NumOfParams = 4;
                this.ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.ch_Head.Length = 4;
                this.ax_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.ax_Head.Length = 4;
                this.val_Head.Dir = InterfaceConfig.eDataDir.d_out;
                this.val_Head.Length = 4;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }
        /// <summary>
        /// 设定长度补偿机能 量的数据编号
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_70505
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData ch_Head;
            public int ch_Data;
            public InterfaceConfig.sParData ax_Head;
            public int ax_Data;
            public InterfaceConfig.sParData val_Head;
            public int val_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init()
            {
                // Same layout as s_70504, with the int value slot marked d_in.
                this.MethodID.MethodID = M_SetLengthIndex;
                this.MethodID.NumOfParams = 4;
                this.ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.ch_Head.Length = 4;
                this.ax_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.ax_Head.Length = 4;
                this.val_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.val_Head.Length = 4;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }
        /// <summary>
        /// 读取刀具编号和序列号
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_70506
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData ch_Head;
            public int ch_Data;
            public InterfaceConfig.sParData tn_Head;
            public int tn_Data;
            public InterfaceConfig.sParData li_Head;
            public int li_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            /// <summary>
            /// Only the channel is an input; tool number and list index are both d_out slots filled
            /// by the controller.
            /// </summary>
            public void Init()
            {
                this.MethodID.MethodID = M_GetToolIndex;
                this.MethodID.NumOfParams = 4;
                this.ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.ch_Head.Length = 4;
                this.tn_Head.Dir = InterfaceConfig.eDataDir.d_out;
                this.tn_Head.Length = 4;
                this.li_Head.Dir = InterfaceConfig.eDataDir.d_out;
                this.li_Head.Length = 4;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }
        /// <summary>
        /// 设定刀具编号和序列号
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_70507
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData ch_Head;
            public int ch_Data;
            public InterfaceConfig.sParData tn_Head;
            public int tn_Data;
            public InterfaceConfig.sParData li_Head;
            public int li_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init()
            {
                // All three parameters are inputs, so nothing beyond the return byte comes back.
                this.MethodID.MethodID = M_SetToolIndex;
                this.MethodID.NumOfParams = 4;
                this.ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.ch_Head.Length = 4;
                this.tn_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.tn_Head.Length = 4;
                this.li_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.li_Head.Length = 4;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }
        /// <summary>
        /// 设置工件偏置设置画面的偏置量
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_70508
        {
            /// <summary>
            /// This request carries no channel slot; its first parameter is the bool selector.
            /// </summary>
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData shift_Head;
            /// <summary>
            /// U1 marshals the bool as a single byte, matching shift_Head.Length 1; the default
            /// struct marshalling of bool would take 4 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
            public bool shift_Data;
            public InterfaceConfig.sParData phax_Head;
            public int phax_Data;
            public InterfaceConfig.sParData val_Head;
            public double val_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init()
            {
                this.MethodID.MethodID = M_SetWorkShiftSet;
                this.MethodID.NumOfParams = 4;
                this.shift_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.shift_Head.Length = 1;
                this.phax_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.phax_Head.Length = 4;
                this.val_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.val_Head.Length = 8;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }
        /// <summary>
        /// 刷新工件偏置和刀补机能到NCK参数
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_70509
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Ch_Head;
            public int Ch_Data;
            public InterfaceConfig.sParData WorkOffs_Head;
            [MarshalAs(UnmanagedType.U1)]
            public bool WorkOffs_Data;
            public InterfaceConfig.sParData ToolComp_Head;
            [MarshalAs(UnmanagedType.U1)]
            public bool ToolComp_Data;
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;
            public void Init()
            {
                // Both bool flags are marshalled as one byte each with header length 1, and the
                // return is a 4-byte int.
                this.MethodID.MethodID = M_RefreshWorkOffsAndToolComp;
                this.MethodID.NumOfParams = 4;
                this.Ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.Ch_Head.Length = 4;
                this.WorkOffs_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.WorkOffs_Head.Length = 1;
                this.ToolComp_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.ToolComp_Head.Length = 1;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 4;
                // Unlike the other requests, the return is preset to -1, so a successful transfer
                // that leaves the field untouched reports -1 instead of 0.
                this.Return_Data = -1;
            }
        }
        #endregion
        #region 函数名
        /// <summary>
        /// Function numbers sent in each method header; each matches the numeric suffix of the
        /// struct that uses it.
        /// </summary>
        static uint M_SetLengthCorrCell = 70501;
        static uint M_GetLengthValue = 70502;
        static uint M_SetLengthValue = 70503;
        static uint M_GetLengthIndex = 70504;
        static uint M_SetLengthIndex = 70505;
        static uint M_GetToolIndex = 70506;
        static uint M_SetToolIndex = 70507;
        static uint M_SetWorkShiftSet = 70508;
        static uint M_RefreshWorkOffsAndToolComp = 70509;
        #endregion
        #region 公共函数
        /// <summary>
        /// 设定长度补偿机能 注册组号
        /// </summary>
        /// <param name="ch">通道号(0-7)</param>
        /// <param name="cell">组号(0-7)</param>
        /// <returns>1成功；0失败</returns>
        public static int SetLengthCorrCell(int ch, int cell)
        {
            // The struct comes from new and Init, then inputs are set; on a false TransferData the
            // method returns 0 without reading the struct.
            s_70501 SetLengthCorrCell = new s_70501();
            SetLengthCorrCell.Init();
            SetLengthCorrCell.ch_Data = ch;
            SetLengthCorrCell.cell_Data = cell;
            if (!BradeTro.Interface.TransferData(ref SetLengthCorrCell))
                return 0;
            return SetLengthCorrCell.Return_Data;
        }
        /// <summary>
        /// 读取长度补偿机能 量
        /// </summary>
        /// <param name="ch">通道号(0-7)</param>
        /// <param name="ax">轴号(0-7)</param>
        /// <param name="val">量</param>
        /// <returns>1成功；0失败</returns>
        public static int GetLengthValue(int ch,int ax,ref double val)
        {
            // The caller's val is copied into the d_out slot before the call; it is replaced only
            // after a successful transfer, so on failure the caller keeps its old value and gets
            // 0.
            s_70502 GetLengthValue = new s_70502();
            GetLengthValue.Init();
            GetLengthValue.ch_Data = ch;
            GetLengthValue.ax_Data = ax;
            GetLengthValue.val_Data = val;
            if (!BradeTro.Interface.TransferData(ref GetLengthValue))
                return 0;
            val = GetLengthValue.val_Data;
            return GetLengthValue.Return_Data;
        }
        /// <summary>
        /// 设定长度补偿机能 量
        /// </summary>
        /// <param name="ch">通道号(0-7)</param>
        /// <param name="ax">轴号(0-7)</param>
        /// <param name="val">量</param>
        /// <returns>1成功；0失败</returns>
        public static int SetLengthValue(int ch, int ax, double val)
        {
            // Sends channel, axis and the double value in; the result is the controller's int
            // return, or 0 if the transfer itself fails.
            s_70503 SetLengthValue = new s_70503();
            SetLengthValue.Init();
            SetLengthValue.ch_Data = ch;
            SetLengthValue.ax_Data = ax;
            SetLengthValue.val_Data = val;
            if (!BradeTro.Interface.TransferData(ref SetLengthValue))
                return 0;
            return SetLengthValue.Return_Data;
        }
        /// <summary>
        /// 读取长度补偿机能 量的数据编号
        /// </summary>
        /// <param name="ch">通道号(0-7)</param>
        /// <param name="ax">轴号(0-7)</param>
        /// <param name="val">编号</param>
        /// <returns>1成功；0失败</returns>
        public static byte GetLengthIndex(int ch,int ax,ref int val)
        {
            // Like GetLengthValue but the data number is an int and the result is a byte; val is
            // overwritten only after a successful transfer.
            s_70504 GetLengthIndex = new s_70504();
            GetLengthIndex.Init();
            GetLengthIndex.ch_Data = ch;
            GetLengthIndex.ax_Data = ax;
            GetLengthIndex.val_Data = val;
            if (!BradeTro.Interface.TransferData(ref GetLengthIndex))
                return 0;
            val = GetLengthIndex.val_Data;
            return GetLengthIndex.Return_Data;
        }
        /// <summary>
        /// 设定长度补偿机能 量的数据编号
        /// </summary>
        /// <param name="ch">通道号(0-7)</param>
        /// <param name="ax">轴号(0-7)</param>
        /// <param name="val">编号</param>
        /// <returns>1成功；0失败</returns>
        public static byte SetLengthIndex(int ch, int ax, int val)
        {
            // Sends the data number in and returns the controller's byte, or 0 when TransferData
            // fails.
            s_70505 SetLengthIndex = new s_70505();
            SetLengthIndex.Init();
            SetLengthIndex.ch_Data = ch;
            SetLengthIndex.ax_Data = ax;
            SetLengthIndex.val_Data = val;
            if (!BradeTro.Interface.TransferData(ref SetLengthIndex))
                return 0;
            return SetLengthIndex.Return_Data;
        }
        /// <summary>
        /// 读取刀具编号和序列号
        /// </summary>
        /// <param name="ch">通道号(0-7)</param>
        /// <param name="tn">刀具编号</param>
        /// <param name="li">序列号</param>
        /// <returns>1成功；0失败</returns>
        public static byte GetToolIndex(int ch,ref int tn,ref int li)
        {
            // The incoming tn and li are placed in the out slots but serve only as initial
            // contents; both are overwritten together after a successful transfer and left as they
            // were on failure.
            s_70506 GetToolIndex = new s_70506();
            GetToolIndex.Init();
            GetToolIndex.ch_Data = ch;
            GetToolIndex.tn_Data = tn;
            GetToolIndex.li_Data = li;
            if (!BradeTro.Interface.TransferData(ref GetToolIndex))
                return 0;
            tn = GetToolIndex.tn_Data;
            li = GetToolIndex.li_Data;
            return GetToolIndex.Return_Data;
        }
        /// <summary>
        /// 设定刀具编号和序列号
        /// </summary>
        /// <param name="ch">通道号(0-7)</param>
        /// <param name="tn">刀具编号</param>
        /// <param name="li">序列号</param>
        /// <returns>1成功；0失败</returns>
        public static byte SetToolIndex(int ch, int tn, int li)
        {
            // Sends channel, tool number and list index in; only the return byte comes back.
            s_70507 SetToolIndex = new s_70507();
            SetToolIndex.Init();
            SetToolIndex.ch_Data = ch;
            SetToolIndex.tn_Data = tn;
            SetToolIndex.li_Data = li;
            if (!BradeTro.Interface.TransferData(ref SetToolIndex))
                return 0;
            return SetToolIndex.Return_Data;
        }
        /// <summary>
        /// 设置工件偏置设置画面的偏置量
        /// </summary>
        /// <param name="shift">通道号(true框架偏置;false工件偏置)</param>
        /// <param name="phax">轴号(0-7)</param>
        /// <param name="val">偏置量</param>
        /// <returns>1成功；0失败</returns>
        public static byte SetWorkShiftSet(bool shift, int phax, double val)
        {
            // Unlike the other calls, no channel is sent, only the bool selector, axis number and
            // offset value.
            s_70508 SetWorkShiftSet = new s_70508();
            SetWorkShiftSet.Init();
            SetWorkShiftSet.shift_Data = shift;
            SetWorkShiftSet.phax_Data = phax;
            SetWorkShiftSet.val_Data = val;
            if (!BradeTro.Interface.TransferData(ref SetWorkShiftSet))
                return 0;
            return SetWorkShiftSet.Return_Data;
        }
        /// <summary>
        /// 刷新工件偏置和刀补机能到NCK参数
        /// </summary>
        /// <param name="iCh">通道号(0-7)</param>
        /// <param name="iWorkOffs">true工件偏置</param>
        /// <param name="iToolComp">true刀补机能</param>
        /// <returns>1成功；0失败</returns>
        public static int RefreshWorkOffsAndToolComp(int iCh, bool iWorkOffs, bool iToolComp)
        {
            // Either flag can be false to skip that part of the refresh; a failed transfer returns
            // 0, distinct from the -1 preset that Init writes into the return slot.
            s_70509 RefreshWorkOffsAndToolComp = new s_70509();
            RefreshWorkOffsAndToolComp.Init();
            RefreshWorkOffsAndToolComp.Ch_Data = iCh;
            RefreshWorkOffsAndToolComp.WorkOffs_Data = iWorkOffs;
            RefreshWorkOffsAndToolComp.ToolComp_Data = iToolComp;
            if (!BradeTro.Interface.TransferData(ref RefreshWorkOffsAndToolComp))
                return 0;
            return RefreshWorkOffsAndToolComp.Return_Data;
        }
        #endregion
    }
}
