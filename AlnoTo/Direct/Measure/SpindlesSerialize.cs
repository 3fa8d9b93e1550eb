/*
 * Serializes the spindle calls into fixed-layout structs exchanged through
 * BradeTro.Interface.TransferData: GetSpData by spindle number, and AskSpGridT, GetSpGridT and
 * CancelSpGridT by axis number. Each method builds a struct, runs Init to write the method number,
 * the pair count and each head's direction and length, then fills the inputs. It transfers the
 * struct by reference and copies the results back from that same struct. A failed transfer yields
 * 0, except in GetSpGridT, which returns -1 cast to its enum.
 */
using System;
using System.Runtime.InteropServices;

using AlnoTo.Direct.Measure;

namespace AlnoTo.Direct.Measure
{
    internal class SpindlesSerialize
    {
        /// <summary>
        /// Method numbers that each Init copies into MethodID; each matches its struct's name, so
        /// s_60203 sends 60203.
        /// </summary>
        static uint M_GetSpData = 60201;
        static uint M_AskSpGridT = 60202;
        static uint M_GetSpGridT = 60203;
        static uint M_CancelSpGridT = 60204;

        [StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private struct s_60201
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData p_Head; public Spindles.tSpData p_Data;		// output
            public InterfaceConfig.sParData SpNr_Head; public int SpNr_Data;		// input
            public InterfaceConfig.sParData Return_Head; public byte Return_Data;

            public void Init()
            {
                this.MethodID.MethodID = M_GetSpData;
                this.MethodID.NumOfParams = 3;

                // The length of the p head comes from Marshal.SizeOf of the instance, so it
                // follows the marshaled size of Spindles.tSpData if that type changes. The other
                // lengths are fixed literals: 4 for int and 1 for byte.
                this.p_Head.Dir = InterfaceConfig.eDataDir.d_out; this.p_Head.Length = System.Runtime.InteropServices.Marshal.SizeOf(this.p_Data);
                this.SpNr_Head.Dir = InterfaceConfig.eDataDir.d_in; this.SpNr_Head.Length = 4;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret; this.Return_Head.Length = 1; this.Return_Data = 0;
            }
        }
        /// <summary>
        /// p is ref because the record travels both ways: it is copied into the request, and it is
        /// replaced by the received record after a successful transfer.
        /// </summary>
        public static Byte GetSpData(ref Spindles.tSpData p, int SpNr)
        {
            s_60201 s = new s_60201(); s.Init();
            s.p_Data = p; s.SpNr_Data = SpNr;

            // On transfer failure p keeps the value the caller passed and 0 is returned.
            if (BradeTro.Interface.TransferData<s_60201>(ref s) == false) return 0;

            p = s.p_Data;

            return s.Return_Data;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private struct s_60202
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData AxNr_Head; public int AxNr_Data;		// input
            public InterfaceConfig.sParData Return_Head; public byte Return_Data;

            public void Init()
            {
                this.MethodID.MethodID = M_AskSpGridT;
                this.MethodID.NumOfParams = 2;

                this.AxNr_Head.Dir = InterfaceConfig.eDataDir.d_in; this.AxNr_Head.Length = 4;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret; this.Return_Head.Length = 1; this.Return_Data = 0;
            }
        }
        /// <summary>
        /// Sends only the axis number; the result is the received byte, or 0 on transfer failure.
        /// </summary>
        public static Byte AskSpGridT(int AxNr)
        {
            s_60202 s = new s_60202(); s.Init();
            s.AxNr_Data = AxNr;

            if (BradeTro.Interface.TransferData<s_60202>(ref s) == false) return 0;

            return s.Return_Data;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private struct s_60203
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData AxNr_Head; public int AxNr_Data;		// input
            public InterfaceConfig.sParData pos_Head; public double pos_Data;		// output
            public InterfaceConfig.sParData imp_Head; public double imp_Data;		// output 
            public InterfaceConfig.sParData Return_Head; public Axes.GridTestStat Return_Data;

            public void Init()
            {
                this.MethodID.MethodID = M_GetSpGridT;
                this.MethodID.NumOfParams = 4;

                this.AxNr_Head.Dir = InterfaceConfig.eDataDir.d_in; this.AxNr_Head.Length = 4;
                this.pos_Head.Dir = InterfaceConfig.eDataDir.d_out; this.pos_Head.Length = 8;
                this.imp_Head.Dir = InterfaceConfig.eDataDir.d_out; this.imp_Head.Length = 8;
                // sizeof of an enum gives the size of its underlying type, so this length follows
                // the declaration of Axes.GridTestStat.
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret; this.Return_Head.Length = sizeof(Axes.GridTestStat);
            }
        }
        public static Axes.GridTestStat GetSpGridT(int AxNr, ref double pos, ref double imp)
        {
            s_60203 s = new s_60203(); s.Init();
            s.AxNr_Data = AxNr;
            s.pos_Data = pos;
            s.imp_Data = imp;

            // On failure pos and imp keep the values the caller passed in, because they are copied
            // back only after a successful transfer.
            if (BradeTro.Interface.TransferData<s_60203>(ref s) == false) return (Axes.GridTestStat)(-1);  // error: < 0

            pos = s.pos_Data;
            imp = s.imp_Data;

            return s.Return_Data;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private struct s_60204
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData AxNr_Head; public int AxNr_Data;		// input
            public InterfaceConfig.sParData Return_Head; public byte Return_Data;

            public void Init()
            {
                this.MethodID.MethodID = M_CancelSpGridT;
                this.MethodID.NumOfParams = 2;

                this.AxNr_Head.Dir = InterfaceConfig.eDataDir.d_in; this.AxNr_Head.Length = 4;
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret; this.Return_Head.Length = 1; this.Return_Data = 0;
            }
        }
        /// <summary>
        /// Same shape as AskSpGridT but with M_CancelSpGridT as the method number; returns 0 on
        /// transfer failure.
        /// </summary>
        public static Byte CancelSpGridT(int AxNr)
        {
            s_60204 s = new s_60204(); s.Init();
            s.AxNr_Data = AxNr;

            if (BradeTro.Interface.TransferData<s_60204>(ref s) == false) return 0;

            return s.Return_Data;
        }
    }
}
