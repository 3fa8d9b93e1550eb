/*
 * Routes program-related calls for a channel to one of two backends: when Config.HMIClientMode is
 * set, each call goes to ProgramsSerialize, otherwise to ProgramsDLL. Arguments and ref parameters
 * are passed straight through, and the chosen backend's result is returned unchanged. The mode is
 * read again on every call, so changing it switches the backend for the next call without any
 * reset. Two nested structs hold the list entries and the level state of a running program.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;


namespace AlnoTo.Direct.Channel
{
    public class Programs
    {
        public static byte SetBlock(Int32 ch, string block)
        {
            if (Config.HMIClientMode)
                return ProgramsSerialize.SetBlock(ch, block);
            else
                return ProgramsDLL.SetBlock(ch, block);
        }

        /// <summary>
        /// The MarshalAs attributes on these parameters only matter when this method is itself
        /// called through interop; for managed callers the strings are forwarded to the backend as
        /// ordinary strings.
        /// </summary>
        public static Int32 SetProgram(Int32 ch, Int32 aut,
                                        [MarshalAs(UnmanagedType.LPWStr)] string path,
                                        [MarshalAs(UnmanagedType.LPWStr)] string filename,
                                        [MarshalAs(UnmanagedType.LPWStr)] string ext)
        {
            if (Config.HMIClientMode)
                return ProgramsSerialize.SetProgram(ch, aut, path, filename, ext);
            else
                return ProgramsDLL.SetProgram(ch, aut, path, filename, ext);
        }

        /// <summary>
        /// Every ref argument, including the program pointer, ends up holding whatever the selected
        /// backend wrote into it.
        /// </summary>
        public static Int32 GetPrgAndLevel(Int32 ch, Int32 aut,
            ref Int32 level, 
            ref IntPtr program, 
            ref int CharNumber,    
            ref int repeatNumber, 
            ref bool listEn)
        {
            if (Config.HMIClientMode)
                return ProgramsSerialize.GetPrgAndLevel(ch, aut,
                     ref level, ref program, ref CharNumber,
                    ref repeatNumber, ref listEn);
            else
                return ProgramsDLL.GetPrgAndLevel(
                    ch, aut, ref level, ref program, 
                    ref CharNumber, ref repeatNumber, ref listEn);
        }

        public static Int32 GetPrgName(Int32 ch, Int32 aut, Int32 level,
            ref IntPtr program, ref int CharNumber,
            ref int repeatNumber, ref bool listEn)
        {
            if (Config.HMIClientMode)
                return ProgramsSerialize.GetPrgName(ch, aut, level,
                    ref program, ref CharNumber,
                    ref repeatNumber, ref listEn);
            else
                return ProgramsDLL.GetPrgName(ch, aut, level,
                    ref program, ref CharNumber,
                    ref repeatNumber, ref listEn);
        }

        public static Int32 GetMacroLevelValue(Int32 ch, Int32 aut, ref int number)
        {
            if (Config.HMIClientMode)
                return ProgramsSerialize.GetMacroLevelValue(ch, aut, ref number);
            else
                return ProgramsDLL.GetMacroLevelValue(ch, aut, ref number);
        }

        /// <summary>
        /// This has the same two-way dispatch as the other methods, written as an early return.
        /// </summary>
        public static bool GetAlarmValuePos(Int32 ch, ref int level, ref int pos)
        {
            if (Config.HMIClientMode)
            {
                return ProgramsSerialize.GetAlarmValuePos(ch, ref level, ref pos);
            }
            return ProgramsDLL.GetAlarmValuePos(ch, ref level, ref pos);
        }

        /// <summary>
        /// One entry of a program list: a name, a character count and a repeat count, plus a
        /// list-enable flag.
        /// </summary>
        public struct RunPrgProp
        {
            public string ProgramName;
            public int ProgramCharNumber;
            public int ProgramRepeatNumber;
            /// <summary>
            /// U1 marshals this bool as a single byte instead of the default 4-byte BOOL.
            /// </summary>
            [MarshalAs (UnmanagedType .U1)]
            public bool ProgramEnList;
        }

        /// <summary>
        /// Per-channel state: the list of entries plus the program, run and macro levels.
        /// </summary>
        public struct RunPrgChAutMDI
        {
            public List<RunPrgProp> PrgList;
            public int ProgramLevel;
            public int ProgramRun;
            public int MacroLevel;
        }
    }
}
