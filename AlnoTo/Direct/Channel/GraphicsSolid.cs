/*
 * Routes solid-graphics vector reads and buffer clears for a channel to GraphicsSolidSerialize in
 * HMI client mode, and otherwise straight to GraphicsSolidDLL.
 */
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Channel
{
    public class GraphicsSolid
    {
        /// <summary>
        /// Sequential layout keeps the X, Y and Z doubles ahead of the three ints in declaration
        /// order, so reordering fields changes the layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SolidGraphVector
        {
            public double X;
            public double Y;
            public double Z;
            public int Gcode;
            public int Tool;
            public int Offset;
        };

        public static byte GetGraphVectorSolid(int ch, ref GraphicsLine.CGraphVector Coords)
        {
            if (Config.HMIClientMode)
                return GraphicsSolidSerialize.GetCGraphVectorSolid(ch, ref Coords);

            return GraphicsSolidDLL.GetGraphVectorSolid(ch, ref Coords);
        }

        public static byte ClearGraphBuffSolid(int ch)
        {
            if (Config.HMIClientMode)
                return GraphicsSolidSerialize.ClearGraphBuffSolid(ch);

            return GraphicsSolidDLL.ClearGraphBuffSolid(ch);
        }

        /// <summary>
        /// The signature matches GetGraphVectorSolid, so that method can be assigned to this
        /// delegate.
        /// </summary>
        public delegate byte GetGraphVectorSolid_Callback(int ch, ref GraphicsLine.CGraphVector Coords);
    }
}
