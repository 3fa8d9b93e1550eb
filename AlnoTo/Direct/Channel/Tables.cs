/*
 * Routes table initialisation and import start/stop to TablesSerialize when Config.HMIClientMode
 * is true, otherwise to TablesDLL, returning the backend's value.
 */
namespace AlnoTo.Direct.Channel
{
    public class Tables
    {
        public static uint Set_InitTable(int iOffsetType, string iDataFileName)
        {
            if (Config.HMIClientMode)
                return TablesSerialize.Set_InitTable(iOffsetType, iDataFileName);
            else
                return TablesDLL.Set_InitTable(iOffsetType, iDataFileName);
        }

        /// <summary>
        /// The public name differs from the backend's Set_ImportStartStop; both backends get the
        /// same two arguments.
        /// </summary>
        public static bool SetToolOffset_ImportStartStop(int iOffsetType, bool Stop)
        {
            if (Config.HMIClientMode)
                return TablesSerialize.Set_ImportStartStop(iOffsetType, Stop);
            else
                return TablesDLL.Set_ImportStartStop(iOffsetType, Stop);
        }
    }
}
