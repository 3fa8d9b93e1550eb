/*
 * Exposes scope operations as static calls. Each call packs a request into a fixed-layout struct
 * and hands it to BradeTro.Interface.TransferData by reference. Every wrapper creates its own
 * struct and calls Init to stamp the method ID, the parameter count and each parameter's direction
 * and byte length. It then copies its arguments into the data fields, transfers, and on success
 * reads the answer back out of Return_Data or out of a ret, value or string field of the same
 * struct. When TransferData returns false, getters fall back to 0, false, IntPtr.Zero or the
 * caller's unchanged ref value, and void setters return without reporting it; string results leave
 * as BSTRs the caller owns.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Service
{
	/// <summary>
	/// Holds only static members, so no instance is ever needed. The only state shared between
	/// calls is the M_ fields that the nested Init methods read.
	/// </summary>
	internal class OscilloscopeSerialize
	{
		#region Global

		/// <summary>
		/// Method IDs that the nested Init methods write into sBuffData.MethodID. They run without
		/// gaps from 90301 to 90335, and each struct s_NNNNN uses the ID equal to its own number,
		/// so a new call needs a field and a struct with matching numbers. The fields are static
		/// but not readonly, so assigning one changes the ID carried by every later request of that
		/// kind.
		/// </summary>
		private static uint M_GetNumberOfData = 90301;
		private static uint M_GetInitNumberOfData = 90302;
		private static uint M_GetData = 90303;
		private static uint M_GetSamplingRate = 90304;
		private static uint M_SetSamplingRate = 90305;
		private static uint M_GetBaseSamplingRate = 90306;
		private static uint M_GetSecPerDivX = 90307;
		private static uint M_SetSecPerDivX = 90308;
		private static uint M_GetCounter = 90309;
		private static uint M_GetCountCikl = 90310;
		private static uint M_GetPixelPerDiv = 90311;
		private static uint M_SetSource = 90312;
		private static uint M_Start = 90313;
		private static uint M_Stop = 90314;
		private static uint M_SetTrig = 90315;
		private static uint M_GetTrig = 90316;
		private static uint M_SetTriggerLevel = 90317;
		private static uint M_GetNumberOfChannels = 90318;
		private static uint M_Init = 90319;
		private static uint M_ResetParameters = 90320;
		private static uint M_SetCtrlWidth = 90321;
		private static uint M_SetTriggerValueUp = 90322;
		private static uint M_GetTriggerManual = 90323;
		private static uint M_SetTriggerManual = 90324;
		private static uint M_GetTrigPosition = 90325;
		private static uint M_GetReady = 90326;
		private static uint M_GetTrigged = 90327;
		private static uint M_GetScopeId = 90328;
		private static uint M_GetNumberOfScopeSymb = 90329;
		private static uint M_GetSymbNameRtScope = 90330;
		private static uint M_GetScopeValRtPlc = 90331;
		private static uint M_GetChUsed = 90332;
		private static uint M_GetDAvg = 90333;
		private static uint M_GetScopeSymb = 90334;
		private static uint M_GetEndPos = 90335;

		#endregion

		#region Methods

		/// <summary>
		/// Returns the Int32 that the transfer leaves in Return_Data. A failed transfer returns 0,
		/// which the caller cannot tell apart from a real count of 0.
		/// </summary>
		public static int GetNumberOfData()
		{
			var data = new s_90301();

			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return 0;
			return data.Return_Data;
		}

		/// <summary>
		/// Same pattern as GetNumberOfData, built on s_90302 and M_GetInitNumberOfData.
		/// </summary>
		public static int GetInitNumberOfData()
		{
			var data = new s_90302();

			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return 0;
			return data.Return_Data;
		}

		/// <summary>
		/// Sends ch, index and the caller's current ret value as inputs. After a successful
		/// transfer, ret takes whatever ret_Data then holds and the Boolean in Return_Data is
		/// returned. A failed transfer returns false and leaves ret as passed, so false covers both
		/// a failed transfer and a false answer. The U1 return attribute matters only when this
		/// method is reached through interop, where it makes the bool a single byte.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		public static bool GetData(int ch, int index, ref double ret)
		{
			var data = new s_90303();

			data.Init();
			data.ch_Data = ch;
			data.index_Data = index;
			// ret is copied in first, so if the transfer leaves ret_Data untouched the caller gets
			// its own value back rather than 0.
			data.ret_Data = ret;
			if (!BradeTro.Interface.TransferData(ref data)) return false;
			// Reads the field from the struct that TransferData received by ref, so any value
			// written there during the transfer is what comes back.
			ret = data.ret_Data;
			return data.Return_Data;
		}

		/// <summary>
		/// out ret is set to 0 first because C# requires an out parameter to be assigned on every
		/// path, including the early return after a failed transfer. A successful transfer then
		/// replaces it with ret_Data; Return_Data is a void slot and is not read.
		/// </summary>
		public static void GetSamplingRate(out double ret)
		{
			var data = new s_90304();

			ret = (double)(0);
			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return;
			ret = data.ret_Data;
		}

		/// <summary>
		/// Returns the Boolean from Return_Data, and false when the transfer itself fails.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		public static bool SetSamplingRate(double value)
		{
			var data = new s_90305();

			data.Init();
			data.value_Data = value;
			if (!BradeTro.Interface.TransferData(ref data)) return false;
			return data.Return_Data;
		}

		/// <summary>
		/// Same out pattern as GetSamplingRate: 0 on a failed transfer, otherwise ret_Data from
		/// s_90306.
		/// </summary>
		public static void GetBaseSamplingRate(out double ret)
		{
			var data = new s_90306();

			ret = (double)(0);
			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return;
			ret = data.ret_Data;
		}

		/// <summary>
		/// Same out pattern as GetSamplingRate, for M_GetSecPerDivX.
		/// </summary>
		public static void GetSecPerDivX(out double ret)
		{
			var data = new s_90307();

			ret = (double)(0);
			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return;
			ret = data.ret_Data;
		}

		/// <summary>
		/// The TransferData result is discarded and the return slot of s_90308 is d_void, so unlike
		/// SetSamplingRate the caller gets no answer either way.
		/// </summary>
		public static void SetSecPerDivX(double value)
		{
			var data = new s_90308();

			data.Init();
			data.value_Data = value;
			BradeTro.Interface.TransferData(ref data);
		}

		/// <summary>
		/// Returns Return_Data of s_90309, or 0 if the transfer fails.
		/// </summary>
		public static int GetCounter()
		{
			var data = new s_90309();

			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return 0;
			return data.Return_Data;
		}

		/// <summary>
		/// Returns Return_Data of s_90310, or 0 if the transfer fails.
		/// </summary>
		public static int GetCountCikl()
		{
			var data = new s_90310();

			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return 0;
			return data.Return_Data;
		}

		/// <summary>
		/// Same out pattern as GetSamplingRate, for M_GetPixelPerDiv.
		/// </summary>
		public static void GetPixelPerDiv(out double ret)
		{
			var data = new s_90311();

			ret = (double)(0);
			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return;
			ret = data.ret_Data;
		}

		/// <summary>
		/// Copies four inputs in the order ch, reg, param1, param2, which is the field order of
		/// s_90312. ch and reg travel as signed Int32, and param1 and param2 as UInt32. The
		/// transfer result is not returned.
		/// </summary>
		public static void SetSource(int ch, int reg, uint param1, uint param2)
		{
			var data = new s_90312();

			data.Init();
			data.ch_Data = ch;
			data.reg_Data = reg;
			data.param1_Data = param1;
			data.param2_Data = param2;
			BradeTro.Interface.TransferData(ref data);
		}

		/// <summary>
		/// Sends only the method header and a void return slot. There are no arguments and no
		/// result.
		/// </summary>
		public static void Start()
		{
			var data = new s_90313();

			data.Init();
			BradeTro.Interface.TransferData(ref data);
		}

		/// <summary>
		/// Same as Start but with M_Stop; nothing is returned or checked.
		/// </summary>
		public static void Stop()
		{
			var data = new s_90314();

			data.Init();
			BradeTro.Interface.TransferData(ref data);
		}

		/// <summary>
		/// Sends one Int32 channel; the transfer result is not returned.
		/// </summary>
		public static void SetTrig(int ch)
		{
			var data = new s_90315();

			data.Init();
			data.ch_Data = ch;
			BradeTro.Interface.TransferData(ref data);
		}

		/// <summary>
		/// Returns Return_Data of s_90316, or 0 if the transfer fails.
		/// </summary>
		public static int GetTrig()
		{
			var data = new s_90316();

			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return 0;
			return data.Return_Data;
		}

		/// <summary>
		/// Sends level as an 8-byte double; the transfer result is not returned.
		/// </summary>
		public static void SetTriggerLevel(double level)
		{
			var data = new s_90317();

			data.Init();
			data.level_Data = level;
			BradeTro.Interface.TransferData(ref data);
		}

		/// <summary>
		/// Returns Return_Data of s_90318, or 0 if the transfer fails, the same value as a real
		/// zero.
		/// </summary>
		public static int GetNumberOfChannels()
		{
			var data = new s_90318();

			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return 0;
			return data.Return_Data;
		}

		/// <summary>
		/// Sends a request carrying M_Init. It is separate from the nested struct Init methods,
		/// which only fill in local headers and never transfer.
		/// </summary>
		public static void Init()
		{
			var data = new s_90319();

			data.Init();
			BradeTro.Interface.TransferData(ref data);
		}

		/// <summary>
		/// Header-only request for M_ResetParameters; no result is read.
		/// </summary>
		public static void ResetParameters()
		{
			var data = new s_90320();

			data.Init();
			BradeTro.Interface.TransferData(ref data);
		}

		/// <summary>
		/// Sends value as a 4-byte Int32, which matches value_Head.Length in s_90321.
		/// </summary>
		public static void SetCtrlWidth(int value)
		{
			var data = new s_90321();

			data.Init();
			data.value_Data = value;
			BradeTro.Interface.TransferData(ref data);
		}

		/// <summary>
		/// The bool goes out as one byte (U1 in s_90322), so value_Head.Length is 1 rather than 4.
		/// </summary>
		public static void SetTriggerValueUp(bool value)
		{
			var data = new s_90322();

			data.Init();
			data.value_Data = value;
			BradeTro.Interface.TransferData(ref data);
		}

		/// <summary>
		/// Returns the one-byte Boolean from Return_Data, and false when the transfer fails.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		public static bool GetTriggerManual()
		{
			var data = new s_90323();

			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return false;
			return data.Return_Data;
		}

		public static void SetTriggerManual(bool value)
		{
			var data = new s_90324();

			data.Init();
			data.value_Data = value;
			BradeTro.Interface.TransferData(ref data);
		}

		/// <summary>
		/// Returns Return_Data of s_90325, or 0 if the transfer fails.
		/// </summary>
		public static int GetTrigPosition()
		{
			var data = new s_90325();

			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return 0;
			return data.Return_Data;
		}

		/// <summary>
		/// Returns the Boolean from s_90326; a failed transfer also yields false.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		public static bool GetReady()
		{
			var data = new s_90326();

			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return false;
			return data.Return_Data;
		}

		/// <summary>
		/// Returns the Boolean from s_90327; a failed transfer also yields false.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		public static bool GetTrigged()
		{
			var data = new s_90327();

			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return false;
			return data.Return_Data;
		}

		/// <summary>
		/// symbName is marshaled into the fixed 512-character field of s_90328. The result is
		/// Return_Data, or 0 if the transfer fails.
		/// </summary>
		public static int GetScopeId(string symbName)
		{
			var data = new s_90328();

			data.Init();
			data.symbName_Data = symbName;
			if (!BradeTro.Interface.TransferData(ref data)) return 0;
			return data.Return_Data;
		}

		/// <summary>
		/// Returns Return_Data of s_90329, or 0 if the transfer fails.
		/// </summary>
		public static int GetNumberOfScopeSymb()
		{
			var data = new s_90329();

			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return 0;
			return data.Return_Data;
		}

		/// <summary>
		/// pSymb starts as new IntPtr(), which is IntPtr.Zero, so a failed transfer hands back a
		/// zero pointer. On success symb_Data, which is never set before the transfer, is converted
		/// by Marshal.StringToBSTR. That call allocates unmanaged memory the caller owns and must
		/// release with Marshal.FreeBSTR.
		/// </summary>
		public static void GetSymbNameRtScope(int id, out IntPtr pSymb)
		{
			var data = new s_90330();

			pSymb = new IntPtr();
			data.Init();
			data.id_Data = id;
			if (!BradeTro.Interface.TransferData(ref data)) return;
			pSymb = Marshal.StringToBSTR(data.symb_Data);
		}

		/// <summary>
		/// Works like GetData without a Boolean result: id, param1, param2 and the caller's ret go
		/// in, and ret is replaced by ret_Data only when the transfer succeeds. Otherwise it keeps
		/// the caller's value.
		/// </summary>
		public static void GetScopeValRtPlc(uint id, uint param1, uint param2, ref double ret)
		{
			var data = new s_90331();

			data.Init();
			data.id_Data = id;
			data.param1_Data = param1;
			data.param2_Data = param2;
			data.ret_Data = ret;
			if (!BradeTro.Interface.TransferData(ref data)) return;
			ret = data.ret_Data;
		}

		/// <summary>
		/// Returns the Boolean from s_90332 for channel ch; a failed transfer also yields false.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		public static bool GetChUsed(int ch)
		{
			var data = new s_90332();

			data.Init();
			data.ch_Data = ch;
			if (!BradeTro.Interface.TransferData(ref data)) return false;
			return data.Return_Data;
		}

		/// <summary>
		/// value is both sent and overwritten. The caller's value goes into value_Data, and after a
		/// successful transfer value takes what value_Data holds. On failure it is left as passed.
		/// </summary>
		public static void GetDAvg(int ch, ref double value)
		{
			var data = new s_90333();

			data.Init();
			data.ch_Data = ch;
			data.value_Data = value;
			if (!BradeTro.Interface.TransferData(ref data)) return;
			value = data.value_Data;
		}

		/// <summary>
		/// On success, allocates four separate BSTRs, one per string field, assigns them to the
		/// four refs and returns the Byte from Return_Data. The caller owns all four and frees each
		/// with Marshal.FreeBSTR. On failure, returns 0 and leaves the refs exactly as passed, so
		/// no memory is allocated.
		/// </summary>
		public static byte GetScopeSymb(uint id, ref IntPtr symbname, ref IntPtr param1name, ref IntPtr param2name, ref IntPtr comment)
		{
			var data = new s_90334();

			data.Init();
			data.id_Data = id;
			if (!BradeTro.Interface.TransferData(ref data)) return (byte)0;
			symbname = Marshal.StringToBSTR(data.symbname_Data);
			param1name = Marshal.StringToBSTR(data.param1name_Data);
			param2name = Marshal.StringToBSTR(data.param2name_Data);
			comment = Marshal.StringToBSTR(data.comment_Data);
			return data.Return_Data;
		}

		/// <summary>
		/// Returns Return_Data of s_90335, or 0 if the transfer fails.
		/// </summary>
		public static int GetEndPos()
		{
			var data = new s_90335();

			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return 0;
			return data.Return_Data;
		}

		#endregion

		#region Structures

		/// <summary>
		/// Request layout for M_GetNumberOfData. Sequential layout fixes the byte order: an
		/// sBuffData header, then for each parameter an sParData head followed by its data, ending
		/// with the return slot. Reordering fields or changing their types changes what
		/// TransferData receives.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90301
		{
			/// <summary>
			/// Method header: Init sets the ID and how many sParData heads follow it.
			/// </summary>
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public int
			public Int32 Return_Data;

			/// <summary>
			/// NumOfParams counts every sParData head, including Return_Head, so a call with no
			/// arguments still gives 1. Length 4 is the size of the Int32 in Return_Data.
			/// </summary>
			public void Init()
			{
				MethodID.MethodID = M_GetNumberOfData;
				MethodID.NumOfParams = (byte)1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (int)4;
				Return_Data = (int)0;
			}
		}

		/// <summary>
		/// Same shape as s_90301, for M_GetInitNumberOfData.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90302
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public int
			public Int32 Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetInitNumberOfData;
				MethodID.NumOfParams = (byte)1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (int)4;
				Return_Data = (int)0;
			}
		}

		/// <summary>
		/// Request for GetData with four heads: ch, index, ret and Return_Head. Hence NumOfParams
		/// is 4.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90303
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData ch_Head;
			//(Input) public int
			public Int32 ch_Data;
			public InterfaceConfig.sParData index_Head;
			//(Input) public int
			public Int32 index_Data;
			public InterfaceConfig.sParData ret_Head;
			//(Input) public Double
			public Double ret_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public Boolean
			[MarshalAs(UnmanagedType.U1)]
			public Boolean Return_Data;

			/// <summary>
			/// Init sets headers and Return_Data only and leaves ch_Data, index_Data and ret_Data
			/// alone, so the wrapper can fill them after calling it.
			/// </summary>
			public void Init()
			{
				MethodID.MethodID = M_GetData;
				MethodID.NumOfParams = (byte)4;
				ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
				ch_Head.Length = (int)4;
				index_Head.Dir = InterfaceConfig.eDataDir.d_in;
				index_Head.Length = (int)4;
				ret_Head.Dir = InterfaceConfig.eDataDir.d_in;
				// 8 is the size of a double.
				ret_Head.Length = (int)8;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				// Length 1 matches the U1 marshaling of the Boolean return.
				Return_Head.Length = (int)1;
				Return_Data = (Boolean)false;
			}
		}

		/// <summary>
		/// A getter with no argument still carries ret as a d_in parameter and a one-byte d_void
		/// return slot. The wrapper takes its answer from ret_Data, not from Return_Data.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90304
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData ret_Head;
			//(Input) public Double
			public Double ret_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public void
			public Byte Return_Data;

			/// <summary>
			/// Two heads, ret and Return_Head, give NumOfParams 2.
			/// </summary>
			public void Init()
			{
				MethodID.MethodID = M_GetSamplingRate;
				MethodID.NumOfParams = (byte)2;
				ret_Head.Dir = InterfaceConfig.eDataDir.d_in;
				ret_Head.Length = (int)8;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = (int)1;
				Return_Data = (Byte)0;
			}
		}

		/// <summary>
		/// Setter layout whose return slot is a U1 Boolean marked d_ret, unlike the d_void Byte
		/// used by the setters that report nothing.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90305
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData value_Head;
			//(Input) public Double
			public Double value_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public Boolean
			[MarshalAs(UnmanagedType.U1)]
			public Boolean Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_SetSamplingRate;
				MethodID.NumOfParams = (byte)2;
				value_Head.Dir = InterfaceConfig.eDataDir.d_in;
				value_Head.Length = (int)8;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (int)1;
				Return_Data = (Boolean)false;
			}
		}

		/// <summary>
		/// Same shape as s_90304, for M_GetBaseSamplingRate.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90306
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData ret_Head;
			//(Input) public Double
			public Double ret_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public void
			public Byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetBaseSamplingRate;
				MethodID.NumOfParams = (byte)2;
				ret_Head.Dir = InterfaceConfig.eDataDir.d_in;
				ret_Head.Length = (int)8;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = (int)1;
				Return_Data = (Byte)0;
			}
		}

		/// <summary>
		/// Same shape as s_90304, for M_GetSecPerDivX.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90307
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData ret_Head;
			//(Input) public Double
			public Double ret_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public void
			public Byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetSecPerDivX;
				MethodID.NumOfParams = (byte)2;
				ret_Head.Dir = InterfaceConfig.eDataDir.d_in;
				ret_Head.Length = (int)8;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = (int)1;
				Return_Data = (Byte)0;
			}
		}

		/// <summary>
		/// One 8-byte double input plus a void return slot; the return byte is never read.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90308
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData value_Head;
			//(Input) public Double
			public Double value_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public void
			public Byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_SetSecPerDivX;
				MethodID.NumOfParams = (byte)2;
				value_Head.Dir = InterfaceConfig.eDataDir.d_in;
				value_Head.Length = (int)8;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = (int)1;
				Return_Data = (Byte)0;
			}
		}

		/// <summary>
		/// Same shape as s_90301, for M_GetCounter.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90309
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public int
			public Int32 Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetCounter;
				MethodID.NumOfParams = (byte)1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (int)4;
				Return_Data = (int)0;
			}
		}

		/// <summary>
		/// Same shape as s_90301, for M_GetCountCikl.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90310
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public int
			public Int32 Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetCountCikl;
				MethodID.NumOfParams = (byte)1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (int)4;
				Return_Data = (int)0;
			}
		}

		/// <summary>
		/// Same shape as s_90304, for M_GetPixelPerDiv.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90311
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData ret_Head;
			//(Input) public Double
			public Double ret_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public void
			public Byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetPixelPerDiv;
				MethodID.NumOfParams = (byte)2;
				ret_Head.Dir = InterfaceConfig.eDataDir.d_in;
				ret_Head.Length = (int)8;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = (int)1;
				Return_Data = (Byte)0;
			}
		}

		/// <summary>
		/// Four 4-byte inputs and a void slot. The heads ch, reg, param1, param2 and Return give
		/// NumOfParams 5.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90312
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData ch_Head;
			//(Input) public int
			public Int32 ch_Data;
			public InterfaceConfig.sParData reg_Head;
			//(Input) public int
			public Int32 reg_Data;
			public InterfaceConfig.sParData param1_Head;
			//(Input) public UInt32
			public UInt32 param1_Data;
			public InterfaceConfig.sParData param2_Head;
			//(Input) public UInt32
			public UInt32 param2_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public void
			public Byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_SetSource;
				MethodID.NumOfParams = (byte)5;
				ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
				ch_Head.Length = (int)4;
				reg_Head.Dir = InterfaceConfig.eDataDir.d_in;
				reg_Head.Length = (int)4;
				param1_Head.Dir = InterfaceConfig.eDataDir.d_in;
				param1_Head.Length = (int)4;
				param2_Head.Dir = InterfaceConfig.eDataDir.d_in;
				param2_Head.Length = (int)4;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = (int)1;
				Return_Data = (Byte)0;
			}
		}

		/// <summary>
		/// Header plus void return slot only; NumOfParams is 1 because the return slot counts.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90313
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public void
			public Byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_Start;
				MethodID.NumOfParams = (byte)1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = (int)1;
				Return_Data = (Byte)0;
			}
		}

		/// <summary>
		/// Same shape as s_90313, for M_Stop.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90314
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public void
			public Byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_Stop;
				MethodID.NumOfParams = (byte)1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = (int)1;
				Return_Data = (Byte)0;
			}
		}

		/// <summary>
		/// One Int32 input and a void return slot, giving NumOfParams 2.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90315
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData ch_Head;
			//(Input) public int
			public Int32 ch_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public void
			public Byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_SetTrig;
				MethodID.NumOfParams = (byte)2;
				ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
				ch_Head.Length = (int)4;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = (int)1;
				Return_Data = (Byte)0;
			}
		}

		/// <summary>
		/// Same shape as s_90301, for M_GetTrig.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90316
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public int
			public Int32 Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetTrig;
				MethodID.NumOfParams = (byte)1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (int)4;
				Return_Data = (int)0;
			}
		}

		/// <summary>
		/// One 8-byte double input, which is why level_Head.Length is 8, plus a void return slot.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90317
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData level_Head;
			//(Input) public Double
			public Double level_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public void
			public Byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_SetTriggerLevel;
				MethodID.NumOfParams = (byte)2;
				level_Head.Dir = InterfaceConfig.eDataDir.d_in;
				level_Head.Length = (int)8;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = (int)1;
				Return_Data = (Byte)0;
			}
		}

		/// <summary>
		/// Same shape as s_90301, for M_GetNumberOfChannels.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90318
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public int
			public Int32 Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetNumberOfChannels;
				MethodID.NumOfParams = (byte)1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (int)4;
				Return_Data = (int)0;
			}
		}

		/// <summary>
		/// Header-only request for M_Init; its Init method is the struct's own and does not
		/// transfer.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90319
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public void
			public Byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_Init;
				MethodID.NumOfParams = (byte)1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = (int)1;
				Return_Data = (Byte)0;
			}
		}

		/// <summary>
		/// Header-only request for M_ResetParameters.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90320
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public void
			public Byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_ResetParameters;
				MethodID.NumOfParams = (byte)1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = (int)1;
				Return_Data = (Byte)0;
			}
		}

		/// <summary>
		/// Int32 input of 4 bytes and a void return slot.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90321
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData value_Head;
			//(Input) public int
			public Int32 value_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public void
			public Byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_SetCtrlWidth;
				MethodID.NumOfParams = (byte)2;
				value_Head.Dir = InterfaceConfig.eDataDir.d_in;
				value_Head.Length = (int)4;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = (int)1;
				Return_Data = (Byte)0;
			}
		}

		/// <summary>
		/// The Boolean input is marshaled as U1, so value_Head.Length is 1; the two must change
		/// together.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90322
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData value_Head;
			//(Input) public Boolean
			[MarshalAs(UnmanagedType.U1)]
			public Boolean value_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public void
			public Byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_SetTriggerValueUp;
				MethodID.NumOfParams = (byte)2;
				value_Head.Dir = InterfaceConfig.eDataDir.d_in;
				value_Head.Length = (int)1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = (int)1;
				Return_Data = (Byte)0;
			}
		}

		/// <summary>
		/// Single U1 Boolean return slot marked d_ret with Length 1.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90323
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public Boolean
			[MarshalAs(UnmanagedType.U1)]
			public Boolean Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetTriggerManual;
				MethodID.NumOfParams = (byte)1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (int)1;
				Return_Data = (Boolean)false;
			}
		}

		/// <summary>
		/// Same shape as s_90322, for M_SetTriggerManual.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90324
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData value_Head;
			//(Input) public Boolean
			[MarshalAs(UnmanagedType.U1)]
			public Boolean value_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public void
			public Byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_SetTriggerManual;
				MethodID.NumOfParams = (byte)2;
				value_Head.Dir = InterfaceConfig.eDataDir.d_in;
				value_Head.Length = (int)1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = (int)1;
				Return_Data = (Byte)0;
			}
		}

		/// <summary>
		/// Same shape as s_90301, for M_GetTrigPosition.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90325
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public int
			public Int32 Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetTrigPosition;
				MethodID.NumOfParams = (byte)1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (int)4;
				Return_Data = (int)0;
			}
		}

		/// <summary>
		/// Same shape as s_90323, for M_GetReady.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90326
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public Boolean
			[MarshalAs(UnmanagedType.U1)]
			public Boolean Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetReady;
				MethodID.NumOfParams = (byte)1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (int)1;
				Return_Data = (Boolean)false;
			}
		}

		/// <summary>
		/// Same shape as s_90323, for M_GetTrigged.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90327
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public Boolean
			[MarshalAs(UnmanagedType.U1)]
			public Boolean Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetTrigged;
				MethodID.NumOfParams = (byte)1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (int)1;
				Return_Data = (Boolean)false;
			}
		}

		/// <summary>
		/// ByValTStr with SizeConst 512 under CharSet.Unicode embeds 512 UTF-16 characters inline.
		/// At 2 bytes each that is 512 × 2 = 1024, the value Init writes to symbName_Head.Length,
		/// so changing one without the other breaks the match.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90328
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData symbName_Head;
			//(Input) public String
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
			public String symbName_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public int
			public Int32 Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetScopeId;
				MethodID.NumOfParams = (byte)2;
				symbName_Head.Dir = InterfaceConfig.eDataDir.d_in;
				symbName_Head.Length = (int)1024;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (int)4;
				Return_Data = (int)0;
			}
		}

		/// <summary>
		/// Same shape as s_90301, for M_GetNumberOfScopeSymb.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90329
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public int
			public Int32 Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetNumberOfScopeSymb;
				MethodID.NumOfParams = (byte)1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (int)4;
				Return_Data = (int)0;
			}
		}

		/// <summary>
		/// Int32 id, one 512-character string slot of 1024 bytes and a void return, giving
		/// NumOfParams 3. The string slot is sent with d_in, and GetSymbNameRtScope reads it back
		/// after the transfer.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90330
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData id_Head;
			//(Input) public int
			public Int32 id_Data;
			public InterfaceConfig.sParData symb_Head;
			//(Input) public String
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
			public String symb_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public void
			public Byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetSymbNameRtScope;
				MethodID.NumOfParams = (byte)3;
				id_Head.Dir = InterfaceConfig.eDataDir.d_in;
				id_Head.Length = (int)4;
				symb_Head.Dir = InterfaceConfig.eDataDir.d_in;
				symb_Head.Length = (int)1024;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = (int)1;
				Return_Data = (Byte)0;
			}
		}

		/// <summary>
		/// id, param1 and param2 are UInt32 here, unlike the Int32 id of s_90330. Those three, plus
		/// ret and Return, give NumOfParams 5.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90331
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData id_Head;
			//(Input) public UInt32
			public UInt32 id_Data;
			public InterfaceConfig.sParData param1_Head;
			//(Input) public UInt32
			public UInt32 param1_Data;
			public InterfaceConfig.sParData param2_Head;
			//(Input) public UInt32
			public UInt32 param2_Data;
			public InterfaceConfig.sParData ret_Head;
			//(Input) public Double
			public Double ret_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public void
			public Byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetScopeValRtPlc;
				MethodID.NumOfParams = (byte)5;
				id_Head.Dir = InterfaceConfig.eDataDir.d_in;
				id_Head.Length = (int)4;
				param1_Head.Dir = InterfaceConfig.eDataDir.d_in;
				param1_Head.Length = (int)4;
				param2_Head.Dir = InterfaceConfig.eDataDir.d_in;
				param2_Head.Length = (int)4;
				ret_Head.Dir = InterfaceConfig.eDataDir.d_in;
				ret_Head.Length = (int)8;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = (int)1;
				Return_Data = (Byte)0;
			}
		}

		/// <summary>
		/// Int32 channel input and a U1 Boolean d_ret slot, giving NumOfParams 2.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90332
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData ch_Head;
			//(Input) public int
			public Int32 ch_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public Boolean
			[MarshalAs(UnmanagedType.U1)]
			public Boolean Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetChUsed;
				MethodID.NumOfParams = (byte)2;
				ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
				ch_Head.Length = (int)4;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (int)1;
				Return_Data = (Boolean)false;
			}
		}

		/// <summary>
		/// Int32 channel and an 8-byte double that travels both ways through value_Data, plus a
		/// void slot, giving NumOfParams 3.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90333
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData ch_Head;
			//(Input) public int
			public Int32 ch_Data;
			public InterfaceConfig.sParData value_Head;
			//(Input) public Double
			public Double value_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public void
			public Byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetDAvg;
				MethodID.NumOfParams = (byte)3;
				ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
				ch_Head.Length = (int)4;
				value_Head.Dir = InterfaceConfig.eDataDir.d_in;
				value_Head.Length = (int)8;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = (int)1;
				Return_Data = (Byte)0;
			}
		}

		/// <summary>
		/// After the UInt32 id come four 512-character string slots of 1024 bytes each, 4096 bytes
		/// of string data in total. The return is a plain Byte marked d_ret rather than d_void.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90334
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData id_Head;
			//(Input) public UInt32
			public UInt32 id_Data;
			public InterfaceConfig.sParData symbname_Head;
			//(Input) public String
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
			public String symbname_Data;
			public InterfaceConfig.sParData param1name_Head;
			//(Input) public String
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
			public String param1name_Data;
			public InterfaceConfig.sParData param2name_Head;
			//(Input) public String
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
			public String param2name_Data;
			public InterfaceConfig.sParData comment_Head;
			//(Input) public String
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
			public String comment_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public Byte
			public Byte Return_Data;

			/// <summary>
			/// NumOfParams 6 counts id, the four string slots and Return_Head. The string fields
			/// are not set here or by GetScopeSymb before the transfer.
			/// </summary>
			public void Init()
			{
				MethodID.MethodID = M_GetScopeSymb;
				MethodID.NumOfParams = (byte)6;
				id_Head.Dir = InterfaceConfig.eDataDir.d_in;
				id_Head.Length = (int)4;
				symbname_Head.Dir = InterfaceConfig.eDataDir.d_in;
				symbname_Head.Length = (int)1024;
				param1name_Head.Dir = InterfaceConfig.eDataDir.d_in;
				param1name_Head.Length = (int)1024;
				param2name_Head.Dir = InterfaceConfig.eDataDir.d_in;
				param2name_Head.Length = (int)1024;
				comment_Head.Dir = InterfaceConfig.eDataDir.d_in;
				comment_Head.Length = (int)1024;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (int)1;
				Return_Data = (Byte)0;
			}
		}

		/// <summary>
		/// Same shape as s_90301, for M_GetEndPos.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90335
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) public int
			public Int32 Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetEndPos;
				MethodID.NumOfParams = (byte)1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (int)4;
				Return_Data = (int)0;
			}
		}

		#endregion
	}
}
