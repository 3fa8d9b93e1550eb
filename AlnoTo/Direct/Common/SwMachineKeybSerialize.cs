/*
 * Packs each machine keyboard call into a fixed-layout request struct and exchanges it through
 * BradeTro.Interface.TransferData, the route the Direct-layer SwMachineKeyb takes in HMI client
 * mode. Each struct starts with a MethodID header, then has a head/data pair per parameter and a
 * final return pair. Init writes the method number, the pair count, and each head's direction and
 * byte length. Each public method builds a fresh struct, calls Init, stores its inputs, passes the
 * struct by reference, and reads outputs and Return_Data back from that same struct; a failed
 * transfer yields 0.
 */
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Common
{
    class SwMachineKeybSerialize
    {
		/// <summary>
		/// Request for GetDispLed. Sequential layout fixes the memory order to the declaration
		/// order, so each head must stay directly before its data and the return pair must stay
		/// last; reordering or inserting fields changes what is transferred.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_11501
		{
			public InterfaceConfig.sBuffData MethodID;

			public InterfaceConfig.sParData index_Head;
			public int index_Data;

			public InterfaceConfig.sParData keybLow_Head;
			public int keybLow_Data;
			public InterfaceConfig.sParData keybHigh_Head;
			public int keybHigh_Data;
			public InterfaceConfig.sParData yaxley_Head;
			public short yaxley_Data;
			public InterfaceConfig.sParData spindle_Head;
			public short spindle_Data;

			public InterfaceConfig.sParData Return_Head;
			public byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetDispLed;
				// Counts every head/data pair including the return: index, keybLow, keybHigh,
				// yaxley, spindle and Return give 6, so adding a pair means raising this number.
				MethodID.NumOfParams = 6;

				index_Head.Dir = InterfaceConfig.eDataDir.d_in;
				// Lengths come from Marshal.SizeOf, so int heads record 4 bytes and short heads 2,
				// matching the data field that follows each head.
				index_Head.Length = (ushort)Marshal.SizeOf(typeof(int));

				// The four lamp and override values are marked d_out; GetDispLed never sets their
				// data fields, so they go out as 0 and are read back after the transfer.
				keybLow_Head.Dir = InterfaceConfig.eDataDir.d_out;
				keybLow_Head.Length = (ushort)Marshal.SizeOf(typeof(int));
				keybHigh_Head.Dir = InterfaceConfig.eDataDir.d_out;
				keybHigh_Head.Length = (ushort)Marshal.SizeOf(typeof(int));
				yaxley_Head.Dir = InterfaceConfig.eDataDir.d_out;
				yaxley_Head.Length = (ushort)Marshal.SizeOf(typeof(short));
				spindle_Head.Dir = InterfaceConfig.eDataDir.d_out;
				spindle_Head.Length = (ushort)Marshal.SizeOf(typeof(short));

				// d_ret marks the one-byte result that the wrapper method returns after a
				// successful transfer.
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (ushort)Marshal.SizeOf(typeof(byte));
				Return_Data = 0;
			}
		}

		/// <summary>
		/// Same field layout as s_11501 but for SetDispBtn, with every parameter marked d_in, so
		/// all values travel out and only Return_Data is read back.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_11502
		{
			public InterfaceConfig.sBuffData MethodID;

			public InterfaceConfig.sParData index_Head;
			public int index_Data;

			public InterfaceConfig.sParData keybLow_Head;
			public int keybLow_Data;
			public InterfaceConfig.sParData keybHigh_Head;
			public int keybHigh_Data;
			public InterfaceConfig.sParData yaxley_Head;
			public short yaxley_Data;
			public InterfaceConfig.sParData spindle_Head;
			public short spindle_Data;

			public InterfaceConfig.sParData Return_Head;
			public byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_SetDispBtn;
				MethodID.NumOfParams = 6;

				index_Head.Dir = InterfaceConfig.eDataDir.d_in;
				index_Head.Length = (ushort)Marshal.SizeOf(typeof(int));

				keybLow_Head.Dir = InterfaceConfig.eDataDir.d_in;
				keybLow_Head.Length = (ushort)Marshal.SizeOf(typeof(int));
				keybHigh_Head.Dir = InterfaceConfig.eDataDir.d_in;
				keybHigh_Head.Length = (ushort)Marshal.SizeOf(typeof(int));
				yaxley_Head.Dir = InterfaceConfig.eDataDir.d_in;
				yaxley_Head.Length = (ushort)Marshal.SizeOf(typeof(short));
				spindle_Head.Dir = InterfaceConfig.eDataDir.d_in;
				spindle_Head.Length = (ushort)Marshal.SizeOf(typeof(short));

				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (ushort)Marshal.SizeOf(typeof(byte));
				Return_Data = 0;
			}
		}

		/// <summary>
		/// Request for SetEnableBtn: the index, the enable flag and the return make three pairs.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_11503
		{
			public InterfaceConfig.sBuffData MethodID;

			public InterfaceConfig.sParData index_Head;
			public int index_Data;
			public InterfaceConfig.sParData enable_Head;
			public bool enable_Data;

			public InterfaceConfig.sParData Return_Head;
			public byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_SetEnableBtn;
				MethodID.NumOfParams = 3;
				index_Head.Dir = InterfaceConfig.eDataDir.d_in;
				index_Head.Length = (ushort)Marshal.SizeOf(typeof(int));
				enable_Head.Dir = InterfaceConfig.eDataDir.d_in;
				// Marshal.SizeOf(typeof(bool)) is the marshaled size of 4 bytes, not the 1 byte of
				// the managed bool.
				enable_Head.Length = (ushort)Marshal.SizeOf(typeof(bool));

				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (ushort)Marshal.SizeOf(typeof(byte));
				Return_Data = 0;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_11504
		{
			public InterfaceConfig.sBuffData MethodID;

			public InterfaceConfig.sParData index_Head;
			public int index_Data;
			public InterfaceConfig.sParData tp_Head;
			public int tp_Data;

			public InterfaceConfig.sParData Return_Head;
			public byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_SetTouchBtn;
				MethodID.NumOfParams = 3;
				index_Head.Dir = InterfaceConfig.eDataDir.d_in;
				index_Head.Length = (ushort)Marshal.SizeOf(typeof(int));
				tp_Head.Dir = InterfaceConfig.eDataDir.d_in;
				tp_Head.Length = (ushort)Marshal.SizeOf(typeof(int));

				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (ushort)Marshal.SizeOf(typeof(byte));
				Return_Data = 0;
			}
		}

		/// <summary>
		/// Request for SetFeedAxleyMax, the only request here without an index pair, which is why
		/// its count is 2.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_11505
		{
			public InterfaceConfig.sBuffData MethodID;

			public InterfaceConfig.sParData yaxley_Head;
			public short yaxley_Data;

			public InterfaceConfig.sParData Return_Head;
			public byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_SetFeedAxleyMax;
				MethodID.NumOfParams = 2;

				yaxley_Head.Dir = InterfaceConfig.eDataDir.d_in;
				yaxley_Head.Length = (ushort)Marshal.SizeOf(typeof(short));

				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (ushort)Marshal.SizeOf(typeof(byte));
				Return_Data = 0;
			}
		}

		/// <summary>
		/// Request for SetHandWheelValue: index, wheel, yaxley, spindle and the return give
		/// NumOfParams 5.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_11506
		{
			public InterfaceConfig.sBuffData MethodID;

			public InterfaceConfig.sParData index_Head;
			public int index_Data;

			public InterfaceConfig.sParData wheel_Head;
			public int wheel_Data;
			public InterfaceConfig.sParData yaxley_Head;
			public short yaxley_Data;
			public InterfaceConfig.sParData spindle_Head;
			public short spindle_Data;

			public InterfaceConfig.sParData Return_Head;
			public byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_SetHandWheelValue;
				MethodID.NumOfParams = 5;

				index_Head.Dir = InterfaceConfig.eDataDir.d_in;
				index_Head.Length = (ushort)Marshal.SizeOf(typeof(int));

				wheel_Head.Dir = InterfaceConfig.eDataDir.d_in;
				wheel_Head.Length = (ushort)Marshal.SizeOf(typeof(int));
				yaxley_Head.Dir = InterfaceConfig.eDataDir.d_in;
				yaxley_Head.Length = (ushort)Marshal.SizeOf(typeof(short));
				spindle_Head.Dir = InterfaceConfig.eDataDir.d_in;
				spindle_Head.Length = (ushort)Marshal.SizeOf(typeof(short));

				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (ushort)Marshal.SizeOf(typeof(byte));
				Return_Data = 0;
			}
		}

		/// <summary>
		/// Method numbers that each Init copies into MethodID. Each one equals the number in its
		/// struct's name, so s_11504 sends 11504, and the two must stay paired.
		/// </summary>
		static uint M_GetDispLed = 11501, M_SetDispBtn = 11502, M_SetEnableBtn = 11503,
				M_SetTouchBtn = 11504, M_SetFeedAxleyMax = 11505, M_SetHandWheelValue = 11506;

		public static byte GetDispLed(int index, out int keybLow, out int keybHigh, out short yaxley, out short spindle)
        {
			s_11501 TransferData = new s_11501();

			// Init runs before the inputs are stored and writes only the headers and Return_Data,
			// so it never overwrites the parameter values set afterwards.
			TransferData.Init();
			TransferData.index_Data = index;

			// On a failed transfer each out parameter is forced to 0, as C# requires before
			// returning, and 0 is returned; RefreshKeyLed in the Common layer then raises no
			// event.
			if (!BradeTro.Interface.TransferData<s_11501>(ref TransferData))
			{
				keybLow = 0;
				keybHigh = 0;
				yaxley = 0;
				spindle = 0;
				return 0;
			}

			// Outputs are read from the same struct instance that was passed by reference, and
			// only after TransferData returned true.
			keybLow = TransferData.keybLow_Data;
			keybHigh = TransferData.keybHigh_Data;
			yaxley = TransferData.yaxley_Data;
			spindle = TransferData.spindle_Data;
			return TransferData.Return_Data;
		}


		/// <summary>
		/// Copies all five inputs into the request; Return_Data is the only value read back.
		/// </summary>
		public static byte SetDispBtn(int index, int keybLow, int keybHigh, short yaxley, short spindle)
        {
			s_11502 TransferData = new s_11502();

			TransferData.Init();
			TransferData.index_Data = index;
			TransferData.keybLow_Data = keybLow;
			TransferData.keybHigh_Data = keybHigh;
			TransferData.yaxley_Data = yaxley;
			TransferData.spindle_Data = spindle;

			// A failed transfer returns 0, so a transfer failure and a command that was not queued
			// give the same result.
			if (!BradeTro.Interface.TransferData<s_11502>(ref TransferData))
				return 0;

			return TransferData.Return_Data;
		}


		public static byte SetEnableBtn(int index, bool enable)
        {
			s_11503 TransferData = new s_11503();

			TransferData.Init();
			TransferData.index_Data = index;
			TransferData.enable_Data = enable;

			if (!BradeTro.Interface.TransferData<s_11503>(ref TransferData))
				return 0;

			return TransferData.Return_Data;
		}


		/// <summary>
		/// Sends index and tp with no range check here, so a value such as -1 reaches the receiver
		/// as given.
		/// </summary>
		public static byte SetTouchBtn(int index, int tp)
        {
			s_11504 TransferData = new s_11504();

			TransferData.Init();
			TransferData.index_Data = index;
			TransferData.tp_Data = tp;

			if (!BradeTro.Interface.TransferData<s_11504>(ref TransferData))
				return 0;

			return TransferData.Return_Data;
		}


		public static byte SetFeedAxleyMax(short yaxley)
        {
			s_11505 TransferData = new s_11505();

			TransferData.Init();
			TransferData.yaxley_Data = yaxley;

			if (!BradeTro.Interface.TransferData<s_11505>(ref TransferData))
				return 0;

			return TransferData.Return_Data;
		}


		/// <summary>
		/// index and wheel go out as ints and yaxley and spindle as shorts, matching the head
		/// lengths 4, 4, 2 and 2 that Init sets.
		/// </summary>
		public static byte SetHandWheelValue(int index, int wheel, short yaxley, short spindle)
        {
			s_11506 TransferData = new s_11506();

			TransferData.Init();
			TransferData.index_Data = index;
			TransferData.wheel_Data = wheel;
			TransferData.yaxley_Data = yaxley;
			TransferData.spindle_Data = spindle;

			if (!BradeTro.Interface.TransferData<s_11506>(ref TransferData))
				return 0;

			return TransferData.Return_Data;
		}

	};
}
