using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Channel
{
    internal class BlockSearchSerialize
    {
        private static UInt32 M_SetProgramSearch = 70401;
        private static UInt32 M_SetProgramSearchState = 70402;
        private static UInt32 M_GetProgramSearchState = 70403;
        private static UInt32 M_SetProgramSearchRetsBlocks = 70404;
        private static UInt32 M_GetProgramSearchMST = 70405;
        private static UInt32 M_GetProgramSearchSpindleData = 70406;
        private static UInt32 M_GetProgramSearchRemainPath = 70407;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70401
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData ch_Head;
            public Int32 ch_Data;
            public InterfaceConfig.sParData aut_Head;
            public Int32 aut_Data;
            public InterfaceConfig.sParData program_Head;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public String program_Data;
            public InterfaceConfig.sParData charnumber_Head;
            public Int32 charnumber_Data;
            public InterfaceConfig.sParData linelength_Head;
            public Int32 linelength_Data;
            public InterfaceConfig.sParData iternumber_Head;
            public Int32 iternumber_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_SetProgramSearch;
                MethodID.NumOfParams = 7;
                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = 4;
                aut_Head.Dir = InterfaceConfig.eDataDir.d_in;
                aut_Head.Length = 4;
                program_Head.Dir = InterfaceConfig.eDataDir.d_in;
                program_Head.Length = 1024;
                charnumber_Head.Dir = InterfaceConfig.eDataDir.d_in;
                charnumber_Head.Length = 4;
                linelength_Head.Dir = InterfaceConfig.eDataDir.d_in;
                linelength_Head.Length = 4;
                iternumber_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iternumber_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        public static int SetProgramSearch(Int32 ch, Int32 aut, string program, Int32 charnumber, Int32 linelength, Int32 iternumber)
        {
            s_70401 data = new s_70401();
            data.Init();
            data.ch_Data = ch;
            data.aut_Data = aut;
            if (!Config.Conv_ClientToServer(program, ref data.program_Data))
            {
                data.program_Data = program;
            }
            data.charnumber_Data = charnumber;
            data.linelength_Data = linelength;
            data.iternumber_Data = iternumber;
            if (!BradeTro.Interface.TransferData(ref data))
            {
                return 0;
            }
            return data.Return_Data;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70402
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData ch_Head;
            public Int32 ch_Data;
            public InterfaceConfig.sParData aut_Head;
            public Int32 aut_Data;
            public InterfaceConfig.sParData searchstate_Head;
            public Byte searchstate_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_SetProgramSearchState;
                MethodID.NumOfParams = 4;
                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = 4;
                aut_Head.Dir = InterfaceConfig.eDataDir.d_in;
                aut_Head.Length = 4;
                searchstate_Head.Dir = InterfaceConfig.eDataDir.d_in;
                searchstate_Head.Length = 1;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        public static int SetProgramSearchState(Int32 ch, Int32 aut, byte searchstate)
        {
            s_70402 data = new s_70402();
            data.Init();
            data.ch_Data = ch;
            data.aut_Data = aut;
            data.searchstate_Data = searchstate;
            if (!BradeTro.Interface.TransferData(ref data))
            {
                return 0;
            }
            return data.Return_Data;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70403
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData ch_Head;
            public Int32 ch_Data;
            public InterfaceConfig.sParData aut_Head;
            public Int32 aut_Data;
            public InterfaceConfig.sParData searchstate_Head;
            public Byte searchstate_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_GetProgramSearchState;
                MethodID.NumOfParams = 4;
                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = 4;
                aut_Head.Dir = InterfaceConfig.eDataDir.d_in;
                aut_Head.Length = 4;
                searchstate_Head.Dir = InterfaceConfig.eDataDir.d_out;
                searchstate_Head.Length = 1;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        public static int GetProgramSearchState(Int32 ch, Int32 aut, ref byte searchstate)
        {
            s_70403 data = new s_70403();
            data.Init();
            data.ch_Data = ch;
            data.aut_Data = aut;
            data.searchstate_Data = searchstate;
            if (!BradeTro.Interface.TransferData(ref data))
            {
                return 0;
            }
            searchstate = data.searchstate_Data;
            return data.Return_Data;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70404
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData ch_Head;
            public Int32 ch_Data;
            public InterfaceConfig.sParData blocks_Head;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public String blocks_Data;
            public InterfaceConfig.sParData blocksPos_Head;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public String blocksPos_Data;
            public InterfaceConfig.sParData end_Head;
            public Boolean end_Data;
            public InterfaceConfig.sParData Return_Head;
            public Char Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_SetProgramSearchRetsBlocks;
                MethodID.NumOfParams = 5;
                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = 4;
                blocks_Head.Dir = InterfaceConfig.eDataDir.d_in;
                blocks_Head.Length = 1024;
                blocksPos_Head.Dir = InterfaceConfig.eDataDir.d_in;
                blocksPos_Head.Length = 1024;
                end_Head.Dir = InterfaceConfig.eDataDir.d_in;
                end_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 2;
                Return_Data = (char)0;
            }
        }

        public static char SetProgramSearchRetsBlocks(Int32 ch, string blocks, string blocksPos, bool end)
        {
            s_70404 data = new s_70404();
            data.Init();
            data.ch_Data = ch;
            data.blocks_Data = blocks;
            data.blocksPos_Data = blocksPos;
            data.end_Data = end;
            if (!BradeTro.Interface.TransferData(ref data))
            {
                return (char)0;
            }
            return data.Return_Data;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70405
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData ch_Head;
            public Int32 ch_Data;
            public InterfaceConfig.sParData SrchData_Head;
            public BlockSearch.ChSearchDatas SrchData_Data;
            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_GetProgramSearchMST;
                MethodID.NumOfParams = 3;
                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = 4;
                SrchData_Head.Dir = InterfaceConfig.eDataDir.d_out;
                SrchData_Head.Length = Marshal.SizeOf(SrchData_Data);
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }

        public static byte GetProgramSearchMST(Int32 ch, ref BlockSearch.ChSearchDatas SrchData)
        {
            s_70405 data = new s_70405();
            data.Init();
            data.ch_Data = ch;
            data.SrchData_Data = SrchData;
            if (!BradeTro.Interface.TransferData(ref data))
            {
                return (byte)0;
            }
            SrchData = data.SrchData_Data;
            return data.Return_Data;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70406
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData ch_Head;
            public Int32 ch_Data;
            public InterfaceConfig.sParData SpPhyIndex_Head;
            public Int32 SpPhyIndex_Data;
            public InterfaceConfig.sParData SpindleData_Head;
            public BlockSearch.ChSearchSpData SpindleData_Data;
            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_GetProgramSearchSpindleData;
                MethodID.NumOfParams = 4;
                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = 4;
                SpPhyIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                SpPhyIndex_Head.Length = 4;
                SpindleData_Head.Dir = InterfaceConfig.eDataDir.d_out;
                SpindleData_Head.Length = Marshal.SizeOf(SpindleData_Data);
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }

        public static byte GetProgramSearchSpindleData(Int32 ch, Int32 SpPhyIndex, ref BlockSearch.ChSearchSpData SpindleData)
        {
            s_70406 data = new s_70406();
            data.Init();
            data.ch_Data = ch;
            data.SpPhyIndex_Data = SpPhyIndex;
            data.SpindleData_Data = SpindleData;
            if (!BradeTro.Interface.TransferData(ref data))
            {
                return (byte)0;
            }
            SpindleData = data.SpindleData_Data;
            return data.Return_Data;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70407
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData ch_Head;
            public Int32 ch_Data;
            public InterfaceConfig.sParData Remain_Head;
            public BlockSearch.ChSearchRemainPath Remain_Data;
            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_GetProgramSearchRemainPath;
                MethodID.NumOfParams = 3;
                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = 4;
                Remain_Head.Dir = InterfaceConfig.eDataDir.d_out;
                Remain_Head.Length = Marshal.SizeOf(Remain_Data);
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }

        public static byte GetProgramSearchRemainPath(Int32 ch, ref BlockSearch.ChSearchRemainPath Remain)
        {
            s_70407 data = new s_70407();
            data.Init();
            data.ch_Data = ch;
            data.Remain_Data = Remain;
            if (!BradeTro.Interface.TransferData(ref data))
            {
                return (byte)0;
            }
            Remain = data.Remain_Data;
            return data.Return_Data;
        }
    }
}
