/*
 * Declares P/Invoke entry points into NCTrtTool.dll for reading and writing tool-table fields
 * keyed by n. Most getters return the field value directly; the nickname, feed rate and user
 * doubles come back through ref parameters instead. Setters take the new value plus UseMutex and
 * return an int from the native side. SetLastError = true on every import lets callers read the
 * native error code with Marshal.GetLastWin32Error right after a call.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.ToolManagement
{
    internal class ToolTableDLL
    {
        #region tool
        /// <summary>
        /// Each import binds a managed name to the export given in EntryPoint; renaming the C#
        /// method is harmless, but EntryPoint must stay equal to the native export name.
        /// </summary>
        [DllImport("NCTrtTool.dll", EntryPoint = "getToolTableLength", SetLastError = true)]
        public static extern int getToolTableLength();

        [DllImport("NCTrtTool.dll", EntryPoint = "getNumbUsedUserData", SetLastError = true)]
        public static extern int getNumbUsedUserData();

        [DllImport("NCTrtTool.dll", EntryPoint = "getToolRow_Id", SetLastError = true)]
        public static extern int getToolRow_Id(int n);
        /// <summary>
        /// The native side writes a pointer into data; the managed caller has to turn it into a
        /// string itself, since no string marshaling is declared on this parameter.
        /// </summary>
        [DllImport("NCTrtTool.dll", EntryPoint = "getToolRow_NickName", SetLastError = true)]
        // 引数はStringBuilder型ではなくIntPtr型
        public static extern void getToolRow_NickName(int n,ref System.IntPtr data);
        /// <summary>
        /// Life count, max and notice are unsigned 32-bit values, matching the uint their setters
        /// accept.
        /// </summary>
        [DllImport("NCTrtTool.dll", EntryPoint = "getToolRow_LifeCount", SetLastError = true)]
        public static extern uint getToolRow_LifeCount(int n);
        [DllImport("NCTrtTool.dll", EntryPoint = "getToolRow_LifeMax", SetLastError = true)]
        public static extern uint getToolRow_LifeMax(int n);
        [DllImport("NCTrtTool.dll", EntryPoint = "getToolRow_LifeNotice", SetLastError = true)]
        public static extern uint getToolRow_LifeNotice(int n);
        [DllImport("NCTrtTool.dll", EntryPoint = "getToolRow_LifeState", SetLastError = true)]
        public static extern int getToolRow_LifeState(int n);
        [DllImport("NCTrtTool.dll", EntryPoint = "getToolRow_Info", SetLastError = true)]
        public static extern int getToolRow_Info(int n);
        [DllImport("NCTrtTool.dll", EntryPoint = "getToolRow_Width", SetLastError = true)]
        public static extern int getToolRow_Width(int n);
        [DllImport("NCTrtTool.dll", EntryPoint = "getToolRow_Hindex", SetLastError = true)]
        public static extern int getToolRow_Hindex(int n);
        [DllImport("NCTrtTool.dll", EntryPoint = "getToolRow_Dindex", SetLastError = true)]
        public static extern int getToolRow_Dindex(int n);
        [DllImport("NCTrtTool.dll", EntryPoint = "getToolRow_Gindex", SetLastError = true)]
        public static extern int getToolRow_Gindex(int n);
        [DllImport("NCTrtTool.dll", EntryPoint = "getToolRow_Windex", SetLastError = true)]
        public static extern int getToolRow_Windex(int n);
        [DllImport("NCTrtTool.dll", EntryPoint = "getToolRow_SpindleSpeed", SetLastError = true)]
        public static extern int getToolRow_SpindleSpeed(int n);
        /// <summary>
        /// U1 reads the native return as a one-byte bool; without it the default four-byte Win32
        /// BOOL would be assumed and the extra bytes would be read as well.
        /// </summary>
        [DllImport("NCTrtTool.dll", EntryPoint = "getToolRow_FeedRate", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool getToolRow_FeedRate(int n, ref double oData);
        [DllImport("NCTrtTool.dll", EntryPoint = "getToolRow_UserBit", SetLastError = true)]
        public static extern int getToolRow_UserBit(int n);
        /// <summary>
        /// Returns an int, while the value for iIndex comes back through oData.
        /// </summary>
        [DllImport("NCTrtTool.dll", EntryPoint = "getToolRow_UserDouble", SetLastError = true)]
        public static extern int getToolRow_UserDouble(int n, int iIndex, ref double oData);
        /// <summary>
        /// Cartridge and pot IDs are read-only in this class: no matching setter is declared below.
        /// </summary>
        [DllImport("NCTrtTool.dll", EntryPoint = "getToolRow_CartridgeId", SetLastError = true)]
        public static extern int getToolRow_CartridgeId(int n);
        [DllImport("NCTrtTool.dll", EntryPoint = "getToolRow_PotId", SetLastError = true)]
        public static extern int getToolRow_PotId(int n);

        /// <summary>
        /// UseMutex is a plain bool, so it crosses as the default four-byte Win32 BOOL, unlike the
        /// one-byte return of getToolRow_FeedRate.
        /// </summary>
        [DllImport("NCTrtTool.dll", EntryPoint = "setToolRow_Id", SetLastError = true)]
        public static extern int setToolRow_Id(int n, int data, bool UseMutex);
        /// <summary>
        /// LPWStr passes the string as a null-terminated UTF-16 pointer that is valid only for the
        /// duration of the call, so the native side must copy it if it keeps the name.
        /// </summary>
        [DllImport("NCTrtTool.dll", EntryPoint = "setToolRow_NickName", SetLastError = true)]
        public static extern int setToolRow_NickName(int n, [MarshalAs(UnmanagedType.LPWStr)]string data, bool UseMutex);
        [DllImport("NCTrtTool.dll", EntryPoint = "setToolRow_LifeCount", SetLastError = true)]
        public static extern int setToolRow_LifeCount(int n, uint data, bool UseMutex);
        [DllImport("NCTrtTool.dll", EntryPoint = "setToolRow_LifeMax", SetLastError = true)]
        public static extern int setToolRow_LifeMax(int n, uint data, bool UseMutex);
        [DllImport("NCTrtTool.dll", EntryPoint = "setToolRow_LifeNotice", SetLastError = true)]
        public static extern int setToolRow_LifeNotice(int n, uint data, bool UseMutex);
        [DllImport("NCTrtTool.dll", EntryPoint = "setToolRow_LifeState", SetLastError = true)]
        public static extern int setToolRow_LifeState(int n, int data, bool UseMutex);
        [DllImport("NCTrtTool.dll", EntryPoint = "setToolRow_Info", SetLastError = true)]
        public static extern int setToolRow_Info(int n, int data, bool UseMutex);
        [DllImport("NCTrtTool.dll", EntryPoint = "setToolRow_Width", SetLastError = true)]
        public static extern int setToolRow_Width(int n, int data, bool UseMutex);
        [DllImport("NCTrtTool.dll", EntryPoint = "setToolRow_Hindex", SetLastError = true)]
        public static extern int setToolRow_Hindex(int n, int iHindex, bool UseMutex);
        [DllImport("NCTrtTool.dll", EntryPoint = "setToolRow_Dindex", SetLastError = true)]
        public static extern int setToolRow_Dindex(int n, int iDindex, bool UseMutex);
        [DllImport("NCTrtTool.dll", EntryPoint = "setToolRow_Gindex", SetLastError = true)]
        public static extern int setToolRow_Gindex(int n, int iGindex, bool UseMutex);
        [DllImport("NCTrtTool.dll", EntryPoint = "setToolRow_Windex", SetLastError = true)]
        public static extern int setToolRow_Windex(int n, int iWindex, bool UseMutex);
        [DllImport("NCTrtTool.dll", EntryPoint = "setToolRow_SpindleSpeed", SetLastError = true)]
        public static extern int setToolRow_SpindleSpeed(int n, int iSpeed, bool UseMutex);
        /// <summary>
        /// Takes the feed rate by value as a double, whereas the getter returns it through a ref
        /// double alongside a bool.
        /// </summary>
        [DllImport("NCTrtTool.dll", EntryPoint = "setToolRow_FeedRate", SetLastError = true)]
        public static extern int setToolRow_FeedRate(int n, double iFeed, bool UseMutex);
        [DllImport("NCTrtTool.dll", EntryPoint = "setToolRow_UserBit", SetLastError = true)]
        public static extern int setToolRow_UserBit(int n, int iData, bool UseMutex);
        /// <summary>
        /// iIndex and iData sit in the same positions as iIndex and oData in getToolRow_UserDouble,
        /// with UseMutex added last as in every setter.
        /// </summary>
        [DllImport("NCTrtTool.dll", EntryPoint = "setToolRow_UserDouble", SetLastError = true)]
        public static extern int setToolRow_UserDouble(int n, int iIndex, double iData, bool UseMutex);


        #endregion
    }
}
