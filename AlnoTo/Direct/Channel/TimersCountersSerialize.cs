/*
 * Wraps two channel calls as request structs sent through BradeTro.Interface.TransferData: one
 * reads the timer and counter block, the other sets a per-day parts number. Each wrapper relies on
 * Init to fill the method ID, the parameter count and the per-parameter direction and length
 * headers, then copies its arguments in. After a successful transfer it reads the results back
 * from the same struct. A failed transfer yields 0 or false, the same value a negative reply would
 * give.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Channel
{
    internal class TimersCountersSerialize
    {

        #region Parameters For ChCounters

        /// <summary>
        /// Készít GetChCounters hívást
        /// </summary>
        // GetChCounters
        private static uint
            M_GetChCounters = 70701;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70310
        {
            public InterfaceConfig.sBuffData MethodID;
            //0
            public InterfaceConfig.sParData ChNr_Head;
            public int ChNr_Data;
            //4
            public InterfaceConfig.sParData p_Head;
            public TimersCounters.sTimersCounters p_Data;
            //68
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            //69

            public void Init()
            {
                this.MethodID.MethodID = M_GetChCounters;
                // Three parameters: ChNr, the counters block and the return slot.
                this.MethodID.NumOfParams = 3;

                this.ChNr_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.ChNr_Head.Length = sizeof(int);

                this.p_Head.Dir = InterfaceConfig.eDataDir.d_out;
                // Marked as an output with a literal length of 64, which is fixed here and not
                // derived from sTimersCounters.
                this.p_Head.Length = 64;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = sizeof(byte);

                this.Return_Data = 0;
            }

        }

        public static byte GetChCounters(int ChNr, ref TimersCounters.sTimersCounters p)
        {
            s_70310 param = new s_70310();
            param.Init();
            param.ChNr_Data = ChNr;
            // p goes out with the request. It is overwritten from the reply only when the transfer
            // succeeds; otherwise the caller keeps its old values.
            param.p_Data = p;

            if (BradeTro.Interface.TransferData<s_70310>(ref param) == false)
                return 0;

            p = param.p_Data;

            return param.Return_Data;
        }

        #endregion

        #region parameters for SetTodayPartsNrm

        /// <summary>
        /// Készít SetTodayPartsNrm hívást
        /// </summary>
        private static uint
            M_SetTodayPartsNrm = 70702;

        private static uint
            M_GetTodayPartsNrm = 70703;

        private static uint
            M_GetTimersMainSub = 70710;

        private static uint
            M_ClearTimerPuff = 70711;

        private static uint
            M_GetTimerPuffDistance = 70712;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70311
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData ch_Head;
            public int ch_Data;
            public InterfaceConfig.sParData today_Head;
            public uint today_Data;
            public InterfaceConfig.sParData Return_Head;
            /// <summary>
            /// U1 keeps the returned bool one byte wide in the layout.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
            public Boolean Return_Data;

            public void Init()
            {
                this.MethodID.MethodID = M_SetTodayPartsNrm;
                this.MethodID.NumOfParams = 3;

                this.ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.ch_Head.Length = sizeof(int);
                this.today_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.today_Head.Length = sizeof(uint);
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                // sizeof(Boolean) is 1 in C#, which matches the one-byte U1 field.
                this.Return_Head.Length = sizeof(Boolean);

                this.Return_Data = false;
            }

        }

        public static bool SetTodayPartsNrm(int ChNr, uint number)
        {
            s_70311 param = new s_70311();
            param.Init();
            param.ch_Data = ChNr;
            param.today_Data = number;

            // On failure this returns false, so the caller cannot tell a failed transfer from a
            // refused request.
            if (BradeTro.Interface.TransferData<s_70311>(ref param) == false)
                return false;

            return param.Return_Data;
        }

        #endregion
    }
}
