/*
 * Sends table setup and import start/stop requests through BradeTro.Interface.TransferData. The
 * structs carry a method ID block followed directly by raw values, without per-parameter direction
 * and length headers. Set_InitTable first asks Config.Conv_ClientToServer to map the file name and
 * falls back to the name as given. Both wrappers return 0 or false when the transfer fails.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Channel
{
    internal class TablesSerialize
    {

        #region Parameters For Set_InitTable

        /// <summary>
        /// Készít Set_InitTable hívást
        /// </summary>
        private static uint
            M_Set_InitTable = 70901;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70901
        {
            public InterfaceConfig.sBuffData MethodID;
            //0
            public int OffsetType_Data;
            /// <summary>
            /// A fixed inline buffer of 512 characters, stored as UTF-16 because the struct uses
            /// CharSet.Unicode.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string DataFileName_Data;
            //0+Max_Path
            public uint Return_Data;

            /// <summary>
            /// Only the method ID and the return value are set; NumOfParams keeps its default of 0.
            /// </summary>
            public void Init()
            {
                this.MethodID.MethodID = M_Set_InitTable;
                this.Return_Data = 0;
            }

        }

        public static uint Set_InitTable(int iOffsetType, string iDataFileName)
        {
            s_70901 param = new s_70901();
            param.Init();
            param.OffsetType_Data = iOffsetType;

            // Conv_ClientToServer writes straight into the struct field by ref; when it reports
            // false, the unconverted client-side name is stored instead.
            if (Config.Conv_ClientToServer(iDataFileName, ref param.DataFileName_Data) == false)
                param.DataFileName_Data = iDataFileName;

            if (BradeTro.Interface.TransferData(ref param) == false)
                return 0;

            return param.Return_Data;
        }

        #endregion

        #region Parameters For Set_ImportStartStop

        /// <summary>
        /// Készít Set_ImportStartStop hívást
        /// </summary>
        private static uint
            M_Set_ImportStartStop = 70902;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70902
        {
            public InterfaceConfig.sBuffData MethodID;
            //0
            public int OffsetType_Data;
            /// <summary>
            /// U1 marshals the bool as a single byte, 0 for false and 1 for true.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
            public Boolean Stop_Data;
            [MarshalAs(UnmanagedType.U1)]
            public Boolean Return_Data;

            public void Init()
            {
                this.MethodID.MethodID = M_Set_ImportStartStop;
                this.Return_Data = false;
            }

        }

        public static bool Set_ImportStartStop(int iOffsetType, bool Stop)
        {
            s_70902 param = new s_70902();
            param.Init();
            param.OffsetType_Data = iOffsetType;
            param.Stop_Data = Stop;

            if (BradeTro.Interface.TransferData<s_70902>(ref param) == false)
                return false;

            return param.Return_Data;
        }

        #endregion
    }
}
