/*
 * Declares the graphics-line entry points imported from NCTrtch.dll for a channel ch. Each extern
 * returns a byte status, except SetGraphStateParallel, whose result is marshalled as a one-byte
 * bool.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Channel
{
    internal class GraphicsLineDLL
    {
        // define the external functions
        // Graphics Line
        [DllImport("NCTrtch.dll", SetLastError = true)]
        public static extern byte GetCGraphVector(Int32 ch, ref GraphicsLine.CGraphVector Coords);
        [DllImport("NCTrtch.dll", SetLastError = true)]
        public static extern byte ClearGraphPuff(Int32 ch);
        /// <summary>
        /// Both outputs are by ref; the bool without MarshalAs marshals as a four-byte BOOL.
        /// </summary>
        [DllImport("NCTrtch.dll", SetLastError = true)]
        public static extern byte GetGrapPuffDistance(Int32 ch, ref Int32 distance, ref bool wasClear);
        [DllImport("NCTrtch.dll", SetLastError = true)]
        public static extern byte GotoFirstPuffItem(Int32 ch);
        [DllImport("NCTrtch.dll", SetLastError = true)]
        public static extern byte SetGraphStateG40(Int32 ch, bool state);
        [DllImport("NCTrtch.dll", SetLastError = true)]
        public static extern byte SetGraphStateG53(Int32 ch, bool state);
        /// <summary>
        /// U1 maps the native one-byte result to bool; without it the runtime would read a
        /// four-byte BOOL.
        /// </summary>
        [DllImport("NCTrtch.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool SetGraphStateParallel(Int32 ch, bool state);
        [DllImport("NCTrtch.dll", SetLastError = true)]
        public static extern byte SetGraphAutoClear(Int32 ch, bool clear);
    }
}
