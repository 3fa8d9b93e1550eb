/*
 * Declares P/Invoke entry points into NCTrtch.dll for program block search. They set the search
 * text and search state per channel, read the state back, and read search results into BlockSearch
 * structs passed by reference. SetLastError is on for each one, so Marshal.GetLastWin32Error can
 * be read right after a call. Strings go to native code as UTF-16 pointers.
 */
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AlnoTo.Direct.Channel
{
    class BlockSearchDLL
    {
        [DllImport("NCTrtch.dll", SetLastError = true)]
        public static extern int SetProgramSearch(int ch, int aut, [MarshalAs(UnmanagedType.LPWStr)] string program, int charnumber, int linelength, int iternumber);

        [DllImport("NCTrtch.dll", SetLastError = true)]
        public static extern int SetProgramSearchState(int ch, int aut, byte searchstate);

        [DllImport("NCTrtch.dll", SetLastError = true)]
        public static extern int GetProgramSearchState(int ch,int aut, ref byte searchstate);
        
        [DllImport("NCTrtch.dll", SetLastError = true)]
        public static extern char SetProgramSearchRetsBlocks(int ch, [MarshalAs(UnmanagedType.LPWStr)] string blocks, [MarshalAs(UnmanagedType.LPWStr)] string blocksPos, bool end);

        /// <summary>
        /// The native side writes into the struct passed by ref, so the field layout of the
        /// BlockSearch types decides where each value lands.
        /// </summary>
        [DllImport("NCTrtch.dll", SetLastError = true)]
        public static extern byte GetProgramSearchMST(int ch, ref BlockSearch.ChSearchDatas SrchData);

        [DllImport("NCTrtch.dll", SetLastError = true)]
        public static extern byte GetProgramSearchSpindleData(int ch, int SpPhyIndex, ref BlockSearch.ChSearchSpData SpindleData);

        [DllImport("NCTrtch.dll", SetLastError = true)]
        public static extern byte GetProgramSearchRemainPath(int ch, ref BlockSearch.ChSearchRemainPath Remain);
    }
}
