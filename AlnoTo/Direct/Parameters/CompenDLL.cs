/*
 * Declares two NCTrtlib.dll setters for compensation: one takes an index and a float, the other a
 * channel, X, Y and Z indices and a point3D value.
 */
using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Parameters
{
    class CompenDLL
    {
        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern byte SetComp(int Index, float Value);

        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern byte SetComp3D(int Ch, int X, int Y, int Z, Compen.point3D Value);

    }
}
