/*
 * Defines the states and fixed-layout records of a program block search, and routes each search
 * call to one of two backends. The enum gives the search states as bytes. The structs are the
 * records that GetProgramSearchMST, GetProgramSearchSpindleData and GetProgramSearchRemainPath
 * hand over by ref. Each static method forwards its arguments unchanged to BlockSearchSerialize
 * when Config.HMIClientMode is true, and to BlockSearchDLL otherwise, and returns that backend's
 * result.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Channel
{
    public class BlockSearch
    {
        /// <summary>
        /// The byte underlying type lets a state be cast straight to the byte searchstate parameter
        /// of SetProgramSearchState, or compared with the byte GetProgramSearchState writes back.
        /// Values run from 0 to 16 with no gaps.
        /// </summary>
        public enum BlockSearchState : byte
        {
            NoSearch = 0,
            SearchCancel = 1,
            SearchStarted = 2,
            /// <summary>
            /// From here on the states come in A/M pairs with the M member one above the A member,
            /// e.g. SearchStartWithSRCHA = 3 and SearchStartWithSRCHM = 4, up to CollectExecEndA =
            /// 15 and CollectExecEndM = 16. Keep that numbering when adding members.
            /// </summary>
            SearchStartWithSRCHA = 3,
            SearchStartWithSRCHM = 4,
            SearchStartWithGOTOA = 5,
            SearchStartWithGOTOM = 6,
            SearchEndWithSRCHA = 7,
            SearchEndWithSRCHM = 8,

            // actual search state - only for internal use
            FoundSRCHA = 9,
            FoundSRCHM = 10,
            CollectExecReadyA = 11,	// after FoundSRCH
            CollectExecReadyM = 12,
            CollectExecRunA = 13,
            CollectExecRunM = 14,
            CollectExecEndA = 15,	// collecting is done
            CollectExecEndM = 16
        };

        /// <summary>
        /// Record filled through GetProgramSearchMST. It has no StructLayout attribute, so the
        /// default sequential layout keeps declaration order. The MarshalAs attributes fix each
        /// scalar's native width, e.g. ConstSurfP as one signed byte and ToolChng as one byte.
        /// </summary>
        public struct ChSearchDatas
        {
            [MarshalAs(UnmanagedType.I4)]
            public Int32 Iternumber;
            /// <summary>
            /// Both ChSearchMCode records are embedded inline, 16 Int32 values each, so together
            /// they take 128 bytes between Iternumber and Spnumb.
            /// </summary>
            public ChSearchMCode MCodeOther;
            public ChSearchMCode MCodeGroup;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 Spnumb;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 MaxSpSpeedClamp;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 ConstSurfSpeed;
            [MarshalAs(UnmanagedType.I1)]
            public sbyte ConstSurfP;
            [MarshalAs(UnmanagedType.U1)]
            public bool ToolChng;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 ToolPre;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 ToolAct;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 NumberofPrgrSp;
            /// <summary>
            /// ByValArray makes each array an inline run of exactly SizeConst ChSearchASCIIDat
            /// elements in the native record, not a pointer: 3 here and 4 for each macro array.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public ChSearchASCIIDat[] PLCAuxFunc;   // from BlockSearch card - 3 CH programed values (0..2) for PLC Function
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public ChSearchASCIIDat[] ABCSmacro;    // 4 CH programed values (10..13) for Macros (def. AAngle, BAngle, CAngle, SideAngle)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public ChSearchASCIIDat[] ASCIImacro;   // 4 CH programed values (10..13) for internal (Address A..D) Macros (def. A2..A5)

            /// <summary>
            /// Unlike the U1 flags above, this bool has no MarshalAs, so it marshals as the default
            /// four-byte Win32 BOOL.
            /// </summary>
            public bool PrgmacroSection;	// section PRGMACRO in program is active
        }

        /// <summary>
        /// Address is a char without MarshalAs in a struct with no CharSet, so it marshals as one
        /// ANSI byte. Value and LogInc are fixed to an eight-byte double and a signed byte.
        /// </summary>
        public struct ChSearchASCIIDat
        {
            public char Address;     // Programmed Address 
            [MarshalAs(UnmanagedType.R8)]
            public double Value;       // Value for Address 
            [MarshalAs(UnmanagedType.I1)]
            public sbyte LogInc;       // 0=not programmed, 1=inc, -1=log, 2=there exists a var-definition in macro-program
        }

        /// <summary>
        /// Sixteen separate double fields rather than an array, so the native order is simply
        /// declaration order from iptrAxis1 to iptrAxis16. With default packing, 4 bytes of padding
        /// follow the Int32 mask so the doubles start on an 8-byte boundary, giving 4 + 4 + 16 × 8
        /// = 136 bytes.
        /// </summary>
        public struct ChSearchRemainPath
        {
            [MarshalAs(UnmanagedType.I4)]
            public Int32 RetraceAxesMask;
            [MarshalAs(UnmanagedType.R8)]
            public double iptrAxis1;		// retrace-position in [mm], [deg] for rot. axis,...
            [MarshalAs(UnmanagedType.R8)]
            public double iptrAxis2;
            [MarshalAs(UnmanagedType.R8)]
            public double iptrAxis3;
            [MarshalAs(UnmanagedType.R8)]
            public double iptrAxis4;
            [MarshalAs(UnmanagedType.R8)]
            public double iptrAxis5;
            [MarshalAs(UnmanagedType.R8)]
            public double iptrAxis6;
            [MarshalAs(UnmanagedType.R8)]
            public double iptrAxis7;
            [MarshalAs(UnmanagedType.R8)]
            public double iptrAxis8;
            [MarshalAs(UnmanagedType.R8)]
            public double iptrAxis9;
            [MarshalAs(UnmanagedType.R8)]
            public double iptrAxis10;
            [MarshalAs(UnmanagedType.R8)]
            public double iptrAxis11;
            [MarshalAs(UnmanagedType.R8)]
            public double iptrAxis12;
            [MarshalAs(UnmanagedType.R8)]
            public double iptrAxis13;
            [MarshalAs(UnmanagedType.R8)]
            public double iptrAxis14;
            [MarshalAs(UnmanagedType.R8)]
            public double iptrAxis15;
            [MarshalAs(UnmanagedType.R8)]
            public double iptrAxis16;
        }

        /// <summary>
        /// Record written by GetProgramSearchSpindleData. U1 keeps both bools to one byte each
        /// instead of the four-byte default.
        /// </summary>
        public struct ChSearchSpData
        {
            [MarshalAs(UnmanagedType.I4)]
            public Int32 GlIndex;		    // global phys. spindle index
            [MarshalAs(UnmanagedType.U1)]
            public bool SpProgrammed;    // 1..number of programmed spindles, 0..not
            [MarshalAs(UnmanagedType.I4)]
            public Int32 MGear;
            [MarshalAs(UnmanagedType.R8)]
            public double Spindle;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 MRev;
            [MarshalAs(UnmanagedType.U1)]
            public bool ToolChng;        // if ToolChng = 1 the following Tool is active for this PhSpindle
            [MarshalAs(UnmanagedType.I4)]
            public Int32 ToolPre;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 ToolAct;
        }

        /// <summary>
        /// Sixteen consecutive Int32 fields, 64 bytes, declared one by one so the layout is fixed
        /// without an inline array.
        /// </summary>
        public struct ChSearchMCode
        {
            [MarshalAs(UnmanagedType.I4)]
            public Int32 MGR1;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 MGR2;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 MGR3;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 MGR4;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 MGR5;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 MGR6;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 MGR7;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 MGR8;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 MGR9;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 MGR10;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 MGR11;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 MGR12;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 MGR13;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 MGR14;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 MGR15;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 MGR16;
        }

        /// <summary>
        /// Config.HMIClientMode is read on every call, not cached, so changing it takes effect on
        /// the next call of any method here.
        /// </summary>
        public static int SetProgramSearch(Int32 ch, Int32 aut, [MarshalAs(UnmanagedType.LPWStr)] string program, Int32 charnumber, Int32 linelength, Int32 iternumber)
        {
            if (Config.HMIClientMode)
                return BlockSearchSerialize.SetProgramSearch(ch, aut, program, charnumber, linelength, iternumber);
            else
                return BlockSearchDLL.SetProgramSearch(ch, aut, program, charnumber, linelength, iternumber);
        }

        /// <summary>
        /// searchstate is a raw byte; pass a BlockSearchState value cast to byte.
        /// </summary>
        public static int SetProgramSearchState(Int32 ch, Int32 aut, byte searchstate)
        {
            if (Config.HMIClientMode)
                return BlockSearchSerialize.SetProgramSearchState(ch, aut, searchstate);
            else
                return BlockSearchDLL.SetProgramSearchState(ch, aut, searchstate);
        }

        /// <summary>
        /// searchstate is by ref, so the chosen backend can write the state into the caller's
        /// variable. The int return is a separate result.
        /// </summary>
        public static int GetProgramSearchState(Int32 ch, Int32 aut, ref byte searchstate)
        {
            if (Config.HMIClientMode)
                return BlockSearchSerialize.GetProgramSearchState(ch, aut, ref searchstate);
            else
                return BlockSearchDLL.GetProgramSearchState(ch, aut, ref searchstate);
        }

        /// <summary>
        /// Unlike the other wrappers this one returns a char, taken straight from the backend.
        /// </summary>
        public static char SetProgramSearchRetsBlocks(Int32 ch, [MarshalAs(UnmanagedType.LPWStr)] string blocks, [MarshalAs(UnmanagedType.LPWStr)] string blocksPos, bool end)
        {
            if (Config.HMIClientMode)
                return BlockSearchSerialize.SetProgramSearchRetsBlocks(ch, blocks, blocksPos, end);
            else
                return BlockSearchDLL.SetProgramSearchRetsBlocks(ch, blocks, blocksPos, end);
        }

        /// <summary>
        /// SrchData is by ref, so the backend works on the caller's own struct, including its
        /// inline arrays.
        /// </summary>
        public static byte GetProgramSearchMST(Int32 ch, ref ChSearchDatas SrchData)
        {
            if (Config.HMIClientMode)
                return BlockSearchSerialize.GetProgramSearchMST(ch, ref SrchData);
            else
                return BlockSearchDLL.GetProgramSearchMST(ch, ref SrchData);
        }

        /// <summary>
        /// SpPhyIndex is passed on next to ch, and SpindleData is by ref, so the backend can write
        /// the spindle record into the caller's struct.
        /// </summary>
        public static byte GetProgramSearchSpindleData(Int32 ch, Int32 SpPhyIndex, ref ChSearchSpData SpindleData)
        {
            if (Config.HMIClientMode)
                return BlockSearchSerialize.GetProgramSearchSpindleData(ch, SpPhyIndex, ref SpindleData);
            else
                return BlockSearchDLL.GetProgramSearchSpindleData(ch, SpPhyIndex, ref SpindleData);
        }

        /// <summary>
        /// Remain is by ref, so the backend can write all sixteen axis values and the mask into the
        /// caller's struct.
        /// </summary>
        public static byte GetProgramSearchRemainPath(Int32 ch, ref ChSearchRemainPath Remain)
        {
            if (Config.HMIClientMode)
                return BlockSearchSerialize.GetProgramSearchRemainPath(ch, ref Remain);
            else
                return BlockSearchDLL.GetProgramSearchRemainPath(ch, ref Remain);
        }
    }
}
