/*
 * Declares P/Invoke bindings into NCTrtlib.dll that read and write mill tool offset fields,
 * addressed by channel index and offset index. The fields are length and radius geometry and wear,
 * a Q value and a comment. Getters return the value through a ref argument, setters take it by
 * value, and every call returns an Int32.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Channel
{
    class ToolCompMillDLL
    {

        [DllImport("NCTrtlib.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 GetToolOffsetMill_LGeom(int chIndex, int offsetIndex, ref double Value);


        [DllImport("NCTrtlib.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 SetToolOffsetMill_LGeom(int chIndex, int offsetIndex, double Value);


        [DllImport("NCTrtlib.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 GetToolOffsetMill_LWear(int chIndex, int offsetIndex, ref double Value);


        [DllImport("NCTrtlib.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 SetToolOffsetMill_LWear(int chIndex, int offsetIndex, double Value);


        [DllImport("NCTrtlib.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 GetToolOffsetMill_RGeom(int chIndex, int offsetIndex, ref double Value);


        [DllImport("NCTrtlib.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 SetToolOffsetMill_RGeom(int chIndex, int offsetIndex, double Value);


        [DllImport("NCTrtlib.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 GetToolOffsetMill_RWear(int chIndex, int offsetIndex, ref double Value);


        [DllImport("NCTrtlib.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 SetToolOffsetMill_RWear(int chIndex, int offsetIndex, double Value);


        /// <summary>
        /// Unlike the length and radius entries, the Q value is an integer, so Int32 replaces
        /// double in both getter and setter.
        /// </summary>
        [DllImport("NCTrtlib.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 GetToolOffsetMill_QValue(int chIndex, int offsetIndex, ref Int32 Value);


        [DllImport("NCTrtlib.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 SetToolOffsetMill_QValue(int chIndex, int offsetIndex, Int32 Value);


        /// <summary>
        /// The comment arrives as a raw pointer, not a managed string; CharSet does not apply to
        /// IntPtr, so the caller must read the text itself.
        /// </summary>
        [DllImport("NCTrtlib.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 GetToolOffsetMill_Comment(int chIndex, int offsetIndex, ref IntPtr Value);


        /// <summary>
        /// The string is marshalled explicitly as a null-terminated UTF-16 pointer, consistent with
        /// the Unicode CharSet on these declarations.
        /// </summary>
        [DllImport("NCTrtlib.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 SetToolOffsetMill_Comment(int chIndex, int offsetIndex, [MarshalAs(UnmanagedType.LPWStr)] String Value);

    }

}
