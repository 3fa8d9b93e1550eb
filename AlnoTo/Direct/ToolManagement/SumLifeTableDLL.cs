/*
 * Declares P/Invoke entry points into NCTrtTool.dll for a total-life table: one call returns the
 * number of used rows, and the others read one row's values by index i.
 */
namespace AlnoTo.Direct.ToolManagement
{
    internal class SumLifeTableDLL
    {

        /// <summary>
        /// SetLastError = true lets callers read the native error through Marshal.GetLastWin32Error
        /// after each call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("NCTrtTool.dll", EntryPoint = "getTotalLife_NumbUsedRow", SetLastError = true)]
        public static extern int getTotalLife_NumbUsedRow();


        [System.Runtime.InteropServices.DllImport("NCTrtTool.dll", EntryPoint = "getTotalLife_ToolTypeNumb", SetLastError = true)]
        public static extern int getTotalLife_ToolTypeNumb(int i);


        [System.Runtime.InteropServices.DllImport("NCTrtTool.dll", EntryPoint = "getTotalLife_NumbOfTools", SetLastError = true)]
        public static extern int getTotalLife_NumbOfTools(int i);

        /// <summary>
        /// The count, maximum and notice values come back through the ref long, while the int
        /// return is a separate result.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("NCTrtTool.dll", EntryPoint = "getTotalLife_LifeCount", SetLastError = true)]
        public static extern int getTotalLife_LifeCount(int i, ref long oValue);


        [System.Runtime.InteropServices.DllImport("NCTrtTool.dll", EntryPoint = "getTotalLife_LifeMax", SetLastError = true)]
        public static extern int getTotalLife_LifeMax(int i, ref long oValue);

        [System.Runtime.InteropServices.DllImport("NCTrtTool.dll", EntryPoint = "getTotalLife_LifeNotice", SetLastError = true)]
        public static extern int getTotalLife_LifeNotice(int i, ref long oValue);

        /// <summary>
        /// The state is returned directly as a byte rather than through a ref parameter.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("NCTrtTool.dll", EntryPoint = "getTotalLife_LifeState", SetLastError = true)]
        public static extern byte getTotalLife_LifeState(int i);
    }
}
