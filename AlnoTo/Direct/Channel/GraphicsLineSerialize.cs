/*
 * Wraps eight remote graphics-line calls, one per method ID from 70601 to 70608. Each call has a
 * private struct with the same shape: an sBuffData block holding the method ID and parameter
 * count, then an sParData header before each data field, ending with a return slot. Each public
 * method runs the struct's Init, copies its arguments in and passes the struct by ref to
 * BradeTro.Interface.TransferData. Only when that reports true does it copy output fields back and
 * return the remote result. A failed transfer yields 0 (or false), the same value Init puts in the
 * return slot.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Channel
{
    internal class GraphicsLineSerialize
    {
        /// <summary>
        /// Each constant is written into MethodID.MethodID by exactly one struct's Init, and the
        /// struct's numeric suffix matches the value it sends.
        /// </summary>
        static private UInt32 M_GetCGraphVector = 70601;
        static private UInt32 M_ClearGraphPuff = 70602;
        static private UInt32 M_GetGrapPuffDistance = 70603;
        static private UInt32 M_GotoFirstPuffItem = 70604;
        static private UInt32 M_SetGraphStateG40 = 70605;
        static private UInt32 M_SetGraphStateG53 = 70606;
        static private UInt32 M_SetGraphStateParallel = 70607;
        static private UInt32 M_SetGraphAutoClear = 70608;




        // for 70601
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70601
        {

            /// <summary>
            /// LayoutKind.Sequential keeps fields in declaration order, so each sParData header
            /// sits right before the data it describes. Reordering fields, or adding one without
            /// its header, changes the layout sent through TransferData.
            /// </summary>
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData ch_Head;
            public Int32 ch_Data;

            public InterfaceConfig.sParData Coords_Head;
            public GraphicsLine.CGraphVector Coords_Data;

            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_GetCGraphVector;
                // NumOfParams equals the number of sParData headers in the struct: ch, Coords and
                // Return give 3.
                MethodID.NumOfParams = 3;

                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = sizeof(Int32);

                Coords_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // The length is a literal rather than computed from CGraphVector, so it has to be
                // kept in step with that type's marshaled size by hand.
                Coords_Head.Length = 36;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = sizeof(byte);
                // Init sets only the headers and Return_Data. The data fields the caller sets
                // afterwards are not overwritten.
                Return_Data = 0;
            }
        }

        /// <summary>
        /// Sends the channel and the current Coords, then writes Coords_Data back into Coords after
        /// a successful transfer. On failure Coords is left as passed and 0 is returned, which
        /// callers cannot tell apart from a remote result of 0.
        /// </summary>
        public static byte GetCGraphVector(Int32 ch, ref GraphicsLine.CGraphVector Coords)
        {
            s_70601 c;
            c = new s_70601();

            c.Init();
            c.ch_Data = ch;
            c.Coords_Data = Coords;

            // TransferData gets the struct by ref; its fields are read back only when it returns
            // true.
            if (BradeTro.Interface.TransferData(ref c) == false)
            {
                return 0;
            }
            Coords = c.Coords_Data;
            return c.Return_Data;
        }


        // for 70602
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70602
        {

            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData ch_Head;
            public Int32 ch_Data;

            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_ClearGraphPuff;
                // Two headers here, ch and Return, so the count is 2.
                MethodID.NumOfParams = 2;

                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = sizeof(Int32);

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = sizeof(byte);
                Return_Data = 0;
            }
        }

        /// <summary>
        /// Sends only the channel number, and returns 0 if the transfer fails or the remote side
        /// returns 0.
        /// </summary>
        public static byte ClearGraphPuff(Int32 ch)
        {
            s_70602 c;
            c = new s_70602();

            c.Init();
            c.ch_Data = ch;

            if (BradeTro.Interface.TransferData(ref c) == false)
            {
                return 0;
            }
            return c.Return_Data;
        }


        // for 70603
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70603
        {

            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData ch_Head;
            public Int32 ch_Data;

            public InterfaceConfig.sParData distance_Head;
            public Int32 distance_Data;

            public InterfaceConfig.sParData wasClear_Head;
            /// <summary>
            /// UnmanagedType.U1 makes the bool one byte, matching the header Length of
            /// sizeof(byte). Default bool marshaling uses four bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
            public bool wasClear_Data;

            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_GetGrapPuffDistance;
                // Four headers (ch, distance, wasClear, Return) give 4.
                MethodID.NumOfParams = 4;

                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = sizeof(Int32);

                distance_Head.Dir = InterfaceConfig.eDataDir.d_in;
                distance_Head.Length = sizeof(Int32);

                // wasClear carries only a d_out header, and the method never sets its input value
                // before the transfer.
                wasClear_Head.Dir = InterfaceConfig.eDataDir.d_out;
                wasClear_Head.Length = sizeof(byte);

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = sizeof(byte);
                Return_Data = 0;
            }
        }

        /// <summary>
        /// Sends ch and the incoming distance, then copies distance and wasClear back only when the
        /// transfer succeeds. On failure both ref arguments keep their prior values and the result
        /// is 0.
        /// </summary>
        public static byte GetGrapPuffDistance(Int32 ch, ref Int32 distance, ref bool wasClear)
        {
            s_70603 c;
            c = new s_70603();

            c.Init();
            c.ch_Data = ch;
            c.distance_Data = distance;

            if (BradeTro.Interface.TransferData(ref c) == false)
            {
                return 0;
            }
            distance = c.distance_Data;
            wasClear = c.wasClear_Data;
            return c.Return_Data;
        }


        // for 70604
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70604
        {

            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData ch_Head;
            public Int32 ch_Data;

            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_GotoFirstPuffItem;
                MethodID.NumOfParams = 2;

                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = sizeof(Int32);

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = sizeof(byte);
                Return_Data = 0;
            }
        }

        /// <summary>
        /// Same one-argument shape as ClearGraphPuff, but it uses M_GotoFirstPuffItem.
        /// </summary>
        public static byte GotoFirstPuffItem(Int32 ch)
        {
            s_70604 c;
            c = new s_70604();

            c.Init();
            c.ch_Data = ch;

            if (BradeTro.Interface.TransferData(ref c) == false)
            {
                return 0;
            }
            return c.Return_Data;
        }


        // for 70605
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70605
        {

            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData ch_Head;
            public Int32 ch_Data;

            public InterfaceConfig.sParData state_Head;
            [MarshalAs(UnmanagedType.U1)]
            public bool state_Data;

            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_SetGraphStateG40;
                MethodID.NumOfParams = 3;

                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = sizeof(Int32);

                state_Head.Dir = InterfaceConfig.eDataDir.d_in;
                state_Head.Length = sizeof(byte);

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = sizeof(byte);
                Return_Data = 0;
            }
        }

        /// <summary>
        /// SetGraphStateG40, SetGraphStateG53 and SetGraphStateParallel differ only in the method
        /// ID and, for the Parallel call, a bool return. Each sends ch plus a one-byte state flag.
        /// </summary>
        public static byte SetGraphStateG40(Int32 ch, bool state)
        {
            s_70605 c;
            c = new s_70605();

            c.Init();
            c.ch_Data = ch;
            c.state_Data = state;

            if (BradeTro.Interface.TransferData(ref c) == false)
            {
                return 0;
            }
            return c.Return_Data;
        }


        // for 70606
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70606
        {

            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData ch_Head;
            public Int32 ch_Data;

            public InterfaceConfig.sParData state_Head;
            [MarshalAs(UnmanagedType.U1)]
            public bool state_Data;

            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_SetGraphStateG53;
                MethodID.NumOfParams = 3;

                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = sizeof(Int32);

                state_Head.Dir = InterfaceConfig.eDataDir.d_in;
                state_Head.Length = sizeof(byte);

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = sizeof(byte);
                Return_Data = 0;
            }
        }

        /// <summary>
        /// Returns 0 both on a failed transfer and on a remote result of 0.
        /// </summary>
        public static byte SetGraphStateG53(Int32 ch, bool state)
        {
            s_70606 c;
            c = new s_70606();

            c.Init();
            c.ch_Data = ch;
            c.state_Data = state;

            if (BradeTro.Interface.TransferData(ref c) == false)
            {
                return 0;
            }
            return c.Return_Data;
        }


        // for 70607
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70607
        {

            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData ch_Head;
            public Int32 ch_Data;

            public InterfaceConfig.sParData state_Head;
            [MarshalAs(UnmanagedType.U1)]
            public bool state_Data;

            public InterfaceConfig.sParData Return_Head;
            /// <summary>
            /// Only this struct has a bool return slot, marshaled as one byte to match
            /// Return_Head.Length.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
            public bool Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_SetGraphStateParallel;
                MethodID.NumOfParams = 3;

                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = sizeof(Int32);

                state_Head.Dir = InterfaceConfig.eDataDir.d_in;
                state_Head.Length = sizeof(byte);

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = sizeof(byte);
                Return_Data = false;
            }
        }

        /// <summary>
        /// Returns false both when the transfer fails and when the remote side reports false.
        /// </summary>
        public static bool SetGraphStateParallel(Int32 ch, bool state)
        {
            s_70607 c;
            c = new s_70607();

            c.Init();
            c.ch_Data = ch;
            c.state_Data = state;

            if (BradeTro.Interface.TransferData(ref c) == false)
            {
                return false;
            }
            return c.Return_Data;
        }


        // for 70608
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_70608
        {

            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData ch_Head;
            public Int32 ch_Data;

            public InterfaceConfig.sParData clear_Head;
            [MarshalAs(UnmanagedType.U1)]
            public bool clear_Data;

            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init()
            {
                MethodID.MethodID = M_SetGraphAutoClear;
                MethodID.NumOfParams = 3;

                ch_Head.Dir = InterfaceConfig.eDataDir.d_in;
                ch_Head.Length = sizeof(Int32);

                clear_Head.Dir = InterfaceConfig.eDataDir.d_in;
                clear_Head.Length = sizeof(byte);

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = sizeof(byte);
                Return_Data = 0;
            }
        }

        /// <summary>
        /// The clear flag travels as a one-byte bool in the same slot layout as the state setters;
        /// this call uses M_SetGraphAutoClear.
        /// </summary>
        public static byte SetGraphAutoClear(Int32 ch, bool clear)
        {
            s_70608 c;
            c = new s_70608();

            c.Init();
            c.ch_Data = ch;
            c.clear_Data = clear;

            if (BradeTro.Interface.TransferData(ref c) == false)
            {
                return 0;
            }
            return c.Return_Data;
        }



    }
}
