/*
 * Reads and writes turning tool offset values for a channel and offset number, with one Get/Set
 * pair per table: two length-geometry variants, length wear, radius geometry, radius wear, a Q
 * value and two comment variants, plus the load error bytes. Each method checks
 * Config.HMIClientMode. In client mode it forwards to ToolCompTurnSerialize, otherwise to
 * ToolCompTurnDLL, and it passes the return code back unchanged. The pairs differ only in the
 * flags they hand to the shared length, radius and comment calls.
 */
using System;
using System.Runtime.InteropServices;
using AlnoTo.Direct;

namespace AlnoTo.Direct.Channel
{
    /// <summary>
    /// Lze pouzit samostatne bud ve 2legacy CNC anebo v Control systemu
    /// V pripade, ze pouzit spolecne s Control systemem, pak se musi inicialiyovat jeho geometrie a cisla korekci
    /// BplcDLL.FC_SetToolComp();
    /// int planeLaY,planeLaZ,planeAX,planeAY,planeAZ;
    /// BplcDLL.FC_SetToolOffsetCol(i + 1, out planeLaY, out planeLaZ, out planeAX, out planeAY, out planeAZ);
    /// </summary>
    public class ToolCompTurn
    {
        #region G49
        public static int GetGeom(int chIndex, int offsetIndex, int AxIndex, ref double Value)
        {
            // The trailing flag pair selects the table: (false, false) here, (false, true) for the
            // Geom2 pair and (true, false) for the Wear pair. No method in this class passes
            // (true, true).
            if (Config.HMIClientMode) return ToolCompTurnSerialize.GetToolOffsetTurn_Len(chIndex, offsetIndex, AxIndex, ref Value, false, false);
            return ToolCompTurnDLL.GetToolOffsetTurn_Len(chIndex, offsetIndex, AxIndex, ref Value, false, false); 
        }
        public static int SetGeom(int chIndex, int offsetIndex, int AxIndex, double Value) 
        {
            if (Config.HMIClientMode) return ToolCompTurnSerialize.SetToolOffsetTurn_Len(chIndex, offsetIndex, AxIndex, Value, false, false);
            return ToolCompTurnDLL.SetToolOffsetTurn_Len(chIndex, offsetIndex, AxIndex, Value, false, false); 
        }
        #endregion

        #region G149
        public static int GetGeom2(int chIndex, int offsetIndex, int AxIndex, ref double Value)
        {
            if (Config.HMIClientMode) return ToolCompTurnSerialize.GetToolOffsetTurn_Len(chIndex, offsetIndex, AxIndex, ref Value, false, true);
            return ToolCompTurnDLL.GetToolOffsetTurn_Len(chIndex, offsetIndex, AxIndex, ref Value, false, true);
        }
        public static int SetGeom2(int chIndex, int offsetIndex, int AxIndex, double Value)
        {
            if (Config.HMIClientMode) return ToolCompTurnSerialize.SetToolOffsetTurn_Len(chIndex, offsetIndex, AxIndex, Value, false, true);
            return ToolCompTurnDLL.SetToolOffsetTurn_Len(chIndex, offsetIndex, AxIndex, Value, false, true);
        }
        #endregion

        #region G51
        public static int GetWear(int chIndex, int offsetIndex, int AxIndex, ref double Value)
        {
            if (Config.HMIClientMode) return ToolCompTurnSerialize.GetToolOffsetTurn_Len(chIndex, offsetIndex, AxIndex, ref Value, true, false);
            return ToolCompTurnDLL.GetToolOffsetTurn_Len(chIndex, offsetIndex, AxIndex, ref Value, true, false);
        }
        /// <summary>
        /// A setter passes the same flags as its matching getter, so each Get/Set pair addresses
        /// the same table.
        /// </summary>
        public static int SetWear(int chIndex, int offsetIndex, int AxIndex, double Value)
        {
            if (Config.HMIClientMode) return ToolCompTurnSerialize.SetToolOffsetTurn_Len(chIndex, offsetIndex, AxIndex, Value, true, false);
            return ToolCompTurnDLL.SetToolOffsetTurn_Len(chIndex, offsetIndex, AxIndex, Value, true, false);
        }
        #endregion

        #region G53
        /// <summary>
        /// The radius calls take no axis index and only one flag: false for the RGeom pair, true
        /// for the RWear pair.
        /// </summary>
        public static int GetRGeom(int chIndex, int offsetIndex,  ref double Value)
        {
            if (Config.HMIClientMode) return ToolCompTurnSerialize.GetToolOffsetTurn_Rad(chIndex, offsetIndex, ref Value, false);
            return ToolCompTurnDLL.GetToolOffsetTurn_Rad(chIndex, offsetIndex, ref Value, false);
        }
        public static int SetRGeom(int chIndex, int offsetIndex,   double Value)
        {
            if (Config.HMIClientMode) return ToolCompTurnSerialize.SetToolOffsetTurn_Rad(chIndex, offsetIndex,  Value, false);
            return ToolCompTurnDLL.SetToolOffsetTurn_Rad(chIndex, offsetIndex, Value, false);
        }
        #endregion

        #region G55
        public static int GetRWear(int chIndex, int offsetIndex, ref double Value)
        {
            if (Config.HMIClientMode) return ToolCompTurnSerialize.GetToolOffsetTurn_Rad(chIndex, offsetIndex,  ref Value, true);
            return ToolCompTurnDLL.GetToolOffsetTurn_Rad(chIndex, offsetIndex, ref Value, true);
        }
        public static int SetRWear(int chIndex, int offsetIndex,   double Value)
        {
            if (Config.HMIClientMode) return ToolCompTurnSerialize.SetToolOffsetTurn_Rad(chIndex, offsetIndex,  Value, true);
            return ToolCompTurnDLL.SetToolOffsetTurn_Rad(chIndex, offsetIndex, Value, true);
        }
        #endregion

        #region Q
        /// <summary>
        /// The value comes back as an int, while SetQValue passes a double down to the layer below.
        /// </summary>
        public static int GetQValue(int chIndex, int offsetIndex, ref int Value)
        {
            if (Config.HMIClientMode) return ToolCompTurnSerialize.GetToolOffsetTurn_QValue(chIndex, offsetIndex, ref Value);
            return ToolCompTurnDLL.GetToolOffsetTurn_QValue(chIndex, offsetIndex, ref Value);
        }
        public static int SetQValue(int chIndex, int offsetIndex,  double Value)
        {
            if (Config.HMIClientMode) return ToolCompTurnSerialize.SetToolOffsetTurn_QValue(chIndex, offsetIndex, Value);
            return ToolCompTurnDLL.SetToolOffsetTurn_QValue(chIndex, offsetIndex, Value);
        }
        #endregion

        #region Comment
        /// <summary>
        /// Returns the comment as a raw pointer rather than a string, so the caller converts it.
        /// The last argument false selects the first comment; GetComment2 passes true.
        /// </summary>
        public static int GetComment(int chIndex, int offsetIndex,  ref IntPtr Value)
        {
            if (Config.HMIClientMode) return ToolCompTurnSerialize.GetToolOffsetTurn_Comment(chIndex, offsetIndex, ref Value, false);
            return ToolCompTurnDLL.GetToolOffsetTurn_Comment(chIndex, offsetIndex, ref Value, false);
        }

        public static int SetComment(int chIndex, int offsetIndex, [MarshalAs(UnmanagedType.LPWStr)] String Value)
        {
            if (Config.HMIClientMode) return ToolCompTurnSerialize.SetToolOffsetTurn_Comment(chIndex, offsetIndex, Value, false);
            return ToolCompTurnDLL.SetToolOffsetTurn_Comment(chIndex, offsetIndex, Value, false);
        }

        
        public static int GetComment2(int chIndex, int offsetIndex, ref IntPtr Value)
        {
            if (Config.HMIClientMode) return ToolCompTurnSerialize.GetToolOffsetTurn_Comment(chIndex, offsetIndex, ref Value, true);
            return ToolCompTurnDLL.GetToolOffsetTurn_Comment(chIndex, offsetIndex, ref Value, true);
        }

        public static int SetComment2(int chIndex, int offsetIndex, [MarshalAs(UnmanagedType.LPWStr)] String Value)
        {
            if (Config.HMIClientMode) return ToolCompTurnSerialize.SetToolOffsetTurn_Comment(chIndex, offsetIndex, Value, true);
            return ToolCompTurnDLL.SetToolOffsetTurn_Comment(chIndex, offsetIndex, Value, true);
        }
        #endregion

        #region Error
        /// <summary>
        /// In client mode the arrays go straight to the serializer by reference. Otherwise they are
        /// staged through unmanaged buffers, because the native call fills raw memory.
        /// </summary>
        public static int GetLoadErrors(int iOffsetType, ref byte[] oReadError, ref byte[] oWriteError, int iArrayLen)
        {
            if (Config.HMIClientMode) return ToolCompTurnSerialize.GetToolOffset_LoadErrors(iOffsetType, ref oReadError, ref oWriteError, iArrayLen);
            // Buffer sizes come from each array's own Length, not from iArrayLen, so both arrays
            // must already be allocated. A null array throws here.
            IntPtr rerr = Marshal.AllocHGlobal(oReadError.Length);
            IntPtr werr = Marshal.AllocHGlobal(oWriteError.Length);
            int ret =  ToolCompTurnDLL.GetToolOffset_LoadErrors(iOffsetType, rerr, werr, iArrayLen);
            // Copies the full array length back into each managed array.
            Marshal.Copy(rerr, oReadError, 0, oReadError.Length);
            Marshal.Copy(werr, oWriteError, 0, oWriteError.Length);
            // Both buffers are freed before returning; the arrays keep the copied bytes.
            Marshal.FreeHGlobal(rerr);
            Marshal.FreeHGlobal(werr);
            return ret;
        }
        #endregion

    }


}
