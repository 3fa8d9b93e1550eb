using System;
using System.Runtime.InteropServices;
using AlnoTo.Direct.Common;

namespace AlnoTo.Direct.Measure
{
	/// <summary>
	/// Dispatches the spindle functions.
	/// </summary>
	internal class SpindlesDLL
	{
		#region NCTrt.dll imports

			/// <summary>
			///  Read spindle parameters. You can use this function when Timer0 is too busy for SetSpData function 
			/// </summary>
			/// <param name="p">Contains all the parameters needed.</param>
			/// <param name="SpNr">Spindle number that can be'tween 0 and [AlnoTo.Direct.Config.aPportSp - 1].</param>
			/// <returns>Returns true if spindle is being configured.
			///		<list type="table">
				///			<listheader> Return values:  </listheader>
				///			<item>
				///				<term> 1 </term>
				///				<description> Spindle is being configured </description>
				///			</item>
				///			<item>
				///				<term> 0 </term>
				///				<description> Spindle is not configured </description>
				///			</item>
				///		</list>
			/// </returns>
			/// <exception cref="Direct.Common.NCTrtException(IFC_GENERAL)">Program is not running (=> NCTrtInit() must be called)!</exception>
			/// <exception cref="Direct.Common.NCTrtException(IFC_PARAM)">Invalid parameter p (= null)!</exception>
			/// <exception cref="Direct.Common.NCTrtException(IFC_PARAM)">Invalid parameter SpNr!</exception>
			/// <exception cref="Direct.Common.NCTrtException(IFC_SP_SEMAPHORE)"> Semaphore error!</exception>
			[DllImport("NCTrtAx.dll", SetLastError = true)]
			public static extern byte GetSpData(ref Spindles.tSpData p, int SpNr);

			[DllImport("NCTrtAx.dll", SetLastError = true)]
			public  static extern byte AskSpGridT(int AxNr);

			[DllImport("NCTrtAx.dll", SetLastError = true)]
            public static extern Axes.GridTestStat GetSpGridT(int AxNr, ref Double pos, ref Double imp);

			[DllImport("NCTrtAx.dll", SetLastError = true)]
			public static extern byte CancelSpGridT(int AxNr);

		#endregion
	}
}
