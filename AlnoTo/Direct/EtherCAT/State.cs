using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace AlnoTo.Direct.EtherCAT
{
	#region serialized method helpers

	// StateSerialize
	internal class StateSerialize
	{
		// method identifications

		private static UInt32 M_GetECatSlaveNum = 50101;
		private static UInt32 M_ECatGetFrameCnt = 50102;
		private static UInt32 M_ECatGetStatus = 50103;
		private static UInt32 M_ECatSetStatus = 50104;
		private static UInt32 M_ECatGetSyncDiagn = 50105;
		private static UInt32 M_SetXmlRdy = 50106;
		private static UInt32 M_ECatRestart = 50107;
		private static UInt32 M_ECatInit = 50108;
		private static UInt32 M_ECatScan = 50109;

		// structure definitions

		#region structure GetSlaveNum

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_50101{
			public InterfaceConfig.sBuffData MethodID; 	// method identification
			public InterfaceConfig.sParData num_Head;	// structure identification
			public Int32 num_Data;
			public InterfaceConfig.sParData hwtype_Head;	// structure identification
			public State.HwTypes hwtype_Data;
			public InterfaceConfig.sParData Return_Head;	// structure identification
			public byte Return_Data;

			public void Init(){
				MethodID.MethodID = M_GetECatSlaveNum;			// method to invoke
				MethodID.NumOfParams = 3;
				num_Head.Dir = InterfaceConfig.eDataDir.d_in;
				num_Head.Length = 4;
				hwtype_Head.Dir = InterfaceConfig.eDataDir.d_in;
				hwtype_Head.Length = 4;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 1;
				Return_Data = (byte)0;
			}
		};

		#endregion

		/// <summary>Returns the number of found EtherCat  slaves</summary>
		/// <param name="num">number of found slaves or 0 if not initialized or error.
		/// number 0 is not an valid slave (is the EtherCAT master) and not be returned or written</param>
		/// <param name="hwtype">the integrated hardware type (see HwTypes)</param>
		/// <returns>0 = OK, 1 = EtherCAT not supported</returns>

		public static byte GetSlaveNum(ref Int32 num, ref State.HwTypes hwtype)
		{
			s_50101 data = new s_50101();

			data.Init();

			data.num_Data = num;
			data.hwtype_Data = hwtype;

			if (!BradeTro.Interface.TransferData<s_50101>(ref data))
			{
				num = 0;
				return 1;
			}

			hwtype = data.hwtype_Data;
			num = data.num_Data;return data.Return_Data;
		}

		#region structure ECatGetFrameCnt

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_50102{
			public InterfaceConfig.sBuffData MethodID; 	// method identification
			public Int32 frnum_Data;
			public State.FrameCounter frCnt_Data;
			[MarshalAs(UnmanagedType.U1)]
			public bool Return_Data;

			public void Init(){
				MethodID.MethodID = M_ECatGetFrameCnt;			// method to invoke
				MethodID.NumOfParams = 2;
				Return_Data = false;
			}
		};

		#endregion
		
		/// <summary>Returns a structure with the actual loopback frame counters</summary>
		/// <param name="ifrnum">index of network (0/1)</param>
		/// <param name="iofrCnt">structure Fraim with counters or nul values when not running</param>
		/// <returns>TRUE=EtherCAT is running, FALSE=EtherCAT is not running</returns>

		public static bool GetFrameCnt(Int32 ifrnum, ref State.FrameCounter iofrCnt)
		{
			s_50102 data = new s_50102();

			data.Init();

			data.frnum_Data = ifrnum;
			data.frCnt_Data = iofrCnt;

			if (!BradeTro.Interface.TransferData<s_50102>(ref data))
			{
				return false;
			}

			iofrCnt = data.frCnt_Data;
			return data.Return_Data;
		}

		#region structure ECatGetStatus

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_50103{
			public InterfaceConfig.sBuffData MethodID; 	// method identification
			public InterfaceConfig.sParData stat_Head;	// structure identification
			public State.EcatStates stat_Data;
			public InterfaceConfig.sParData err_Head;	// structure identification
			[MarshalAs(UnmanagedType.U1)]
			public bool err_Data;
			public InterfaceConfig.sParData Return_Head;	// structure identification
			public byte Return_Data;

			public void Init(){
				MethodID.MethodID = M_ECatGetStatus;			// method to invoke
				MethodID.NumOfParams = 3;
				stat_Head.Dir = InterfaceConfig.eDataDir.d_in;
				stat_Head.Length = 4;
				err_Head.Dir = InterfaceConfig.eDataDir.d_in;
				err_Head.Length = 1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = 1;
				Return_Data = (byte)0;
			}
		};

		#endregion

		/// <summary>Gets status and error information</summary>
		/// <param name="stat">stat contains the station status</param>
		/// <param name="err">err contains the error flag, set only at failed transmission commands</param>
		public static void GetStatus(ref State.EcatStates stat, ref bool err)
		{
			s_50103 data = new s_50103();

			data.Init();

			data.stat_Data = stat;
			data.err_Data = err;

			if (!BradeTro.Interface.TransferData<s_50103>(ref data))
			{
				return;
			}

			stat = data.stat_Data;
			err = data.err_Data;
		}

		#region structure ECatSetStatus

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_50104{
			public InterfaceConfig.sBuffData MethodID; 	// method identification
			public InterfaceConfig.sParData stat_Head;	// structure identification
			public State.EcatStates stat_Data;
			public InterfaceConfig.sParData errClr_Head;	// structure identification
			[MarshalAs(UnmanagedType.U1)]
			public bool errClr_Data;
			public InterfaceConfig.sParData Return_Head;	// structure identification
			public byte Return_Data;

			public void Init(){
				MethodID.MethodID = M_ECatSetStatus;			// method to invoke
				MethodID.NumOfParams = 3;
				stat_Head.Dir = InterfaceConfig.eDataDir.d_in;
				stat_Head.Length = 4;
				errClr_Head.Dir = InterfaceConfig.eDataDir.d_in;
				errClr_Head.Length = 1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = 1;
				Return_Data = (byte)0;
			}
		};

		#endregion

		/// <summary>Sets a new state and resets sticky error information</summary>
		/// <param name="stat">stat contains the new station status</param>
		/// <param name="errClr">errClr contains TRUE to let errors go, FALSE keeps the errors marked by previous GetStatus call</param>
		public static void SetStatus(State.EcatStates stat, bool errClr)
		{
			s_50104 data = new s_50104();

			data.Init();

			data.stat_Data = stat;
			data.errClr_Data = errClr;

			BradeTro.Interface.TransferData<s_50104>(ref data);
		}

		#region structure ECatGetSyncDiagn

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_50105{
			public InterfaceConfig.sBuffData MethodID; 	// method identification
			public State.DcDiagnostic diagN_Data;
			public Int32 Return_Data;

			public void Init(){
				MethodID.MethodID = M_ECatGetSyncDiagn;			// method to invoke
				MethodID.NumOfParams = 1;
				Return_Data = 0;
			}
		};

		#endregion
		
		/// <summary>Return a counted summary of the distribution of DC deviations</summary>
		/// <param name="iodiagN">iodiagN contains count information</param>
		/// <returns>number of DC Deviation counter or zero if running</returns>
		public static Int32 GetSyncDiagn(ref State.DcDiagnostic iodiagN)
		{
			s_50105 data = new s_50105();

			data.Init();

			data.diagN_Data = iodiagN;

			if (!BradeTro.Interface.TransferData<s_50105>(ref data))
			{
				return 0;
			}

			iodiagN = data.diagN_Data;
			return data.Return_Data;
		}
		
		#region structure SetXmlRdy

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_50106{
			public InterfaceConfig.sBuffData MethodID; 	// method identification
			public InterfaceConfig.sParData Return_Head;	// structure identification
			public byte Return_Data;

			public void Init(){
				MethodID.MethodID = M_SetXmlRdy;			// method to invoke
				MethodID.NumOfParams = 1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = 1;
				Return_Data = (byte)0;
			}
		};

		#endregion

		/// <summary>Send a ready to EtherCAT try to active eprom shift for exMEMORY ECS-/PowerModule </summary>
		public static void SetXmlRdy()
		{
			s_50106 data = new s_50106();

			data.Init();

			BradeTro.Interface.TransferData<s_50106>(ref data );
		}

		#region structure ECatRestart

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_50107{
			public InterfaceConfig.sBuffData MethodID; 	// method identification
			public InterfaceConfig.sParData Return_Head;	// structure identification
			public byte Return_Data;

			public void Init(){
				MethodID.MethodID = M_ECatRestart;			// method to invoke
				MethodID.NumOfParams = 1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = 1;
				Return_Data = (byte)0;
			}
		};

		#endregion

		/// <summary>Restart the EtherCat master and all state machines</summary>
		public static void Restart()
		{
			s_50107 data = new s_50107();

			data.Init();

			BradeTro.Interface.TransferData<s_50107>(ref data );
		}

		#region structure ECatInit

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_50108{
			public InterfaceConfig.sBuffData MethodID; 	// method identification
			public InterfaceConfig.sParData Return_Head;	// structure identification
			public byte Return_Data;

			public void Init(){
				MethodID.MethodID = M_ECatInit;			// method to invoke
				MethodID.NumOfParams = 1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = 1;
				Return_Data = (byte)0;
			}
		};

		#endregion

		/// <summary>Inits the EtherCat master and all state machine again</summary>
		public static void Init()
		{
			s_50108 data = new s_50108();

			data.Init();

			BradeTro.Interface.TransferData<s_50108>(ref data );
		}

		#region structure ECatScan

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_50109{
			public InterfaceConfig.sBuffData MethodID; 	// method identification
			public InterfaceConfig.sParData Return_Head;	// structure identification
			public byte Return_Data;

			public void Init() {
				MethodID.MethodID = M_ECatScan;			// method to invoke
				MethodID.NumOfParams = 1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
				Return_Head.Length = 1;
				Return_Data = (byte)0;
			}
		};

		#endregion

		/// <summary>Inits the EtherCat driver and starts a scanning cycle</summary>
		public static void Scan()
		{
			s_50109 data = new s_50109();

			data.Init();

			BradeTro.Interface.TransferData<s_50109>(ref data );
		}
	}

	#endregion

	// class for the methods
	/// <summary>
	/// Access to the EtherCat client
	/// </summary>
	public class State
	{

		// structure definitions

		/// <summary>Returns a struct containing the actual loopback frame counters</summary>
		/// <param name="frnum">index of network (0/1)</param>
		/// <param name="frCnt">Struct FrameCounter containing the required values, may be 0</param>
		/// <returns> true = EtherCat is running, false = EtherCat is not running</returns>
		public static bool GetFrameCnt(Int32 frnum, ref FrameCounter frCnt)
		{
			if (Config.HMIClientMode) {			// serialize
				return StateSerialize.GetFrameCnt(frnum, ref frCnt);
			}
			else {								// Dll
				return StateDLL.GetFrameCnt(frnum, ref frCnt);
			}
		}

		#region structure GetSyncDiagn

		/// <summary>Counted summary of the distribution of DC deviations</summary>
		public struct DcDiagnostic
		{
			// contains counts of absolute values of DC deviation, measured in 20 nsec distance! 
			public UInt32 BelowOne;
			public UInt32 BelowOneNeg;		// counts below 20 nsec
			public UInt32 BelowFive;
			public UInt32 BelowFiveNeg;	// counts below 1 usec
			public UInt32 BelowTen;
			public UInt32 BelowTenNeg;	// counts below 5 usec
			public UInt32 BelowTwen;
			public UInt32 BelowTwenNeg;// counts below 10usec
			public UInt32 BelowFift;
			public UInt32 BelowFiftNeg;// counts below 20 usec
			public UInt32 BelowHund;
			public UInt32 BelowHundNeg;// counts below 50 usec
			public UInt32 OverThrHund;
			public UInt32 OverThrHundNeg;	// counts below 100 usec, out of TMax
			public Int32 ActDeviation;		// Signed value counts the last real DC deviation in 20nsec steps
			public Int32 ActIntValue;		// Signed value show the last DC integral value (Integral Correction register 0x92C / 0x093C)
		};

		#endregion

		/// <summary>Returns the number of found EtherCat  slaves</summary>
		/// <param name="num">number of found slaves or 0 if not initialized or error (255=not running).
		/// number 0 is not an valid slave (is the EtherCAT master)</param>
		/// <param name="hwtype">the integrated hardware type (see HwTypes)</param>
		/// <returns>0 = OK, 1 = EtherCAT not supported</returns>
		public static byte GetSlaveNum(ref Int32 num, ref HwTypes hwtype)
		{
			if (Config.HMIClientMode) {			// serialize
				return StateSerialize.GetSlaveNum(ref num, ref hwtype);
			}
			else {								// Dll
				return StateDLL.GetSlaveNum(ref num, ref hwtype);
			}
		}

		/// <summary>Gets status and error information</summary>
		/// <param name="stat">stat contains the station status</param>
		/// <param name="err">err contains the error flag, set only at failed transmission commands</param>
		public static void GetStatus(ref EcatStates stat, ref bool err)
		{
			if (Config.HMIClientMode) {			// serialize
				StateSerialize.GetStatus(ref stat, ref err);
			}
			else {								// Dll
				StateDLL.GetStatus(ref stat, ref err);
			}
		}

		/// <summary>Sets a new state and resets sticky error information</summary>
		/// <param name="stat">stat contains the new station status</param>
		/// <param name="errClr">errClr contains TRUE to let errors go, FALSE keeps the errors marked by previous GetStatus call</param>
		public static void SetStatus(EcatStates stat, bool errClr)
		{
			if (Config.HMIClientMode) {			// serialize
				StateSerialize.SetStatus(stat, errClr);
			}
			else {								// Dll
				StateDLL.SetStatus(stat, errClr);
			}
		}

		/// <summary>Return a counted summary of the distribution of DC deviations</summary>
		/// <param name="diagN">diagN contains count information</param>
		/// <returns>number of DC Deviation counter or zero if running</returns>
		public static Int32 GetSyncDiagn(ref DcDiagnostic diagN)
		{
			if (Config.HMIClientMode) {			// serialize
				return StateSerialize.GetSyncDiagn(ref diagN);
			}
			else {								// Dll
				return StateDLL.GetSyncDiagn(ref diagN);
			}
		}

		/// <summary>Send a ready to EtherCAT try to active eprom shift for exMEMORY ECS-/PowerModule </summary>
		public static void SetXmlRdy()
		{
			if (Config.HMIClientMode) {			// serialize
				StateSerialize.SetXmlRdy();
			}
			else {								// Dll
				StateDLL.SetXmlRdy();
			}
		}

		/// <summary>Restart the EtherCat master and all state machines</summary>
		public static void Restart()
		{
			if (Config.HMIClientMode) {			// serialize
				StateSerialize.Restart();
			}
			else {								// Dll
				StateDLL.Restart();
			}
		}

		/// <summary>Inits the EtherCat master and all state machine again</summary>
		public static void Init()
		{
			if (Config.HMIClientMode) {			// serialize
				StateSerialize.Init();
			}
			else {								// Dll
				StateDLL.Init();
			}
		}

		/// <summary>Inits the EtherCat driver and scans the hardware</summary>
		public static void Scan()
		{
			if (Config.HMIClientMode) {			// serialize
				StateSerialize.Scan();
			}
			else {								// Dll
				StateDLL.Scan();
			}
		}
		
		// enumeration definitions



		/// <summary>EtherCAT state enumeration</summary>
		public enum EcatStates : int
		{
			ECAT_ERR = 11,		// unknown error state
			ECAT_Initial = 0,	// Pre driver start, no HW accessible
			ECAT_Scan = 1,		// EtherCAT hardware detected, Alive all seems OK
			ECAT_XMLSet = 2,	// Initial values fetched from EtherCAT module EEPROM
			ECAT_Init = 3,		// Open the Mailbox channels an set basic PDO values
			ECAT_Boot = 4,		// Master fetches all commissioning data from all slaves ( default values )
			ECAT_PreOp = 5,	// Master enables mailbox data mode for all slaves
			ECAT_SafeOp = 6,	// Master opens all PDOs and PDO values are updated
			ECAT_Op = 7,		// Master commands all slaves go to active
			ECAT_PreRdy = 8,	// Master ready to start DC and all ECS need synchronisation
			ECAT_Ready = 9,	// Master ready to request a new XML file for ExMEMORY function
			ECAT_ReInit = 10	// Master tries to restart again 
		};

		// structure definitions



		/// <summary>A structure containing the cyclic frame counter</summary>
		public struct FrameCounter
		{
			/// <summary>Sended EtherCAT frames, comes out with every cyclic call</summary>
			public UInt32 SendFrames;
			/// <summary>Lost frames on the way, comes out with every cyclic call</summary>
			public UInt16 LostFrames;
			/// <summary>Errors while transmission, comes out with every cyclic call</summary>
			public UInt16 Errors;
			/// <summary>Wrong index numbers, comes out with every cyclic call</summary>
			public UInt16 IDXErr;
			/// <summary>Currently used telegram, used only in expert modes</summary>
			public Byte TelegNum;
			/// <summary>Maximum telegrams used, used only in expert modes</summary>
			public Byte TelegMax;
			/// <summary>Current length of data within the actual telegram, used only in expert modes</summary>
			public UInt16 Length;
			/// <summary>Maximum length of data within all telegrams, usualy for direct debug </summary>
			public UInt16 LenMax;
		};

		// enumeration definitions

		/// <summary>enumeration identification of the ethercat hw</summary>
		public enum HwTypes : int
		{
			Hw_NotUsed = 0,	// unknown hw
			Hw_EtxHw = 1,		// CASE/ECC/ECV enhanced hw
			Hw_SbcHw = 2		// SBC hw
		};
	}
}
