/*
 * Calls four service methods by filling a sequential-layout struct and passing it by reference to
 * BradeTro.Interface.TransferData. The struct holds a method header, then a header and data for
 * each parameter, then a return header with its slot. Each public method creates its struct, calls
 * Init to write the method ID, parameter count, directions and lengths, copies any input in,
 * transfers, and reads results back from the same struct. ServoGGetNextPos and ServoAskDiff return
 * 0 when TransferData returns false; ServoGStart and ServoGStop return nothing.
 */
using System;
using System.Runtime.InteropServices;
namespace AlnoTo.Direct.Service
{
	class ServoGuideSerialize
	{

        /// <summary>
        /// Method IDs written into MethodID.MethodID; each struct below is named after the ID its
        /// Init uses.
        /// </summary>
        static uint M_ServoGStart = 90501;
        static uint M_ServoGStop = 90502;
        static uint M_ServoGGetNextPos = 90503;
        static uint M_ServoAskDiff = 90504;


        /// <summary>
        /// Sequential layout makes the field declaration order the memory order of the transferred
        /// block, so each header must stay directly before the data it describes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_90501
        {
            public InterfaceConfig.sBuffData MethodID;
            
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init()
            {
                MethodID.MethodID = ServoGuideSerialize.M_ServoGStart;
                // NumOfParams counts the return slot as a parameter: here the return is the only
                // one, so 1; s_90503 has one input plus the return, so 2.
                MethodID.NumOfParams = 1;
                                
                // The return header is marked void yet still reserves one byte, with Return_Data
                // zeroed.
                Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_90502
        {
            public InterfaceConfig.sBuffData MethodID;
                        
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init()
            {
                MethodID.MethodID = ServoGuideSerialize.M_ServoGStop;
                MethodID.NumOfParams = 1;
                                
                Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_90503
        {
            public InterfaceConfig.sBuffData MethodID;
            public InterfaceConfig.sParData servPos_Head;
            public ServoGuide.ServoPos servPos_Data;
           
            public InterfaceConfig.sParData Return_Head;
            public byte Return_Data;
            public void Init()
            {
                MethodID.MethodID = ServoGuideSerialize.M_ServoGGetNextPos;
                MethodID.NumOfParams = 2;
                servPos_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // Length is the marshalled size of the servPos_Data field, so it follows any
                // change to the ServoPos layout.
                servPos_Head.Length = Marshal.SizeOf(this.servPos_Data);
                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                Return_Head.Length = 1;
                Return_Data = 0;
            }
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct s_90504
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData Return_Head;
            public Int32 Return_Data;
            public void Init()
            {
                MethodID.MethodID = ServoGuideSerialize.M_ServoAskDiff;
                MethodID.NumOfParams = 1;

                Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                // Four bytes, matching the Int32 Return_Data.
                Return_Head.Length = 4;
                Return_Data = 0;
            }
        }
            
        public static void ServoGStart()
        {
            s_90501 S;
   
            S = new s_90501();
            S.Init();
            // The result of TransferData is not read, so the caller gets no status.
            BradeTro.Interface.TransferData<s_90501>(ref S);

        }
        public static void ServoGStop()
        {
            s_90502 S;

            S = new s_90502();
            S.Init();
            BradeTro.Interface.TransferData<s_90502>(ref S);
        }
        public static byte ServoGGetNextPos(ref ServoGuide.ServoPos servPos)
        {
            s_90503 S;

            S = new s_90503();
            S.Init();

            // servPos is placed in the struct before the transfer and read back after it. The
            // caller's variable is reassigned only when TransferData returns true; otherwise it
            // keeps its input and 0 is returned.
            S.servPos_Data = servPos;
            
            if (BradeTro.Interface.TransferData<s_90503>(ref S) == false)
            {
                return 0;
            }
            servPos = S.servPos_Data;
            return S.Return_Data;
        }
        public static int ServoAskDiff()
        {
            s_90504 S;

            S = new s_90504();
            S.Init();

            if (BradeTro.Interface.TransferData<s_90504>(ref S) == false)
            {
                return 0;
            }
            // A failed transfer also yields 0, so the result alone cannot tell a failure from a
            // reported zero.
            return S.Return_Data;

        }
		

	}

}
