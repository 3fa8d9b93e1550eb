/*
 * Declares P/Invoke entry points in NCTrtlib.dll for reading and writing turning tool offsets,
 * addressed by channel and offset index. They cover a length per axis, the radius, the Q value and
 * a comment, plus a query for table load errors. Getters hand their value back through a ref
 * parameter, and every call returns an int. CharSet.Unicode is set on each declaration, and the
 * string parameter is also marked LPWStr.
 */
using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Channel
{
    class ToolCompTurnDLL
    {
        /// <summary>
        /// A bool parameter is marshaled as a 4-byte Win32 BOOL, the P/Invoke default for bool.
        /// </summary>
        [DllImport("NCTrtlib.dll", CharSet = CharSet.Unicode)]
        public static extern int GetToolOffsetTurn_Len(int chIndex, int offsetIndex, int AxIndex, ref double Value, bool iWear, bool iSecondTbl);

        [DllImport("NCTrtlib.dll", CharSet = CharSet.Unicode)]
        public static extern int SetToolOffsetTurn_Len(int chIndex, int offsetIndex, int AxIndex, double Value, bool iWear, bool iSecondTbl);

        [DllImport("NCTrtlib.dll", CharSet = CharSet.Unicode)]
        public static extern int GetToolOffsetTurn_Rad(int chIndex, int offsetIndex, ref double Value, bool iWear);

        [DllImport("NCTrtlib.dll", CharSet = CharSet.Unicode)]
        public static extern int SetToolOffsetTurn_Rad(int chIndex, int offsetIndex, double Value, bool iWear);

        [DllImport("NCTrtlib.dll", CharSet = CharSet.Unicode)]
        public static extern int GetToolOffsetTurn_QValue(int chIndex, int offsetIndex, ref int Value);

        [DllImport("NCTrtlib.dll", CharSet = CharSet.Unicode)]
        public static extern int SetToolOffsetTurn_QValue(int chIndex, int offsetIndex, double Value);

        /// <summary>
        /// The comment comes back as a raw pointer in Value, and the caller has to turn it into a
        /// string itself.
        /// </summary>
        [DllImport("NCTrtlib.dll", CharSet = CharSet.Unicode)]
        public static extern int GetToolOffsetTurn_Comment(int chIndex, int offsetIndex, ref IntPtr Value, bool iSecondTbl);

        [DllImport("NCTrtlib.dll", CharSet = CharSet.Unicode)]
        public static extern int SetToolOffsetTurn_Comment(int chIndex, int offsetIndex, [MarshalAs(UnmanagedType.LPWStr)] string Value, bool iSecondTbl);

        /// <summary>
        /// Both error buffers are unmanaged memory that the caller supplies, and iArrayLen is
        /// passed along with them.
        /// </summary>
        [DllImport("NCTrtlib.dll", CharSet = CharSet.Unicode)]
        public static extern int GetToolOffset_LoadErrors(int iOffsetType, IntPtr oReadError, IntPtr oWriteError, int iArrayLen);
    }
}
