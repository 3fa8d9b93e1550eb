/*
 * Declares P/Invoke entry points into NCTrtch.dll that fill caller-supplied channel state, G-code
 * and M-code structures passed by reference, each returning a Byte.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Channel
{
    //Class for Serializer Object

    class StateDLL
    {
        /// <summary>
        /// SetLastError lets callers read the native error code through Marshal.GetLastWin32Error
        /// after each call.
        /// </summary>
        [DllImport("NCTrtch.dll", SetLastError = true)]
        public static extern Byte GetChState(Int32 ChNr, ref State.tChState p);

        [DllImport("NCTrtch.dll", SetLastError = true)]
        public static extern Byte GetGCode(Int32 ch, Int32 gr, ref Int32 gcode);

        [DllImport("NCTrtch.dll", SetLastError = true)]
        public static extern Byte GetAllGCode(Int32 ch, ref State.ChGCode gcodes);

        [DllImport("NCTrtch.dll", SetLastError = true)]
        public static extern Byte GetMCodes(Int32 ChNr, ref State.tMCode p);

    }
}
