/*
 * Rebuilds Config.ListPlcScopeSymb from the oscilloscope service. "None" is added first, so scope
 * symbol i lands at list index i + 1. Each name is then read through a pointer and converted from
 * a native UTF-16 string.
 */
using System;
using AlnoTo;
using NCTlib;
using System.Runtime.InteropServices;

namespace ServiceApps
{
    public class PlcScopeSymb
    {
        public static void PlcScopeSymbInitRead()
        {
            NCTlib.Config.ListPlcScopeSymb.Clear();
            NCTlib.Config.ListPlcScopeSymb.Add("None");
            int PlcScopeSymbGetNrScope = AlnoTo.Direct.Service.Oscilloscope.GetNumberOfScopeSymb();
            IntPtr ptr;
            for (int index = 0; index < PlcScopeSymbGetNrScope; ++index)
            {
                AlnoTo.Direct.Service.Oscilloscope.GetSymbNameRtScope(index, out ptr);
                NCTlib.Config.ListPlcScopeSymb.Add(Marshal.PtrToStringUni(ptr));
            }

        }
    }
}
