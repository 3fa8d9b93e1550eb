/*
 * Serializes the PLCStates calls into fixed-layout structs for BradeTro.Interface.TransferData,
 * the route PLCStates takes in HMI client mode. The calls are symbol lookup, symbol table size,
 * NVRam save and load, PLC start and stop, status and command output. Each struct holds a MethodID
 * header, a head/data pair per parameter and a return pair; Init sets the method number, the pair
 * count and each head's direction and byte length. Each method builds a struct, runs Init, stores
 * inputs, transfers by reference and reads results from that same struct, returning 0 or Stopped
 * when the transfer fails.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.PLC
{
    class PLCStatesSerialize
    {
        /// <summary>
        /// Request for GetPlcSymb. With CharSet.Unicode, a ByValTStr of SizeConst 512 takes 512
        /// two-byte characters in place, which is the 1024 bytes set in name_Head.Length and
        /// comment_Head.Length; changing one without the other breaks that match.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_30101
		{
			public InterfaceConfig.sBuffData MethodID;

			public InterfaceConfig.sParData i_Head;
			public uint i_Data;
			public InterfaceConfig.sParData name_Head;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
			public string name_Data;
			public InterfaceConfig.sParData index_Head;
			public int index_Data;
			public InterfaceConfig.sParData type_Head;
			public int type_Data;
			public InterfaceConfig.sParData comment_Head;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
			public string comment_Data;

			public InterfaceConfig.sParData Return_Head;
			public byte Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetPlcSymb;
				// Counts i, name, index, type, comment and the return as 6 pairs.
				MethodID.NumOfParams = 6;

				i_Head.Dir = InterfaceConfig.eDataDir.d_in;
				i_Head.Length = (ushort)Marshal.SizeOf(typeof(uint));
				name_Head.Dir = InterfaceConfig.eDataDir.d_out;
				name_Head.Length = 1024;
				index_Head.Dir = InterfaceConfig.eDataDir.d_in;
				index_Head.Length = (ushort)Marshal.SizeOf(typeof(int));
				type_Head.Dir = InterfaceConfig.eDataDir.d_in;
				type_Head.Length = (ushort)Marshal.SizeOf(typeof(int));
				comment_Head.Dir = InterfaceConfig.eDataDir.d_out;
				comment_Head.Length = 1024;

				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (ushort)Marshal.SizeOf(typeof(byte));
				Return_Data = 0;
			}
		}

		/// <summary>
		/// Request with no parameter besides the return, so NumOfParams is 1; s_30106 uses the same
		/// shape.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_30102
		{
			public InterfaceConfig.sBuffData MethodID;

			// Return
			public InterfaceConfig.sParData Return_Head;
			public int Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetNCSymbolTableSize;
				MethodID.NumOfParams = 1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (ushort)Marshal.SizeOf(typeof(int));
				Return_Data = 0;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_30103
		{
			public InterfaceConfig.sBuffData MethodID;

			public InterfaceConfig.sParData NVRamFileName_Head;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
			public string NVRamFileName_Data;

			// Return
			public InterfaceConfig.sParData Return_Head;
			public int Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_PlcSaveNVRam;
				MethodID.NumOfParams = 2;
				NVRamFileName_Head.Dir = InterfaceConfig.eDataDir.d_in;
				NVRamFileName_Head.Length = 1024;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				// Marshal.SizeOf(typeof(bool)) is 4, the same size as the int Return_Data that
				// follows.
				Return_Head.Length = (ushort)Marshal.SizeOf(typeof(bool));
				Return_Data = 0;
			}
		}

		/// <summary>
		/// Same layout as s_30103; only the method number M_PlcLoadNVRam differs.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_30104
		{
			public InterfaceConfig.sBuffData MethodID;

			public InterfaceConfig.sParData NVRamFileName_Head;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
			public string NVRamFileName_Data;

			// Return
			public InterfaceConfig.sParData Return_Head;
			public int Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_PlcLoadNVRam;
				MethodID.NumOfParams = 2;
				NVRamFileName_Head.Dir = InterfaceConfig.eDataDir.d_in;
				NVRamFileName_Head.Length = 1024;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (ushort)Marshal.SizeOf(typeof(bool));
				Return_Data = 0;
			}
		}

		/// <summary>
		/// Request for StartPlc, carrying the PLC name in the same 512-character, 1024-byte field
		/// shape as the NVRam requests.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_30105
		{
			public InterfaceConfig.sBuffData MethodID;

			public InterfaceConfig.sParData PlcName_Head;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
			public string PlcName_Data;

			// Return
			public InterfaceConfig.sParData Return_Head;
			public int Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_StartPlc;
				MethodID.NumOfParams = 2;
				PlcName_Head.Dir = InterfaceConfig.eDataDir.d_in;
				PlcName_Head.Length = 1024;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (ushort)Marshal.SizeOf(typeof(int));
				Return_Data = 0;
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_30106
		{
			public InterfaceConfig.sBuffData MethodID;

			public InterfaceConfig.sParData Return_Head;
			public int Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_StopPlc;
				MethodID.NumOfParams = 1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (ushort)Marshal.SizeOf(typeof(int));
				Return_Data = 0;
			}
		}

		/// <summary>
		/// Request for PlcGetStatus. Return_Data is the PLCStates.PlcStates enum itself, which
		/// declares no underlying type and so marshals as an int.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_30107
		{
			public InterfaceConfig.sBuffData MethodID;

			public InterfaceConfig.sParData Return_Head;
			public PLCStates.PlcStates Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_PlcGetStatus;
				MethodID.NumOfParams = 1;
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = 10;
			}
		}

		/// <summary>
		/// Request for GetCmdOut: ch and commandNumber go in and an int result comes back, three
		/// pairs in all.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_30108
		{
			public InterfaceConfig.sBuffData MethodID;

			public InterfaceConfig.sParData ch_Head;
			public int ch_Data;
			public InterfaceConfig.sParData commandNumber_Head;
			public int commandNumber_Data;

			public InterfaceConfig.sParData Return_Head;
			public int Return_Data;

			public void Init()
			{
				MethodID.MethodID = M_GetCmdOut;
				MethodID.NumOfParams = 3;
				ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
				ch_Head.Length = (ushort)Marshal.SizeOf(typeof(int));
				commandNumber_Head.Dir = InterfaceConfig.eDataDir.d_in;
				commandNumber_Head.Length = (ushort)Marshal.SizeOf(typeof(int));

				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
				Return_Head.Length = (ushort)Marshal.SizeOf(typeof(int));
				Return_Data = 0;
			}
		}

        /// <summary>
        /// Method numbers that each Init copies into MethodID; each equals the number in its
        /// struct's name, so s_30107 sends 30107.
        /// </summary>
        static uint M_GetPlcSymb = 30101, M_GetNCSymbolTableSize = 30102,
            M_PlcSaveNVRam = 30103, M_PlcLoadNVRam = 30104,
            M_StartPlc = 30105, M_StopPlc = 30106, M_PlcGetStatus = 30107,
            M_GetCmdOut = 30108;

        /// <summary>
        /// name and comment arrive as managed strings and are handed back as BSTRs from
        /// Marshal.StringToBSTR, which allocates unmanaged memory that the caller owns and must
        /// release with Marshal.FreeBSTR. On transfer failure 0 is returned and no ref argument
        /// changes.
        /// </summary>
        public static byte GetPlcSymb(uint i, ref IntPtr name, ref int index, ref int type, ref IntPtr comment)
        {
            s_30101 TransferData = new s_30101();

            TransferData.Init();
            TransferData.i_Data = i;
            // index and type are copied in before the transfer and copied back from the same
            // fields afterwards.
            TransferData.index_Data = index;
            TransferData.type_Data = type;

            if (!BradeTro.Interface.TransferData<s_30101>(ref TransferData))
                return 0;

            name = Marshal.StringToBSTR(TransferData.name_Data);
            index = TransferData.index_Data;
            type = TransferData.type_Data;
            comment = Marshal.StringToBSTR(TransferData.comment_Data);

            return TransferData.Return_Data;
        }


        /// <summary>
        /// Returns 0 on transfer failure, which reads the same as an empty symbol table.
        /// </summary>
        public static int GetNCSymbolTableSize()
        {
            s_30102 TransferData = new s_30102();

            TransferData.Init();

            if (!BradeTro.Interface.TransferData<s_30102>(ref TransferData))
                return 0;

            return TransferData.Return_Data;
        }


        /// <summary>
        /// Stores the name into the fixed 512-character field; returns 0 on transfer failure.
        /// </summary>
        public static int PlcSaveNVRam([MarshalAs(UnmanagedType.LPWStr)] string NVRamFileName)
        {
            s_30103 TransferData = new s_30103();

            TransferData.Init();
            TransferData.NVRamFileName_Data = NVRamFileName;

            if (!BradeTro.Interface.TransferData<s_30103>(ref TransferData))
                return 0;

            return TransferData.Return_Data;
        }


        public static int PlcLoadNVRam([MarshalAs(UnmanagedType.LPWStr)] string NVRamFileName)
        {
            s_30104 TransferData = new s_30104();

            TransferData.Init();
            TransferData.NVRamFileName_Data = NVRamFileName;

            if (!BradeTro.Interface.TransferData<s_30104>(ref TransferData))
                return 0;

            return TransferData.Return_Data;
        }


        public static int StartPlc([MarshalAs(UnmanagedType.LPWStr)] string PlcName)
        {
            s_30105 TransferData = new s_30105();

            TransferData.Init();
            // Conv_ClientToServer writes into PlcName_Data by ref; when it returns false, the name
            // is sent exactly as passed.
            if (!Config.Conv_ClientToServer(PlcName, ref TransferData.PlcName_Data))
                TransferData.PlcName_Data = PlcName;

            if (!BradeTro.Interface.TransferData<s_30105>(ref TransferData))
                return 0;

            return TransferData.Return_Data;
        }


        public static int StopPlc()
        {
            s_30106 TransferData = new s_30106();

            TransferData.Init();

            if (!BradeTro.Interface.TransferData<s_30106>(ref TransferData))
                return 0;

            return TransferData.Return_Data;
        }


        public static PLCStates.PlcStates PlcGetStatus()
        {
            s_30107 TransferData = new s_30107();

            TransferData.Init();

            // A failed transfer reports Stopped (0), so it cannot be told apart from a received
            // Stopped. Timeout, LoadError and MutexError come only from received data.
            if (!BradeTro.Interface.TransferData<s_30107>(ref TransferData))
                return PLCStates.PlcStates.Stopped;

            return TransferData.Return_Data;
        }


        public static int GetCmdOut(int ch, int commandNumber)
        {
            s_30108 TransferData = new s_30108();

            TransferData.Init();
            TransferData.ch_Data = ch;
            TransferData.commandNumber_Data = commandNumber;

            // Both ints are sent as given; 0 is returned on transfer failure, the same value as a
            // received 0.
            if (!BradeTro.Interface.TransferData<s_30108>(ref TransferData))
                return 0;

            return TransferData.Return_Data;
        }


    }
}
