/*
 * Declares entry points into the native NCTrtch.dll for length compensation values and indexes per
 * channel and axis, tool indexes, the work shift, and a refresh of work offsets and tool
 * compensation. Getters hand values back through ref parameters, and the integer or byte result
 * comes back from native code unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Channel
{
    internal class ActiveToolCompDLL
    {

        [DllImport("NCTrtch.dll", SetLastError=true)]
        public static extern Int32 SetLengthCorrCell(Int32 ch, Int32 cell);
        [DllImport("NCTrtch.dll", SetLastError=true)]
        public static extern Int32 GetLengthValue(Int32 ch, Int32 ax, ref double val);
        [DllImport("NCTrtch.dll", SetLastError=true)]
        public static extern Int32 SetLengthValue(Int32 ch, Int32 ax, double val);
        [DllImport("NCTrtch.dll", SetLastError=true)]
        public static extern Byte GetLengthIndex(Int32 ch, Int32 ax, ref Int32 val);
        [DllImport("NCTrtch.dll", SetLastError=true)]
        public static extern Byte SetLengthIndex(Int32 ch, Int32 ax, Int32 val);
        [DllImport("NCTrtch.dll", SetLastError=true)]
        public static extern Byte GetToolIndex(int ch, ref int tn, ref int li);
        [DllImport("NCTrtch.dll", SetLastError=true)]
        public static extern Byte SetToolIndex(int ch, int tn, int li);
        [DllImport("NCTrtch.dll", SetLastError=true)]
        public static extern Byte SetWorkShiftSet(bool shift, Int32 phax, double val);
        /// <summary>
        /// Both flags are passed as one-byte values (U1), not as the default four-byte BOOL used
        /// for the flag of SetWorkShiftSet.
        /// </summary>
        [DllImport("NCTrtch.dll", SetLastError=true)]
        public static extern Int32 RefreshWorkOffsAndToolComp(Int32 iCh, [MarshalAs(UnmanagedType.U1)] bool iWorkOffs, [MarshalAs(UnmanagedType.U1)] bool iToolComp);
    }
}
