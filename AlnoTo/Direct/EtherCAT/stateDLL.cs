/*
 * Declares P/Invoke entry points into NCTrtlib.dll for reading and controlling the EtherCAT
 * network: slave count and hardware type, frame counters, bus state, distributed-clock
 * diagnostics, and the init, scan, restart and XML-ready calls. Each C# name maps to a differently
 * named native export through EntryPoint. SetLastError is set on every import, so
 * Marshal.GetLastWin32Error can read the native error right after a call.
 */
using System.Runtime.InteropServices ;

using AlnoTo ;

namespace AlnoTo.Direct.EtherCAT
{
	internal class StateDLL
	{
		//----- ECatStatus -------------------------------------------------------------------
		// gets information about the whole EtherCAT network

		[DllImport("NCTrtlib.dll", EntryPoint = "GetECatSlaveNum", SetLastError = true )]
		public static extern byte GetSlaveNum ([In, Out] ref int num, [In, Out] ref State.HwTypes hwtype) ;
		/// <summary>
		/// frnum is passed by value as an input. frCnt is marshalled in and out, so the native side
		/// reads the caller's struct and fills it in place.
		/// </summary>
		[DllImport("NCTrtlib.dll", EntryPoint = "ECatGetFrameCnt", SetLastError = true )]
		public static extern bool GetFrameCnt ([In] int frnum, [In, Out]ref State.FrameCounter frCnt) ;
		/// <summary>
		/// U1 marshals the bool as a single byte in both directions. The default would be a
		/// four-byte BOOL, which would not match a one-byte native flag.
		/// </summary>
		[DllImport("NCTrtlib.dll", EntryPoint = "ECatGetStatus", SetLastError = true )]
		public static extern void GetStatus ([In, Out]ref State.EcatStates stat, [In, Out, MarshalAs(UnmanagedType.U1)]ref bool err) ;
		/// <summary>
		/// errClr is also marshalled as one byte, the same as the err flag of GetStatus.
		/// </summary>
		[DllImport("NCTrtlib.dll", EntryPoint = "ECatSetStatus", SetLastError = true )]
		public static extern void SetStatus ([In]State.EcatStates stat, [In, MarshalAs(UnmanagedType.U1)]bool errClr) ;
		/// <summary>
		/// The int result is handed back unchanged. diagN is filled in place by the native call.
		/// </summary>
		[DllImport("NCTrtlib.dll", EntryPoint = "ECatGetSyncDiagn", SetLastError = true )]
		public static extern int GetSyncDiagn ([In, Out]ref State.DcDiagnostic diagN) ;
		[DllImport("NCTrtlib.dll", EntryPoint = "SetXmlRdy", SetLastError = true )]
		public static extern void SetXmlRdy () ;
		[DllImport("NCTrtlib.dll", EntryPoint = "ECatRestart", SetLastError = true )]
		public static extern void Restart () ;
		[DllImport("NCTrtlib.dll", EntryPoint = "ECatInit", SetLastError = true )]
		public static extern void Init () ;
		[DllImport("NCTrtlib.dll", EntryPoint = "ECatScan", SetLastError = true )]
		public static extern void Scan () ;
	}
}
