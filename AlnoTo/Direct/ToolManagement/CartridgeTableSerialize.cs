using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.ToolManagement
{
    class CartridgeTableSerialize
    {
        private static uint M_getCartridgeTableLength = 80201;
        public static int getCartridgeTableLength()
        {
            s_80201 SD = new s_80201();
            SD.Init();
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80201
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getCartridgeTableLength;
                MethodID.NumOfParams = 1;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getCartridgeLength = 80202;
        public static int getCartridgeLength(int n)
        {
            s_80202 SD = new s_80202();
            SD.Init();
            SD.n_Data = n;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80202
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getCartridgeLength;
                MethodID.NumOfParams = 2;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getCartridgeSpSbyLength = 80203;
        public static int getCartridgeSpSbyLength()
        {
            s_80203 SD = new s_80203();
            SD.Init();
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80203
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getCartridgeSpSbyLength;
                MethodID.NumOfParams = 1;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getCartridgeStartOfSpCart = 80204;
        public static int getCartridgeStartOfSpCart()
        {
            s_80204 SD = new s_80204();
            SD.Init();
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80204
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getCartridgeStartOfSpCart;
                MethodID.NumOfParams = 1;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getCartridgeRow_RowId = 80205;
        public static int getCartridgeRow_RowId(int n)
        {
            s_80205 SD = new s_80205();
            SD.Init();
            SD.n_Data = n;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80205
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getCartridgeRow_RowId;
                MethodID.NumOfParams = 2;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getCartridgeRow_CartridgeId = 80206;
        public static int getCartridgeRow_CartridgeId(int n)
        {
            s_80206 SD = new s_80206();
            SD.Init();
            SD.n_Data = n;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80206
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getCartridgeRow_CartridgeId;
                MethodID.NumOfParams = 2;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getCartridgeRow_PocketId = 80207;
        public static int getCartridgeRow_PocketId(int n)
        {
            s_80207 SD = new s_80207();
            SD.Init();
            SD.n_Data = n;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80207
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getCartridgeRow_PocketId;
                MethodID.NumOfParams = 2;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getCartridgeRow_ToolRowId = 80208;
        public static int getCartridgeRow_ToolRowId(int n)
        {
            s_80208 SD = new s_80208();
            SD.Init();
            SD.n_Data = n;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80208
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getCartridgeRow_ToolRowId;
                MethodID.NumOfParams = 2;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getCartridgeRow_CartIndex = 80209;
        public static int getCartridgeRow_CartIndex(int iCartridge, ref int oStartIndex, ref int oEndIndex)
        {
            s_80209 SD = new s_80209();
            SD.Init();
            SD.iCartridge_Data = iCartridge;
            SD.oStartIndex_Data = oStartIndex;
            SD.oEndIndex_Data = oEndIndex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            oStartIndex = SD.oStartIndex_Data;
            oEndIndex = SD.oEndIndex_Data;
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80209
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData iCartridge_Head;
            public Int32 iCartridge_Data;
            public InterfaceConfig.sParData oStartIndex_Head;
            public Int32 oStartIndex_Data;
            public InterfaceConfig.sParData oEndIndex_Head;
            public Int32 oEndIndex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getCartridgeRow_CartIndex;
                MethodID.NumOfParams = 4;
                iCartridge_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iCartridge_Head.Length = 4;
                oStartIndex_Head.Dir = InterfaceConfig.eDataDir.d_out;
                oStartIndex_Head.Length = 4;
                oEndIndex_Head.Dir = InterfaceConfig.eDataDir.d_out;
                oEndIndex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getCartridgeRow_OSizePlace = 80210;
        public static int getCartridgeRow_OSizePlace(int iCartID, int n, int iWidth)
        {
            s_80210 SD = new s_80210();
            SD.Init();
            SD.iCartID_Data = iCartID;
            SD.n_Data = n;
            SD.iWidth_Data = iWidth;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80210
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData iCartID_Head;
            public Int32 iCartID_Data;
            public InterfaceConfig.sParData n_Head;
            public Int32 n_Data;
            public InterfaceConfig.sParData iWidth_Head;
            public Int32 iWidth_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getCartridgeRow_OSizePlace;
                MethodID.NumOfParams = 4;
                iCartID_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iCartID_Head.Length = 4;
                n_Head.Dir = InterfaceConfig.eDataDir.d_in;
                n_Head.Length = 4;
                iWidth_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iWidth_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setCartridgeRow_CartridgeId = 80211;
        public static int setCartridgeRow_CartridgeId(int n, int data, bool UseMutex)
        {
            s_80211 SD = new s_80211();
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
        private struct s_80211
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
                MethodID.MethodID = M_setCartridgeRow_CartridgeId;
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

        private static uint M_setCartridgeRow_PocketId = 80212;
        public static int setCartridgeRow_PocketId(int n, int data, bool UseMutex)
        {
            s_80212 SD = new s_80212();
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
        private struct s_80212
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
                MethodID.MethodID = M_setCartridgeRow_PocketId;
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

        private static uint M_setCartridgeRow_ToolRowId = 80213;
        public static int setCartridgeRow_ToolRowId(int n, int data, bool UseMutex)
        {
            s_80213 SD = new s_80213();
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
        private struct s_80213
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
                MethodID.MethodID = M_setCartridgeRow_ToolRowId;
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

        private static uint M_setCartridgeRow_ReIntiTable = 80214;
        public static int setCartridgeRow_ReIntiTable()
        {
            s_80214 SD = new s_80214();
            SD.Init();
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80214
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setCartridgeRow_ReIntiTable;
                MethodID.NumOfParams = 1;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_setCartridgeRow_InsertTool = 80215;
        public static int setCartridgeRow_InsertTool(int iCartridgeId, int iPotId, int iToolRowId, bool UseMutex)
        {
            s_80215 SD = new s_80215();
            SD.Init();
            SD.iCartridgeId_Data = iCartridgeId;
            SD.iPotId_Data = iPotId;
            SD.iToolRowId_Data = iToolRowId;
            SD.UseMutex_Data = UseMutex;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80215
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData iCartridgeId_Head;
            public Int32 iCartridgeId_Data;
            public InterfaceConfig.sParData iPotId_Head;
            public Int32 iPotId_Data;
            public InterfaceConfig.sParData iToolRowId_Head;
            public Int32 iToolRowId_Data;
            public InterfaceConfig.sParData UseMutex_Head;
            public Boolean UseMutex_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_setCartridgeRow_InsertTool;
                MethodID.NumOfParams = 5;
                iCartridgeId_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iCartridgeId_Head.Length = 4;
                iPotId_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iPotId_Head.Length = 4;
                iToolRowId_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iToolRowId_Head.Length = 4;
                UseMutex_Head.Dir = InterfaceConfig.eDataDir.d_in;
                UseMutex_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getCartridgeRow_ToolId = 80216;
        public static int getCartridgeRow_ToolId(int iCartridge, int iPot)
        {
            s_80216 SD = new s_80216();
            SD.Init();
            SD.iCartridge_Data = iCartridge;
            SD.iPot_Data = iPot;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80216
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData iCartridge_Head;
            public Int32 iCartridge_Data;
            public InterfaceConfig.sParData iPot_Head;
            public Int32 iPot_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getCartridgeRow_ToolId;
                MethodID.NumOfParams = 3;
                iCartridge_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iCartridge_Head.Length = 4;
                iPot_Head.Dir = InterfaceConfig.eDataDir.d_in;
                iPot_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }
    }
}
