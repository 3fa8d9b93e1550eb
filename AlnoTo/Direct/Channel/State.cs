/*
 * Each static getter reads Config.HMIClientMode on every call and forwards to StateSerialize when
 * it is set, otherwise to StateDLL. The caller's ref struct is passed straight through for the
 * chosen backend to fill, and that backend's byte result is returned unchanged. The nested structs
 * define the layouts those backends fill. ChGCode needs Init before use, because its array is null
 * in a default instance.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Channel
{
  //------------------------ INTERFACE --------------------
  public class State
  {
    public static Byte GetChState(int ChNr, ref tChState p)
    {
      // Because the mode is checked per call, changing Config.HMIClientMode at runtime switches
      // the backend for the next call.
      if (Config.HMIClientMode) return StateSerialize.GetChState(ChNr, ref p);
      return StateDLL.GetChState(ChNr, ref p);

    }

    /// <summary>
    /// This value sets both the length Init allocates and the marshalling SizeConst of GGroup, so
    /// changing it changes both together.
    /// </summary>
    public const int NumberOfGroupG = 35;
    public static Byte GetGCode(int ch, int gr, ref int gcode)
    {
      if (Config.HMIClientMode) return StateSerialize.GetGCode(ch, gr, ref gcode);
      return StateDLL.GetGCode(ch, gr, ref gcode);
    }

    public static Byte GetAllGCode(int ch, ref ChGCode gcodes)
    {
      if (Config.HMIClientMode) return StateSerialize.GetAllGCode(ch, ref gcodes);
      return StateDLL.GetAllGCode(ch, ref gcodes);
    }

    public static Byte GetMCodes(int ChNr, ref tMCode p)
    {
      if (Config.HMIClientMode) return StateSerialize.GetMCodes(ChNr, ref p);
      return StateDLL.GetMCodes(ChNr, ref p);
    }

    public struct tChState
    {
       public double IncrVal; //GetIncrVal
      public double SetFeed; //GetSetFeed; GetFVal
      public double ActFeed; //GetActFeed
      public int FOverride;
      public int ROverride; //GetROverride
      public int Jog;  //GetJOG
      public int Incr; //GetIncr
      public int Hndl; //GetHndl
      public int Ref; //GetRef
      public int Sbex; //GetSBex
      public int Mdi; //GetMDI
      public int Aut; //GetAUT
      public int Edit; //GetEdit
      public int Start; //GetStart
      public int Stop; //GetStop
      public int ToolNumber; //GetActTo
      public int iLengthCorrCell;
      public int iRadiusCorrCell;
      public int ActSpindlePhys;
      public int ActSpindleLog;
      public int Wait;
      public byte Move; //GetMove
      public byte Fin;  //GetFinR
      public byte Pos; //GetPosF
      public byte DisOvr;
      public byte INTD;
      public byte HOLD;
      public byte TEST;
      public byte MLOCK;
      public byte DRYRUN;
      public byte FLOCK;
      public byte MmRot; //GetMmOr
      public int SecCorrX; //GetSecOffX
      public int SecCorrY; //GetSecOffY
      public int SecCorrZ; //GetSecOffZ
      /// <summary>
      /// U1 marshals this bool as one byte, matching the neighbouring byte fields, instead of the
      /// default four-byte Win32 BOOL.
      /// </summary>
      [MarshalAs(UnmanagedType.U1)] public bool TLCalibrate;
      public byte TLSpSel;
      [MarshalAs(UnmanagedType.U1)] public bool WPCalibrate;
      public byte WPSpSel;
      public int OffsetNo;
      public int TouchMask;
      public double ToolRadius;
      public byte QValue;

      public bool IsModeNull()
      {
        // Only the seven mode flags are tested, and all must be zero. For example, Mdi = 1 gives
        // false. Sbex, Start and Stop do not affect the result.
        if (Jog == 0 && Hndl == 0 && Incr == 0 && Aut == 0 && Edit == 0 && Mdi == 0 && Ref == 0) return true;
        return false;
      }
    }


    public struct ChGCode
    {
      /// <summary>
      /// Allocates NumberOfGroupG zeroed ints and replaces any existing array.
      /// </summary>
      public void Init() { GGroup = new int[NumberOfGroupG]; }
      /// <summary>
      /// ByValArray embeds exactly NumberOfGroupG ints inline in the native layout, ahead of
      /// GGroup14_P.
      /// </summary>
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = NumberOfGroupG)] public int[] GGroup;
      public int GGroup14_P;
    }

    public struct tMCode
    {
      public int MGR1;
      public int MGR2;
      public int MGR3;
      public int MGR4;
      public int MGR5;
      public int MGR6;
      public int MGR7;
      public int MGR8;
      public int MGR9;
      public int MGR10;
      public int MGR11;
      public int MGR12;
      public int MGR13;
      public int MGR14;
      public int MGR15;
      public int MGR16;
    }


  }
}
