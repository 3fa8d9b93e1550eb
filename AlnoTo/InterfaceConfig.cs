/*
 * Collects the layouts and constants shared by both sides of a request and response interface. The
 * structs describe a method call header, per-parameter headers with a direction flag, and complete
 * request and response frames. The constants fix buffer sizes and counts, and name the events,
 * mutexes and shared memory sections. The names sit in the Local\ namespace, which on Windows
 * scopes kernel objects to the current session.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo
{
    class InterfaceConfig
    {
        public enum eDataDir : byte
        {
            d_ret,
            d_in,
            d_out,
            d_void
        }

        /// <summary>
        /// Method ID, number of parameters of a function.
        /// </summary>
        public struct sBuffData
        {
            public UInt32 MethodID;
            public Byte NumOfParams;
            public int Sizeof
            {
                // This is a constant, not derived from the fields, so it does not change when
                // MethodID or NumOfParams change; code sizing buffers from it needs the number
                // updated by hand.
                get { return 14; }
            }

		}

        /// <summary>
        /// パラメータデータ
        /// </summary>
        public struct sParData
        {
            public Int32 Length;
            public eDataDir Dir;
            public int Sizeof
            {
                // Matches the raw field sizes: 4 bytes for Length plus 1 for Dir, which takes one
                // byte because eDataDir derives from byte.
                get { return 5; }
            }
        }

        public struct sIDHead
        {
            public UInt16 ReqID0;
            public Byte ReqID1;
            public SByte HMI_ID;
            public Int32 HMISubID;
        }

        public struct sInternalHead
        {
            public Int32 Connected;
            public UInt16 DataLen;
            public UInt16 ErrorCode;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct sLocalGetPath
        {
            public sBuffData MethodID;

            /// <summary>
            /// A Unicode ByValTStr keeps a fixed 256-character field inline in the struct, so
            /// longer strings are truncated when marshalled.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public String oData;

            public sParData Return_Head;
            public bool Return_Data;
        }


        public struct sProcessRegLocal
        {
            public sBuffData MethodID;

            //request1
            public sParData ProcId_Head;
            public Int32 ProcId_Data;

            //response
            public sParData Return_Head;
            public Byte Return_Data;
        }

        public const Int32 NUMBOF_CALLBACKS = 128;
        public const Int32 CALLBACK_BUFLEN = 1500;
        /// <summary>
        /// 65535 - 28 = 65507, the largest UDP payload over IPv4 once the 20-byte IP header and the
        /// 8-byte UDP header are taken off.
        /// </summary>
        public const Int32 DEFAULT_BUFLEN = 65535 - 28;     //ethernet MTU(UDP allowed bytes)
        public const Int32 DEFAULT_HEADSIZE = 8;
        public const Int32 STATUS_MEMLEN = 32768;
        public const Int32 CALLBACK_TIMEOUT = 2000;
        public const Int32 STATUS_REFRESH_INTERVAL = 50;

        /// <summary>
        /// Any process opening one of these objects must use the exact same string, since kernel
        /// objects are matched by name.
        /// </summary>
        public const string QuerySEvName = "Local\\VELRETOR_Qurey_SEvent";
        public const string QueryREvName = "Local\\VELRETOR_Query_REvent";
        public const string QueryMutexName = "Local\\VELRETOR_Query_Mutex";
        public const string QueryMemName = "Local\\VELRETOR_Query_Mem";
        public const string StatusMemName = "Local\\VELRETOR_Status_Mem";
        public const string StatusMutexName = "Local\\VELRETOR_Status_Mutex";
        public const string StatusRefrEvName = "Local\\VELRETOR_Status_RefrEvent";

        public const string CallbackSEvName = "Local\\VELRETOR_CallbackS_";
        public const string CallbackREvName = "Local\\VELRETOR_CallbackR_";
        public const string CallbackMemName = "Local\\VELRETOR_Callback_Mem";
        /// <summary>
        /// Internal requests of the interface (below the first method ID of the run time)
        /// </summary>
        public enum eInternalMethodId : uint
        {
            RegProc = 1,       // register the process for callbacks
            UnregProc = 2      // unregister the process
        }

        public const int M_GetPathRootOnCE = 5;             //GetPathRootOnCE    
        public const int M_GetRemotePathCE = 6;             //GetRemotePathCE    
        public const int M_GetRemoteServerName = 7;         //GetRemoteServerName
    }
}
