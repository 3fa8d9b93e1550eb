using System ;
using System.Runtime.InteropServices ;

using AlnoTo ;

namespace AlnoTo.Direct  
{
	internal class MacroVariablesDLL
	{
		#region Variable 31

		/// <summary>
		/// Gets the local value of the variable specified by the parameters.
		/// </summary>
		/// <param name="Index">depth of variable; usually 1</param>
		/// <param name="Level">level/numnber of channel</param>
		/// <param name="ChIndex">index of variable</param>
		/// <param name="oValue">buffer for return value</param>
		/// <param name="oNull">indicates if variable is valid</param>
		[DllImport("NCTrtch.dll", EntryPoint = "GetMacroLocalVar_API", SetLastError = true)]
		public static extern int GetLocalVar(Int32 Index, Int32 Level, Int32 ChIndex, ref double oValue, ref byte oNull) ;

		/// <summary>
		/// Sets the local value of the specified variable.
		/// </summary>
		/// <param name="Index">depth of variable; usually 1</param>
		/// <param name="Level">level/numnber of channel</param>
		/// <param name="ChIndex">index of variable</param>
		/// <param name="iValue">value to which variable should be set</param>
		/// <param name="iNull">indicates if variable is valid</param>
		[DllImport("NCTrtch.dll", EntryPoint = "SetMacroLocalVar_API", SetLastError = true)]
		public static extern int SetLocalVar(Int32 Index, Int32 Level, Int32 ChIndex, double iValue, byte iNull) ;

		#endregion

		/// <summary>
		/// Gets comment of variable
		/// </summary>
		[DllImport("NCTrtlib.dll", EntryPoint = "GetMacroGlobalComment", CharSet = CharSet.Unicode)]
		public static extern byte GetGlobalComment(Int32 Index, Int32 ChIndex, ref IntPtr Value);

		/// <summary>
		/// Sets comment of variable
		/// </summary>
		[DllImport("NCTrtlib.dll", EntryPoint = "SetMacroGlobalComment", CharSet = CharSet.Unicode)]
		public static extern byte SetGlobalComment(Int32 Index, Int32 ChIndex, [MarshalAs(UnmanagedType.LPWStr)]string Value);

		/// <summary>
		/// Gets value of variable
		/// </summary>
		[DllImport("NCTrtlib.dll", EntryPoint = "GetMacroGlobalValue", SetLastError = true)]
		public static extern byte GetGlobalValue(Int32 Index, Int32 ChIndex, ref double Value); // variable value

		/// <summary>
		/// Sets value of variables
		/// </summary>
		[DllImport("NCTrtlib.dll", EntryPoint = "SetMacroGlobalValue", CharSet = CharSet.Unicode)]
		public static extern byte SetGlobalValue(Int32 Index, Int32 ChIndex, double Value); // variable value

		/// <summary>
		/// Gets variable state
		/// </summary>
		[DllImport("NCTrtlib.dll", EntryPoint = "GetMacroGlobalNull", SetLastError = true)]
		public static extern byte GetGlobalNull(Int32 Index, Int32 ChIndex, ref byte Null); // variable is null

		/// <summary>
		/// Sets variable state
		/// </summary>
		[DllImport("NCTrtlib.dll", EntryPoint = "SetMacroGlobalNull", CharSet = CharSet.Unicode)]
		public static extern byte SetGlobalNull(Int32 Index, Int32 ChIndex, byte Null); // variable is null

		//----- Local Variable ---------------------------------------------------------------

		/// <summary>
		/// Gets the local value of the variable specified by the parameters.
		/// </summary>
		/// <param name="Index">depth of variable; usually 1</param>
		/// <param name="Level">level/numnber of channel</param>
		/// <param name="ChIndex">index of variable</param>
		/// <param name="Value">buffer for return value</param>
		/// <returns>1: variable invalid</returns>
		[DllImport("NCTrtlib.dll", EntryPoint = "GetVariable33_Value", SetLastError = true)]
		public static extern byte GetLocalValue(Int32 Index, Int32 Level, Int32 ChIndex, ref double Value); // local variable value

		/// <summary>
		/// Sets the local value of the specified variable.
		/// </summary>
		/// <param name="Index">depth of variable; usually 1</param>
		/// <param name="Level">level/numnber of channel</param>
		/// <param name="ChIndex">index of variable</param>
		/// <param name="Value">value to which variable should be set</param>
		/// <returns>1: variable invalid</returns>
		[DllImport("NCTrtlib.dll", EntryPoint = "SetVariable33_Value", CharSet = CharSet.Unicode)]
		public static extern byte SetLocalValue(Int32 Index, Int32 Level, Int32 ChIndex, double Value); // local variable value

		/// <summary>
		/// check if local variable is null
		/// </summary>
		/// <param name="Index">depth of variable; usually 1</param>
		/// <param name="Level">level/numnber of channel</param>
		/// <param name="ChIndex">index of variable</param>
		/// <param name="Null">buffer for output</param>
		/// <returns>1: variable invalid</returns>
		[DllImport("NCTrtlib.dll", EntryPoint = "GetVariable33_Null", SetLastError = true)]
		public static extern byte GetLocalNull(Int32 Index, Int32 Level, Int32 ChIndex, ref byte Null); // local variable value

		/// <summary>
		/// set local variable to null
		/// </summary>
		/// <param name="Index">depth of variable; usually 1</param>
		/// <param name="Level">level/numnber of channel</param>
		/// <param name="ChIndex">index of variable</param>
		/// <param name="Null">null value</param>
		/// <returns>1: variable invalid</returns>
		[DllImport("NCTrtlib.dll", EntryPoint = "SetVariable33_Null", CharSet = CharSet.Unicode)]
		public static extern byte SetLocalNull(Int32 Index, Int32 Level, Int32 ChIndex, byte Null); // local variable value

		//----- Macro Variable ---------------------------------------------------------------
		// method to refresh the macro variable while macro runs or stopped, it
		// returns a reduced set of data
		// iMacroVal=1, return all motion axis data (Name, type, dim, null )
		// iMacroVal=2, return NC data (Name, type, dim, null)
		// iMacroVal=3, return PLC data (Name, type, dim, value)
		// iMacroVal=4, return Tool data (Name, type, dim, value)
		// iMacroVal=5, return interpreter data (Name, type, dim, null)
		// iMacroVal=6, return NC data except PLC signals (Name, type, dim, value, null)
		// iMacroVal=8, return Global FLT parameter (Name, type, dim, value)
		// iMacroVal=9, return Global FLT selected global axis positions due to the axis number choosen (Name, type, dim, value (FLT), array positions with Array and APC units)
		// iChIdx: is used for the NC and interpreter channel
		[DllImport("NCTrtlib.dll", EntryPoint = "GetMacroSysByVal", CharSet = CharSet.Unicode)]
		public static extern int GetSysByVal(Int32 iMacroVal, Int32 iChIdx, ref double oValues, ref byte oNull, Int32 iNumbOfVal) ;

		[DllImport("NCTrtlib.dll", EntryPoint = "GetMacroSysByName", CharSet = CharSet.Unicode)]
		public static extern int GetSysByName(string iName, Int32 iChIdx, ref double oValues, ref byte oNull, Int32 iNumbOfVal) ;
	}
}
