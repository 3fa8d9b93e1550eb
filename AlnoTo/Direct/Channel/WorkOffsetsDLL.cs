/*
 * Declares entry points into the native NCTrtlib.dll for the work offset table: axis offsets,
 * rotations per plane and channel, comments per channel, and load error masks. It also sets up the
 * table from a data file and a comment file.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Channel
{
    internal class WorkOffsetsDLL
    {
        /// <summary>
        /// Only this import sets SetLastError, so Marshal.GetLastWin32Error gives a meaningful
        /// result after this call alone.
        /// </summary>
        [DllImport("NCTrtlib.dll", SetLastError=true)]
        public static extern Int32 GetWorkOffset_Offset(Int32 offsetIndex, Int32 AxIndex, ref double Value);
        [DllImport("NCTrtlib.dll", CharSet=CharSet.Unicode)]
        public static extern Int32 SetWorkOffset_Offset(Int32 offsetIndex, Int32 AxIndex, double Value);

        [DllImport("NCTrtlib.dll", CharSet=CharSet.Unicode)]
        public static extern Int32 GetWorkOffset_Rotate(Int32 offsetIndex, Int32 PlaneIndex, Int32 ChIndex, ref double Value);
        [DllImport("NCTrtlib.dll", CharSet=CharSet.Unicode)]
        public static extern Int32 SetWorkOffset_Rotate(Int32 offsetIndex, Int32 PlaneIndex, Int32 ChIndex, double Value);

        /// <summary>
        /// The comment comes back as a raw pointer, and the caller must turn it into a string, for
        /// example with a Marshal.PtrToString method.
        /// </summary>
        [DllImport("NCTrtlib.dll", CharSet=CharSet.Unicode)]
        public static extern Int32 GetWorkOffset_Comment(Int32 offsetIndex, Int32 ChIndex, ref System.IntPtr Value);
        [DllImport("NCTrtlib.dll", CharSet=CharSet.Unicode)]
        public static extern Int32 SetWorkOffset_Comment(Int32 offsetIndex, Int32 ChIndex, [MarshalAs(UnmanagedType.LPWStr)] string Value);

        /// <summary>
        /// Each array is passed as a pointer to its first element, and one iArrayLen is given for
        /// all four arrays.
        /// </summary>
        [DllImport("NCTrtlib.dll", CharSet=CharSet.Unicode)]
        public static extern Int32 GetWorkOffset_LoadErrors([MarshalAs(UnmanagedType.LPArray)] ulong[] oReadErrAx, [MarshalAs(UnmanagedType.LPArray)] ulong[] oWriteErrAx, [MarshalAs(UnmanagedType.LPArray)] ulong[] oReadErrRC, [MarshalAs(UnmanagedType.LPArray)] ulong[] oWriteErrRC, Int32 iArrayLen);
        [DllImport("NCTrtlib.dll", CharSet=CharSet.Unicode)]
        public static extern uint SetWorkOffset_InitTable([MarshalAs(UnmanagedType.LPWStr)] string iDataFileName, [MarshalAs(UnmanagedType.LPWStr)] string iCommentFileName);
    }
}
