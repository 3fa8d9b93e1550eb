using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Channel
{
    class ToolCompMillSerialize
    {
        private static UInt32 M_GetToolOffsetMill_LGeom = 71201;
        private static UInt32 M_SetToolOffsetMill_LGeom = 71202;
        private static UInt32 M_GetToolOffsetMill_LWear = 71203;
        private static UInt32 M_SetToolOffsetMill_LWear = 71204;
        private static UInt32 M_GetToolOffsetMill_RGeom = 71205;
        private static UInt32 M_SetToolOffsetMill_RGeom = 71206;
        private static UInt32 M_GetToolOffsetMill_RWear = 71207;
        private static UInt32 M_SetToolOffsetMill_RWear = 71208;
        private static UInt32 M_GetToolOffsetMill_QValue = 71209;
        private static UInt32 M_SetToolOffsetMill_QValue = 71210;
        private static UInt32 M_GetToolOffsetMill_Comment = 71211;
        private static UInt32 M_SetToolOffsetMill_Comment = 71212;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71201
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData chIndex_Head;
            public int chIndex_Data;
            public InterfaceConfig.sParData offsetIndex_Head;
            public int offsetIndex_Data;
            public InterfaceConfig.sParData Value_Head;
            public double Value_Data;
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_GetToolOffsetMill_LGeom;
                MethodID.NumOfParams = 4;
                chIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                chIndex_Head.Length = 4;
                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;
                Value_Head.Dir = InterfaceConfig.eDataDir.d_out;
                Value_Head.Length = 8;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = -1;
            }
        }

        public static int GetToolOffsetMill_LGeom(int chIndex, int offsetIndex, ref double Value)
        {
            s_71201 PackData = new s_71201();
            PackData.Init();
            PackData.chIndex_Data = chIndex;
            PackData.offsetIndex_Data = offsetIndex;
            PackData.Value_Data = Value;
            if (!BradeTro.Interface.TransferData(ref PackData))
            {
                return -1;
            }
            Value = PackData.Value_Data;
            return PackData.Return_Data;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71202
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData chIndex_Head;
            public int chIndex_Data;
            public InterfaceConfig.sParData offsetIndex_Head;
            public int offsetIndex_Data;
            public InterfaceConfig.sParData Value_Head;
            public double Value_Data;
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_SetToolOffsetMill_LGeom;
                MethodID.NumOfParams = 4;
                chIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                chIndex_Head.Length = 4;
                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;
                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = 8;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = -1;
            }
        }

        public static int SetToolOffsetMill_LGeom(int chIndex, int offsetIndex, double Value)
        {
            s_71202 PackData = new s_71202();
            PackData.Init();
            PackData.chIndex_Data = chIndex;
            PackData.offsetIndex_Data = offsetIndex;
            PackData.Value_Data = Value;
            if (!BradeTro.Interface.TransferData(ref PackData))
            {
                return -1;
            }
            return PackData.Return_Data;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71203
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData chIndex_Head;
            public int chIndex_Data;
            public InterfaceConfig.sParData offsetIndex_Head;
            public int offsetIndex_Data;
            public InterfaceConfig.sParData Value_Head;
            public double Value_Data;
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_GetToolOffsetMill_LWear;
                MethodID.NumOfParams = 4;
                chIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                chIndex_Head.Length = 4;
                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;
                Value_Head.Dir = InterfaceConfig.eDataDir.d_out;
                Value_Head.Length = 8;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = -1;
            }
        }

        public static int GetToolOffsetMill_LWear(int chIndex, int offsetIndex, ref double Value)
        {
            s_71203 PackData = new s_71203();
            PackData.Init();
            PackData.chIndex_Data = chIndex;
            PackData.offsetIndex_Data = offsetIndex;
            PackData.Value_Data = Value;
            if (!BradeTro.Interface.TransferData(ref PackData))
            {
                return -1;
            }
            Value = PackData.Value_Data;
            return PackData.Return_Data;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71204
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData chIndex_Head;
            public int chIndex_Data;
            public InterfaceConfig.sParData offsetIndex_Head;
            public int offsetIndex_Data;
            public InterfaceConfig.sParData Value_Head;
            public double Value_Data;
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_SetToolOffsetMill_LWear;
                MethodID.NumOfParams = 4;
                chIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                chIndex_Head.Length = 4;
                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;
                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = 8;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = -1;
            }
        }

        public static int SetToolOffsetMill_LWear(int chIndex, int offsetIndex, double Value)
        {
            s_71204 PackData = new s_71204();
            PackData.Init();
            PackData.chIndex_Data = chIndex;
            PackData.offsetIndex_Data = offsetIndex;
            PackData.Value_Data = Value;
            if (!BradeTro.Interface.TransferData(ref PackData))
            {
                return -1;
            }
            return PackData.Return_Data;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71205
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData chIndex_Head;
            public int chIndex_Data;
            public InterfaceConfig.sParData offsetIndex_Head;
            public int offsetIndex_Data;
            public InterfaceConfig.sParData Value_Head;
            public double Value_Data;
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_GetToolOffsetMill_RGeom;
                MethodID.NumOfParams = 4;
                chIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                chIndex_Head.Length = 4;
                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;
                Value_Head.Dir = InterfaceConfig.eDataDir.d_out;
                Value_Head.Length = 8;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = -1;
            }
        }

        public static int GetToolOffsetMill_RGeom(int chIndex, int offsetIndex, ref double Value)
        {
            s_71205 PackData = new s_71205();
            PackData.Init();
            PackData.chIndex_Data = chIndex;
            PackData.offsetIndex_Data = offsetIndex;
            PackData.Value_Data = Value;
            if (!BradeTro.Interface.TransferData(ref PackData))
            {
                return -1;
            }
            Value = PackData.Value_Data;
            return PackData.Return_Data;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71206
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData chIndex_Head;
            public int chIndex_Data;
            public InterfaceConfig.sParData offsetIndex_Head;
            public int offsetIndex_Data;
            public InterfaceConfig.sParData Value_Head;
            public double Value_Data;
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_SetToolOffsetMill_RGeom;
                MethodID.NumOfParams = 4;
                chIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                chIndex_Head.Length = 4;
                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;
                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = 8;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = -1;
            }
        }

        public static int SetToolOffsetMill_RGeom(int chIndex, int offsetIndex, double Value)
        {
            s_71206 PackData = new s_71206();
            PackData.Init();
            PackData.chIndex_Data = chIndex;
            PackData.offsetIndex_Data = offsetIndex;
            PackData.Value_Data = Value;
            if (!BradeTro.Interface.TransferData(ref PackData))
            {
                return -1;
            }
            return PackData.Return_Data;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71207
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData chIndex_Head;
            public int chIndex_Data;
            public InterfaceConfig.sParData offsetIndex_Head;
            public int offsetIndex_Data;
            public InterfaceConfig.sParData Value_Head;
            public double Value_Data;
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_GetToolOffsetMill_RWear;
                MethodID.NumOfParams = 4;
                chIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                chIndex_Head.Length = 4;
                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;
                Value_Head.Dir = InterfaceConfig.eDataDir.d_out;
                Value_Head.Length = 8;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = -1;
            }
        }

        public static int GetToolOffsetMill_RWear(int chIndex, int offsetIndex, ref double Value)
        {
            s_71207 PackData = new s_71207();
            PackData.Init();
            PackData.chIndex_Data = chIndex;
            PackData.offsetIndex_Data = offsetIndex;
            PackData.Value_Data = Value;
            if (!BradeTro.Interface.TransferData(ref PackData))
            {
                return -1;
            }
            Value = PackData.Value_Data;
            return PackData.Return_Data;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71208
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData chIndex_Head;
            public int chIndex_Data;
            public InterfaceConfig.sParData offsetIndex_Head;
            public int offsetIndex_Data;
            public InterfaceConfig.sParData Value_Head;
            public double Value_Data;
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_SetToolOffsetMill_RWear;
                MethodID.NumOfParams = 4;
                chIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                chIndex_Head.Length = 4;
                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;
                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = 8;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = -1;
            }
        }

        public static int SetToolOffsetMill_RWear(int chIndex, int offsetIndex, double Value)
        {
            s_71208 PackData = new s_71208();
            PackData.Init();
            PackData.chIndex_Data = chIndex;
            PackData.offsetIndex_Data = offsetIndex;
            PackData.Value_Data = Value;
            if (!BradeTro.Interface.TransferData(ref PackData))
            {
                return -1;
            }
            return PackData.Return_Data;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71209
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData chIndex_Head;
            public int chIndex_Data;
            public InterfaceConfig.sParData offsetIndex_Head;
            public int offsetIndex_Data;
            public InterfaceConfig.sParData Value_Head;
            public int Value_Data;
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_GetToolOffsetMill_QValue;
                MethodID.NumOfParams = 4;
                chIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                chIndex_Head.Length = 4;
                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;
                Value_Head.Dir = InterfaceConfig.eDataDir.d_out;
                Value_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = -1;
            }
        }

        public static int GetToolOffsetMill_QValue(int chIndex, int offsetIndex, ref int Value)
        {
            s_71209 PackData = new s_71209();
            PackData.Init();
            PackData.chIndex_Data = chIndex;
            PackData.offsetIndex_Data = offsetIndex;
            PackData.Value_Data = Value;
            if (!BradeTro.Interface.TransferData(ref PackData))
            {
                return -1;
            }
            Value = PackData.Value_Data;
            return PackData.Return_Data;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71210
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData chIndex_Head;
            public int chIndex_Data;
            public InterfaceConfig.sParData offsetIndex_Head;
            public int offsetIndex_Data;
            public InterfaceConfig.sParData Value_Head;
            public int Value_Data;
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_SetToolOffsetMill_QValue;
                MethodID.NumOfParams = 4;
                chIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                chIndex_Head.Length = 4;
                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;
                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = -1;
            }
        }

        public static int SetToolOffsetMill_QValue(int chIndex, int offsetIndex, int Value)
        {
            s_71210 PackData = new s_71210();
            PackData.Init();
            PackData.chIndex_Data = chIndex;
            PackData.offsetIndex_Data = offsetIndex;
            PackData.Value_Data = Value;
            if (!BradeTro.Interface.TransferData(ref PackData))
            {
                return -1;
            }
            return PackData.Return_Data;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71211
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData chIndex_Head;
            public int chIndex_Data;
            public InterfaceConfig.sParData offsetIndex_Head;
            public int offsetIndex_Data;
            public InterfaceConfig.sParData Value_Head;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string Value_Data;
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_GetToolOffsetMill_Comment;
                MethodID.NumOfParams = 4;
                chIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                chIndex_Head.Length = 4;
                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;
                Value_Head.Dir = InterfaceConfig.eDataDir.d_out;
                Value_Head.Length = 1024;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = -1;
            }
        }

        public static int GetToolOffsetMill_Comment(int chIndex, int offsetIndex, ref IntPtr Value)
        {
            s_71211 PackData = new s_71211();
            PackData.Init();
            PackData.chIndex_Data = chIndex;
            PackData.offsetIndex_Data = offsetIndex;
            if (!BradeTro.Interface.TransferData(ref PackData))
            {
                return -1;
            }
            Value = Marshal.StringToBSTR(PackData.Value_Data);
            return PackData.Return_Data;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71212
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData chIndex_Head;
            public int chIndex_Data;
            public InterfaceConfig.sParData offsetIndex_Head;
            public int offsetIndex_Data;
            public InterfaceConfig.sParData Value_Head;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string Value_Data;
            public InterfaceConfig.sParData Return_Head;
            public int Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_SetToolOffsetMill_Comment;
                MethodID.NumOfParams = 4;
                chIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                chIndex_Head.Length = 4;
                offsetIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                offsetIndex_Head.Length = 4;
                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = 1024;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = -1;
            }
        }

        public static int SetToolOffsetMill_Comment(int chIndex, int offsetIndex, string Value)
        {
            s_71212 PackData = new s_71212();
            PackData.Init();
            PackData.chIndex_Data = chIndex;
            PackData.offsetIndex_Data = offsetIndex;
            PackData.Value_Data = Value;
            if (!BradeTro.Interface.TransferData(ref PackData))
            {
                return -1;
            }
            return PackData.Return_Data;
        }
    }
}
