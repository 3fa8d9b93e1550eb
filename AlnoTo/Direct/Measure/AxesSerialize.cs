/*
 * Wraps seven axis-measurement calls as self-describing structs for a remote method call. Each
 * public method builds its matching s_601xx struct and runs Init to write the method ID, the
 * parameter count and each parameter's direction and byte length. It then copies the caller's
 * arguments into the data fields and passes the struct by ref to BradeTro.Interface.TransferData.
 * When that returns true, out and ref values are read back from the struct and Return_Data becomes
 * the result. When it returns false, a fixed failure value is returned and the caller's ref
 * arguments are left unchanged.
 */
using System ;
using System.Runtime.InteropServices ;
using System.Windows.Forms ;

using AlnoTo ;

namespace AlnoTo.Direct.Measure
{
	class AxesSerialize 
	{

		//Method IDs of DynamicMethodCall DLL
		private static uint M_GetNDatPos = 60101 ;
		private static uint M_GetAxData = 60102 ;
		private static uint M_AskAxGridT = 60103 ;
		private static uint M_GetAxGridT = 60104 ;
		private static uint M_CancelAxGridT = 60105 ;
		private static uint M_ltestc = 60106 ;
		private static uint M_GetAxInfo = 60107 ;


		//########## Struct Definitions for DynamicMethodCalls ##########


		#region Struct_M_GetNDatPos

		/// <summary>
		/// Data structure for wrapping the function data
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_60101
		{
			/// <summary>
			/// MethodID heads the buffer. Every later field pair is a sParData header followed by
			/// its data. Sequential layout keeps them in declaration order.
			/// </summary>
			public InterfaceConfig.sBuffData MethodID ;

			//Header Info
			public InterfaceConfig.sParData pos_Head ;
			/// <summary>
			/// A long is 8 bytes, which matches pos_Head.Length set in Init.
			/// </summary>
			public long pos_Data ;

			//Header Info
			public InterfaceConfig.sParData idx_Head ;
			public Int32 idx_Data ;

			//Header Info
			public InterfaceConfig.sParData Return_Head ;
			public Byte Return_Data ;

			public void Init ()
			{
				MethodID.MethodID = M_GetNDatPos ;
				// The count covers every header after MethodID, including the return slot: pos,
				// idx and return give 3. It must match the number of sParData fields in the
				// struct.
				MethodID.NumOfParams = 3 ;

				//initialize In-Parameter 1
				pos_Head.Dir = InterfaceConfig.eDataDir.d_in;
				pos_Head.Length = 8  ;//Int64

				//initialize In-Parameter 2
				idx_Head.Dir = InterfaceConfig.eDataDir.d_in;
				idx_Head.Length = 4  ;//Int32

				//initialize Return-Parameter 
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret ;
				Return_Head.Length = 1 ;//Byte(enum)
				// Return_Data is preset to 0, so a transfer that leaves it untouched yields 0.
				Return_Data = 0 ;
			}
		}
		#endregion
		#region Struct_M_GetAxData

		/// <summary>
		/// Data structure for wrapping the function data
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_60102
		{
			public InterfaceConfig.sBuffData MethodID ;

			//Header Info
			public InterfaceConfig.sParData p_Head ;
			public Axes.tAxData p_Data ;
			//Header Info
			public InterfaceConfig.sParData AxNr_Head ;
			public Int32 AxNr_Data ;

			//Header Info
			public InterfaceConfig.sParData Return_Head ;
			public Byte Return_Data ;

			public void Init ()
			{
				MethodID.MethodID = M_GetAxData ;
				MethodID.NumOfParams = 3 ;

				//initialize In-Parameter 1
				p_Head.Dir = InterfaceConfig.eDataDir.d_in;
				// Marshal.SizeOf gives the unmanaged size of tAxData, so the header length follows
				// any layout change in that struct.
				p_Head.Length = Marshal.SizeOf(p_Data) ;//Axes.tAxData

				//initialize In-Parameter 2
				AxNr_Head.Dir = InterfaceConfig.eDataDir.d_in;
				AxNr_Head.Length = 4  ;//Int32

				//initialize Return-Parameter 
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret ;
				Return_Head.Length = 1 ;//Byte(enum)
				Return_Data = 0 ;
			}
		}
		#endregion
		#region Struct_M_AskAxGridT

		/// <summary>
		/// Data structure for wrapping the function data
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_60103
		{
			public InterfaceConfig.sBuffData MethodID ;

			//Header Info
			public InterfaceConfig.sParData AxNr_Head ;
			public Int32 AxNr_Data ;

			//Header Info
			public InterfaceConfig.sParData Return_Head ;
			public Byte Return_Data ;

			public void Init ()
			{
				MethodID.MethodID = M_AskAxGridT ;
				// AxNr plus the return slot gives 2.
				MethodID.NumOfParams = 2 ;

				//initialize In-Parameter 1
				AxNr_Head.Dir = InterfaceConfig.eDataDir.d_in;
				AxNr_Head.Length = 4  ;//Int32

				//initialize Return-Parameter 
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret ;
				Return_Head.Length = 1 ;//Byte(enum)
				Return_Data = 0 ;
			}
		}
		#endregion
		#region Struct_M_GetAxGridT

		/// <summary>
		/// Data structure for wrapping the function data
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_60104
		{
			public InterfaceConfig.sBuffData MethodID ;

			//Header Info
			public InterfaceConfig.sParData AxNr_Head ;
			public Int32 AxNr_Data ;
			//Header Info
			public InterfaceConfig.sParData pos_Head ;
			public double pos_Data ;
			//Header Info
			public InterfaceConfig.sParData imp_Head ;
			public double imp_Data ;

			//Header Info
			public InterfaceConfig.sParData Return_Head ;
			/// <summary>
			/// The return slot is typed as GridTestStat rather than a byte, and Init sets its
			/// length from that type's size.
			/// </summary>
			public Axes.GridTestStat Return_Data ;

			public void Init ()
			{
				MethodID.MethodID = M_GetAxGridT ;
				// AxNr, pos, imp and the return slot give 4.
				MethodID.NumOfParams = 4 ;

				//initialize In-Parameter 1
				AxNr_Head.Dir = InterfaceConfig.eDataDir.d_in;
				AxNr_Head.Length = 4  ;//Int32

				//initialize Out-Parameter 2
				pos_Head.Dir = InterfaceConfig.eDataDir.d_out;
				pos_Head.Length = 8 ;//double

				//initialize Out-Parameter 3
				imp_Head.Dir = InterfaceConfig.eDataDir.d_out;
				imp_Head.Length = 8 ;//double

				//initialize Return-Parameter 
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret ;
				// Unlike the other structs, Return_Data is not preset here, so it starts at the
				// enum's default.
				Return_Head.Length = sizeof(Axes.GridTestStat) ;//Axes.GridTestStat
			}
		}
		#endregion
		#region Struct_M_CancelAxGridT

		/// <summary>
		/// Data structure for wrapping the function data
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_60105
		{
			public InterfaceConfig.sBuffData MethodID ;

			//Header Info
			public InterfaceConfig.sParData AxNr_Head ;
			public Int32 AxNr_Data ;

			//Header Info
			public InterfaceConfig.sParData Return_Head ;
			public Byte Return_Data ;

			public void Init ()
			{
				MethodID.MethodID = M_CancelAxGridT ;
				MethodID.NumOfParams = 2 ;

				//initialize In-Parameter 1
				AxNr_Head.Dir = InterfaceConfig.eDataDir.d_in;
				AxNr_Head.Length = 4  ;//Int32

				//initialize Return-Parameter 
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret ;
				Return_Head.Length = 1 ;//Byte(enum)
				Return_Data = 0 ;
			}
		}
		#endregion
		#region Struct_M_ltestc

		/// <summary>
		/// Data structure for wrapping the function data
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_60106
		{
			public InterfaceConfig.sBuffData MethodID ;

			//Header Info
			public InterfaceConfig.sParData valuec_Head ;
			public double valuec_Data ;
			//Header Info
			public InterfaceConfig.sParData valuel_Head ;
			public double valuel_Data ;
			//Header Info
			public InterfaceConfig.sParData value3_Head ;
			public double value3_Data ;
			//Header Info
			public InterfaceConfig.sParData id_Head ;
			public Int32 id_Data ;

			//Header Info
			public InterfaceConfig.sParData Return_Head ;
			public Byte Return_Data ;

			public void Init ()
			{
				MethodID.MethodID = M_ltestc ;
				// The three doubles, id and the return slot give 5.
				MethodID.NumOfParams = 5 ;

				//initialize Out-Parameter 1
				valuec_Head.Dir = InterfaceConfig.eDataDir.d_out;
				valuec_Head.Length = 8 ;//double

				//initialize Out-Parameter 2
				valuel_Head.Dir = InterfaceConfig.eDataDir.d_out;
				valuel_Head.Length = 8 ;//double

				//initialize Out-Parameter 3
				value3_Head.Dir = InterfaceConfig.eDataDir.d_out;
				value3_Head.Length = 8 ;//double

				//initialize In-Parameter 4
				id_Head.Dir = InterfaceConfig.eDataDir.d_in;
				id_Head.Length = 4  ;//Int32

				//initialize Return-Parameter 
				Return_Head.Dir = InterfaceConfig.eDataDir.d_void ;
				Return_Head.Length = 1 ;//void
				Return_Data = 0 ;
			}
		}
		#endregion
		#region Struct_M_GetAxInfo

		/// <summary>
		/// Data structure for wrapping the function data
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct s_60107
		{
			public InterfaceConfig.sBuffData MethodID ;

			//Header Info
			public InterfaceConfig.sParData p_Head ;
			public Axes.tAxInfo p_Data ;
			//Header Info
			public InterfaceConfig.sParData AxNr_Head ;
			public Int32 AxNr_Data ;

			//Header Info
			public InterfaceConfig.sParData Return_Head ;
			/// <summary>
			/// The return value is a char here, and GetAxInfo passes it back as a char.
			/// </summary>
			public char Return_Data ;

			public void Init ()
			{
				MethodID.MethodID = M_GetAxInfo ;
				MethodID.NumOfParams = 3 ;

				//initialize In-Parameter 1
				p_Head.Dir = InterfaceConfig.eDataDir.d_in;
				// The length is taken from the marshalled size of tAxInfo, the same way as in
				// s_60102.
				p_Head.Length = Marshal.SizeOf(p_Data) ;//Axes.tAxInfo

				//initialize In-Parameter 2
				AxNr_Head.Dir = InterfaceConfig.eDataDir.d_in;
				AxNr_Head.Length = 4  ;//Int32

				//initialize Return-Parameter 
				Return_Head.Dir = InterfaceConfig.eDataDir.d_ret ;
				Return_Head.Length = 1 ;//char (enum)
				Return_Data = (char) 0 ;
			}
		}
		#endregion


		//########## Functions ##########


		#region SerializeNDatPos
		public static byte GetNDatPos (ref Int64 pos , int idx)
		{
s_60101 tStruct = new s_60101 () ;
// Init must run before TransferData. Without it, MethodID and every header stay zero.
tStruct.Init () ;
tStruct.pos_Data = pos ;
tStruct.idx_Data = idx ;

if (!BradeTro.Interface.TransferData<s_60101>(ref tStruct))
{
	// A failed transfer returns 0 and leaves pos at the caller's value.
	return (byte) 0 ;
}
// pos is ref, so the value found in the struct after the transfer replaces the caller's.
pos = tStruct.pos_Data ;
return (byte) tStruct.Return_Data ;
		}
		#endregion
		#region SerializeGetAxData
		public static byte GetAxData (ref Axes.tAxData p , int AxNr)
		{
s_60102 tStruct = new s_60102 () ;
tStruct.Init () ;
// The whole tAxData is copied in. After a successful transfer the struct's copy is written back
// over p.
tStruct.p_Data = p ;
tStruct.AxNr_Data = AxNr ;

if (!BradeTro.Interface.TransferData<s_60102>(ref tStruct))
{
	return (byte) 0 ;
}
p = tStruct.p_Data ;
return (byte) tStruct.Return_Data ;
		}
		#endregion
		#region SerializeAskAxGridT
		public static byte AskAxGridT (int AxNr)
		{
s_60103 tStruct = new s_60103 () ;
tStruct.Init () ;
tStruct.AxNr_Data = AxNr ;

if (!BradeTro.Interface.TransferData<s_60103>(ref tStruct))
{
	return (byte) 0 ;
}
// Only the return byte is of interest, since AxNr is input only.
return (byte) tStruct.Return_Data ;
		}
		#endregion
		#region SerializeGetAxGridT
		public static Axes.GridTestStat GetAxGridT (int AxNr , ref double pos , ref double imp)
		{
s_60104 tStruct = new s_60104 () ;
tStruct.Init () ;
tStruct.AxNr_Data = AxNr ;
tStruct.pos_Data = pos ;
tStruct.imp_Data = imp ;

if (!BradeTro.Interface.TransferData<s_60104>(ref tStruct))
{
	return (Axes.GridTestStat) (-1) ;	// error: < 0
}
// pos and imp are written back only on success. On failure they keep the caller's values.
pos = tStruct.pos_Data ;
imp = tStruct.imp_Data ;
return (Axes.GridTestStat) tStruct.Return_Data ;
		}
		#endregion
		#region SerializeCancelAxGridT
		public static byte CancelAxGridT (int AxNr)
		{
s_60105 tStruct = new s_60105 () ;
tStruct.Init () ;
tStruct.AxNr_Data = AxNr ;

if (!BradeTro.Interface.TransferData<s_60105>(ref tStruct))
{
	return (byte) 0 ;
}
// The result is the return byte from the struct, or 0 when the transfer fails.
return (byte) tStruct.Return_Data ;
		}
		#endregion
		#region Serializeltestc
		public static void ltestc (ref double valuec , ref double valuel , ref double value3 , int id)
		{
s_60106 tStruct = new s_60106 () ;
tStruct.Init () ;
tStruct.valuec_Data = valuec ;
tStruct.valuel_Data = valuel ;
tStruct.value3_Data = value3 ;
tStruct.id_Data = id ;

if (!BradeTro.Interface.TransferData<s_60106>(ref tStruct))
{
	// On failure all three ref values keep what the caller passed.
	return ;
}
// All three doubles are copied back from the struct after a successful transfer.
valuec = tStruct.valuec_Data ;
valuel = tStruct.valuel_Data ;
value3 = tStruct.value3_Data ;
		}
		#endregion
		#region SerializeGetAxInfo
		public static char GetAxInfo (ref Axes.tAxInfo p , int AxNr)
		{
s_60107 tStruct = new s_60107 () ;
tStruct.Init () ;
tStruct.p_Data = p ;
tStruct.AxNr_Data = AxNr ;

if (!BradeTro.Interface.TransferData<s_60107>(ref tStruct))
{
	return (char) 0 ;
}
// p is overwritten only after a successful transfer. On failure the method returns char 0 and
// leaves p unchanged.
p = tStruct.p_Data ;
return (char) tStruct.Return_Data ;
		}
		#endregion
	}
}
