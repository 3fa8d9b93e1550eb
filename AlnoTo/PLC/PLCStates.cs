/*
 * Keeps a static Int32 image of PLC memory sized by Config.NumberPlcMemSize. PlcMemory hands out
 * that same array, not a copy, and PlcMemoryRefresh reloads it through Registers.GetIoPorts only
 * while PlcMemFormList holds at least one entry.
 */
using System;
using System.Collections.Generic;
using AlnoTo.Direct;
using AlnoTo.Direct.PLC;

namespace AlnoTo.PLC
{
    public class PLCStates
    {
        public static int[] PlcMemory
        {
            get
            {
                return PlcMemoryTable;
            }

        }

        private static Int32[] PlcMemoryTable = new Int32[Config.NumberPlcMemSize];

        public static List<IntPtr> PlcMemFormList = new List<IntPtr>();
        public static void PlcMemoryRefresh()
        {

            if (PlcMemFormList.Count > 0)
            {
                Registers.GetIoPorts(ref PlcMemoryTable, PlcMemoryTable.Length);
            }
        }
    }
}
