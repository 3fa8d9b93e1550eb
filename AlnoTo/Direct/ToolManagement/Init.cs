/*
 * Routes each tool-management call to one of two implementations: InitSerialize when
 * Config.HMIClientMode is true, InitDLL otherwise. The flag is read on every call, so changing it
 * redirects later calls without any reset here. Arguments and results pass through unchanged, so
 * both back ends must offer matching signatures and return conventions.
 */
using System;

namespace AlnoTo.Direct.ToolManagement
{
    public class Init
    {
        /// <summary>
        /// The back end's return value is handed back as is, with no translation between the two
        /// modes.
        /// </summary>
        public static Int32 setToolTblSave()
        {
            if (Config.HMIClientMode)
            {
                return InitSerialize.setToolTblSave();
            }
            else
            {
                return InitDLL.setToolTblSave();
            }
        }
        public static Int32 clrToolTblSave()
        {
            if (Config.HMIClientMode)
            {
                return InitSerialize.clrToolTblSave();
            }
            else
            {
                return InitDLL.clrToolTblSave();
            }
        }

        /// <summary>
        /// Both file names are forwarded as given. Nothing here checks them for null or empty.
        /// </summary>
        public static uint initTools(string iToolFileName, string iCartFileName)
        {
            if (Config.HMIClientMode)
            {
                return InitSerialize.initTools(iToolFileName, iCartFileName);
            }
            else
            {
                return InitDLL.initTools(iToolFileName, iCartFileName);
            }
        }
        /// <summary>
        /// Each length argument travels with its ref array and is forwarded unchecked. Whether the
        /// arrays are replaced or filled in place is up to the chosen back end.
        /// </summary>
        public static uint GetLoadErrors(uint iToolsErrLen,
            ref UInt64[] oToolReadErr, ref UInt64[] oToolWriteErr,
            uint iPatternsErrLen, ref UInt16[] oPatternLoadErr,
            uint iCartErrLen, ref byte[] oCartLoadErr)
        {
            if (Config.HMIClientMode)
            {
                return InitSerialize.GetLoadErrors(
                    iToolsErrLen,
                    ref oToolReadErr, ref oToolWriteErr,
                    iPatternsErrLen, ref oPatternLoadErr,
                    iCartErrLen, ref oCartLoadErr);
            }
            else
            {
                return InitDLL.GetLoadErrors(
                    iToolsErrLen,
                    ref oToolReadErr, ref oToolWriteErr,
                    iPatternsErrLen, ref oPatternLoadErr,
                    iCartErrLen, ref oCartLoadErr);
            }
        }
        public static uint SaveLifeCntData()
        {
            if (Config.HMIClientMode)
            {
                return InitSerialize.SaveLifeCntData();
            }
            else
            {
                return InitDLL.SaveLifeCntData();
            }
        }

        /// <summary>
        /// Same dispatch as the other members; the result is whatever the selected implementation
        /// returns.
        /// </summary>
        public static Int32 setToolRow_ClearTable()
        {
            if (Config.HMIClientMode)
            {
                return InitSerialize.setToolRow_ClearTable();
            }
            else
            {
                return InitDLL.setToolRow_ClearTable();
            }
         }

        public static byte getToolManagement_TMU()
        {
            if (Config.HMIClientMode)
            {
                return InitSerialize.getToolManagement_TMU();
            }
            else
            {
                return InitDLL.getToolManagement_TMU();
            }
        }
   }
}
