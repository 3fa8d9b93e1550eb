/*
 * Exposes the cartridge table through static one-line wrappers. There are getters for table and
 * cartridge sizes and for each row's row, cartridge, pocket and tool-row ids, setters for those
 * ids, a table re-initialisation and a tool insertion. Each method picks CartridgeTableSerialize
 * when Config.HMIClientMode is true and CartridgeTableDLL otherwise. It forwards its arguments and
 * returns the int result unchanged, so the mode at call time decides the backend.
 */
using AlnoTo.Direct;
using AlnoTo.Direct.Common;

namespace AlnoTo.Direct.ToolManagement

{
    /// <summary>
    /// Automat Magazine
    /// </summary>

    public class CartridgeTable
    {
        /// <summary>
        /// Nothing is cached locally: every call, even a length query, goes to the chosen backend
        /// again.
        /// </summary>
        public static int getCartridgeTableLength() { return Config.HMIClientMode? CartridgeTableSerialize.getCartridgeTableLength(): CartridgeTableDLL.getCartridgeTableLength(); }
        public static int getCartridgeLength(int n) { return Config.HMIClientMode ? CartridgeTableSerialize.getCartridgeLength(n) : CartridgeTableDLL.getCartridgeLength(n); }
        public static int getCartridgeSpSbyLength() { return Config.HMIClientMode ? CartridgeTableSerialize.getCartridgeSpSbyLength() : CartridgeTableDLL.getCartridgeSpSbyLength(); }
        public static int getCartridgeStartOfSpCart() { return Config.HMIClientMode ? CartridgeTableSerialize.getCartridgeStartOfSpCart() : CartridgeTableDLL.getCartridgeStartOfSpCart(); }
        /// <summary>
        /// n is passed through as is; the row index is not bounds-checked on the managed side.
        /// </summary>
        public static int getCartridgeRow_RowId(int n) { return Config.HMIClientMode ? CartridgeTableSerialize.getCartridgeRow_RowId(n) : CartridgeTableDLL.getCartridgeRow_RowId(n); }
        public static int getCartridgeRow_CartridgeId(int n) { return Config.HMIClientMode ? CartridgeTableSerialize.getCartridgeRow_CartridgeId(n) : CartridgeTableDLL.getCartridgeRow_CartridgeId(n); }
        public static int getCartridgeRow_PocketId(int n) { return Config.HMIClientMode ? CartridgeTableSerialize.getCartridgeRow_PocketId(n) : CartridgeTableDLL.getCartridgeRow_PocketId(n); }
        public static int getCartridgeRow_ToolRowId(int n) { return Config.HMIClientMode ? CartridgeTableSerialize.getCartridgeRow_ToolRowId(n) : CartridgeTableDLL.getCartridgeRow_ToolRowId(n); }
        /// <summary>
        /// The backend fills the start and end indices through the ref parameters, and it decides
        /// their values on failure.
        /// </summary>
        public static int getCartridgeRow_CartIndex(int iCartridge, ref int oStartIndex, ref int oEndIndex) { return Config.HMIClientMode ? CartridgeTableSerialize.getCartridgeRow_CartIndex(iCartridge, ref oStartIndex, ref oEndIndex) : CartridgeTableDLL.getCartridgeRow_CartIndex(iCartridge, ref oStartIndex, ref oEndIndex); }
        public static int getCartridgeRow_OSizePlace(int iCartID, int n, int iWidth) { return Config.HMIClientMode ? CartridgeTableSerialize.getCartridgeRow_OSizePlace(iCartID, n, iWidth) : CartridgeTableDLL.getCartridgeRow_OSizePlace(iCartID, n, iWidth); }
        /// <summary>
        /// UseMutex is handed to the backend unchanged. The same flag appears on every setter and
        /// on setCartridgeRow_InsertTool, but not on setCartridgeRow_ReIntiTable.
        /// </summary>
        public static int setCartridgeRow_CartridgeId(int n, int data, bool UseMutex) { return Config.HMIClientMode ? CartridgeTableSerialize.setCartridgeRow_CartridgeId(n, data, UseMutex) : CartridgeTableDLL.setCartridgeRow_CartridgeId(n, data, UseMutex); }
        public static int setCartridgeRow_PocketId(int n, int data, bool UseMutex) { return Config.HMIClientMode ? CartridgeTableSerialize.setCartridgeRow_PocketId(n, data, UseMutex) : CartridgeTableDLL.setCartridgeRow_PocketId(n, data, UseMutex); }
        public static int setCartridgeRow_ToolRowId(int n, int data, bool UseMutex) { return Config.HMIClientMode ? CartridgeTableSerialize.setCartridgeRow_ToolRowId(n, data, UseMutex) : CartridgeTableDLL.setCartridgeRow_ToolRowId(n, data, UseMutex); }
        public static int setCartridgeRow_ReIntiTable() { return Config.HMIClientMode ? CartridgeTableSerialize.setCartridgeRow_ReIntiTable() : CartridgeTableDLL.setCartridgeRow_ReIntiTable(); }
        /// <summary>
        /// Takes cartridge, pot and tool row ids in one call. getCartridgeRow_ToolId below looks a
        /// tool up by cartridge and pot.
        /// </summary>
        public static int setCartridgeRow_InsertTool(int iCartridgeId, int iPotId, int iToolRowId, bool UseMutex) { return Config.HMIClientMode ? CartridgeTableSerialize.setCartridgeRow_InsertTool(iCartridgeId, iPotId, iToolRowId, UseMutex) : CartridgeTableDLL.setCartridgeRow_InsertTool(iCartridgeId, iPotId, iToolRowId, UseMutex); }
        public static int getCartridgeRow_ToolId(int iCartridge, int iPot) { return Config.HMIClientMode ? CartridgeTableSerialize.getCartridgeRow_ToolId(iCartridge, iPot) : CartridgeTableDLL.getCartridgeRow_ToolId(iCartridge, iPot); }
}
}
