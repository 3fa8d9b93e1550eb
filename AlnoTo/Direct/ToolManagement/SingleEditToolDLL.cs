/*
 * Declares NCTrtTool.dll entry points that set one field of a tool row by data ID as an int, uint,
 * double or string, and that read an int field back by ID as the return value.
 */
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.ToolManagement
{
    class SingleEditToolDLL
    {
        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern int testToolRow_dataInt(int dataId, int data);

        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern int testToolRow_dataUInt(int dataId, uint data);

        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern int gettestToolRow_dataInt(int dataId);

        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern int testToolRow_dataDouble(int dataId, double data);

        [DllImport("NCTrtTool.dll", SetLastError = true)]
        public static extern int testToolRow_dataString([MarshalAs(UnmanagedType.LPWStr)] string data );
    }
}
