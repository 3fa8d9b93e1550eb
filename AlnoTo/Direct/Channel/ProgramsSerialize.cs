using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace AlnoTo.Direct.Channel
{
	#region serialized method helpers

	// ProgramsSerialize
	internal class ProgramsSerialize
	{
		// method identifications

		private static UInt32 M_SetBlock = 70101;
		private static UInt32 M_SetProgram = 70102;
		private static UInt32 M_GetPrgAndLevel = 70103;
		private static UInt32 M_GetPrgName = 70104;
		private static UInt32 M_GetMacroLevelValue = 70105;
		private static UInt32 M_GetAlarmValuePos = 70106;

		// structure definitions

		#region structure SetBlock

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_70101{
			public InterfaceConfig.sBuffData MethodID; 	// method identification
			public InterfaceConfig.sParData ch_Head;	// structure identification
			public Int32 ch_Data;
			public InterfaceConfig.sParData block_Head;	// structure identification
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=512)]
			public string block_Data;
			public InterfaceConfig.sParData Return_Head;	// structure identification
			public byte Return_Data;

			public void Init(){
				MethodID.MethodID = M_SetBlock;			// method to invoke
				MethodID.NumOfParams = 3;
				ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
				ch_Head.Length = 4;
				block_Head.Dir = InterfaceConfig.eDataDir.d_in;
				block_Head.Length = 1024;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 1;
				Return_Data = (byte)0;
			}
		};

		#endregion

		/// <summary>
		/// set a program block (when all blocks are set then SetProgram must be called)
		/// </summary>
		/// <param name="ch">channel number (1 .. max. channels)</param>
		/// <param name="block">text of current block</param>
		/// <returns>not 0 = may be one of the following error codes:
		/// 5: This FUNCTION is not supported !!!
		/// 6: The internal message block buffer is full
		/// </returns>
		public static byte SetBlock(Int32 ch, string block)
		{
			s_70101 data = new s_70101();

			data.Init();

			data.ch_Data = ch;
			data.block_Data = block;

			if (!BradeTro.Interface.TransferData<s_70101>(ref data ))
			{
				return 0;
			}

			return data.Return_Data;
		}

		#region structure SetProgram

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_70102{
			public InterfaceConfig.sBuffData MethodID; 	// method identification
			public InterfaceConfig.sParData ch_Head;	// structure identification
			public Int32 ch_Data;
			public InterfaceConfig.sParData aut_Head;	// structure identification
			public Int32 aut_Data;
			public InterfaceConfig.sParData path_Head;	// structure identification
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)]
			public string path_Data;
			public InterfaceConfig.sParData filename_Head;	// structure identification
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)]
			public string filename_Data;
			public InterfaceConfig.sParData ext_Head;	// structure identification
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=16)]
			public string ext_Data;
			public InterfaceConfig.sParData Return_Head;	// structure identification
			public Int32 Return_Data;

			public void Init(){
				MethodID.MethodID = M_SetProgram;			// method to invoke
				MethodID.NumOfParams = 6;
				ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
				ch_Head.Length = 4;
				aut_Head.Dir = InterfaceConfig.eDataDir.d_in;
				aut_Head.Length = 4;
				path_Head.Dir = InterfaceConfig.eDataDir.d_in;
				path_Head.Length = 512;
				filename_Head.Dir = InterfaceConfig.eDataDir.d_in;
				filename_Head.Length = 512;
				ext_Head.Dir = InterfaceConfig.eDataDir.d_in;
				ext_Head.Length = 32;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 4;
				Return_Data = 0;
			}
		};

		#endregion

		/// <summary> initiate program load
		/// With aut = 1 automatic start of know cycle functions like listening and calibrating
		/// </summary>
		/// <param name="ch">channel number (1 .. max. channels)</param>
		/// <param name="aut">load type,
		/// =1: normal part or main program (default)
		/// =2: normal part only
		/// =3: main program only
		/// </param>
		/// <param name="path">path of program files to load</param>
		/// <param name="filename">filename only of program files to load</param>
		/// <param name="ext">file extension</param>
		/// <returns>not 0 = may be one of the following error codes:
		/// 5: This FUNCTION is not supported !!!
		/// 6: The internal message block buffer is full
		/// </returns>
		public static Int32 SetProgram(Int32 ch, Int32 aut, [MarshalAs(UnmanagedType.LPWStr)]string path, [MarshalAs(UnmanagedType.LPWStr)]string filename, [MarshalAs(UnmanagedType.LPWStr)]string ext)
		{
			s_70102 data = new s_70102();

			data.Init();

			data.ch_Data = ch;
			data.aut_Data = aut;
			if (!Config.Conv_ClientToServer(path, ref data.path_Data)) data.path_Data = path;
			data.filename_Data = filename;
			data.ext_Data = ext;

			if (!BradeTro.Interface.TransferData<s_70102>(ref data ))
			{
				return 0;
			}

			return data.Return_Data;
		}

		#region structure GetPrgAndLevel

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_70103i{
			public InterfaceConfig.sBuffData MethodID; 	// method identification
			public InterfaceConfig.sParData ch_Head;	// structure identification
			public Int32 ch_Data;
			public InterfaceConfig.sParData aut_Head;	// structure identification
			public Int32 aut_Data;
			public InterfaceConfig.sParData Return_Head;	// structure identification
			public Int32 Return_Data;

			public void Init(){
				MethodID.MethodID = M_GetPrgAndLevel;			// method to invoke
				MethodID.NumOfParams = 8;
				ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
				ch_Head.Length = 4;
				aut_Head.Dir = InterfaceConfig.eDataDir.d_in;
				aut_Head.Length = 4;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 4;
				Return_Data = 0;
			}
		};
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_70103o{
			public InterfaceConfig.sBuffData MethodID; 	// method identification
			public InterfaceConfig.sParData ch_Head;	// structure identification
			public Int32 ch_Data;
			public InterfaceConfig.sParData aut_Head;	// structure identification
			public Int32 aut_Data;
			public InterfaceConfig.sParData Return_Head;	// structure identification
			public Int32 Return_Data;
			public InterfaceConfig.sParData level_Head;	// structure identification
			public Int32 level_Data;
			public InterfaceConfig.sParData program_Head;	// structure identification
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
			public string program_Data;
			public InterfaceConfig.sParData CharNumber_Head;	// structure identification
			public Int32 CharNumber_Data;
			public InterfaceConfig.sParData repeatNumber_Head;	// structure identification
			public Int32 repeatNumber_Data;
			public InterfaceConfig.sParData listEn_Head;	// structure identification
			[MarshalAs(UnmanagedType.U1)]
			public bool listEn_Data;

			public void Init(){
				MethodID.MethodID = M_GetPrgAndLevel;			// method to invoke
				MethodID.NumOfParams = 8;
				ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
				ch_Head.Length = 4;
				aut_Head.Dir = InterfaceConfig.eDataDir.d_in;
				aut_Head.Length = 4;
				level_Head.Dir = InterfaceConfig.eDataDir.d_in;
				level_Head.Length = 4;
				program_Head.Dir = InterfaceConfig.eDataDir.d_in;
				program_Head.Length = 520;
				CharNumber_Head.Dir = InterfaceConfig.eDataDir.d_in;
				CharNumber_Head.Length = 4;
				repeatNumber_Head.Dir = InterfaceConfig.eDataDir.d_in;
				repeatNumber_Head.Length = 4;
				listEn_Head.Dir = InterfaceConfig.eDataDir.d_in;
				listEn_Head.Length = 1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 4;
				Return_Data = 0;
			}
		};

		#endregion

		/// <summary> check if in program selection mode and get current channel level and program name
		/// Only needed during program selection
		/// </summary>
		/// <param name="ch">channel number (1 .. max. channels)</param>
		/// <param name="aut">activator, =-1: current values are returned (default) or =0:...=15: selected values are returned</param>
		/// <param name="level">level number 0(default) or 1:...=15:program</param>
		/// <param name="program">selected block (see dimensions in PRGDEFINE.ALL)</param>
		/// <param name="CharNumber">if number of characters, 0 = unknown</param>
		/// <param name="repeatNumber">repeat number, 0 = unknown</param>
		/// <param name="listEn">
		/// false = real time mode,
		/// true = list program mode</param>
		/// <returns>number of the current program or zero if not in program selection</returns>
		public static Int32 GetPrgAndLevel(Int32 ch, Int32 aut, ref Int32 level, ref IntPtr program	// 16 Digit Segment Display of HMI, swapped ASCII [20]
			, ref Int32 CharNumber, ref Int32 repeatNumber, ref bool listEn)
		{
			
			s_70103i data_in = new s_70103i();
			s_70103o data_out = new s_70103o();

			data_in.Init();
			data_out.Init();

			data_in.ch_Data = ch;
			data_in.aut_Data = aut;

			if (!BradeTro.Interface.TransferData<s_70103i, s_70103o>(data_in, ref data_out)) {
				return 0;
			}

			level = data_out.level_Data;
			string program_RemoteToLocal = "";
			if (!Config.Conv_ServerToClient(data_out.program_Data, ref program_RemoteToLocal))
			{
				program_RemoteToLocal = data_out.program_Data;
			}
			program = Marshal.StringToBSTR(program_RemoteToLocal);
			CharNumber = data_out.CharNumber_Data;
			repeatNumber = data_out.repeatNumber_Data;
			listEn = data_out.listEn_Data;
			return data_out.Return_Data;
		}

		#region structure GetPrgName

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_70104{
			public InterfaceConfig.sBuffData MethodID; 	// method identification
			public InterfaceConfig.sParData ch_Head;	// structure identification
			public Int32 ch_Data;
			public InterfaceConfig.sParData aut_Head;	// structure identification
			public Int32 aut_Data;
			public InterfaceConfig.sParData level_Head;	// structure identification
			public Int32 level_Data;
			public InterfaceConfig.sParData program_Head;	// structure identification
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
			public string program_Data;
			public InterfaceConfig.sParData CharNumber_Head;	// structure identification
			public Int32 CharNumber_Data;
			public InterfaceConfig.sParData repeatNumber_Head;	// structure identification
			public Int32 repeatNumber_Data;
			public InterfaceConfig.sParData listEn_Head;	// structure identification
			[MarshalAs(UnmanagedType.U1)]
			public bool listEn_Data;
			public InterfaceConfig.sParData Return_Head;	// structure identification
			public Int32 Return_Data;

			public void Init(){
				MethodID.MethodID = M_GetPrgName;			// method to invoke
				MethodID.NumOfParams = 8;
				ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
				ch_Head.Length = 4;
				aut_Head.Dir = InterfaceConfig.eDataDir.d_in;
				aut_Head.Length = 4;
				level_Head.Dir = InterfaceConfig.eDataDir.d_in;
				level_Head.Length = 4;
				program_Head.Dir = InterfaceConfig.eDataDir.d_out;
				program_Head.Length = 520;
				CharNumber_Head.Dir = InterfaceConfig.eDataDir.d_out;
				CharNumber_Head.Length = 4;
				repeatNumber_Head.Dir = InterfaceConfig.eDataDir.d_out;
				repeatNumber_Head.Length = 4;
				listEn_Head.Dir = InterfaceConfig.eDataDir.d_out;
				listEn_Head.Length = 1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 4;
				Return_Data = 0;
			}
		};

		#endregion

		/// <summary>get channel level and program name
		/// If function returns 0 no program could be loaded.
		/// </summary>
		/// <param name="ch">channel number (1 .. max. channels)</param>
		/// <param name="aut">activator, =-1: current values are returned (default) or =0:...=15: selected values are returned</param>
		/// <param name="level">level number 0(default) or 1:...=15:program</param>
		/// <param name="program">selected block (see dimensions in PRGDEFINE.ALL)
		/// 16 Digit Segment Display of HMI, swapped ASCII [20]</param>
		/// <param name="CharNumber">if number of characters, 0 = unknown</param>
		/// <param name="repeatNumber">repeat number, 0 = unknown</param>
		/// <param name="listEn">false = real time mode, true = list program mode</param>
		/// <returns>number of the current program or zero if not in program selection</returns>
		public static Int32 GetPrgName(Int32 ch, Int32 aut, Int32 level, ref IntPtr program
			, ref Int32 CharNumber, ref Int32 repeatNumber, ref bool listEn)
		{
			s_70104 data = new s_70104();

			data.Init();

			data.ch_Data = ch;
			data.aut_Data = aut;
			data.level_Data = level;
			data.CharNumber_Data = CharNumber;
			data.repeatNumber_Data = repeatNumber;
			data.listEn_Data = listEn;

			if (!BradeTro.Interface.TransferData<s_70104>(ref data ))
			{
				return 0;
			}

			string program_RemoteToLocal = "";
			if (!Config.Conv_ServerToClient(data.program_Data, ref program_RemoteToLocal))
			{
				program_RemoteToLocal = data.program_Data;
			}
			program = Marshal.StringToBSTR(program_RemoteToLocal);
			CharNumber = data.CharNumber_Data;
			repeatNumber = data.repeatNumber_Data;
			listEn = data.listEn_Data;
			return data.Return_Data;
		}

		#region structure GetMacroLevelValue

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_70105{
			public InterfaceConfig.sBuffData MethodID; 	// method identification
			public InterfaceConfig.sParData ch_Head;	// structure identification
			public Int32 ch_Data;
			public InterfaceConfig.sParData aut_Head;	// structure identification
			public Int32 aut_Data;
			public InterfaceConfig.sParData number_Head;	// structure identification
			public Int32 number_Data;
			public InterfaceConfig.sParData Return_Head;	// structure identification
			public Int32 Return_Data;

			public void Init(){
				MethodID.MethodID = M_GetMacroLevelValue;			// method to invoke
				MethodID.NumOfParams = 4;
				ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
				ch_Head.Length = 4;
				aut_Head.Dir = InterfaceConfig.eDataDir.d_in;
				aut_Head.Length = 4;
				number_Head.Dir = InterfaceConfig.eDataDir.d_in;
				number_Head.Length = 4;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 4;
				Return_Data = 0;
			}
		};

		#endregion

		/// <summary>returns a calculated level number
		/// or depending of a program or level number
		/// Only usefull in macro expert mode (last active level, controlled by HMI)
		/// </summary>
		/// <param name="ch">channel number (1 .. max. channels)</param>
		/// <param name="aut">activator, =-1: current values are returned (default) or =0:...=15: selected values are returned</param>
		/// <param name="number">in depending of calc-method PrgAct.CalcLevelMacro:
		/// =0(default): treatet like PrgAct.Calc_Accumulate(1)
		/// =1: level count numbers of one program (level numbers becomes a value from 0..14, program numbers are ignored), depending of HMI selection, may be aut
		/// =2: program count numbers (all programs) of one level (level numbers becomes in this case a program number), depending of HMI selection, may be aut
		/// =3: level count number of one program (input in level option)
		/// =4: program count numbers (all programs) of one level (input in program option)
		/// =5: level count numbers of one program (program value), according to HMI selection
		/// =6: list count number of one program (level numbers becomes a value from 0..14, program numbers are ignored), depending of HMI selection, may be aut
		/// =7: multiple level trigger array count numbers of one program (level numbers becomes a value from 0..14, program numbers are ignored), depending of HMI selection, may be aut
		/// =8: aut (automatic program count number, active): 
		///		1st call: SelNoMacroPara must be set
		///		others: return the remaining count numbers (zero if finished)
		/// =12: select by number according to PrgDefine.MinTableEntry and PrgDefine.MaxTableEntry
		/// =9/10: dito but level is abstracted (any level of ch) and listing mode is ignored (any mode of ch) (any = all expect pad) 
		/// =13/14: dito but selects 'ch' in accordance to selected 'number' (never returns negative numbers) (ch = 1..MaxCH)
		/// 
		/// </param>
		/// <returns></returns>
		public static Int32 GetMacroLevelValue(Int32 ch, Int32 aut, ref Int32 number)
		{
			s_70105 data = new s_70105();

			data.Init();

			data.ch_Data = ch;
			data.aut_Data = aut;
			data.number_Data = number;

			if (!BradeTro.Interface.TransferData<s_70105>(ref data ))
			{
				return 0;
			}

			number = data.number_Data;
			return data.Return_Data;
		}

		#region structure GetAlarmValuePos

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_70106 {
			public InterfaceConfig.sBuffData MethodID;	// method identification
			public InterfaceConfig.sParData ch_Head;	// structure identification
			public Int32 ch_Data;
			public InterfaceConfig.sParData level_Head;	// structure identification
			public Int32 level_Data;
			public InterfaceConfig.sParData pos_Head;	// structure identification
			public Int32 pos_Data;
			public InterfaceConfig.sParData Return_Head;// structure identification
			[MarshalAs(UnmanagedType.U1)]
			public bool Return_Data;

			public void Init() {
				MethodID.MethodID = M_GetAlarmValuePos;	// method to invoke
				MethodID.NumOfParams = 4;
				ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
				ch_Head.Length = 4;
				level_Head.Dir = InterfaceConfig.eDataDir.d_in;
				level_Head.Length = 4;
				pos_Head.Dir = InterfaceConfig.eDataDir.d_in;
				pos_Head.Length = 4;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 1;
				Return_Data = false;
			}
		};

		#endregion

		/// <summary>returns position/angle value of limits (limit signed in SL_STAT_SWP_EDGx_MASK depends on level and program active)
		/// </summary>
		/// <param name="ch">channel number (1 .. max. channels)</param>
		/// <param name="level">level number 0(default) or 1:...=15:program</param>
		/// <param name="pos">position/angle value or zero</param>
		/// <returns></returns>
		public static bool GetAlarmValuePos(Int32 ch, ref Int32 level, ref Int32 pos)
		{
			s_70106 data = new s_70106();

			data.Init();

			data.ch_Data = ch;
			data.level_Data = level;
			data.pos_Data = pos;

			if (!BradeTro.Interface.TransferData<s_70106>(ref data ))
			{
				return false;
			}

			level = data.level_Data;
			pos = data.pos_Data;
			return data.Return_Data;
		}
	}
	
	#endregion
}
