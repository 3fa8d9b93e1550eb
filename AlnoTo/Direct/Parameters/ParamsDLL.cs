/*
 * Declares P/Invoke bindings into NCTrtlib.dll for reading and writing parameters. One set takes
 * an Int32 index and returns a byte status, with a separate call per type: double, Int64, or a
 * byte array element. The other set is mapped to Prm-prefixed exports; it addresses a parameter by
 * number, array index and source or caller, and returns an int status. SetLastError = true lets
 * callers query the native error after each call.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Parameters
{
    class ParamsDLL
    {
        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern byte GetPrmd(Int32 Index, ref double Value);
        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern byte SetPrmd(Int32 Index, double Value);
        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern byte GetPrmi64(Int32 Index, ref Int64 Value);
        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern byte SetPrmi64(Int32 Index, Int64 Value);
        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern byte GetPrmb(Int32 Index, ref byte Value, Int32 ArrayIndex);
        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern byte SetPrmb(Int32 Index, byte Value, Int32 ArrayIndex);
        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern byte lSym(ref UInt32 number, ref UInt32 idx, Int32 nb);
        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern void SetPlcFlag();

		/// <summary>
		/// EntryPoint binds the short managed names to the Prm-prefixed exports, so renaming a
		/// managed method does not change which export is called.
		/// </summary>
		[DllImport("NCTrtlib.dll", EntryPoint = "PrmGetHead", SetLastError = true)]
		public static extern int GetHead(uint iNumber, ref Params.symbolNew oData, ref IntPtr oParName);

		[DllImport("NCTrtlib.dll", EntryPoint = "PrmGetGroup", SetLastError = true)]
		public static extern int GetGroup(uint iNumber, ref int oNumbOfParsInGroup, ref int oHelpTOCIdx, ref IntPtr oGrName, ref int oSaved);

		/// <summary>
		/// Besides the value, the native side reports through oType which TypeCode the parameter
		/// holds.
		/// </summary>
		[DllImport("NCTrtlib.dll", EntryPoint = "PrmGetInt64", SetLastError = true)]
		public static extern int GetInt64(uint iPrmNum, uint iIndex, Params.ePrmSrc iSource, ref Int64 oData, ref TypeCode oType);

		[DllImport("NCTrtlib.dll", EntryPoint = "PrmGetDouble", SetLastError = true)]
		public static extern int GetDouble(uint iPrmNum, uint iIndex, Params.ePrmSrc iSource, ref double oData);

		/// <summary>
		/// The output goes to memory the caller points to rather than to a ref argument, so the
		/// caller owns that buffer and reads the string from it afterwards.
		/// </summary>
		[DllImport("NCTrtlib.dll", EntryPoint = "PrmGetString", SetLastError = true)]
		public static extern int GetString(uint iPrmNum, uint iIndex, Params.ePrmSrc iSource, IntPtr oData);

		[DllImport("NCTrtlib.dll", EntryPoint = "PrmSetInt64", SetLastError = true)]
		public static extern int SetInt64(uint iPrmNum, uint iIndex, Params.ePrmCaller iCaller, Int64 iData, TypeCode iType);

		[DllImport("NCTrtlib.dll", EntryPoint = "PrmSetDouble", SetLastError = true)]
		public static extern int SetDouble(uint iPrmNum, uint iIndex, Params.ePrmCaller iCaller, double iData);

		[DllImport("NCTrtlib.dll", EntryPoint = "PrmSetString", SetLastError = true)]
		public static extern int SetString(uint iPrmNum, uint iIndex, [MarshalAs(UnmanagedType.LPWStr)] string iData);

		[DllImport("NCTrtlib.dll", EntryPoint = "PrmSaveAll", SetLastError = true)]
		public static extern int SaveAll();
    }
}
