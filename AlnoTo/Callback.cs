namespace AlnoTo
{
    using System;
    using System.Runtime.InteropServices;


    public class Callback
    {

        public const int StrSize = 55;

        public enum tMsgT
        {
            SetL = 0,
            SetM,
            RstM,
            SetA,
            RstA
        };

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
                public struct tMessage
        {
            public tMsgT T;
            public int N;
            public int Ch;
            public int Gr;
            public int Nr;
            public int Ind;
            public int Year;
            public int Month;
            public int Day;
            public int Hour;
            public int Min;
            public int Sec;
            public int Ms;
            public int P;
            public Double Pd;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = StrSize + 1)]
                    public String Ps;
        }


        public delegate void tMessageListChange(int iNumbOfMessages);
        public static void regMessageListChange(tMessageListChange iFunction) 
        {
            BradeTro.Interface.RegisterCallback(CallbackInternal.MC_MessageListChange, iFunction);
        }
        /// <summary>Unregisters the function that will be called when the message list size is changed.</summary>
        public static void unregMessageListChange(tMessageListChange iFunction) 
        {
            BradeTro.Interface.UnregisterCallback(CallbackInternal.MC_MessageListChange, iFunction);
        }

        public delegate void tMsgToScreenTest(ref tMessage iMsg);
        /// <summary>Registers the function that will be called automatically when there is a message to the screen.</summary>
        public static void regMsgToScreenTest(tMsgToScreenTest iFunction) 
        {
            BradeTro.Interface.RegisterCallback(CallbackInternal.MC_MsgToScreenTest, iFunction);
        }
        /// <summary>Unregisters the function that will be called when there is a message to the screen.</summary>
        public static void unregMsgToScreenTest(tMsgToScreenTest iFunction) 
        {
            BradeTro.Interface.UnregisterCallback(CallbackInternal.MC_MsgToScreenTest, iFunction);
        }
    }
}
