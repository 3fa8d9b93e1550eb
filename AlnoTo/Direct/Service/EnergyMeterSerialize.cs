using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Service
{
	internal class EnergyMeterSerialize
	{
		#region Global

		private static uint M_ControlWord = 90601;
		private static uint M_GetSamples = 90602;
		private static uint M_GetStatus = 90603;
		private static uint M_GetTime = 90604;
		private static uint M_Value = 90605;

		#endregion

		#region Methods

		public static EnergyMeter.PWRRESULT ControlWord(EnergyMeter.PWRCTRLW iCtrl)
		{
			var data = new s_90601();

			data.Init();
			data.iCtrl_Data = iCtrl;
			if (!BradeTro.Interface.TransferData(ref data)) return (EnergyMeter.PWRRESULT)0;
			return data.Return_Data;
		}

		public static EnergyMeter.PWRRESULT GetSamples(ref EnergyMeter.PWRDATA oData, ref UInt32 oIndex)
		{
			var data = new s_90602();

			data.Init();
			data.oData_Data = oData;
			data.oIndex_Data = oIndex;
			if (!BradeTro.Interface.TransferData(ref data)) return (EnergyMeter.PWRRESULT)0;
			oData = data.oData_Data;
			oIndex = data.oIndex_Data;
			return data.Return_Data;
		}

		public static EnergyMeter.PWRRESULT GetStatus(ref UInt32 oRdMut, ref UInt32 oWrMut)
		{
			var data = new s_90603();

			data.Init();
			data.oRdMut_Data = oRdMut;
			data.oWrMut_Data = oWrMut;
			if (!BradeTro.Interface.TransferData(ref data)) return (EnergyMeter.PWRRESULT)0;
			oRdMut = data.oRdMut_Data;
			oWrMut = data.oWrMut_Data;
			return data.Return_Data;
		}

		public static EnergyMeter.PWRRESULT GetTime(EnergyMeter.PWRTIME iMode, ref long oTime)
		{
			var data = new s_90604();

			data.Init();
			data.iMode_Data = iMode;
			data.oTime_Data = oTime;
			if (!BradeTro.Interface.TransferData(ref data)) return (EnergyMeter.PWRRESULT)0;
			oTime = data.oTime_Data;
			return data.Return_Data;
		}

		public static EnergyMeter.PWRRESULT Value(EnergyMeter.PWRVAL iType, ref float oVal)
		{
			var data = new s_90605();

			data.Init();
			data.iType_Data = iType;
			data.oVal_Data = oVal;
			if (!BradeTro.Interface.TransferData(ref data)) return (EnergyMeter.PWRRESULT)0;
			oVal = data.oVal_Data;
			return data.Return_Data;
		}

		#endregion

		#region Structures

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90601
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData iCtrl_Head;
			//(Input) EnergyMeter.PWRCTRLW iCtrl
			public EnergyMeter.PWRCTRLW iCtrl_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) EnergyMeter.PWRRESULT
			public EnergyMeter.PWRRESULT Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_ControlWord;
				MethodID.NumOfParams = 2;
				iCtrl_Head.Dir = InterfaceConfig.eDataDir.d_in;
				iCtrl_Head.Length = 1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 1;
				Return_Data = (EnergyMeter.PWRRESULT)0;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90602
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData oData_Head;
			//(Output) ref EnergyMeter.PWRDATA oData
			public EnergyMeter.PWRDATA oData_Data;
			public InterfaceConfig.sParData oIndex_Head;
			//(Output) ref UInt32 oIndex
			public UInt32 oIndex_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) EnergyMeter.PWRRESULT
			public EnergyMeter.PWRRESULT Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetSamples;
				MethodID.NumOfParams = 3;
				oData_Head.Dir = InterfaceConfig.eDataDir.d_out;
				oData_Head.Length = Marshal.SizeOf(oData_Data);
				oIndex_Head.Dir = InterfaceConfig.eDataDir.d_out;
				oIndex_Head.Length = 4;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 1;
				Return_Data = (EnergyMeter.PWRRESULT)0;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90603
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData oRdMut_Head;
			//(Output) ref UInt32 oRdMut
			public UInt32 oRdMut_Data;
			public InterfaceConfig.sParData oWrMut_Head;
			//(Output) ref UInt32 oWrMut
			public UInt32 oWrMut_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) EnergyMeter.PWRRESULT
			public EnergyMeter.PWRRESULT Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetStatus;
				MethodID.NumOfParams = 3;
				oRdMut_Head.Dir = InterfaceConfig.eDataDir.d_out;
				oRdMut_Head.Length = 4;
				oWrMut_Head.Dir = InterfaceConfig.eDataDir.d_out;
				oWrMut_Head.Length = 4;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 1;
				Return_Data = (EnergyMeter.PWRRESULT)0;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90604
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData iMode_Head;
			//(Input) EnergyMeter.PWRTIME iMode
			public EnergyMeter.PWRTIME iMode_Data;
			public InterfaceConfig.sParData oTime_Head;
			//(Output) ref long oTime
			public Int64 oTime_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) EnergyMeter.PWRRESULT
			public EnergyMeter.PWRRESULT Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetTime;
				MethodID.NumOfParams = 3;
				iMode_Head.Dir = InterfaceConfig.eDataDir.d_in;
				iMode_Head.Length = 1;
				oTime_Head.Dir = InterfaceConfig.eDataDir.d_out;
				oTime_Head.Length = 8;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 1;
				Return_Data = (EnergyMeter.PWRRESULT)0;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct s_90605
		{
			public InterfaceConfig.sBuffData MethodID;
			public InterfaceConfig.sParData iType_Head;
			//(Input) EnergyMeter.PWRVAL iType
			public EnergyMeter.PWRVAL iType_Data;
			public InterfaceConfig.sParData oVal_Head;
			//(Output) ref float oVal
			public Single oVal_Data;
			public InterfaceConfig.sParData Return_Head;
			//(Return) EnergyMeter.PWRRESULT
			public EnergyMeter.PWRRESULT Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_Value;
				MethodID.NumOfParams = 3;
				iType_Head.Dir = InterfaceConfig.eDataDir.d_in;
				iType_Head.Length = 1;
				oVal_Head.Dir = InterfaceConfig.eDataDir.d_out;
				oVal_Head.Length = 4;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 1;
				Return_Data = (EnergyMeter.PWRRESULT)0;
			}
		}

		#endregion
	}
}
