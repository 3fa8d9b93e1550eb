using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.ToolManagement
{
    class ToolTableSerialize
    {
        private static uint M_getToolTableLength = 80101;
        public static int getToolTableLength()
        {
            s_80101 SD = new s_80101();
            SD.Init();
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80101
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getToolTableLength;
                MethodID.NumOfParams = 1;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getNumbUsedUserData = 80102;
        public static int getNumbUsedUserData()
        {
            s_80102 SD = new s_80102();
            SD.Init();
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80102
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getNumbUsedUserData;
                MethodID.NumOfParams = 1;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getToolRow_Id = 80103;
        public static int getToolRow_Id(int n)
        {
            s_80103 SD = new s_80103();
            SD.Init();
            SD.n_Data = n;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80103
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getToolRow_Id;
                MethodID.NumOfParams = 2;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getToolRow_NickName = 80104;
        public static void getToolRow_NickName(int n, ref IntPtr data)
        {
            s_80104 SD = new s_80104();
            SD.Init();
            SD.n_Data = n;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return;
            }
            data = Marshal.StringToBSTR(SD.data_Data);
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80104
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData data_Head;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public String data_Data;
            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getToolRow_NickName;
                MethodID.NumOfParams = 3;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                data_Head.Dir = InterfaceConfig.eDataDir.d_out;
                data_Head.Length = 1024;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }

        private static uint M_getToolRow_LifeCount = 80105;
        public static uint getToolRow_LifeCount(int n)
        {
            s_80105 SD = new s_80105();
            SD.Init();
            SD.n_Data = n;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80105
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData Return_Head;
            public UInt32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getToolRow_LifeCount;
                MethodID.NumOfParams = 2;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getToolRow_LifeMax = 80106;
        public static uint getToolRow_LifeMax(int n)
        {
            s_80106 SD = new s_80106();
            SD.Init();
            SD.n_Data = n;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80106
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData Return_Head;
            public UInt32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getToolRow_LifeMax;
                MethodID.NumOfParams = 2;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getToolRow_LifeNotice = 80107;
        public static uint getToolRow_LifeNotice(int n)
        {
            s_80107 SD = new s_80107();
            SD.Init();
            SD.n_Data = n;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80107
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData Return_Head;
            public UInt32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getToolRow_LifeNotice;
                MethodID.NumOfParams = 2;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getToolRow_LifeState = 80108;
        public static int getToolRow_LifeState(int n)
        {
            s_80108 SD = new s_80108();
            SD.Init();
            SD.n_Data = n;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80108
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getToolRow_LifeState;
                MethodID.NumOfParams = 2;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getToolRow_Info = 80109;
        public static int getToolRow_Info(int n)
        {
            s_80109 SD = new s_80109();
            SD.Init();
            SD.n_Data = n;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80109
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getToolRow_Info;
                MethodID.NumOfParams = 2;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getToolRow_Width = 80110;
        public static int getToolRow_Width(int n)
        {
            s_80110 SD = new s_80110();
            SD.Init();
            SD.n_Data = n;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80110
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getToolRow_Width;
                MethodID.NumOfParams = 2;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getToolRow_Hindex = 80111;
        public static int getToolRow_Hindex(int n)
        {
            s_80111 SD = new s_80111();
            SD.Init();
            SD.n_Data = n;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80111
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getToolRow_Hindex;
                MethodID.NumOfParams = 2;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getToolRow_Dindex = 80112;
        public static int getToolRow_Dindex(int n)
        {
            s_80112 SD = new s_80112();
            SD.Init();
            SD.n_Data = n;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80112
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getToolRow_Dindex;
                MethodID.NumOfParams = 2;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getToolRow_Gindex = 80113;
        public static int getToolRow_Gindex(int n)
        {
            s_80113 SD = new s_80113();
            SD.Init();
            SD.n_Data = n;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80113
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getToolRow_Gindex;
                MethodID.NumOfParams = 2;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getToolRow_Windex = 80114;
        public static int getToolRow_Windex(int n)
        {
            s_80114 SD = new s_80114();
            SD.Init();
            SD.n_Data = n;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80114
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getToolRow_Windex;
                MethodID.NumOfParams = 2;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getToolRow_SpindleSpeed = 80115;
        public static int getToolRow_SpindleSpeed(int n)
        {
            s_80115 SD = new s_80115();
            SD.Init();
            SD.n_Data = n;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80115
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getToolRow_SpindleSpeed;
                MethodID.NumOfParams = 2;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getToolRow_FeedRate = 80116;
        public static bool getToolRow_FeedRate(int n, ref double oFeed)
        {
            s_80116 SD = new s_80116();
            SD.Init();
            SD.n_Data = n;
            SD.oFeed_Data = oFeed;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return false;
            }
            oFeed = SD.oFeed_Data;
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80116
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData oFeed_Head;
            public Double oFeed_Data;
            public InterfaceConfig.sParData Return_Head;
            [MarshalAs(UnmanagedType.U1)]
            public Boolean Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getToolRow_FeedRate;
                MethodID.NumOfParams = 3;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                oFeed_Head.Dir = InterfaceConfig.eDataDir.d_out;
                oFeed_Head.Length = 8;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = false;
            }
        }

        private static uint M_getToolRow_UserBit = 80117;
        public static int getToolRow_UserBit(int n)
        {
            s_80117 SD = new s_80117();
            SD.Init();
            SD.n_Data = n;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80117
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getToolRow_UserBit;
                MethodID.NumOfParams = 2;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getToolRow_UserDouble = 80118;
        public static int getToolRow_UserDouble(int n, int iIndex, ref double oData)
        {
            s_80118 SD = new s_80118();
            SD.Init();
            SD.n_Data = n;
            SD.iIndex_Data = iIndex;
            SD.oData_Data = oData;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            oData = SD.oData_Data;
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80118
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData iIndex_Head;
            public Int32 iIndex_Data;
            public InterfaceConfig.sParData oData_Head;
            public Double oData_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getToolRow_UserDouble;
                MethodID.NumOfParams = 4;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                iIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iIndex_Head.Length = 4;
                oData_Head.Dir = InterfaceConfig.eDataDir.d_out;
                oData_Head.Length = 8;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getToolRow_CartridgeId = 80119;
        public static int getToolRow_CartridgeId(int n)
        {
            s_80119 SD = new s_80119();
            SD.Init();
            SD.n_Data = n;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80119
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getToolRow_CartridgeId;
                MethodID.NumOfParams = 2;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getToolRow_PotId = 80120;
        public static int getToolRow_PotId(int n)
        {
            s_80120 SD = new s_80120();
            SD.Init();
            SD.n_Data = n;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80120
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getToolRow_PotId;
                MethodID.NumOfParams = 2;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setToolRow_Id = 80121;
        public static int setToolRow_Id(int n, int data, bool UseMutex)
        {
            s_80121 SD = new s_80121();
            SD.Init();
            SD.n_Data = n;
            SD.data_Data = data;
            SD.UseMutex_Data = UseMutex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80121
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData data_Head;
            public Int32 data_Data;
            public InterfaceConfig.sParData UseMutex_Head;
            public Boolean UseMutex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setToolRow_Id;
                MethodID.NumOfParams = 4;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                data_Head.Length = 4;
                UseMutex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                UseMutex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setToolRow_NickName = 80122;
        public static int setToolRow_NickName(int n, string data, bool UseMutex)
        {
            s_80122 SD = new s_80122();
            SD.Init();
            SD.n_Data = n;
            SD.data_Data = data;
            SD.UseMutex_Data = UseMutex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80122
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData data_Head;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public String data_Data;
            public InterfaceConfig.sParData UseMutex_Head;
            public Boolean UseMutex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setToolRow_NickName;
                MethodID.NumOfParams = 4;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                data_Head.Length = 1024;
                UseMutex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                UseMutex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setToolRow_LifeCount = 80123;
        public static int setToolRow_LifeCount(int n, uint data, bool UseMutex)
        {
            s_80123 SD = new s_80123();
            SD.Init();
            SD.n_Data = n;
            SD.data_Data = data;
            SD.UseMutex_Data = UseMutex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80123
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData data_Head;
            public UInt32 data_Data;
            public InterfaceConfig.sParData UseMutex_Head;
            public Boolean UseMutex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setToolRow_LifeCount;
                MethodID.NumOfParams = 4;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                data_Head.Length = 4;
                UseMutex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                UseMutex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setToolRow_LifeMax = 80124;
        public static int setToolRow_LifeMax(int n, uint data, bool UseMutex)
        {
            s_80124 SD = new s_80124();
            SD.Init();
            SD.n_Data = n;
            SD.data_Data = data;
            SD.UseMutex_Data = UseMutex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80124
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData data_Head;
            public UInt32 data_Data;
            public InterfaceConfig.sParData UseMutex_Head;
            public Boolean UseMutex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setToolRow_LifeMax;
                MethodID.NumOfParams = 4;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                data_Head.Length = 4;
                UseMutex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                UseMutex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setToolRow_LifeNotice = 80125;
        public static int setToolRow_LifeNotice(int n, uint data, bool UseMutex)
        {
            s_80125 SD = new s_80125();
            SD.Init();
            SD.n_Data = n;
            SD.data_Data = data;
            SD.UseMutex_Data = UseMutex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80125
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData data_Head;
            public UInt32 data_Data;
            public InterfaceConfig.sParData UseMutex_Head;
            public Boolean UseMutex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setToolRow_LifeNotice;
                MethodID.NumOfParams = 4;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                data_Head.Length = 4;
                UseMutex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                UseMutex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setToolRow_LifeState = 80126;
        public static int setToolRow_LifeState(int n, int data, bool UseMutex)
        {
            s_80126 SD = new s_80126();
            SD.Init();
            SD.n_Data = n;
            SD.data_Data = data;
            SD.UseMutex_Data = UseMutex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80126
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData data_Head;
            public Int32 data_Data;
            public InterfaceConfig.sParData UseMutex_Head;
            public Boolean UseMutex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setToolRow_LifeState;
                MethodID.NumOfParams = 4;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                data_Head.Length = 4;
                UseMutex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                UseMutex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setToolRow_Info = 80127;
        public static int setToolRow_Info(int n, int data, bool UseMutex)
        {
            s_80127 SD = new s_80127();
            SD.Init();
            SD.n_Data = n;
            SD.data_Data = data;
            SD.UseMutex_Data = UseMutex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80127
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData data_Head;
            public Int32 data_Data;
            public InterfaceConfig.sParData UseMutex_Head;
            public Boolean UseMutex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setToolRow_Info;
                MethodID.NumOfParams = 4;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                data_Head.Length = 4;
                UseMutex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                UseMutex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setToolRow_Width = 80128;
        public static int setToolRow_Width(int n, int data, bool UseMutex)
        {
            s_80128 SD = new s_80128();
            SD.Init();
            SD.n_Data = n;
            SD.data_Data = data;
            SD.UseMutex_Data = UseMutex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80128
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData data_Head;
            public Int32 data_Data;
            public InterfaceConfig.sParData UseMutex_Head;
            public Boolean UseMutex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setToolRow_Width;
                MethodID.NumOfParams = 4;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                data_Head.Length = 4;
                UseMutex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                UseMutex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setToolRow_Hindex = 80129;
        public static int setToolRow_Hindex(int n, int iHindex, bool UseMutex)
        {
            s_80129 SD = new s_80129();
            SD.Init();
            SD.n_Data = n;
            SD.iHindex_Data = iHindex;
            SD.UseMutex_Data = UseMutex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80129
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData iHindex_Head;
            public Int32 iHindex_Data;
            public InterfaceConfig.sParData UseMutex_Head;
            public Boolean UseMutex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setToolRow_Hindex;
                MethodID.NumOfParams = 4;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                iHindex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iHindex_Head.Length = 4;
                UseMutex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                UseMutex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setToolRow_Dindex = 80130;
        public static int setToolRow_Dindex(int n, int iDindex, bool UseMutex)
        {
            s_80130 SD = new s_80130();
            SD.Init();
            SD.n_Data = n;
            SD.iDindex_Data = iDindex;
            SD.UseMutex_Data = UseMutex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80130
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData iDindex_Head;
            public Int32 iDindex_Data;
            public InterfaceConfig.sParData UseMutex_Head;
            public Boolean UseMutex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setToolRow_Dindex;
                MethodID.NumOfParams = 4;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                iDindex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iDindex_Head.Length = 4;
                UseMutex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                UseMutex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setToolRow_Gindex = 80131;
        public static int setToolRow_Gindex(int n, int iGindex, bool UseMutex)
        {
            s_80131 SD = new s_80131();
            SD.Init();
            SD.n_Data = n;
            SD.iGindex_Data = iGindex;
            SD.UseMutex_Data = UseMutex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80131
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData iGindex_Head;
            public Int32 iGindex_Data;
            public InterfaceConfig.sParData UseMutex_Head;
            public Boolean UseMutex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setToolRow_Gindex;
                MethodID.NumOfParams = 4;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                iGindex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iGindex_Head.Length = 4;
                UseMutex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                UseMutex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setToolRow_Windex = 80132;
        public static int setToolRow_Windex(int n, int iWindex, bool UseMutex)
        {
            s_80132 SD = new s_80132();
            SD.Init();
            SD.n_Data = n;
            SD.iWindex_Data = iWindex;
            SD.UseMutex_Data = UseMutex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80132
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData iWindex_Head;
            public Int32 iWindex_Data;
            public InterfaceConfig.sParData UseMutex_Head;
            public Boolean UseMutex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setToolRow_Windex;
                MethodID.NumOfParams = 4;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                iWindex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iWindex_Head.Length = 4;
                UseMutex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                UseMutex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setToolRow_SpindleSpeed = 80133;
        public static int setToolRow_SpindleSpeed(int n, int iSpeed, bool UseMutex)
        {
            s_80133 SD = new s_80133();
            SD.Init();
            SD.n_Data = n;
            SD.iSpeed_Data = iSpeed;
            SD.UseMutex_Data = UseMutex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80133
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData iSpeed_Head;
            public Int32 iSpeed_Data;
            public InterfaceConfig.sParData UseMutex_Head;
            public Boolean UseMutex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setToolRow_SpindleSpeed;
                MethodID.NumOfParams = 4;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                iSpeed_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iSpeed_Head.Length = 4;
                UseMutex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                UseMutex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setToolRow_FeedRate = 80134;
        public static int setToolRow_FeedRate(int n, double iFeed, bool UseMutex)
        {
            s_80134 SD = new s_80134();
            SD.Init();
            SD.n_Data = n;
            SD.iFeed_Data = iFeed;
            SD.UseMutex_Data = UseMutex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80134
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData iFeed_Head;
            public Double iFeed_Data;
            public InterfaceConfig.sParData UseMutex_Head;
            public Boolean UseMutex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setToolRow_FeedRate;
                MethodID.NumOfParams = 4;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                iFeed_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iFeed_Head.Length = 8;
                UseMutex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                UseMutex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setToolRow_UserBit = 80135;
        public static int setToolRow_UserBit(int n, int iData, bool UseMutex)
        {
            s_80135 SD = new s_80135();
            SD.Init();
            SD.n_Data = n;
            SD.iData_Data = iData;
            SD.UseMutex_Data = UseMutex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80135
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData iData_Head;
            public Int32 iData_Data;
            public InterfaceConfig.sParData UseMutex_Head;
            public Boolean UseMutex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setToolRow_UserBit;
                MethodID.NumOfParams = 4;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                iData_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iData_Head.Length = 4;
                UseMutex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                UseMutex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setToolRow_UserDouble = 80136;
        public static int setToolRow_UserDouble(int n, int iIndex, double iData, bool UseMutex)
        {
            s_80136 SD = new s_80136();
            SD.Init();
            SD.n_Data = n;
            SD.iIndex_Data = iIndex;
            SD.iData_Data = iData;
            SD.UseMutex_Data = UseMutex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80136
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData iIndex_Head;
            public Int32 iIndex_Data;
            public InterfaceConfig.sParData iData_Head;
            public Double iData_Data;
            public InterfaceConfig.sParData UseMutex_Head;
            public Boolean UseMutex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setToolRow_UserDouble;
                MethodID.NumOfParams = 5;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                iIndex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iIndex_Head.Length = 4;
                iData_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iData_Head.Length = 8;
                UseMutex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                UseMutex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }
    }
}
