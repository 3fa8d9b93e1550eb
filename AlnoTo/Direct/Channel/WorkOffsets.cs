/*
 * Forwards work offset reads and writes to one of two backends. Config.HMIClientMode picks the
 * backend anew on every call: the serialized client path when it is true, otherwise the native
 * WorkOffsetsDLL functions. Each method passes its arguments through unchanged and returns the
 * backend's status as is, so both backends must agree on index meaning and return codes. Because
 * the flag is read per call, changing it between calls sends later calls to the other backend.
 */
using System;
using System.Runtime.InteropServices;


namespace AlnoTo.Direct.Channel
{
    /// <summary>
    /// Workoffset tables transfer direct methods
    /// </summary>
    public class WorkOffsets
    {
        /// <summary>
        /// Offsets are addressed by table index and axis index. The value comes back through the
        /// ref parameter, and the int return is the backend status, not the offset.
        /// </summary>
        public static int Get_Offset(int offsetIndex, int AxIndex, ref Double Value)
        {
            if (Config.HMIClientMode)
            {
                return WorkOffsetsSerialize.GetWorkOffset_Offset(offsetIndex, AxIndex, ref Value);
            }
            else
            {
                return WorkOffsetsDLL.GetWorkOffset_Offset(offsetIndex, AxIndex, ref Value);
            }
        }

        public static int Set_Offset(int offsetIndex, int AxIndex, Double Value)
        {
            if (Config.HMIClientMode)
            {
                return WorkOffsetsSerialize.SetWorkOffset_Offset(offsetIndex, AxIndex, Value);
            }
            else
            {
                return WorkOffsetsDLL.SetWorkOffset_Offset(offsetIndex, AxIndex, Value);
            }
        }


        /// <summary>
        /// Rotation entries are keyed by offset index, plane and channel, not by axis like the
        /// plain offsets.
        /// </summary>
        public static int Get_Rotate(int offsetIndex, int PlaneIndex, int ChIndex, ref double Value)
        {
            if (Config.HMIClientMode)
            {
                return WorkOffsetsSerialize.GetWorkOffset_Rotate(offsetIndex, PlaneIndex, ChIndex, ref Value);
            }
            else
            {
                return WorkOffsetsDLL.GetWorkOffset_Rotate(offsetIndex, PlaneIndex, ChIndex, ref Value);
            }
        }

        public static int Set_Rotate(int offsetIndex, int PlaneIndex, int ChIndex, double Value)
        {
            if (Config.HMIClientMode)
            {
                return WorkOffsetsSerialize.SetWorkOffset_Rotate(offsetIndex, PlaneIndex, ChIndex, Value);
            }
            else
            {
                return WorkOffsetsDLL.SetWorkOffset_Rotate(offsetIndex, PlaneIndex, ChIndex, Value);
            }
        }


        /// <summary>
        /// The comment arrives as a raw pointer in Value, so the caller has to read the text from
        /// that pointer itself.
        /// </summary>
        public static int Get_Comment(int offsetIndex, int ChIndex, ref System.IntPtr Value)
        {
            if (Config.HMIClientMode)
            {
                return WorkOffsetsSerialize.GetWorkOffset_Comment(offsetIndex, ChIndex, ref Value);
            }
            else
            {
                return WorkOffsetsDLL.GetWorkOffset_Comment(offsetIndex, ChIndex, ref Value);
            }
        }

        public static int Set_Comment(int offsetIndex, int ChIndex, [MarshalAs(UnmanagedType.LPWStr)] string Value)
        {
            if (Config.HMIClientMode)
            {
                return WorkOffsetsSerialize.SetWorkOffset_Comment(offsetIndex, ChIndex, Value);
            }
            else
            {
                return WorkOffsetsDLL.SetWorkOffset_Comment(offsetIndex, ChIndex, Value);
            }
        }



        /// <summary>
        /// The serialized path takes the four arrays by ref, so it may hand back new arrays. The
        /// native path gets the array references by value, so only their contents can change there.
        /// iArrayLen goes unchanged to both.
        /// </summary>
        public static int Get_LoadErrors(ref ulong[] oReadErrAx, ref ulong[] oWriteErrAx, ref ulong[] oReadErrRC, ref ulong[] oWriteErrRC, int iArrayLen)
        {
            if (Config.HMIClientMode)
            {
                return WorkOffsetsSerialize.GetWorkOffset_LoadErrors(ref oReadErrAx, ref oWriteErrAx, ref oReadErrRC, ref oWriteErrRC, iArrayLen);
            }
            else
            {
                return WorkOffsetsDLL.GetWorkOffset_LoadErrors(oReadErrAx, oWriteErrAx, oReadErrRC, oWriteErrRC, iArrayLen);
            }
        }

        /// <summary>
        /// Returns uint rather than int and passes both file names straight to the chosen backend.
        /// </summary>
        public static uint Set_InitTable(string iDataFileName, string iCommentFileName)
        {
            if (Config.HMIClientMode)
            {
                return WorkOffsetsSerialize.SetWorkOffset_InitTable(iDataFileName, iCommentFileName);
            }
            else
            {
                return WorkOffsetsDLL.SetWorkOffset_InitTable(iDataFileName, iCommentFileName);
            }
        }

    }
}
