/*
 * Binds four NCTrt.dll functions: start, stop, a call that fills a ServoPos by ref and returns a
 * byte, and a query returning an int.
 */
using System.Runtime.InteropServices; //for DLLImport method

namespace AlnoTo.Direct.Service
{
	class ServoGuideDLL
	{

		//ServoGuide
		[DllImport("NCTrt.dll", SetLastError = true)]
        		
		public static extern void ServoGStart();

		[DllImport("NCTrt.dll", SetLastError = true)]
		public static extern void ServoGStop();

		[DllImport("NCTrt.dll", SetLastError = true)]
		public static extern byte ServoGGetNextPos(ref ServoGuide.ServoPos servPos);

		[DllImport("NCTrt.dll", SetLastError = true)]
		public static extern int ServoAskDiff();

		

	}

}
