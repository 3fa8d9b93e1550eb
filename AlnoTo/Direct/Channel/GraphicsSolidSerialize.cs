/*
 * Packs two per-channel graphics-buffer calls into fixed-layout request structs and passes them
 * through BradeTro.Interface.TransferData, which sends each struct and fills it in by reference.
 * Each wrapper creates the struct and calls Init, which writes the method ID, the parameter count
 * and each parameter's direction and byte length. The wrapper then stores the caller's arguments
 * in the data fields. A failed transfer returns 0, which a caller cannot tell apart from a reply
 * of 0. On success the return byte is read back from the same struct, and for the vector call so
 * are the updated coordinates.
 */
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Channel
{
    internal class GraphicsSolidSerialize
    {

        #region Parameters For GetCGraphVectorSolid

        /// <summary>
        /// Készít GetCGraphVectorSolid hívást
        /// </summary>
        private static uint
            M_GetCGraphVectorSolid = 71401;

        /// <summary>
        /// Sequential layout puts each header directly before its value, so the field order here is
        /// the order the transfer carries.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71401
        {
            public InterfaceConfig.sBuffData MethodID;
            //0
            public InterfaceConfig.sParData ch_Head;
            public int ch_Data;
            //4
            public InterfaceConfig.sParData Coords_Head;
            public GraphicsLine.CGraphVector Coords_Data;
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;

            /// <summary>
            /// NumOfParams 3 counts ch, Coords and the return slot.
            /// </summary>
            public void Init()
            {
                this.MethodID.MethodID = M_GetCGraphVectorSolid;
                this.MethodID.NumOfParams = 3;

                this.ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.ch_Head.Length = sizeof(int);

                this.Coords_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // A literal length of 36, not one computed from CGraphVector, so it has to follow
                // any change to that type.
                this.Coords_Head.Length = 36;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = sizeof(byte);

                this.Return_Data = 0;
            }

        }

        public static byte GetCGraphVectorSolid(int ch, ref GraphicsLine.CGraphVector Coords)
        {
            s_71401 param = new s_71401();
            param.Init();
            param.ch_Data = ch;
            param.Coords_Data = Coords;

            // Init must already have run: a new struct keeps default zeros in every header and in
            // the method ID.
            if (BradeTro.Interface.TransferData<s_71401>(ref param) == false)
                return 0;

            // Coords is copied back only after a successful transfer; on failure the caller keeps
            // the value it passed in.
            Coords = param.Coords_Data;

            return param.Return_Data;
        }

        #endregion

        #region Parameters For ClearGraphBuffSolid

        /// <summary>
        /// Készít ClearGraphBuffSolid hívást
        /// </summary>
        private static uint
            M_ClearGraphBuffSolid = 71402;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_71402
        {
            public InterfaceConfig.sBuffData MethodID;
            //0
            public InterfaceConfig.sParData ch_Head;
            public int ch_Data;
            //4
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;

            public void Init()
            {
                this.MethodID.MethodID = M_ClearGraphBuffSolid;
                // Two parameters here: ch and the return slot.
                this.MethodID.NumOfParams = 2;

                this.ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.ch_Head.Length = sizeof(int);

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = sizeof(byte);

                this.Return_Data = 0;
            }

        }

        public static byte ClearGraphBuffSolid(int ch)
        {
            s_71402 param = new s_71402();
            param.Init();
            param.ch_Data = ch;

            if (BradeTro.Interface.TransferData<s_71402>(ref param) == false)
                return 0;

            return param.Return_Data;
        }

        #endregion

    }
}
