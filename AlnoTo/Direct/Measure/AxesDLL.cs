/*
 * Declares P/Invoke entry points into native axis libraries, six in ObvoZaAx.dll and one in
 * ObvoZa.dll; SetLastError lets callers read the native error through Marshal.GetLastWin32Error.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Measure
{
	internal class AxesDLL
	{
		/// <summary>
		/// pos is passed by reference, so the native code writes the 64-bit value into the caller's
		/// variable.
		/// </summary>
		[DllImport("ObvoZaAx.dll", SetLastError = true)]
		public static extern byte GetNDatPos(ref Int64 pos, Int32 idx);

		[DllImport("ObvoZaAx.dll", SetLastError = true)]
		public static extern Byte GetAxData(ref Axes.tAxData p, Int32 AxNr);

		[DllImport("ObvoZaAx.dll", SetLastError = true)]
		public static extern byte AskAxGridT(Int32 AxNr);

		/// <summary>
		/// The native return value is marshalled directly as the managed GridTestStat enum.
		/// </summary>
		[DllImport("ObvoZaAx.dll", SetLastError = true)]
		public static extern Axes.GridTestStat GetAxGridT(Int32 AxNr, ref double pos, ref double imp);

		[DllImport("ObvoZaAx.dll", SetLastError = true)]
		public static extern byte CancelAxGridT(Int32 AxNr);
		
		[DllImport("ObvoZaAx.dll", SetLastError = true)]
		public static extern void ltestc(ref double valuec, ref double valuel, ref double value3, Int32 id);

		// requires new dll after 21.04.14
		[DllImport("ObvoZa.dll", SetLastError = true)]
		public static extern Char GetAxInfo(ref Axes.tAxInfo p, Int32 AxNr);
	
	}
}
