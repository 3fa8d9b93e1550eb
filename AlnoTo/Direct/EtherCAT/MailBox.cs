using System;
using AlnoTo.Direct.EtherCAT;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.EtherCAT
{
    /// <summary>
    /// helper class for Mailbox service on EtherCAT bus
    /// </summary>
    public class MailBox
    {
        #region structs

        ///<value>
        ///The structure determines the MailBox data packet that can be loaded into the header for 
        ///the packet to be sent or the header for the packet which was last received. Data
        ///are loaded into the header from the low to the high number member. Data has to be
        ///alligned to the specific byte number (e.g. Service field has to have the low six bits at zero).
        /// </summary>
        public struct MBDataHeader
        {
            /// <value> MailBox Service Byte [BYTE 0]
            /// low six bits determine the desired service
            /// high two bits determine the receipt status -> from the Slave to the Master 0:OK, 1:Answer cannot be send, 2:No more memory,3:Unsupported service
            /// </value>
            public byte Service;
            /// <value>Command- operation code identifier can be from the range from the 1 to 13   [BYTE 1]</value>
            public byte OpCode;
            /// <value>SDO- index, Status and Command in case od EoE will have only 4 bits! [BYTE 2][BYTE 3]</value>
            public UInt16 Index;
            /// <value>SDO- sub index [BYTE 4]</value>
            public byte SubIndex;
            /// <value>SDO- flag- is number of bytes which is not filled with a valid data. [BYTE 5]</value>
            public byte Flag;
            /// <value>EoE Command Field: [BYTE 6]
            /// high 2 bits : Frame Info , 2.nd high bit defines the lowest bit of [BYTE 5]
            /// other 4 bits: FrameNo
            /// Link Status Field:  [BYTE 6]
            /// bits 0,1 : Port0 state: 0:NoLink 1:LinkExist 2:DisableLocal 3:DisableRemote
            /// bits 2,3 : Port1 state
            /// bits 4,5 : Port2 state
            /// bits 6,7 : Port3 state 
            /// </value>
            public byte Command;
            /// <value>EoE- Extra flag- each bit of this field defines if the [BYTE 10]-[BYTE 12] contains the valid data</value>
            public byte ExtraFlag;
            /// <value>FoE- ListIndex field</value>
            public UInt16 ListIndex;
        }                // size: 10!!!!!!! (atecat lib used without pack!!safe for mailboxService = no size change)

        #endregion

        #region summary of return values from NCTrt() function
        ///<value>
        ///Result code is the returned value from DispNewRequest() call. Can be 1,2,3, or 14.
        /// </summary>
        public enum MBDataRes : byte
        {
            /// <summary>It's OK - no ERROR</summary>
            MBDataRes_OK = 1,
            /// <summary>Not enough memory - EoE</summary>
            MBDataRes_MemErr,
            /// <summary>Incorrect parameters</summary>
            MBDataRes_ParErr,
            /// <summary>Whole mail box control process stopped after start...</summary>
            MSDataRes_ProcRun,
            /// <summary>New request is not accepted because the minor request is in progress</summary>
            MSDataRes_InvWrite,
            /// <summary>Last data is not read yet</summary>
            MSDataRes_InvRead,
            /// <summary>Not enough memory for data that are available to be transferred</summary>
            MBDataRes_NotRdy = 14
        }
        #endregion

        #region summary of return values from getCoEState() function
        public enum MBDataState : byte
        {
            /// <summary>Normal state- Ready for initialalization</summary>
            MBDataSt_Rdy = 1,
            /// <summary>Normal state- Working</summary>
            MBDataSt_Work,
            /// <summary>Normal state- Data ready to read</summary>
            MBDataSt_WaitForRead,
            /// <summary>Normal state- Data to write</summary>
            MBDataSt_WaitForWrite,
            /// <summary>Error state- Sending ,if answer, not recieved in last 4ms</summary>
            MBDataSt_SendTimeout,
            /// <summary>Error state- Recieving ,if answer, not read in last 6s</summary>
            MBDataSt_ReadTimeout,
            /// <summary>Error state- Recieved mail event has bad type</summary>
            MBDataSt_SoEError,
            /// <summary>Error state- Init command writing error</summary>
            MBDataSt_InitCmdErr,
            /// <summary>Error state- Recieved data invalid</summary>
            MBDataSt_DataErr,
            /// <summary>Error state- Bad mail header size</summary>
            MBDataSt_MBHeadErr,
            /// <summary>Error state- No slave connection </summary>
            MBDataSt_ConErr,
            /// <summary>Error state- Device shutdown error- end of all processes</summary>
            MBDataSt_DevShutErr,
            /// <summary>Error state- initial error</summary>
            MBDataSt_InitErr,
            /// <summary>Other state- Read data or write data called and wid return NotRdy</summary>
            MBDataSt_NotRdy,
            /// <summary>Other state- Bad function parameters</summary>
            MBDataSt_ParErr,
            /// <summary>Other state- One call of running process should be able to perform init cmd</summary>
            MBDataSt_InitProcRun,
            /// <summary>Error state- SDO Abort - and CoE error code complete abort message 4 bytes </summary>
            MBDataSt_RespSDOAbort,
            /// <summary>Error state- Invalid CoE response data</summary>
            MBDataSt_RespInvData,
            /// <summary>Error state- Invalid Recieved CoE message length</summary>
            MBDataSt_RespLenErr,
            /// <summary>Error state- Invalid Response CoE protocol</summary>
            MBDataSt_RespProtErr,
            /// <summary>Error state- Invalid Response SDO Index</summary>
            MBDataSt_RespInvIndex,
            /// <summary>Error state- Invalid Response Segment toggle</summary>
            MBDataSt_RespInvSegTog,
            /// <summary>Info state- Info Response Error Field bit true - Info Data contains abort code</summary>
            MBDataSt_RespInfoAbort,
            /// <summary>Error state- Info Response wrong fragment number (FrgLs bit true but the fragment number not fragments before)</summary>
            MBDataSt_RespInfoFragEr,
            /// <summary>Other state- ECatMailTypeChBuff:ECatMailRq() return false - mail not send -> re- send probably</summary>
            MBDataSt_MBSendErr,
            /// <summary>Error state- Recieving ,if answer, not read because mail box buffer not read information</summary>
            MBDataSt_MBReadErr,
            /// <summary>Error state- Slave reply with some EtherCAT Mailbox type error</summary>
            MBDataSt_MBErrReply
        }

        #endregion

        #region	mail request options

        public enum MailRequest : byte
        {
            /// <summary>Normal request</summary>
            MailReq_Normal = 0,
            /// <summary>Require always NewInit command to be specified, if ok store in head and never same size same value are created, delete, download or etc.....</summary>
            MailReq_NewAlwaysInitCmd = 1,
            /// <summary>Require the init command to be decoded from the data packet transferred from the slave</summary>
            MailReq_GetInitCmd = 2,
            /// <summary>Require NewInit command to be only specified, if ok store in head and create, delete, download or etc.....</summary>
            MailReq_ModExistInitCmd = 3,
            /// <summary>Require NewInit command to be deleted when the request is finished</summary>
            MailReq_DelInitCmd = 4,		//	!!
            /// <summary>Require to delete all NewInit commands</summary>
            MailReq_DellAllInitCmd = 5,	//	!!
            /// <summary>Require to save all NewInit commands</summary>
            MailReq_SaveInitCmd = 6,
            /// <summary>Require to download all NewInit commands (after the download user is not required to call the save init commands function (its automatically called by the driver)) - [only send all commands created]</summary>
            MailReq_DownLoadInitCmd = 7,
            /// <summary>Move the selected (specidied by [ExtraFlag] data) commnad so that it is finished sooner</summary>
            MailReq_MovUpInitCmd = 8,
            /// <summary>Move the selected (specidied by [ExtraFlag] data) commnad so that it is finished later</summary>
            MailReq_MovDwnInitCmd = 9,
            /// <summary>Read the data specified by the Index SubIndex of the slave... write the data upload in the init command specified by the newInitCmd (not valid if the same deice mail request is in progress, data will not be stored or overwritten while transfer&realtime in progress ....)</summary>
            MailReq_LoadInitCmd = 10,
            /// <summary>Require NewInit command to be only specified. If ok store in head and create. (NOT DOWNLOAD, USER IS RESPONSIBLE FOR SENDING SUCH A REQUEST. STORED JUST IN INITIALIZATION HEADER!!!!)</summary>
            MailReq_ModCreateInitCmd = 11,
            /// <summary>reset all mail request process after service no responsible or other error occurs </summary>
            MailReq_Reset = 99
        }
        #endregion

        #region	mail request flags

        public enum MailTypes : byte
        {
            /// <summary>Invalid Mailbox type (device will not respond...)</summary>
            ECT_MBXPROT_NOTSUP = 0x0000,
            /// <summary>Service "ROS" - ADS over EtherCAT not implemented yet</summary>
            ECT_MBXPROT_AOE = 0x0001,
            /// <summary>Service "ROS" - Ethernet over EtherCAT not implemented yet</summary>
            ECT_MBXPROT_EOE = 0x0002,
            /// <summary>Service "ROS" - CANOpen over EtherCAT (SDO, SDOInfo/Emergency) </summary>
            ECT_MBXPROT_COE = 0x0003,
            /// <summary>Service "ROS" - File over EtherCAt not implemented yet</summary>
            ECT_MBXPROT_FOE = 0x0004,
            /// <summary>Service "ROS" - Servo drive profile over EtherCAT (IDN request)</summary>
            ECT_MBXPROT_SOE = 0x0005,
            /// <summary>Service "ROS" - No Vendor functionati defined1!</summary>
            ECT_MBXPROT_VOE = 0x000F,
            /// <summary>! VELRETOR defination service of mailbox request- used now ONLY for the SDOInfo/Emergency reading case</summary>
            ECT_MBXPROT_VELRETOR = 0x001F
        }

        #endregion

        public static MailBox.MBDataRes DispNewRequest(int iSlId, MailBox.MailTypes iType, MailBox.MailRequest iReq, ref MailBox.MBDataHeader iHead, UInt32 iDataSize)
        {
            if (AlnoTo.Direct.Config.HMIClientMode)
            {
                return MailBoxSerialize.DispNewRequest(iSlId, iType, iReq, ref iHead, iDataSize);
            }
            else
            {
                return AlnoTo.Direct.EtherCAT.MailBoxDLL.DispNewRequest(iSlId, iType, iReq, ref iHead, iDataSize);
            }
        }
        public static MailBox.MBDataState DispReadHeader(int iSlId, ref MailBox.MBDataHeader oHead, ref UInt32 oDataSize)
        {
            if (AlnoTo.Direct.Config.HMIClientMode)
            {
                return MailBoxSerialize.DispReadHeader(iSlId, ref oHead, ref oDataSize);
            }
            else
            {
                return AlnoTo.Direct.EtherCAT.MailBoxDLL.DispReadHeader(iSlId, ref oHead, ref oDataSize);
            }
        }
        public static MailBox.MBDataRes DispWriteData(int iSlId, byte[] iData, Int32 iStartIndex, UInt16 iDataWrSize)
        {
            if (AlnoTo.Direct.Config.HMIClientMode)
            {
                return MailBoxSerialize.DispWriteData(iSlId, iData, iStartIndex, iDataWrSize);
            }
            else
            {
                IntPtr unmanagedPointer3 = Marshal.AllocHGlobal((int)iDataWrSize);

                Marshal.Copy(iData, iStartIndex, unmanagedPointer3, (int)iDataWrSize);

                MailBox.MBDataRes rvalMBDR = AlnoTo.Direct.EtherCAT.MailBoxDLL.DispWriteData(iSlId, unmanagedPointer3, iDataWrSize);

                Marshal.FreeHGlobal(unmanagedPointer3);

                return rvalMBDR;
            }
        }
        public static MailBox.MBDataRes DispReadData(int iSlId, ref byte[] oData, UInt32 iSizeMax, ref UInt32 oDataWrSize)
        {
            if (AlnoTo.Direct.Config.HMIClientMode)
            {
                return MailBoxSerialize.DispReadData(iSlId, ref oData, iSizeMax, ref oDataWrSize);
            }
            else
            {
                IntPtr unmanagedPointer3 = Marshal.AllocHGlobal(oData.Length);

                Marshal.Copy(oData, 0, unmanagedPointer3, oData.Length);

                MailBox.MBDataRes rvalMBDR = AlnoTo.Direct.EtherCAT.MailBoxDLL.DispReadData(iSlId, unmanagedPointer3, iSizeMax, ref oDataWrSize);

                Marshal.Copy(unmanagedPointer3, oData, 0, oData.Length);

                Marshal.FreeHGlobal(unmanagedPointer3);

                return rvalMBDR;
            }
        }
        public static MailBox.MBDataState DispGetMBState(int iSlId, ref byte oWorkRate, ref UInt32 oDataRdSize, ref UInt32 oDataWrSize, ref UInt32 oErrorCode)
        {
            if (AlnoTo.Direct.Config.HMIClientMode)
            {
                return MailBoxSerialize.DispGetMBState(iSlId, ref oWorkRate, ref oDataRdSize, ref oDataWrSize, ref oErrorCode);
            }
            else
            {
                return AlnoTo.Direct.EtherCAT.MailBoxDLL.DispGetMBState(iSlId, ref oWorkRate, ref oDataRdSize, ref oDataWrSize, ref oErrorCode);
            }
        }
        public static byte ECatMailRq(ref byte[] data, int slidx, int len, byte mailType)
        {
            if (AlnoTo.Direct.Config.HMIClientMode)
            {
                return MailBoxSerialize.ECatMailRq(ref data, slidx, len, mailType);
            }
            else
            {
                //Marshal byte array
                IntPtr unmanagedPointer = Marshal.AllocHGlobal(data.Length);
                Marshal.Copy(data, 0, unmanagedPointer, data.Length);

                byte ret = AlnoTo.Direct.EtherCAT.MailBoxDLL.ECatMailRq(unmanagedPointer, slidx, len, mailType);

                Marshal.Copy(unmanagedPointer, data, 0, data.Length);
                Marshal.FreeHGlobal(unmanagedPointer);

                return ret;
            }
        }
        public static byte ECatMailRead(ref byte[] data, ref int state, int len, int slidx)
        {
            if (AlnoTo.Direct.Config.HMIClientMode)
            {
                return MailBoxSerialize.ECatMailRead(ref data, ref state, len, slidx);
            }
            else
            {
                //Marshal byte array
                IntPtr unmanagedPointer = Marshal.AllocHGlobal(data.Length);
                Marshal.Copy(data, 0, unmanagedPointer, data.Length);

                byte ret = AlnoTo.Direct.EtherCAT.MailBoxDLL.ECatMailRead(unmanagedPointer, ref state, len, slidx);

                Marshal.Copy(unmanagedPointer, data, 0, data.Length);
                Marshal.FreeHGlobal(unmanagedPointer);

                return ret;
            }
        }
        public static void ECatRstMail()
        {
            if (AlnoTo.Direct.Config.HMIClientMode)
            {
                MailBoxSerialize.ECatRstMail();
            }
            else
            {
                AlnoTo.Direct.EtherCAT.MailBoxDLL.ECatRstMail();
            }
        }
        public static bool ECatSoERdRq(int slidx, byte attr, UInt16 idn)
        {
            if (AlnoTo.Direct.Config.HMIClientMode)
            {
                return MailBoxSerialize.ECatSoERdRq(slidx, attr, idn);
            }
            else
            {
                return AlnoTo.Direct.EtherCAT.MailBoxDLL.ECatSoERdRq(slidx, attr, idn);
            }
        }
        public static bool ECatSoEWrRq(int slidx, bool cmnd, byte attr, UInt16 idn, Int16 dLen, ref byte[] data)
        {
            if (AlnoTo.Direct.Config.HMIClientMode)
            {
                return MailBoxSerialize.ECatSoEWrRq(slidx, cmnd, attr, idn, dLen, ref data);
            }
            else
            {
                //Marshal byte array
                IntPtr unmanagedPointer = Marshal.AllocHGlobal(data.Length);
                Marshal.Copy(data, 0, unmanagedPointer, data.Length);

                bool ret = AlnoTo.Direct.EtherCAT.MailBoxDLL.ECatSoEWrRq(slidx, cmnd, attr, idn, dLen, unmanagedPointer);

                Marshal.Copy(unmanagedPointer, data, 0, data.Length);
                Marshal.FreeHGlobal(unmanagedPointer);

                return ret;
            }
        }
        public static bool ECatSoEGetMail(int slidx, ref int state, ref byte attr, ref UInt16 IDN, ref Int16 dLen, ref bool err, ref byte[] data)
        {
            if (AlnoTo.Direct.Config.HMIClientMode)
            {
                return MailBoxSerialize.ECatSoEGetMail(slidx, ref state, ref attr, ref IDN, ref dLen, ref err, ref data);
            }
            else
            {
                //Marshal byte array
                IntPtr unmanagedPointer = Marshal.AllocHGlobal(data.Length);
                Marshal.Copy(data, 0, unmanagedPointer, data.Length);

                bool ret = AlnoTo.Direct.EtherCAT.MailBoxDLL.ECatSoEGetMail(slidx, ref state, ref attr, ref IDN, ref dLen, ref err, unmanagedPointer);

                Marshal.Copy(unmanagedPointer, data, 0, data.Length);
                Marshal.FreeHGlobal(unmanagedPointer);

                return ret;
            }
        }
    }
}
