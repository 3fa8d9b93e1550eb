using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.EtherCAT
{
    #region Public functions
    /// <summary>
    /// PDO Process data object
    /// </summary>
    public class PDO
    {
        /// <summary>
        /// Set PDO of slave - write to VELRETOR
        /// </summary>
        /// <param name="slid">Slave index</param>
        /// <param name="smid">State machine ID</param>
        /// <param name="data">new data</param>
        /// <param name="offset">start position</param>
        /// <param name="len">lenght in bytes</param>
        public static void SetSlaveSmData(int slid, int smid, ref byte[] data, int offset, int len)
        {
            if (Config.HMIClientMode)
            {
                PDOSerialize.SetSlaveSmData(slid, smid, ref data, offset, len);
                return;
            }
            IntPtr p = Marshal.AllocHGlobal(data.Length);
            Marshal.Copy(data, 0, p, data.Length);
            PDODLL.SetSlaveSmData(slid, smid, p, offset, len);
            Marshal.Copy(p, data, 0, data.Length);
            Marshal.FreeHGlobal(p);
        }

        /// <summary>
        /// Get PDO of slave - read from VELRETOR
        /// </summary>
        /// <param name="slid">Slave index</param>
        /// <param name="smid">State machine ID</param>
        /// <param name="data">new data</param>
        /// <param name="offset">start position</param>
        /// <param name="len">lenght in bytes</param>
        public static void GetSlaveSmData(int slid, int smid, ref byte[] data, int offset, int len)
        {
            if (Config.HMIClientMode)
            {
                PDOSerialize.GetSlaveSmData(slid, smid, ref data, offset, len);
                return;
            }
            IntPtr p = Marshal.AllocHGlobal(data.Length);
            Marshal.Copy(data, 0, p, data.Length);
            PDODLL.GetSlaveSmData(slid, smid, p, offset, len);
            Marshal.Copy(p, data, 0, data.Length);
            Marshal.FreeHGlobal(p);
        }
    }
    #endregion

    #region Private functions
    internal class MailBoxDLL
    {
        #region Mailbox
        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern MailBox.MBDataRes DispNewRequest(
            int iSlId,
            MailBox.MailTypes iType,
            MailBox.MailRequest iReq,
            ref MailBox.MBDataHeader iHead,
            uint iDataSize);

        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern MailBox.MBDataState DispReadHeader(
            int iSlId,
            ref MailBox.MBDataHeader oHead,
            ref uint oDataSize);

        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern MailBox.MBDataRes DispWriteData(
            int iSlId,
            IntPtr iData,
            ushort iDataWrSize);

        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern MailBox.MBDataRes DispReadData(
            int iSlId,
            IntPtr oData,
            uint iSizeMax,
            ref uint oDataWrSize);

        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern MailBox.MBDataState DispGetMBState(
            int iSlId,
            ref byte oWorkRate,
            ref uint oDataRdSize,
            ref uint oDataWrSize,
            ref uint oErrorCode);
        #endregion

        #region Mailbox (Local only)
        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern byte ECatMailRq(IntPtr data, int slidx, int len, byte mailType);

        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern byte ECatMailRead(IntPtr data, ref int state, int len, int slidx);

        [DllImport("NCTrtlib.dll", SetLastError = true)]
        public static extern void ECatRstMail();
        #endregion

        #region SoE
        /// <summary>
        /// SoE Read request
        /// </summary>
        /// <param name="slidx">Slave index</param>
        /// <param name="attr">Attribute for the structure body</param>
        /// <param name="idn">IDN as parameterization of the SoE structure body</param>
        /// <returns>true if successful, otherwise false</returns>
        [DllImport("NCTrtlib.dll", EntryPoint = "ECatMailSoERdRq", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool ECatSoERdRq(
            int slidx,
            byte attr,
            ushort idn
            );

        /// <summary>
        /// SoE Write request
        /// </summary>
        /// <param name="slidx">Slave index</param>
        /// <param name="attr">Attribute for the structure body</param>
        /// <param name="idn">IDN as parameterization of the SoE structure body</param>
        /// <param name="data">New data</param>
        /// <param name="dLen">Length of new data</param>
        /// <returns>true if successful, otherwise false</returns>
        [DllImport("NCTrtlib.dll", EntryPoint = "ECatMailSoEWrRq", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool ECatSoEWrRq(
            int slidx,
            [MarshalAs(UnmanagedType.U1)]bool cmnd,
            byte attr,
            ushort idn,
            short dLen,
            IntPtr data
            );

        /// <summary>
        /// SoE Get mail after command
        /// </summary>
        /// <param name="slidx">Slave index</param>
        /// <param name="state">0 - ready, -1 - wait for response, >0 - working</param>
        /// <param name="attr">Attribute for the structure body</param>
        /// <param name="IDN">ID-Number of structure body of existing IDN</param>
        /// <param name="dLen">Length of data</param>
        /// <param name="err">not allowed attribute access/wrong access attribute, IDN does not exist, element not available</param>
        /// <param name="data">NEW data</param>
        /// <returns>true if successful, otherwise false</returns>
        [DllImport("NCTrtlib.dll", EntryPoint = "ECatGetMailSoE", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool ECatSoEGetMail(
            int slidx,
            ref int state,
            ref byte attr,
            ref ushort IDN,
            ref short dLen,
            [MarshalAs(UnmanagedType.U1)]ref bool err,
            IntPtr data
            );
        #endregion
    }
    #endregion
}
