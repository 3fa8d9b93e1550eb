/*
 * Sends compensation values to the main process as fixed-layout packets through
 * BradeTro.Interface.TransferData. Each public method creates a private sequential struct and
 * calls Init, which stamps the method ID, the parameter count, and each parameter's direction and
 * byte length. It then fills the data fields, transfers the struct by reference and reads
 * Return_Data back from the updated struct. A failed transfer yields 0, which is also the value
 * Init leaves in Return_Data.
 */
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Parameters
{
    class CompenSerialize
    {
        /// <summary>
        /// These method IDs tell the receiver how to read the packet, so each struct's Init must
        /// use the ID that matches its own layout.
        /// </summary>
        private static uint M_SetComp = 20201;
        private static uint M_SetComp3D = 20202;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_20201
        {
            /// <summary>
            /// Each parameter is a header followed by its data, in the order the receiver expects;
            /// Sequential layout keeps that order, so reordering fields changes the packet.
            /// </summary>
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData Index_Head;
            public int Index_Data;

            public InterfaceConfig.sParData Value_Head;
            public float Value_Data;

            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_SetComp;
                // The count of 3 is two inputs, Index and Value, plus the return value.
                MethodID.NumOfParams = 3;

                Index_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // Both input lengths are 4 bytes, the size of an int and of a float.
                Index_Head.Length = 4;
                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Value_Head.Length = 4;
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }

        public static byte SetComp(int Index, float Value)
        {
            s_20201 PackData = new s_20201();
            PackData.Init();
            PackData.Index_Data = Index;
            PackData.Value_Data = Value;

            if (!BradeTro.Interface.TransferData(ref PackData))
            {
                // Returning 0 here cannot be told apart from a packet whose Return_Data stayed at
                // its initial 0.
                return 0;
            }

            return PackData.Return_Data;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_20202
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData Ch_Head;
            public int Ch_Data;

            public InterfaceConfig.sParData X_Head;
            public int X_Data;

            public InterfaceConfig.sParData Y_Head;
            public int Y_Data;

            public InterfaceConfig.sParData Z_Head;
            public int Z_Data;

            public InterfaceConfig.sParData Value_Head;
            public Compen.point3D Value_Data;

            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;

            public void Init()
            {
                MethodID.MethodID = M_SetComp3D;
                // The count of 6 is five inputs (channel, X, Y, Z, value) plus the return value.
                MethodID.NumOfParams = 6;

                Ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Ch_Head.Length = 4;
                X_Head.Dir = InterfaceConfig.eDataDir.d_in;
                X_Head.Length = 4; 
                Y_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Y_Head.Length = 4; 
                Z_Head.Dir = InterfaceConfig.eDataDir.d_in;
                Z_Head.Length = 4; 
                Value_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // The header declares 12 bytes for a Compen.point3D, so that type's marshaled size
                // must stay at 12 bytes.
                Value_Head.Length = 12; 
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }

        public static byte SetComp3D(int Ch, int X, int Y, int Z, Compen.point3D Value)
        {
            s_20202 PackData = new s_20202();
            PackData.Init();
            PackData.Ch_Data = Ch;
            PackData.X_Data = X;
            PackData.Y_Data = Y;
            PackData.Z_Data = Z;
            PackData.Value_Data = Value;

            if (!BradeTro.Interface.TransferData(ref PackData))
            {
                return 0;
            }

            return PackData.Return_Data;
        }
    }
}
