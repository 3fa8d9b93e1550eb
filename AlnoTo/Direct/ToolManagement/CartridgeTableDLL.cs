/*
 * Declares the cartridge-table entry points imported from NCTrtTool.dll. Getters read the table's
 * lengths and per-row fields by index n, and setters write row fields one at a time or through
 * setCartridgeRow_InsertTool. Every call returns an Int32 and keeps the Win32 last error because
 * of SetLastError.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.ToolManagement
{
    internal class CartridgeTableDLL
    {
        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 getCartridgeTableLength();
        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 getCartridgeLength(Int32 n);	// without length of spindle part
        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 getCartridgeSpSbyLength();
        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 getCartridgeStartOfSpCart();
        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 getCartridgeRow_RowId(Int32 n);
        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 getCartridgeRow_CartridgeId(Int32 n);
        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 getCartridgeRow_PocketId(Int32 n);
        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 getCartridgeRow_ToolRowId(Int32 n);
        /// <summary>
        /// Returns an Int32 and also hands back a start and end index through the two ref
        /// parameters, which the native side can write.
        /// </summary>
        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 getCartridgeRow_CartIndex(Int32 iCartridge, ref Int32 oStartIndex, ref Int32 oEndIndex);
        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 getCartridgeRow_OSizePlace(Int32 iCartID, Int32 n, Int32 iWidth);
        /// <summary>
        /// UseMutex has no MarshalAs, so the bool goes to native as a four-byte BOOL; the same
        /// holds for every UseMutex below.
        /// </summary>
        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 setCartridgeRow_CartridgeId(Int32 n, Int32 data, bool UseMutex);
        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 setCartridgeRow_PocketId(Int32 n, Int32 data, bool UseMutex);
        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 setCartridgeRow_ToolRowId(Int32 n, Int32 data, bool UseMutex);
        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 setCartridgeRow_ReIntiTable();
        /// <summary>
        /// Takes the cartridge, pot and tool-row ids together in one call, instead of the three
        /// separate row setters above.
        /// </summary>
        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 setCartridgeRow_InsertTool(Int32 iCartridgeId, Int32 iPotId, Int32 iToolRowId, bool UseMutex);
        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern Int32 getCartridgeRow_ToolId(Int32 iCartridge, Int32 iPot);

    }
}
