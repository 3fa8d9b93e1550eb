/*
 * Reads values from the native side by the same serialized route as InitSerialize. Each method
 * fills a sequential struct with a method id, per-parameter direction and length headers, and its
 * inputs. It then passes the struct to BradeTro.Interface.TransferData by reference and takes the
 * result from it. One method takes no input; the others take an index i, and three of those also
 * carry an Int64 that is copied in before the transfer and out after it. Every method returns 0 if
 * the transfer fails.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.ToolManagement
{
    /// <summary>
    /// Each data field follows an sParData header whose Length equals that field's size in bytes: 4
    /// for Int32, 8 for Int64, 1 for byte. Changing a field's type therefore means changing its
    /// Length in Init too.
    /// </summary>
    class SumLifeTableSerialize
    {
        private static uint M_getTotalLife_NumbUsedRow = 80401;
        /// <summary>
        /// Init writes id 80401, one parameter, and a d_ret header of length 4. On success
        /// Return_Data is returned; otherwise 0, which a caller cannot tell from a real zero.
        /// </summary>
        public static int getTotalLife_NumbUsedRow()
        {
            s_80401 SD = new s_80401();
            SD.Init();
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        /// <summary>
        /// Same layout as s_80001 in InitSerialize: method header, return header, then the Int32
        /// result.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80401
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getTotalLife_NumbUsedRow;
                MethodID.NumOfParams = 1;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getTotalLife_ToolTypeNumb = 80402;
        /// <summary>
        /// i goes into i_Data under a d_in header of length 4. NumOfParams is 2, one for the input
        /// header and one for the return header.
        /// </summary>
        public static int getTotalLife_ToolTypeNumb(int i)
        {
            s_80402 SD = new s_80402();
            SD.Init();
            SD.i_Data = i;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80402
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData i_Head;
            public Int32 i_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getTotalLife_ToolTypeNumb;
                MethodID.NumOfParams = 2;
                i_Head.Dir = InterfaceConfig.eDataDir.d_in;
                i_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getTotalLife_NumbOfTools = 80403;
        /// <summary>
        /// Same shape as getTotalLife_ToolTypeNumb, differing only in the id 80403 set by Init.
        /// </summary>
        public static int getTotalLife_NumbOfTools(int i)
        {
            s_80403 SD = new s_80403();
            SD.Init();
            SD.i_Data = i;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80403
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData i_Head;
            public Int32 i_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getTotalLife_NumbOfTools;
                MethodID.NumOfParams = 2;
                i_Head.Dir = InterfaceConfig.eDataDir.d_in;
                i_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getTotalLife_LifeCount = 80404;
        /// <summary>
        /// oValue is sent in oValue_Data and, after a successful transfer, overwritten with
        /// whatever the struct then holds. On failure oValue keeps the caller's value and the
        /// method returns 0.
        /// </summary>
        public static int getTotalLife_LifeCount(int i, ref Int64 oValue)
        {
            s_80404 SD = new s_80404();
            SD.Init();
            SD.i_Data = i;
            // Copying oValue in first means the caller's current value travels with the index.
            SD.oValue_Data = oValue;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            oValue = SD.oValue_Data;
            return SD.Return_Data;
        }
        /// <summary>
        /// Three header-and-data pairs follow MethodID in the order index, Int64 value, return
        /// value, which is why NumOfParams is 3.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80404
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData i_Head;
            public Int32 i_Data;
            public InterfaceConfig.sParData oValue_Head;
            public Int64 oValue_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getTotalLife_LifeCount;
                MethodID.NumOfParams = 3;
                i_Head.Dir = InterfaceConfig.eDataDir.d_in;
                i_Head.Length = 4;
                oValue_Head.Dir = InterfaceConfig.eDataDir.d_in;
                oValue_Head.Length = 8;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getTotalLife_LifeMax = 80405;
        /// <summary>
        /// Same steps as getTotalLife_LifeCount, with id 80405.
        /// </summary>
        public static int getTotalLife_LifeMax(int i, ref Int64 oValue)
        {
            s_80405 SD = new s_80405();
            SD.Init();
            SD.i_Data = i;
            SD.oValue_Data = oValue;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            oValue = SD.oValue_Data;
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80405
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData i_Head;
            public Int32 i_Data;
            public InterfaceConfig.sParData oValue_Head;
            public Int64 oValue_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getTotalLife_LifeMax;
                MethodID.NumOfParams = 3;
                i_Head.Dir = InterfaceConfig.eDataDir.d_in;
                i_Head.Length = 4;
                oValue_Head.Dir = InterfaceConfig.eDataDir.d_in;
                oValue_Head.Length = 8;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getTotalLife_LifeNotice = 80406;
        /// <summary>
        /// Same steps as getTotalLife_LifeCount, with id 80406.
        /// </summary>
        public static int getTotalLife_LifeNotice(int i, ref Int64 oValue)
        {
            s_80406 SD = new s_80406();
            SD.Init();
            SD.i_Data = i;
            SD.oValue_Data = oValue;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            oValue = SD.oValue_Data;
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80406
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData i_Head;
            public Int32 i_Data;
            public InterfaceConfig.sParData oValue_Head;
            public Int64 oValue_Data;
            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getTotalLife_LifeNotice;
                MethodID.NumOfParams = 3;
                i_Head.Dir = InterfaceConfig.eDataDir.d_in;
                i_Head.Length = 4;
                oValue_Head.Dir = InterfaceConfig.eDataDir.d_in;
                oValue_Head.Length = 8;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }

        private static uint M_getTotalLife_LifeState = 80407;
        /// <summary>
        /// The result is a byte, so the return header length is 1. A failed transfer and a real
        /// state of 0 both return 0.
        /// </summary>
        public static byte getTotalLife_LifeState(int i)
        {
            s_80407 SD = new s_80407();
            SD.Init();
            SD.i_Data = i;
            if (!BradeTro.Interface.TransferData(ref SD))
            {
                return 0;
            }
            return SD.Return_Data;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_80407
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData i_Head;
            public Int32 i_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_getTotalLife_LifeState;
                MethodID.NumOfParams = 2;
                i_Head.Dir = InterfaceConfig.eDataDir.d_in;
                i_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }
    }
}
