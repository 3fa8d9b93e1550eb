/*
 * Gives per-channel access to graph data through static pass-through methods. Each method reads
 * Config.HMIClientMode on every call and forwards its arguments to GraphicsLineSerialize when the
 * flag is set, otherwise to GraphicsLineDLL, returning that back end's result unchanged. No state
 * is held here, so the mode can change between calls and the next call follows it.
 */
namespace AlnoTo.Direct.Channel
{
    public   class GraphicsLine
    {
        /// <summary>
        /// Coords is passed by ref so the chosen back end can fill it in place; the byte result
        /// comes straight from that back end.
        /// </summary>
        public static byte GetGraphVector(int ch, ref CGraphVector Coords)
        {
            if (Config.HMIClientMode)
                return GraphicsLineSerialize.GetCGraphVector(ch, ref Coords);
            else
                return GraphicsLineDLL.GetCGraphVector(ch, ref Coords);
        }


        public static byte ClearGraphPuff(int ch)
        {
            if (Config.HMIClientMode)
                return GraphicsLineSerialize.ClearGraphPuff(ch);
            else
                return GraphicsLineDLL.ClearGraphPuff(ch);
        }


        /// <summary>
        /// distance and wasclear are both outputs, filled by the selected back end through ref.
        /// </summary>
        public static byte GetGrapPuffDistance(int ch, ref int distance, ref bool wasclear)
        {
            if (Config.HMIClientMode)
                return GraphicsLineSerialize.GetGrapPuffDistance(ch, ref distance, ref wasclear);
            else
                return GraphicsLineDLL.GetGrapPuffDistance(ch, ref distance, ref wasclear);
        }


        public static byte GotoFirstPuffItem(int ch)
        {
            if (Config.HMIClientMode)
                return GraphicsLineSerialize.GotoFirstPuffItem(ch);
            else
                return GraphicsLineDLL.GotoFirstPuffItem(ch);
        }


        public static byte SetGraphStateG40(int ch, bool state)
        {
            if (Config.HMIClientMode)
                return GraphicsLineSerialize.SetGraphStateG40(ch, state);
            else
                return GraphicsLineDLL.SetGraphStateG40(ch,state);
        }

        public static byte SetGraphStateG53(int ch, bool state)
        {
            if (Config.HMIClientMode)
                return GraphicsLineSerialize.SetGraphStateG53(ch, state);
            else
                return GraphicsLineDLL.SetGraphStateG53(ch, state);
        }


        /// <summary>
        /// Unlike its siblings this returns bool, as both back ends do for this call.
        /// </summary>
        public static bool SetGraphStateParallel(int ch, bool state)
        {
            if (Config.HMIClientMode)
                return GraphicsLineSerialize.SetGraphStateParallel(ch, state);
            else
                return GraphicsLineDLL.SetGraphStateParallel(ch, state);
        }

        public static byte SetGraphAutoClear(int ch, bool clear)
        {
            if (Config.HMIClientMode)
                return GraphicsLineSerialize.SetGraphAutoClear(ch, clear);
            else
                return GraphicsLineDLL.SetGraphAutoClear(ch, clear);
        }


        /// <summary>
        /// Vector record filled by GetGraphVector: three double coordinates plus integer Gcode,
        /// Tool and Offset fields.
        /// </summary>
        public struct CGraphVector
        {
            public double X;
            public double Y;
            public double Z;
            public int Gcode;
            public int Tool;
            public int Offset;
        }
    }
}
