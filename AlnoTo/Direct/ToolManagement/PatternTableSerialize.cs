using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.ToolManagement
{
    class PatternTableSerialize
    {
        private static uint M_getPattern_all = 80301;
        public static int getPattern_all(int i, ref byte oLeftSize, ref byte oRightSize, ref byte oUpperSize, ref byte oLowerSize, ref byte oFigureType)
        {
            s_80301 SD = new s_80301();
            SD.Init();
            SD.i_Data = i;
            SD.oLeftSize_Data = oLeftSize;
            SD.oRightSize_Data = oRightSize;
            SD.oUpperSize_Data = oUpperSize;
            SD.oLowerSize_Data = oLowerSize;
            SD.oFigureType_Data = oFigureType;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            oLeftSize = SD.oLeftSize_Data;
            oRightSize = SD.oRightSize_Data;
            oUpperSize = SD.oUpperSize_Data;
            oLowerSize = SD.oLowerSize_Data;
            oFigureType = SD.oFigureType_Data;
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80301
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData i_Head;
            public Int32 i_Data;
            public InterfaceConfig.sParData oLeftSize_Head;
            public Byte oLeftSize_Data;
            public InterfaceConfig.sParData oRightSize_Head;
            public Byte oRightSize_Data;
            public InterfaceConfig.sParData oUpperSize_Head;
            public Byte oUpperSize_Data;
            public InterfaceConfig.sParData oLowerSize_Head;
            public Byte oLowerSize_Data;
            public InterfaceConfig.sParData oFigureType_Head;
            public Byte oFigureType_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getPattern_all;
                MethodID.NumOfParams = 7;
                i_Head.Dir = InterfaceConfig.eDataDir.d_in;
                i_Head.Length = 4;
                oLeftSize_Head.Dir = InterfaceConfig.eDataDir.d_out;
                oLeftSize_Head.Length = 1;
                oRightSize_Head.Dir = InterfaceConfig.eDataDir.d_out;
                oRightSize_Head.Length = 1;
                oUpperSize_Head.Dir = InterfaceConfig.eDataDir.d_out;
                oUpperSize_Head.Length = 1;
                oLowerSize_Head.Dir = InterfaceConfig.eDataDir.d_out;
                oLowerSize_Head.Length = 1;
                oFigureType_Head.Dir = InterfaceConfig.eDataDir.d_out;
                oFigureType_Head.Length = 1;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getPattern_Left = 80302;
        public static sbyte getPattern_Left(int i)
        {
            s_80302 SD = new s_80302();
            SD.Init();
            SD.i_Data = i;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return (sbyte)0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80302
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData i_Head;
            public Int32 i_Data;
            public InterfaceConfig.sParData Return_Head;
            public SByte Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getPattern_Left;
                MethodID.NumOfParams = 2;
                i_Head.Dir = InterfaceConfig.eDataDir.d_in;
                i_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }

        private static uint M_getPattern_Right = 80303;
        public static sbyte getPattern_Right(int i)
        {
            s_80303 SD = new s_80303();
            SD.Init();
            SD.i_Data = i;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return (sbyte)0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80303
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData i_Head;
            public Int32 i_Data;
            public InterfaceConfig.sParData Return_Head;
            public SByte Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getPattern_Right;
                MethodID.NumOfParams = 2;
                i_Head.Dir = InterfaceConfig.eDataDir.d_in;
                i_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }

        private static uint M_setPattern_all = 80304;
        public static int setPattern_all(int i, byte iLeftSize, byte iRightSize, byte iUpperSize, byte iLowerSize, byte iFigureType, bool UseMutex)
        {
            s_80304 SD = new s_80304();
            SD.Init();
            SD.i_Data = i;
            SD.iLeftSize_Data = iLeftSize;
            SD.iRightSize_Data = iRightSize;
            SD.iUpperSize_Data = iUpperSize;
            SD.iLowerSize_Data = iLowerSize;
            SD.iFigureType_Data = iFigureType;
            SD.UseMutex_Data = UseMutex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80304
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData i_Head;
            public Int32 i_Data;
            public InterfaceConfig.sParData iLeftSize_Head;
            public Byte iLeftSize_Data;
            public InterfaceConfig.sParData iRightSize_Head;
            public Byte iRightSize_Data;
            public InterfaceConfig.sParData iUpperSize_Head;
            public Byte iUpperSize_Data;
            public InterfaceConfig.sParData iLowerSize_Head;
            public Byte iLowerSize_Data;
            public InterfaceConfig.sParData iFigureType_Head;
            public Byte iFigureType_Data;
            public InterfaceConfig.sParData UseMutex_Head;
            public Boolean UseMutex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setPattern_all;
                MethodID.NumOfParams = 8;
                i_Head.Dir = InterfaceConfig.eDataDir.d_in;
                i_Head.Length = 4;
                iLeftSize_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iLeftSize_Head.Length = 1;
                iRightSize_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iRightSize_Head.Length = 1;
                iUpperSize_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iUpperSize_Head.Length = 1;
                iLowerSize_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iLowerSize_Head.Length = 1;
                iFigureType_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iFigureType_Head.Length = 1;
                UseMutex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                UseMutex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setPattern_Left = 80305;
        public static int setPattern_Left(int i, byte iLeftSize, bool UseMutex)
        {
            s_80305 SD = new s_80305();
            SD.Init();
            SD.i_Data = i;
            SD.iLeftSize_Data = iLeftSize;
            SD.UseMutex_Data = UseMutex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80305
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData i_Head;
            public Int32 i_Data;
            public InterfaceConfig.sParData iLeftSize_Head;
            public Byte iLeftSize_Data;
            public InterfaceConfig.sParData UseMutex_Head;
            public Boolean UseMutex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setPattern_Left;
                MethodID.NumOfParams = 4;
                i_Head.Dir = InterfaceConfig.eDataDir.d_in;
                i_Head.Length = 4;
                iLeftSize_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iLeftSize_Head.Length = 1;
                UseMutex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                UseMutex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setPattern_Right = 80306;
        public static int setPattern_Right(int i, byte iRightSize, bool UseMutex)
        {
            s_80306 SD = new s_80306();
            SD.Init();
            SD.i_Data = i;
            SD.iRightSize_Data = iRightSize;
            SD.UseMutex_Data = UseMutex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80306
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData i_Head;
            public Int32 i_Data;
            public InterfaceConfig.sParData iRightSize_Head;
            public Byte iRightSize_Data;
            public InterfaceConfig.sParData UseMutex_Head;
            public Boolean UseMutex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setPattern_Right;
                MethodID.NumOfParams = 4;
                i_Head.Dir = InterfaceConfig.eDataDir.d_in;
                i_Head.Length = 4;
                iRightSize_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iRightSize_Head.Length = 1;
                UseMutex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                UseMutex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setPattern_Upper = 80307;
        public static int setPattern_Upper(int i, byte iUpperSize, bool UseMutex)
        {
            s_80307 SD = new s_80307();
            SD.Init();
            SD.i_Data = i;
            SD.iUpperSize_Data = iUpperSize;
            SD.UseMutex_Data = UseMutex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80307
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData i_Head;
            public Int32 i_Data;
            public InterfaceConfig.sParData iUpperSize_Head;
            public Byte iUpperSize_Data;
            public InterfaceConfig.sParData UseMutex_Head;
            public Boolean UseMutex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setPattern_Upper;
                MethodID.NumOfParams = 4;
                i_Head.Dir = InterfaceConfig.eDataDir.d_in;
                i_Head.Length = 4;
                iUpperSize_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iUpperSize_Head.Length = 1;
                UseMutex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                UseMutex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setPattern_Lower = 80308;
        public static int setPattern_Lower(int i, byte iLowerSize, bool UseMutex)
        {
            s_80308 SD = new s_80308();
            SD.Init();
            SD.i_Data = i;
            SD.iLowerSize_Data = iLowerSize;
            SD.UseMutex_Data = UseMutex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80308
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData i_Head;
            public Int32 i_Data;
            public InterfaceConfig.sParData iLowerSize_Head;
            public Byte iLowerSize_Data;
            public InterfaceConfig.sParData UseMutex_Head;
            public Boolean UseMutex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setPattern_Lower;
                MethodID.NumOfParams = 4;
                i_Head.Dir = InterfaceConfig.eDataDir.d_in;
                i_Head.Length = 4;
                iLowerSize_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iLowerSize_Head.Length = 1;
                UseMutex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                UseMutex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setPattern_Figure = 80309;
        public static int setPattern_Figure(int i, byte iFigure, bool UseMutex)
        {
            s_80309 SD = new s_80309();
            SD.Init();
            SD.i_Data = i;
            SD.iFigure_Data = iFigure;
            SD.UseMutex_Data = UseMutex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80309
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData i_Head;
            public Int32 i_Data;
            public InterfaceConfig.sParData iFigure_Head;
            public Byte iFigure_Data;
            public InterfaceConfig.sParData UseMutex_Head;
            public Boolean UseMutex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setPattern_Figure;
                MethodID.NumOfParams = 4;
                i_Head.Dir = InterfaceConfig.eDataDir.d_in;
                i_Head.Length = 4;
                iFigure_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iFigure_Head.Length = 1;
                UseMutex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                UseMutex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getPattern_TableLength = 80310;
        public static int getPattern_TableLength()
        {
            s_80310 SD = new s_80310();
            SD.Init();
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80310
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getPattern_TableLength;
                MethodID.NumOfParams = 1;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setPattern_InitTable = 80311;
        public static int setPattern_InitTable()
        {
            s_80311 SD = new s_80311();
            SD.Init();
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80311
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setPattern_InitTable;
                MethodID.NumOfParams = 1;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getMatrixCartridgeUsed = 80312;
        public static byte getMatrixCartridgeUsed()
        {
            s_80312 SD = new s_80312();
            SD.Init();
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return (byte)0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80312
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getMatrixCartridgeUsed;
                MethodID.NumOfParams = 1;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }
    }
}
