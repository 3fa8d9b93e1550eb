/*
 * Declares the pattern-table entry points imported from NCTrtTool.dll, each keeping the Win32 last
 * error through SetLastError. Patterns are addressed by index i and have five byte-sized values.
 * They can be read all at once through ref outputs, or set together or one at a time.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.ToolManagement
{
    internal class PatternTableDLL
    {
        /// <summary>
        /// The five sizes and the figure type come back through ref byte parameters; the Int32
        /// return is separate.
        /// </summary>
        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 getPattern_all(Int32 i, ref byte oLeftSize, ref byte oRightSize, ref byte oUpperSize, ref byte oLowerSize, ref byte oFigureType);

        /// <summary>
        /// Returns sbyte, whereas setPattern_Left takes a byte.
        /// </summary>
        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern sbyte getPattern_Left(Int32 i);

        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern sbyte getPattern_Right(Int32 i);

        /// <summary>
        /// Writes all five values in one call; the UseMutex bool marshals as a four-byte BOOL, as
        /// in the single-value setters.
        /// </summary>
        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 setPattern_all(Int32 i, byte iLeftSize, byte iRightSize, byte iUpperSize, byte iLowerSize, byte iFigureType, bool UseMutex);

        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 setPattern_Left(Int32 i, byte iLeftSize, bool UseMutex);

        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 setPattern_Right(Int32 i, byte iRightSize, bool UseMutex);

        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 setPattern_Upper(Int32 i, byte iUpperSize, bool UseMutex);

        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 setPattern_Lower(Int32 i, byte iLowerSize, bool UseMutex);

        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 setPattern_Figure(Int32 i, byte iFigure, bool UseMutex);

        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 getPattern_TableLength();

        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 setPattern_InitTable();

        /// <summary>
        /// Takes no index and returns a single byte.
        /// </summary>
        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern byte getMatrixCartridgeUsed();

    }
}
