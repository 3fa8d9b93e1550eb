/*
 * Routes message, alarm and log requests to one of two backends, chosen on every call from
 * Config.HMIClientMode: MessagesSerialize when it is set, MessagesDLL otherwise. tMessage is the
 * record both backends take, laid out sequentially with Unicode strings so it can be marshalled.
 * The field-level SetMsgFromCSharp overload stamps a record with the local time and a composite
 * Code, then hands it to the struct overload, which does the routing.
 */
using System;

using System.Runtime.InteropServices;

namespace AlnoTo.Direct.Common
{
    /// <summary>
    /// Class that handle messages handling
    /// </summary>
    public class Messages
    {

        #region Declarations
        /// <summary>
        /// Type of message
        /// </summary>
        public enum tMsgT
        {
            SetWlg = 0,     // write log
            SetMsg = 1,     // write message
            RstMsg = 2,     // clear message
            SetAlr = 3,     // write alarm
            RstAlr = 4,     // clear alarm
            WlgStart = 5,   // start logging
            WlgEnd = 6,     // stop logging
            /// <summary>
            /// Has value 1, the same as SetMsg, so a comparison or switch on T cannot tell the two
            /// apart.
            /// </summary>
            tDraw = SetMsg, // message drawn on the screen
        }

        /// <summary>
        /// Stract of message
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct tMessage
        {
            [MarshalAs(UnmanagedType.I4)]
            public tMsgT T;
            public int Code;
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
            public byte Prior;
            /// <summary>
            /// Marshalled as an inline buffer of StrSize + 1 = 256 characters; a longer string is
            /// cut short to fit with its terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = StrSize + 1)]
            public string Ps;
      
        }
         
        public const int StrSize	= 255;
        #endregion

        #region GetNumberOfRtMsg


        public static int GetNumberOfRtMsg()
        {
            if (Config.HMIClientMode)
                return MessagesSerialize.GetNumberOfRtMsg();
            return MessagesDLL.GetNumberOfRtMsg();
        }
        #endregion


        #region GetMsgToScreen


        public static int GetMsgToScreen(int iIndex, ref tMessage oMessage)
        {
            if (Config.HMIClientMode)
                return MessagesSerialize.GetMsgToScreen(iIndex, ref oMessage);
            return MessagesDLL.GetMsgToScreen(iIndex, ref oMessage);
        }
        #endregion

        #region SetMsgFromCSharp

        public static int SetMsgFromCSharp(tMsgT MsgT, int MsgG, int MsgN, int MsgI, int MsgCh, int MsgP, double MsgPd, string MsgPs)
        {

            tMessage Msg = new tMessage();

            Msg.T = MsgT;
            Msg.Gr = MsgG;
            Msg.Nr = MsgN;
            Msg.Ind = MsgI;
            Msg.Ch = MsgCh;
            // Now is read once so every date and time field comes from the same instant; separate
            // reads could straddle a second or midnight.
            DateTime now = DateTime.Now;
            Msg.Year = now.Year;
            Msg.Month = now.Month;
            Msg.Day = now.Day;
            Msg.Hour = now.Hour;
            Msg.Min = now.Minute;
            Msg.Sec = now.Second;
            Msg.Ms = now.Millisecond;
            Msg.P = MsgP;
            Msg.Pd = MsgPd;
            Msg.Ps = MsgPs;
            // Packs the identifiers into one number: Ch=1, Gr=2, Nr=34, Ind=5 gives 1,000,000 +
            // 200,000 + 3,400 + 5 = 1,203,405. The parts stay separable only while Ind < 100, Nr <
            // 1000 and Gr < 10.
            Msg.Code = (Msg.Ch * (1000 * 1000)) + (Msg.Gr * (100 * 1000)) + (Msg.Nr * (100)) + (Msg.Ind);

            return SetMsgFromCSharp(Msg);

        }

        public static int SetMsgFromCSharp(tMessage iMessage)
        {
            if (Config.HMIClientMode)
                return MessagesSerialize.SetMsgFromCSharp(iMessage);
            // iMessage is a copy, so anything the DLL writes through the reference is not seen by
            // the caller.
            return MessagesDLL.SetMsgFromCSharp(ref iMessage);
        }
        #endregion

        #region SetActMessage

        public static int SetActMessage(int iIndex, int Ch, int Gr, int Nr, int Ind, byte Cancel)
        {
            if (Config.HMIClientMode)
                return MessagesSerialize.SetActMessage(iIndex, Ch, Gr, Nr, Ind, Cancel);
            return MessagesDLL.SetActMessage(iIndex, Ch, Gr, Nr, Ind, Cancel);
        }

        #endregion

        #region GetCurrentLogFile

        public static int GetCurrentLogFile(ref string oName)
        {
            if (Config.HMIClientMode)
                return MessagesSerialize.GetCurrentLogFile(ref oName);
            IntPtr tmp = IntPtr.Zero;
            int rVal = MessagesDLL.GetCurrentLogFile(ref tmp);
            // The DLL hands back a pointer to a Unicode string; if it stays IntPtr.Zero,
            // PtrToStringUni yields null and oName becomes null.
            oName = Marshal.PtrToStringUni(tmp);
            return rVal;
        }
        #endregion
    }
}
