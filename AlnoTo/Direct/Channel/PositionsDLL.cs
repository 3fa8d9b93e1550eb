/*
 * Declares P/Invoke entry points into NCTrtch.dll for each channel's axis offsets, axis count,
 * axis properties, touch positions, and polar, cylindrical and basic rotation axis indexes. With
 * SetLastError, a caller can read the native error code through Marshal.GetLastWin32Error right
 * after a call.
 */
namespace AlnoTo.Direct.Channel
{
    using System.Runtime.InteropServices;

    class PositionsDLL
    {
        #region --- TOUCH FUNCTIONS ---

        #region 'PosAll'

        // axis number
        [DllImport("NCTrtch.dll", EntryPoint = "GetOffsetsAndRemaind", SetLastError = true)]
        public static extern byte GetOffsetsAndRemaind(
            int ax, ref Positions.tAxPosOffs p);

        /// <summary>
        /// p is passed by reference so the native function can write the property value into the
        /// caller's variable.
        /// </summary>
        [DllImport("NCTrtch.dll", EntryPoint = "GetAxisProp", SetLastError = true)]
        public static extern void GetAxisProp(int ch, int Ax, ref int p);
        
        [DllImport("NCTrtch.dll", EntryPoint = "GetAxisNumber", SetLastError = true)]
        public static extern int GetAxisNumber(int ch);


        /// <summary>
        /// U1 marshals the return as a one-byte boolean. The default bool marshalling would read a
        /// four-byte value.
        /// </summary>
        [DllImport("NCTrtch.dll", EntryPoint = "GetAxisChange", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool GetAxisChange(int ch);


        /// <summary>
        /// dir and val are by-reference so the native side can write the touch direction and value
        /// back. The one-byte boolean return reports the call's own result.
        /// </summary>
        [DllImport("NCTrtch.dll", EntryPoint = "GetTouchPosition", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool GetTouchPosition(int ch, int ax, ref bool dir, ref double val);


        [DllImport("NCTrtch.dll", EntryPoint = "GetPolarAxisIndex", SetLastError = true)]
        public static extern byte GetPolarAxisIndex(int ch, ref int ax1, ref int ax2);



        /// <summary>
        /// cylSize, ax1 and ax2 are by-reference so the native function can fill all three and
        /// still return a status byte.
        /// </summary>
        [DllImport("NCTrtch.dll", EntryPoint = "GetCylindricalAxisIndex", SetLastError = true)]
        public static extern byte GetCylindricalAxisIndex(int ch, ref double cylSize,
                                    ref int ax1, ref int ax2);



        /// <summary>
        /// The rotation value and both axis indexes come back through the ref arguments. The
        /// one-byte boolean return is the call's result.
        /// </summary>
        [DllImport("NCTrtch.dll", EntryPoint = "GetBasicRotationInfo", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool GetBasicRotationInfo(int ch,
                    ref double rotVal, ref int ax1, ref int ax2);
        #endregion
        #endregion
    }
}
