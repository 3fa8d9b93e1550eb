/*
 * Forwards compensation writes to CompenSerialize when Config.HMIClientMode is set and to
 * CompenDLL otherwise, returning the backend's byte result unchanged. point3D carries the three
 * float components that SetComp3D passes along with its channel and integer X, Y, Z arguments.
 */
using System;

namespace AlnoTo.Direct.Parameters
{
    /// <summary>
    /// Class that handle compensations
    /// </summary>
    public class Compen
    {
        public struct point3D
        {
            public float X;
            public float Y;
            public float Z;
        }

        #region SetComp

        public static byte SetComp(int Index, float Value)
        {
            if (Config.HMIClientMode)
                return CompenSerialize.SetComp(Index, Value);
            else
                return CompenDLL.SetComp(Index, Value);
        }

        public static byte SetComp3D(int Ch, int X, int Y, int Z, point3D Value)
        {
            if (Config.HMIClientMode)
                return CompenSerialize.SetComp3D(Ch, X, Y, Z, Value);
            else
                return CompenDLL.SetComp3D(Ch, X, Y, Z, Value);
        }

        #endregion
    }
}
