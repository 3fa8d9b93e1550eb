/*
 * Wraps five remote message calls. Each public method builds a struct with a fixed, sequential
 * layout and calls its Init to stamp the method number and each parameter header (direction and
 * byte length). It then sets the input fields, passes the struct by reference to
 * BradeTro.Interface.TransferData and reads the outputs and Return_Data back from the same struct.
 * A failed transfer yields -1, except in GetNumberOfRtMsg, which yields 0. The private M_ fields
 * tie each struct to its method number.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Common
{
  //------------------------ INTERFACE --------------------
  internal class MessagesSerialize
  {
    //####################### METHOD CALLS #################
    static private uint M_GetNumberOfRtMsg = 10403;
    /// <summary>
    /// Returns the remote message count, or 0 when the transfer fails, so a failure looks the same
    /// to the caller as an empty list.
    /// </summary>
    public static int GetNumberOfRtMsg()
    {
      s_10403 s = new s_10403(); s.Init();
      if (!BradeTro.Interface.TransferData<s_10403>(ref s)) return 0;
      return s.Return_Data;
    }

    static private uint M_GetMsgToScreen = 10404;
    /// <summary>
    /// iIndex picks the message to fetch. oMessage is assigned only after a successful transfer, so
    /// on -1 the caller's value is left as it was passed in.
    /// </summary>
    public static int GetMsgToScreen(int iIndex, ref Messages.tMessage oMessage)
    {
      s_10404 s = new s_10404(); s.Init();
      s.Index_Data = iIndex;
      if (!BradeTro.Interface.TransferData<s_10404>(ref s))
        return -1;
      oMessage = s.Message_Data;
      return s.Return_Data;
    }

    static private uint M_SetMsgFromCSharp = 10405;
    public static int SetMsgFromCSharp(Messages.tMessage iMessage)
    {
      s_10405 s = new s_10405(); s.Init();
      s.Message_Data = iMessage;
      if (!BradeTro.Interface.TransferData<s_10405>(ref s))
        return -1;
      return s.Return_Data;
    }

    static private uint M_SetActMessage = 10406;
    /// <summary>
    /// All six arguments are sent as inputs. Cancel travels as a single byte (its header length is
    /// 1), and the others travel as 4-byte ints.
    /// </summary>
    public static int SetActMessage(int iIndex, int Ch, int Gr, int Nr, int Ind, byte Cancel)
    {
      s_10406 s = new s_10406(); s.Init();
      s.Index_Data = iIndex;
      s.Ch_Data = Ch; s.Gr_Data = Gr; s.Nr_Data = Nr; s.Ind_Data = Ind; s.Cancel_Data = Cancel;
      if (!BradeTro.Interface.TransferData<s_10406>(ref s))
        return -1;
      return s.Return_Data;
    }

    static private uint M_GetCurrentLogFile = 10407;
    /// <summary>
    /// On success oName gets the server path converted by Config.Conv_ServerToClient. If that
    /// conversion returns false, the raw server string is used instead. On transfer failure oName
    /// is untouched and -1 is returned.
    /// </summary>
    public static int GetCurrentLogFile(ref string oName)
    {
      s_10407 s = new s_10407(); s.Init();
      if (!BradeTro.Interface.TransferData<s_10407>(ref s))
        return -1;

      //Convert path
      if (!Config.Conv_ServerToClient(s.Name_Data, ref oName))
        oName = s.Name_Data;

      return s.Return_Data;
    }

    //####################### DATA STRUCT #################
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct s_10403
    {
      public InterfaceConfig.sBuffData MethodID;
      public InterfaceConfig.sParData Return_Head;
      public int Return_Data;

      /// <summary>
      /// Must run before the transfer. It writes the method number and header metadata, which a
      /// default-constructed struct would lack.
      /// </summary>
      public void Init()
      {
        MethodID.MethodID = MessagesSerialize.M_GetNumberOfRtMsg;
        MethodID.NumOfParams = 1;
        Return_Head.Dir = InterfaceConfig.eDataDir.d_ret; Return_Head.Length = 4;
        Return_Data = 0;
      }
    }
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct s_10404
    {
      public InterfaceConfig.sBuffData MethodID;
      public InterfaceConfig.sParData Index_Head; public int Index_Data;
      public InterfaceConfig.sParData Message_Head; public Messages.tMessage Message_Data;
      public InterfaceConfig.sParData Return_Head; public int Return_Data;

      public void Init()
      {
        MethodID.MethodID = MessagesSerialize.M_GetMsgToScreen;
        MethodID.NumOfParams = 1;
        Index_Head.Dir = InterfaceConfig.eDataDir.d_in; Index_Head.Length = 4;
        Message_Head.Dir = InterfaceConfig.eDataDir.d_out;
        Return_Head.Dir = InterfaceConfig.eDataDir.d_ret; Return_Head.Length = 4;
        Return_Data = -1;
      }
    }
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct s_10405
    {
      public InterfaceConfig.sBuffData MethodID;
      public InterfaceConfig.sParData Message_Head; public Messages.tMessage Message_Data;
      public InterfaceConfig.sParData Return_Head; public int Return_Data;

      public void Init()
      {
        MethodID.MethodID = MessagesSerialize.M_SetMsgFromCSharp;
        MethodID.NumOfParams = 1;
        Message_Head.Dir = InterfaceConfig.eDataDir.d_in;
        Return_Head.Dir = InterfaceConfig.eDataDir.d_ret; Return_Head.Length = 4;
        Return_Data = -1;
      }
    }
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct s_10406
    {
      public InterfaceConfig.sBuffData MethodID;
      public InterfaceConfig.sParData Index_Head; public int Index_Data;
      public InterfaceConfig.sParData Ch_Head; public int Ch_Data;
      public InterfaceConfig.sParData Gr_Head; public int Gr_Data;
      public InterfaceConfig.sParData Nr_Head; public int Nr_Data;
      public InterfaceConfig.sParData Ind_Head; public int Ind_Data;
      public InterfaceConfig.sParData Cancel_Head; public byte Cancel_Data;
      public InterfaceConfig.sParData Return_Head; public int Return_Data;

      public void Init()
      {
        MethodID.MethodID = MessagesSerialize.M_SetActMessage;
        MethodID.NumOfParams = 6;
        Index_Head.Dir = InterfaceConfig.eDataDir.d_in; Index_Head.Length = 4;
        Ch_Head.Dir = InterfaceConfig.eDataDir.d_in; Ch_Head.Length = 4;
        Gr_Head.Dir = InterfaceConfig.eDataDir.d_in; Gr_Head.Length = 4;
        Nr_Head.Dir = InterfaceConfig.eDataDir.d_in; Nr_Head.Length = 4;
        Ind_Head.Dir = InterfaceConfig.eDataDir.d_in; Ind_Head.Length = 4;
        Cancel_Head.Dir = InterfaceConfig.eDataDir.d_in; Cancel_Head.Length = 1;
        Return_Head.Dir = InterfaceConfig.eDataDir.d_ret; Return_Head.Length = 4;
        Return_Data = 0;
      }
    }
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct s_10407
    {
      public InterfaceConfig.sBuffData MethodID;
      public InterfaceConfig.sParData Name_Head;
      /// <summary>
      /// With CharSet.Unicode and SizeConst 300, the string is marshalled as a fixed block of 300
      /// UTF-16 characters, and longer text is cut to fit.
      /// </summary>
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 300)]
      public string Name_Data;
      public InterfaceConfig.sParData Return_Head; public int Return_Data;

      public void Init()
      {
        MethodID.MethodID = MessagesSerialize.M_GetCurrentLogFile;
        MethodID.NumOfParams = 2;
        // The 600 bytes come from 300 characters at 2 bytes each, matching SizeConst above.
        // Changing one of these values means changing the other.
        Name_Head.Dir = InterfaceConfig.eDataDir.d_out; Name_Head.Length = 300 * 2;
        Return_Head.Dir = InterfaceConfig.eDataDir.d_ret; Return_Head.Length = 4;
        Return_Data = 0;
      }
    }
  }

}
