/*
 * Provides one entry point for reading and writing macro variables: local and global values, their
 * null flags and global comments, each addressed by index, channel and, for locals, nesting level.
 * Every call checks AlnoTo.Direct.Config.HMIClientMode again, so a mode change takes effect on the
 * next call. Outside client mode each call goes to the native MacroVariablesDLL. In client mode
 * ten of the fourteen methods forward to MacroVariablesSerialize. The other four, GetLocalVar,
 * SetLocalVar, GetSysByVal and GetSysByName, have no client path and return -1.
 */
namespace AlnoTo.Direct.Channel
{
  using System.Runtime.InteropServices;
           
  
  public class MacroVariables
  {  
      /// <summary>
      /// Reads a local variable's value and its null flag in one call, but only locally. In client
      /// mode it returns -1 and leaves oValue and oNull untouched.
      /// </summary>
      public  static int GetLocalVar (int Index, int Level, int ChIndex, ref double  oValue, ref byte oNull)
      {
        if (AlnoTo.Direct.Config.HMIClientMode)
        {
        return -1;
        }
      return MacroVariablesDLL.GetLocalVar (Index, Level, ChIndex, ref oValue, ref oNull);
      }
      
       public  static int SetLocalVar (int Index, int Level, int ChIndex, double  iValue, byte  iNull)
      {
        if (AlnoTo.Direct.Config.HMIClientMode)
        {
        return -1;
        }
      return MacroVariablesDLL.SetLocalVar (Index, Level, ChIndex, iValue, iNull);
      }
      
       /// <summary>
       /// Returns the comment through an IntPtr rather than a string. The caller converts it with
       /// whichever backend answered.
       /// </summary>
       public  static byte GetGlobalComment (int Index, int ChIndex, ref System.IntPtr Value)
      {
        if (AlnoTo.Direct.Config.HMIClientMode)
        {
        return AlnoTo.Direct.Channel.MacroVariablesSerialize.GetGlobalComment (Index, ChIndex, ref Value);
        
        }
      return MacroVariablesDLL.GetGlobalComment (Index, ChIndex, ref Value);
      }
      
       public  static byte SetGlobalComment (int Index, int ChIndex, [MarshalAs (UnmanagedType.LPWStr)] string Value)
      {
        if (AlnoTo.Direct.Config.HMIClientMode)
        {
        return AlnoTo.Direct.Channel.MacroVariablesSerialize.SetGlobalComment (Index, ChIndex, Value);
        
        }
      return MacroVariablesDLL.SetGlobalComment (Index, ChIndex, Value);
      }
     
       /// <summary>
       /// Value and null state are separate calls here. Reading a value says nothing about whether
       /// the variable is null; use GetGlobalNull for that.
       /// </summary>
       public  static byte GetGlobalValue (int Index, int ChIndex, ref double Value)
      {
        if (AlnoTo.Direct.Config.HMIClientMode)
        {
        return AlnoTo.Direct.Channel.MacroVariablesSerialize.GetGlobalValue (Index, ChIndex, ref Value);
        
        }
      return MacroVariablesDLL.GetGlobalValue (Index, ChIndex, ref Value);
      }
      
       public  static byte SetGlobalValue (int Index, int ChIndex, double Value)
      {
        if (AlnoTo.Direct.Config.HMIClientMode)
        {
        return AlnoTo.Direct.Channel.MacroVariablesSerialize.SetGlobalValue (Index, ChIndex, Value);
        
        }
      return MacroVariablesDLL.SetGlobalValue (Index, ChIndex, Value);
      }
      
       public  static byte GetGlobalNull (int Index, int ChIndex, ref byte Null)
      {
        if (AlnoTo.Direct.Config.HMIClientMode)
        {
        return AlnoTo.Direct.Channel.MacroVariablesSerialize.GetGlobalNull (Index, ChIndex, ref Null);
        
        }
      return MacroVariablesDLL.GetGlobalNull (Index, ChIndex, ref Null);
      }
      
       public  static byte SetGlobalNull (int Index, int ChIndex, byte Null)
      {
        if (AlnoTo.Direct.Config.HMIClientMode)
        {
        return AlnoTo.Direct.Channel.MacroVariablesSerialize.SetGlobalNull (Index, ChIndex, Null);
        
        }
      return MacroVariablesDLL.SetGlobalNull (Index, ChIndex, Null);
      }
      
       /// <summary>
       /// Level selects the nesting level of the local variable. The same index can exist on
       /// several levels.
       /// </summary>
       public  static byte GetLocalValue (int Index, int Level, int ChIndex, ref double Value)
      {
        if (AlnoTo.Direct.Config.HMIClientMode)
        {
        return AlnoTo.Direct.Channel.MacroVariablesSerialize.GetLocalValue (Index, Level, ChIndex, ref Value);
        
        }
      return MacroVariablesDLL.GetLocalValue (Index, Level, ChIndex, ref Value);
      }
      
       public  static byte SetLocalValue (int Index, int Level, int ChIndex, double Value)
      {
        if (AlnoTo.Direct.Config.HMIClientMode)
        {
        return AlnoTo.Direct.Channel.MacroVariablesSerialize.SetLocalValue (Index, Level, ChIndex, Value);
        
        }
      return MacroVariablesDLL.SetLocalValue (Index, Level, ChIndex, Value);
      }
      
       public  static byte GetLocalNull (int Index, int Level, int ChIndex, ref byte Null)
      {
        if (AlnoTo.Direct.Config.HMIClientMode)
        {
        return AlnoTo.Direct.Channel.MacroVariablesSerialize.GetLocalNull (Index, Level, ChIndex, ref Null);
        
        }
      return MacroVariablesDLL.GetLocalNull (Index, Level, ChIndex, ref Null);
      }
      
      
       public  static byte SetLocalNull (int Index, int Level, int ChIndex, byte Null)
      {
        if (AlnoTo.Direct.Config.HMIClientMode)
        {
        return AlnoTo.Direct.Channel.MacroVariablesSerialize.SetLocalNull (Index, Level, ChIndex, Null);
        
        }
      return MacroVariablesDLL.SetLocalNull (Index, Level, ChIndex, Null);
      }
      
       /// <summary>
       /// Takes a ref to one double plus a count and hands both straight to the native call. Client
       /// mode returns -1 without filling anything.
       /// </summary>
       public  static int GetSysByVal (int iMacroVal, int iChIdx, ref double oValues, ref byte oNull, int iNumbOfVal)
      {
        if (AlnoTo.Direct.Config.HMIClientMode)
        {
        return -1;
        
        }
      return MacroVariablesDLL.GetSysByVal (iMacroVal, iChIdx, ref oValues, ref oNull, iNumbOfVal);
      }
      
       /// <summary>
       /// Addresses the system variable by name instead of by number. It has the same local-only
       /// behaviour as GetSysByVal.
       /// </summary>
       public  static int GetSysByName (string iName, int iChIdx, ref double oValues, ref byte oNull, int iNumbOfVal)
      {
        if (AlnoTo.Direct.Config.HMIClientMode)
        {
        return -1;
        
        }
      return MacroVariablesDLL.GetSysByName (iName, iChIdx, ref oValues, ref oNull, iNumbOfVal);
      }
      
      
      
  }
}
