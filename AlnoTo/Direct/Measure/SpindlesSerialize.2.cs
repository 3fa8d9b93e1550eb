/*
 * Client-side versions of the spindle calls, used by Spindles when Config.HMIClientMode is set.
 * Each method creates its own request struct, calls Init to fill in the method ID, parameter count
 * and each parameter's direction and byte length, then writes the inputs and passes the struct by
 * ref to BradeTro.Interface.TransferData. On success, the out values and the return value are read
 * back from the same struct. If the transfer fails, fixed defaults are returned instead: 0, an
 * empty tSpData, zero positions or CancelError.
 */
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Measure
{
    class SpindlesSerialize
    {
		/// <summary>
		/// Fields are laid out sequentially in declaration order, so each header sits directly
		/// before the data it describes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_10101
		{
			public InterfaceConfig.sBuffData MethodID;

			public InterfaceConfig.sParData p_Head;
			[MarshalAs(UnmanagedType.Struct)]
			public Spindles.tSpData p_Data;
			public InterfaceConfig.sParData SpNr_Head;
			public int SpNr_Data;

			public InterfaceConfig.sParData Return_Head;
			public byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetSpData;
				// The count includes the return slot: p, SpNr and Return make 3, just as AxNr and
				// Return make 2 in s_10102.
				MethodID.NumOfParams = 3;

				p_Head.Dir = InterfaceConfig.eDataDir.d_out;
				// This is a fixed length, while every other header measures its length with
				// Marshal.SizeOf.
				p_Head.Length = 152;
				SpNr_Head.Dir = InterfaceConfig.eDataDir.d_in;
				SpNr_Head.Length = (ushort)Marshal.SizeOf(typeof(int));

				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (ushort)Marshal.SizeOf(typeof(byte));
				// Preset to 0, the same value GetSpData reports when the transfer fails.
				Return_Data = 0;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_10102
		{
			public InterfaceConfig.sBuffData MethodID;

			// Param
			public InterfaceConfig.sParData AxNr_Head;
			public int AxNr_Data;

			// Return
			public InterfaceConfig.sParData Return_Head;
			public byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_AskSpGridT;
				MethodID.NumOfParams = 2;
				AxNr_Head.Dir = InterfaceConfig.eDataDir.d_in;
				AxNr_Head.Length = (ushort)Marshal.SizeOf(typeof(int));

				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (ushort)Marshal.SizeOf(typeof(byte));
				Return_Data = 0;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_10103
		{
			public InterfaceConfig.sBuffData MethodID;

			// Param
			public InterfaceConfig.sParData AxNr_Head;
			public int AxNr_Data;
			public InterfaceConfig.sParData pos_Head;
			public double pos_Data;
			public InterfaceConfig.sParData imp_Head;
			public double imp_Data;

			// Return
			public InterfaceConfig.sParData Return_Head;
			/// <summary>
			/// Typed as the enum itself, so Return_Head's length is the enum's marshalled size.
			/// </summary>
			public Axes.GridTestStat Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetSpGridT;
				MethodID.NumOfParams = 4;

				AxNr_Head.Dir = InterfaceConfig.eDataDir.d_in;
				AxNr_Head.Length = (ushort)Marshal.SizeOf(typeof(int));
				pos_Head.Dir = InterfaceConfig.eDataDir.d_out;
				pos_Head.Length = (ushort)Marshal.SizeOf(typeof(double));
				imp_Head.Dir = InterfaceConfig.eDataDir.d_out;
				imp_Head.Length = (ushort)Marshal.SizeOf(typeof(double));

				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (ushort)Marshal.SizeOf(typeof(Axes.GridTestStat));
				// Preset to CancelError, the same value GetSpGridT returns when the transfer
				// fails.
				Return_Data = Axes.GridTestStat.CancelError;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_10104
		{
			public InterfaceConfig.sBuffData MethodID;

			// Param
			public InterfaceConfig.sParData AxNr_Head;
			public int AxNr_Data;

			// Return
			public InterfaceConfig.sParData Return_Head;
			public byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_CancelSpGridT;
				MethodID.NumOfParams = 2;
				AxNr_Head.Dir = InterfaceConfig.eDataDir.d_in;
				AxNr_Head.Length = (ushort)Marshal.SizeOf(typeof(int));

				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (ushort)Marshal.SizeOf(typeof(byte));
				Return_Data = 0;
			}
		}

        /// <summary>
        /// These IDs are written into MethodID by the matching Init, so each struct's name carries
        /// the same number as its call.
        /// </summary>
        static uint M_GetSpData = 10101, M_AskSpGridT = 10102, M_GetSpGridT = 10103, M_CancelSpGridT = 10104;

        public static byte GetSpData(out Spindles.tSpData p, int SpNr)
        {
            s_10101 TransferData = new s_10101();

            // Init must run first: it sets only headers and the return slot, and the input
            // assigned next would otherwise sit beside an unset header.
            TransferData.Init();
            TransferData.SpNr_Data = SpNr;

            if (!BradeTro.Interface.TransferData<s_10101>(ref TransferData))
            {
                // The out parameter must be assigned on every path, so a failed transfer yields a
                // default tSpData.
                p = new Spindles.tSpData();
                return 0;
            }
            // Reads back the d_out block that the transfer filled in.
            p = TransferData.p_Data;

            return TransferData.Return_Data;
        }


        public static byte AskSpGridT(int AxNr)
        {
            s_10102 TransferData = new s_10102();

            TransferData.Init();
            TransferData.AxNr_Data = AxNr;

            if (!BradeTro.Interface.TransferData<s_10102>(ref TransferData))
                return 0;

            return TransferData.Return_Data;
        }


        public static Axes.GridTestStat GetSpGridT(int AxNr, out double pos, out double imp)
        {
            s_10103 TransferData = new s_10103();

            TransferData.Init();
            TransferData.AxNr_Data = AxNr;

            if (!BradeTro.Interface.TransferData<s_10103>(ref TransferData))
            {
                // Zeroed outputs together with CancelError mark a transfer failure, unlike the
                // undone result 0 that calls for AskSpGridT again.
                pos = 0.0;
                imp = 0.0;
                return Axes.GridTestStat.CancelError;
            }
            pos = TransferData.pos_Data;
            imp = TransferData.imp_Data;

            return TransferData.Return_Data;
        }


        public static byte CancelSpGridT(int AxNr)
        {
            s_10104 TransferData = new s_10104();

            TransferData.Init();
            TransferData.AxNr_Data = AxNr;

            if (!BradeTro.Interface.TransferData<s_10104>(ref TransferData))
                return 0;

            return TransferData.Return_Data;
        }


    }
}
