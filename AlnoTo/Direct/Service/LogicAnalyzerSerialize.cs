using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Service
{
	internal class LogicAnalyzerSerialize
	{
		#region Global

		private static uint M_GetAnalData = 90401;
		private static uint M_SetAnalSource = 90402;
		private static uint M_ResetAnalParameters = 90403;
		private static uint M_StartAnal = 90404;
		private static uint M_StopAnal = 90405;
		private static uint M_GetAnalTrig = 90406;
		private static uint M_GetAnalReady = 90407;
		private static uint M_GetAnalTrigTime = 90408;
		private static uint M_GetAnalStopTime = 90409;
		private static uint M_GetSizeOfAnalPuff = 90410;
		private static uint M_GetAnalStart = 90411;
		private static uint M_GetAnalTime = 90412;
		private static uint M_GetAnalCycle = 90413;
		private static uint M_GetAnalUsed = 90414;
		private static uint M_SetAnalTime = 90415;

		#endregion

		#region Methods

		public static int GetAnalData(int index)
		{
			var data = new s_90401();

			data.Init();
			data.index_Data = index;
			if (!BradeTro.Interface.TransferData(ref data)) return 0;
			return data.Return_Data;
		}

		public static void SetAnalSource(int index, int id, int p1, int p2, bool trig, bool isTrue)
		{
			var data = new s_90402();

			data.Init();
			data.index_Data = index;
			data.id_Data = id;
			data.p1_Data = p1;
			data.p2_Data = p2;
			data.trig_Data = trig;
			data.isTrue_Data = isTrue;
			BradeTro.Interface.TransferData(ref data);
		}

		public static void ResetAnalParameters()
		{
			var data = new s_90403();

			data.Init();
			BradeTro.Interface.TransferData(ref data);
		}

		public static void StartAnal()
		{
			var data = new s_90404();

			data.Init();
			BradeTro.Interface.TransferData(ref data);
		}

		public static void StopAnal()
		{
			var data = new s_90405();

			data.Init();
			BradeTro.Interface.TransferData(ref data);
		}

		[return: MarshalAsAttribute(UnmanagedType.U1)]
		public static bool GetAnalTrig()
		{
			var data = new s_90406();

			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return false;
			return data.Return_Data;
		}

		[return: MarshalAsAttribute(UnmanagedType.U1)]
		public static bool GetAnalReady()
		{
			var data = new s_90407();

			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return false;
			return data.Return_Data;
		}

		public static int GetAnalTrigTime()
		{
			var data = new s_90408();

			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return 0;
			return data.Return_Data;
		}

		public static int GetAnalStopTime()
		{
			var data = new s_90409();

			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return 0;
			return data.Return_Data;
		}

		public static int GetSizeOfAnalPuff()
		{
			var data = new s_90410();

			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return 0;
			return data.Return_Data;
		}

		[return: MarshalAsAttribute(UnmanagedType.U1)]
		public static bool GetAnalStart()
		{
			var data = new s_90411();

			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return false;
			return data.Return_Data;
		}

		public static int GetAnalTime()
		{
			var data = new s_90412();

			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return 0;
			return data.Return_Data;
		}

		public static int GetAnalCycle()
		{
			var data = new s_90413();

			data.Init();
			if (!BradeTro.Interface.TransferData(ref data)) return 0;
			return data.Return_Data;
		}

		[return: MarshalAsAttribute(UnmanagedType.U1)]
		public static bool GetAnalUsed(int index)
		{
			var data = new s_90414();

			data.Init();
			data.index_Data = index;
			if (!BradeTro.Interface.TransferData(ref data)) return false;
			return data.Return_Data;
		}

		public static void SetAnalTime(bool plc)
		{
			var data = new s_90415();

			data.Init();
			data.plc_Data = plc;
			BradeTro.Interface.TransferData(ref data);
		}

		#endregion

		#region Structures

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90401
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData index_Head;
			//(Input) int index
			public Int32 index_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) int
			public Int32 Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetAnalData;
				MethodID.NumOfParams = 2;
				index_Head.Dir = InterfaceConfig.eDataDir.d_in;
				index_Head.Length = 4;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 4;
				Return_Data = 0;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90402
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData index_Head;
			//(Input) int index
			public Int32 index_Data;
			public InterfaceConfig.sParData id_Head;
			//(Input) int id
			public Int32 id_Data;
			public InterfaceConfig.sParData p1_Head;
			//(Input) int p1
			public Int32 p1_Data;
			public InterfaceConfig.sParData p2_Head;
			//(Input) int p2
			public Int32 p2_Data;
			public InterfaceConfig.sParData trig_Head;
			//(Input) bool trig
			[MarshalAs(UnmanagedType.Bool)]
			public Boolean trig_Data;
			public InterfaceConfig.sParData isTrue_Head;
			//(Input) bool isTrue
			[MarshalAs(UnmanagedType.Bool)]
			public Boolean isTrue_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) void
			public Byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_SetAnalSource;
				MethodID.NumOfParams = 7;
				index_Head.Dir = InterfaceConfig.eDataDir.d_in;
				index_Head.Length = 4;
				id_Head.Dir = InterfaceConfig.eDataDir.d_in;
				id_Head.Length = 4;
				p1_Head.Dir = InterfaceConfig.eDataDir.d_in;
				p1_Head.Length = 4;
				p2_Head.Dir = InterfaceConfig.eDataDir.d_in;
				p2_Head.Length = 4;
				trig_Head.Dir = InterfaceConfig.eDataDir.d_in;
				trig_Head.Length = 4;
				isTrue_Head.Dir = InterfaceConfig.eDataDir.d_in;
				isTrue_Head.Length = 4;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = 1;
				Return_Data = 0;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90403
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) void
			public Byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_ResetAnalParameters;
				MethodID.NumOfParams = 1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = 1;
				Return_Data = 0;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90404
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) void
			public Byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_StartAnal;
				MethodID.NumOfParams = 1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = 1;
				Return_Data = 0;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90405
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) void
			public Byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_StopAnal;
				MethodID.NumOfParams = 1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = 1;
				Return_Data = 0;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90406
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) bool
			[MarshalAs(UnmanagedType.U1)]
			public Boolean Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetAnalTrig;
				MethodID.NumOfParams = 1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 1;
				Return_Data = false;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90407
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) bool
			[MarshalAs(UnmanagedType.U1)]
			public Boolean Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetAnalReady;
				MethodID.NumOfParams = 1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 1;
				Return_Data = false;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90408
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) int
			public Int32 Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetAnalTrigTime;
				MethodID.NumOfParams = 1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 4;
				Return_Data = 0;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90409
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) int
			public Int32 Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetAnalStopTime;
				MethodID.NumOfParams = 1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 4;
				Return_Data = 0;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90410
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) int
			public Int32 Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetSizeOfAnalPuff;
				MethodID.NumOfParams = 1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 4;
				Return_Data = 0;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90411
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) bool
			[MarshalAs(UnmanagedType.U1)]
			public Boolean Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetAnalStart;
				MethodID.NumOfParams = 1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 1;
				Return_Data = false;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90412
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) int
			public Int32 Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetAnalTime;
				MethodID.NumOfParams = 1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 4;
				Return_Data = 0;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90413
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData Return_Head;
			//(Return) int
			public Int32 Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetAnalCycle;
				MethodID.NumOfParams = 1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 4;
				Return_Data = 0;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90414
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData index_Head;
			//(Input) int index
			public Int32 index_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) bool
			[MarshalAs(UnmanagedType.U1)]
			public Boolean Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetAnalUsed;
				MethodID.NumOfParams = 2;
				index_Head.Dir = InterfaceConfig.eDataDir.d_in;
				index_Head.Length = 4;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 1;
				Return_Data = false;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90415
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData plc_Head;
			//(Input) bool plc
			[MarshalAs(UnmanagedType.Bool)]
			public Boolean plc_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) void
			public Byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_SetAnalTime;
				MethodID.NumOfParams = 2;
				plc_Head.Dir = InterfaceConfig.eDataDir.d_in;
				plc_Head.Length = 4;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = 1;
				Return_Data = 0;
			}
		}

		#endregion
	}
}
