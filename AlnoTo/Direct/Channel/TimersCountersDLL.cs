using System;
using System.Runtime.InteropServices;
using AlnoTo.EtherCAT;
using System.Timers;
using AlnoTo.Common;

namespace AlnoTo.Direct.Channel
{
    class TimersCountersDLL
    {
        /// <summary>
        /// Zähler des NC-Kanals abrufen
        /// </summary>
        /// <param name="ChNr">NC-Kanal (0...)</param>
        /// <param name="p">Variable, in der die Zähler zurückgegeben werden</param>
        /// <returns>RC</returns>
        [DllImport("NCTrtch.dll", EntryPoint = "GetChCounters", SetLastError = true)] 
        public static extern byte GetChCounters(int ChNr, ref TimersCounters.sTimersCounters p);

        /// <summary>
        /// Neue Schrittzahl für 'Teile gesamt' setzen
        /// </summary>
        /// <param name="ChNr">NC-Kanal (0...)</param>
        /// <param name="number">die Schrittzahl für eine Umdrehung (positive)</param>
        /// <returns>false falls die Schrittzahl nicht gültig ist, sonst true</returns>
        [DllImport("NCTrtch.dll", EntryPoint = "SetTodayPartsNrm", SetLastError = true)]
        public static extern Boolean SetTodayPartsNrm(int ChNr, UInt32 number);

        /// <summary>
        /// Abruf von dem Luftzeit- und Messungzeit-Zeitbuffer
        /// </summary>
        /// <param name="ch">NC-Kanal (0...)</param>
        /// <param name="index">aktuelle Position im Zeit-Puffer zurückgeben</param>
        /// <returns>false falls keine Daten vorhanden, sonst true</returns>
        [DllImport("NCTrtch.dll", EntryPoint = "GetTimersMainSub", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern Boolean GetTimersMainSub(int ch, ref TimersCounters.sTimersMainSub timers, ref int index);

        /// <summary>
        /// Abruf von der Schrittzahl zwischen Puffe
        /// </summary>
        /// <param name="ch">NC-Kanal (0...)</param>
        /// <param name="dist">Variable, in der die Schrittzahl zurückgegeben wird</param>
        /// <returns>false falls der Channel gerade umdrehen, sonst true. Falls die Schrittzahl gültig ist, wird in dist zurückgeliefert</returns>
        [DllImport("NCTrtch.dll", EntryPoint = "GetTimerPuffDistance", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern Boolean GetTimerPuffDistance(int ch, ref int dist);

        /// <summary>
        /// Counter 'Luftzeit und Messungzeit' inklusive Zeitspeicher loeschen. Falls gerade gemessen wird, die Funktion schlagt fehl!
        /// </summary>
        /// <param name="ch">NC-Kanal (0...)</param>
        /// <returns>ErrCode==0 -> ein Fehler ist aufgetreten</returns>
        [DllImport("NCTrtch.dll", EntryPoint = "ClearTimerPuff", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern Boolean ClearTimerPuff(int ch);

        
    }
}
