/*
 * Holds a single tPlcSymbTable in a static field, created when the type initializes and shared by
 * every caller.
 */
using PlcSymb;

namespace MelbeDor
{
    public static class CPlcSymbTable
    {
        public static tPlcSymbTable PlcSymbTable = new tPlcSymbTable();
    }
}
