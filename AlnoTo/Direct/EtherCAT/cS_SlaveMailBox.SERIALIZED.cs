/*
 * Wraps each mailbox and SoE call as a round trip through one buffer struct. Each public static
 * method creates a private sequential-layout struct named after its method ID and calls Init. It
 * then writes the inputs, passes the struct by reference to BradeTro.Interface.TransferData, and
 * reads results back out of the same struct. In every struct, each value field follows its own
 * InterfaceConfig.sParData header. Init sets the method ID, the parameter count and each header's
 * direction and byte length. When TransferData returns false, the wrapper skips reading the buffer
 * and returns a fixed fallback value. No state is kept between calls.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoTo.Direct.EtherCAT
{
    /// <summary>
    /// A static class with no fields beyond the ID constants, so calls do not depend on each other
    /// or on the order in which they are made.
    /// </summary>
    class MailBoxSerialize
    {
        // Method ID
        private static uint M_DispNewRequest = 50601;
        /// <summary>
        /// Each ID is written into MethodID.MethodID by exactly one struct's Init. The struct names
        /// s_50601 to s_50611 repeat these values, so a changed constant no longer matches its
        /// struct's name.
        /// </summary>
        private static uint M_DispReadHeader = 50602;
        private static uint M_DispWriteData = 50603;
        private static uint M_DispReadData = 50604;
        private static uint M_DispGetMBState = 50605;
        private static uint M_ECatMailRq = 50606;
        private static uint M_ECatMailRead = 50607;
        private static uint M_ECatRstMail = 50608;
        private static uint M_ECatSoERdRq = 50609;
        private static uint M_ECatSoEWrRq = 50610;
        private static uint M_ECatSoEGetMail = 50611;


        // Method
        public static MailBox.MBDataRes DispNewRequest(int iSlId, MailBox.MailTypes iType, MailBox.MailRequest iReq, ref MailBox.MBDataHeader ioHead, uint iDataSize)
        {
            // Init has to run before the call, because it sets the method ID and every parameter
            // header. Without it those stay at their zero defaults.
            s_50601 buff = new s_50601();
            buff.Init();

            // Input
            buff.SlId = iSlId;
            buff.Type = iType;
            buff.Req = iReq;
            // ioHead's current value is copied into the buffer even though Init marks Head_Head as
            // d_out. It is overwritten from the buffer only after a successful transfer.
            buff.Head = ioHead;
            buff.DataSize = iDataSize;

            // On a failed transfer, MBDataRes_NotRdy is returned and the copy-back below is
            // skipped, so ioHead keeps the caller's value.
            if(false == BradeTro.Interface.TransferData<s_50601>(ref buff))
            { 
                return MailBox.MBDataRes.MBDataRes_NotRdy;
            }

            // Input-Output
            ioHead = buff.Head;

            // Output
            return buff.Return_Data;
        }


        /// <summary>
        /// Requests a header and data size for slave iSlId. oHead's current value is also written
        /// into the buffer before the call. Both ref arguments change only when the transfer
        /// succeeds.
        /// </summary>
        public static MailBox.MBDataState DispReadHeader(int iSlId, ref MailBox.MBDataHeader oHead, ref uint oDataSize)
        {
            s_50602 buff = new s_50602();
            buff.Init();

            // Input
            buff.SlId = iSlId;
            buff.Head = oHead;

            if (false == BradeTro.Interface.TransferData<s_50602>(ref buff))
            {
                // This is the same value that s_50602.Init puts in Return_Data, so callers see
                // MBDataSt_ConErr both for a failed transfer and for a call that reported it.
                return MailBox.MBDataState.MBDataSt_ConErr;
            }

            // Input-Output
            oHead = buff.Head;

            // Output
            oDataSize = buff.DataSize;
            // oDataSize comes from the DataSize field, which s_50602 marks d_out; in s_50601 the
            // same-named field is an input.
            return buff.Return_Data;
        }


        /// <summary>
        /// Sends iDataWrSize bytes of iData, starting at iStartIndex, to slave iSlId. For example,
        /// iStartIndex 100 and iDataWrSize 200 copy iData[100..299] into Data[0..199], and the
        /// remaining 4920 bytes stay zero.
        /// </summary>
        public static MailBox.MBDataRes DispWriteData(int iSlId, byte[] iData, int iStartIndex, ushort iDataWrSize)
        {
            s_50603 buff = new s_50603();
            buff.Init();

            // Input
            buff.SlId = iSlId;
            buff.DataWrSize = iDataWrSize;
            // The array is allocated at the SizeConst length declared for Data in s_50603,
            // whatever the number of bytes actually written.
            buff.Data = new Byte[5120];
            // BlockCopy throws if iData is null, if iStartIndex plus iDataWrSize runs past the end
            // of iData, or if iDataWrSize exceeds 5120. Any such throw happens before a transfer
            // is attempted.
            System.Buffer.BlockCopy(iData, iStartIndex, buff.Data, 0, iDataWrSize);

            if(false == BradeTro.Interface.TransferData<s_50603>(ref buff))
            { 
                 // On failure the caller receives MBDataRes_NotRdy, the same value Init preset in
                 // Return_Data.
                 return MailBox.MBDataRes.MBDataRes_NotRdy;
            }

            // Output
            return buff.Return_Data;
        }


        /// <summary>
        /// Asks slave iSlId for up to iSizeMax bytes of data. On success oData is replaced by the
        /// buffer's Data reference rather than filled in place, so any array the caller passed is
        /// not written to. Data is never allocated in this method, so oData gets whatever array the
        /// transfer left in the buffer.
        /// </summary>
        public static MailBox.MBDataRes DispReadData(int iSlId, ref byte[] oData, uint iSizeMax, ref uint oDataWrSize)
        {
            s_50604 buff = new s_50604();
            buff.Init();

            // Input
            buff.SlId = iSlId;
            buff.SizeMax = iSizeMax;

            if (false == BradeTro.Interface.TransferData<s_50604>(ref buff))
            { 
                // On failure neither oData nor oDataWrSize is touched.
                return MailBox.MBDataRes.MBDataRes_NotRdy;
            }

            // Output
            oData = buff.Data;
            oDataWrSize = buff.DataWrSize;
            return buff.Return_Data;
        }

        /// <summary>
        /// Reads the mailbox state of slave iSlId. SlId is the only input, and four outputs are
        /// copied to the ref arguments after a successful transfer. On failure all four keep the
        /// caller's values and MBDataSt_ConErr is returned.
        /// </summary>
        public static MailBox.MBDataState DispGetMBState(int iSlId, ref byte oWorkRate, ref uint oDataRdSize, ref uint oDataWrSize, ref uint oErrorCode)
        {
            s_50605 buff = new s_50605();
            buff.Init();

            // Input
            buff.SlId = iSlId;

            if (false == BradeTro.Interface.TransferData<s_50605>(ref buff))
            { 
                return MailBox.MBDataState.MBDataSt_ConErr;
            }

            // Output
            oWorkRate = buff.WorkRate;
            oDataRdSize = buff.DataRdSize;
            oDataWrSize = buff.DataWrSize;
            oErrorCode = buff.ErrorCode;
            return buff.Return_Data;
        }

        /// <summary>
        /// Sends a mail request of type mailType for slave index slidx, with len as the length
        /// value. The caller's data array reference is placed in the buffer. On success, data is
        /// reassigned to whatever array the buffer holds afterwards.
        /// </summary>
        public static Byte ECatMailRq(ref Byte[] data, Int32 slidx, Int32 len, Byte mailType)
        {
            s_50606 buff = new s_50606();
            buff.Init();

            // Input
            buff.data_Data = data;
            buff.slidx_Data = slidx;
            buff.len_Data = len;
            buff.mailType_Data = mailType;

            if(false == BradeTro.Interface.TransferData<s_50606>(ref buff))
            { 
                // 0 is also the value Init puts in Return_Data, so a zero result can come from
                // either a failed transfer or the call itself.
                return 0;
            }

            // Input-Output
            data = buff.data_Data;

            // Output
            return buff.Return_Data;
        }
        /// <summary>
        /// Reads mail for slave index slidx, with len as the length value. data and state are
        /// written into the buffer first and replaced from it only after a successful transfer.
        /// </summary>
        public static Byte ECatMailRead(ref Byte[] data, ref Int32 state, Int32 len, Int32 slidx)
        {
            s_50607 buff = new s_50607();
            buff.Init();

            // Input
            buff.data_Data = data;
            buff.state_Data = state;
            buff.len_Data = len;
            buff.slidx_Data = slidx;

            if(false == BradeTro.Interface.TransferData<s_50607>(ref buff))
            { 
                return 0;
            }

            // Input-Output
            data = buff.data_Data;
            // state is read back from state_Data, so the same variable serves as both input and
            // result across calls.
            state = buff.state_Data;

            // Output
            return buff.Return_Data;
        }
        /// <summary>
        /// A parameterless call whose only header is the return header. The bool from TransferData
        /// is discarded, so the caller cannot tell whether the transfer succeeded.
        /// </summary>
        public static void ECatRstMail()
        {
            s_50608 buff = new s_50608();
            buff.Init();


            BradeTro.Interface.TransferData<s_50608>(ref buff);

            // Output
            // Void return;
        }
        /// <summary>
        /// Issues an SoE read request with attribute byte attr and identifier idn for slave slidx.
        /// false comes back both when the transfer fails and when the call itself returns false.
        /// </summary>
        public static Boolean ECatSoERdRq(Int32 slidx, Byte attr, UInt16 idn)
        {
            s_50609 buff = new s_50609();
            buff.Init();

            // Input
            buff.slidx_Data = slidx;
            buff.attr_Data = attr;
            buff.idn_Data = idn;

            if(false == BradeTro.Interface.TransferData<s_50609>(ref buff))
            { 
                return false;
            }

            // Output
            return buff.Return_Data;
        }
        /// <summary>
        /// SoE write request carrying the cmnd flag, attr, idn and the dLen value along with data.
        /// s_50610 declares data_Data as a 32000-element fixed array. On success, data is
        /// reassigned to the buffer's array.
        /// </summary>
        public static Boolean ECatSoEWrRq(Int32 slidx, Boolean cmnd, Byte attr, UInt16 idn, Int16 dLen, ref Byte[] data)
        {
            s_50610 buff = new s_50610();
            buff.Init();

            // Input
            buff.slidx_Data = slidx;
            buff.cmnd_Data = cmnd;
            buff.attr_Data = attr;
            buff.idn_Data = idn;
            buff.dLen_Data = dLen;
            buff.data_Data = data;

            if(false == BradeTro.Interface.TransferData<s_50610>(ref buff))
            { 
                return false;
            }

            // Input-Output
            data = buff.data_Data;

            // Output
            return buff.Return_Data;
        }
        /// <summary>
        /// Fetches an SoE reply for slave slidx. Every ref argument goes in with its current value
        /// and, on a successful transfer, all six are overwritten from the buffer. On failure they
        /// keep their prior values and false is returned.
        /// </summary>
        public static Boolean ECatSoEGetMail(Int32 slidx, ref Int32 state, ref Byte attr, ref UInt16 IDN, ref Int16 dLen, ref Boolean err, ref Byte[] data)
        {
            s_50611 buff = new s_50611();
            buff.Init();

            // Input
            buff.slidx_Data = slidx;
            buff.state_Data = state;
            buff.attr_Data = attr;
            buff.IDN_Data = IDN;
            buff.dLen_Data = dLen;
            buff.err_Data = err;
            buff.data_Data = data;

            if (false == BradeTro.Interface.TransferData<s_50611>(ref buff))
            { 
                return false;
            }

            // Input-Output
            state = buff.state_Data;
            attr = buff.attr_Data;
            IDN = buff.IDN_Data;
            dLen = buff.dLen_Data;
            err = buff.err_Data;
            data = buff.data_Data;
                
            // Output
            return buff.Return_Data;
        }


        // Struct
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_50601
        {
            /// <summary>
            /// LayoutKind.Sequential keeps fields in declaration order, so each header sits
            /// directly before its value. Reordering or removing a field changes the layout that
            /// Init's headers describe.
            /// </summary>
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData SlId_Head;
            public Int32 SlId;

            public InterfaceConfig.sParData Type_Head;
            /// <summary>
            /// Init gives Type and Req a length of 1, while SlId and DataSize get 4, the size of an
            /// Int32 and a UInt32.
            /// </summary>
            public MailBox.MailTypes Type;

            public InterfaceConfig.sParData Req_Head;
            public MailBox.MailRequest Req;

            public InterfaceConfig.sParData Head_Head;
            /// <summary>
            /// Head's length is taken from Marshal.SizeOf, not a literal, so it follows the
            /// unmanaged size of MBDataHeader.
            /// </summary>
            public MailBox.MBDataHeader Head; // Input-Output

            public InterfaceConfig.sParData DataSize_Head;
            public UInt32 DataSize;

            public InterfaceConfig.sParData Return_Head;
            public MailBox.MBDataRes Return_Data;
            
            public void Init()
            {
                this.MethodID.MethodID = MailBoxSerialize.M_DispNewRequest;
                // NumOfParams counts the return slot too. Five parameters (SlId, Type, Req, Head,
                // DataSize) plus Return make 6, and every struct here follows the same rule.
                this.MethodID.NumOfParams = 6;

                this.SlId_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.SlId_Head.Length = 4;

                this.Type_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.Type_Head.Length = 1;

                this.Req_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.Req_Head.Length = 1;

                this.Head_Head.Dir = InterfaceConfig.eDataDir.d_out;
                this.Head_Head.Length = Marshal.SizeOf(this.Head);

                this.DataSize_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.DataSize_Head.Length = 4;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                // Starting at the wrapper's failure value means an untouched buffer reads the same
                // as a failed transfer.
                this.Return_Data = MailBox.MBDataRes.MBDataRes_NotRdy;
            }
        }


        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_50602
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData SlId_Head;
            public Int32 SlId;

            public InterfaceConfig.sParData Head_Head;
            public MailBox.MBDataHeader Head; // Output

            public InterfaceConfig.sParData DataSize_Head;
            public UInt32 DataSize;

            public InterfaceConfig.sParData Return_Head;
            public MailBox.MBDataState Return_Data;
            
            public void Init()
            {
                this.MethodID.MethodID = MailBoxSerialize.M_DispReadHeader;
                this.MethodID.NumOfParams = 4;

                this.SlId_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.SlId_Head.Length = 4;

                this.Head_Head.Dir = InterfaceConfig.eDataDir.d_out;
                this.Head_Head.Length = Marshal.SizeOf(this.Head);

                // DataSize is an output here, read back into oDataSize.
                this.DataSize_Head.Dir = InterfaceConfig.eDataDir.d_out;
                this.DataSize_Head.Length = 4;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = MailBox.MBDataState.MBDataSt_ConErr;
            }
        }


        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_50603
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData SlId_Head;
            public Int32 SlId;

            public InterfaceConfig.sParData Data_Head;
            /// <summary>
            /// A fixed 5120-byte inline array; the number of meaningful bytes travels separately in
            /// DataWrSize.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5120)]
            public Byte[] Data;

            public InterfaceConfig.sParData DataWrSize_Head;
            public UInt16 DataWrSize;

            public InterfaceConfig.sParData Return_Head;
            public MailBox.MBDataRes Return_Data;
            
            public void Init()
            {
                this.MethodID.MethodID = MailBoxSerialize.M_DispWriteData;
                this.MethodID.NumOfParams = 4;

                this.SlId_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.SlId_Head.Length = 4;

                this.Data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.Data_Head.Length = 0; // Array

                this.DataWrSize_Head.Dir = InterfaceConfig.eDataDir.d_in;
                // Length 2 matches DataWrSize being a UInt16, unlike the four-byte UInt32 length
                // fields in s_50604.
                this.DataWrSize_Head.Length = 2;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = MailBox.MBDataRes.MBDataRes_NotRdy;
            }
        }


        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_50604
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData SlId_Head;
            public Int32 SlId;

            public InterfaceConfig.sParData Data_Head;
            /// <summary>
            /// Same fixed 5120-element inline layout as s_50603, but here the header marks Data as
            /// an output.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5120)]
            public Byte[] Data;

            public InterfaceConfig.sParData SizeMax_Head;
            public UInt32 SizeMax;

            public InterfaceConfig.sParData DataWrSize_Head;
            public UInt32 DataWrSize;

            public InterfaceConfig.sParData Return_Head;
            public MailBox.MBDataRes Return_Data;
            
            public void Init()
            {
                this.MethodID.MethodID = MailBoxSerialize.M_DispReadData;
                // Four parameters (SlId, Data, SizeMax, DataWrSize) plus the return give 5.
                this.MethodID.NumOfParams = 5;

                this.SlId_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.SlId_Head.Length = 4;

                this.Data_Head.Dir = InterfaceConfig.eDataDir.d_out;
                this.Data_Head.Length = 0; // Array

                this.SizeMax_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.SizeMax_Head.Length = 4;

                this.DataWrSize_Head.Dir = InterfaceConfig.eDataDir.d_out;
                // DataWrSize comes back as the count that DispReadData hands to oDataWrSize, while
                // SizeMax goes in as the caller's limit.
                this.DataWrSize_Head.Length = 4;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = MailBox.MBDataRes.MBDataRes_NotRdy;
            }
        }


        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_50605
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData SlId_Head;
            public Int32 SlId;

            public InterfaceConfig.sParData WorkRate_Head;
            /// <summary>
            /// WorkRate is one byte, matching its header Length of 1; the three UInt32 outputs
            /// below each get Length 4.
            /// </summary>
            public Byte WorkRate;

            public InterfaceConfig.sParData DataRdSize_Head;
            public UInt32 DataRdSize;

            public InterfaceConfig.sParData DataWrSize_Head;
            public UInt32 DataWrSize;

            public InterfaceConfig.sParData ErrorCode_Head;
            public UInt32 ErrorCode;

            public InterfaceConfig.sParData Return_Head;
            public MailBox.MBDataState Return_Data;
            
            public void Init()
            {
                this.MethodID.MethodID = MailBoxSerialize.M_DispGetMBState;
                this.MethodID.NumOfParams = 6;

                this.SlId_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.SlId_Head.Length = 4;

                this.WorkRate_Head.Dir = InterfaceConfig.eDataDir.d_out;
                this.WorkRate_Head.Length = 1;

                this.DataRdSize_Head.Dir = InterfaceConfig.eDataDir.d_out;
                this.DataRdSize_Head.Length = 4;

                this.DataWrSize_Head.Dir = InterfaceConfig.eDataDir.d_out;
                this.DataWrSize_Head.Length = 4;

                this.ErrorCode_Head.Dir = InterfaceConfig.eDataDir.d_out;
                this.ErrorCode_Head.Length = 4;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                // MBDataSt_ConErr is also what DispGetMBState returns when the transfer fails.
                this.Return_Data = MailBox.MBDataState.MBDataSt_ConErr;
            }
        }


        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_50606
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData data_Head;
            /// <summary>
            /// A fixed 1500-element inline array for the mail bytes; the length for the call
            /// travels separately in len_Data.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1500)]
            public Byte[] data_Data;

            public InterfaceConfig.sParData slidx_Head;
            public Int32 slidx_Data;

            public InterfaceConfig.sParData len_Head;
            public Int32 len_Data;

            public InterfaceConfig.sParData mailType_Head;
            public Byte mailType_Data;

            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;
            
            public void Init()
            {
                this.MethodID.MethodID = MailBoxSerialize.M_ECatMailRq;
                // Four parameters (data, slidx, len, mailType) plus the return give 5.
                this.MethodID.NumOfParams = 5;

                this.data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.data_Head.Length = 20;

                this.slidx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.slidx_Head.Length = 4;

                this.len_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.len_Head.Length = 4;

                this.mailType_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.mailType_Head.Length = 1;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }


        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_50607
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData data_Head;
            /// <summary>
            /// Same 1500-element inline layout as s_50606, but the parameters come in the order
            /// data, state, len, slidx. Init's headers follow this struct's order, not
            /// ECatMailRq's.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1500)]
            public Byte[] data_Data;

            public InterfaceConfig.sParData state_Head;
            public Int32 state_Data;

            public InterfaceConfig.sParData len_Head;
            public Int32 len_Data;

            public InterfaceConfig.sParData slidx_Head;
            public Int32 slidx_Data;

            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;
            
            public void Init()
            {
                this.MethodID.MethodID = MailBoxSerialize.M_ECatMailRead;
                // Four parameters plus the return give 5, the same count as s_50606 with a
                // different parameter set.
                this.MethodID.NumOfParams = 5;

                this.data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.data_Head.Length = 5;

                this.state_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.state_Head.Length = 4;

                this.len_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.len_Head.Length = 4;

                this.slidx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.slidx_Head.Length = 4;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }


        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_50608
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData Return_Head;
            public Byte Return_Data;
            
            public void Init()
            {
                this.MethodID.MethodID = MailBoxSerialize.M_ECatRstMail;
                this.MethodID.NumOfParams = 1;

                // d_void marks a call with no result. Return_Data is still laid out and zeroed, so
                // the buffer ends with the same header-plus-value pair as the other structs.
                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_void;
                this.Return_Head.Length = 1;
                this.Return_Data = 0;
            }
        }


        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_50609
        {
            /// <summary>
            /// Holds only input parameters; ECatSoERdRq reads nothing back except Return_Data.
            /// </summary>
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData slidx_Head;
            public Int32 slidx_Data;

            public InterfaceConfig.sParData attr_Head;
            public Byte attr_Data;

            public InterfaceConfig.sParData idn_Head;
            public UInt16 idn_Data;

            public InterfaceConfig.sParData Return_Head;
            /// <summary>
            /// MarshalAs U1 lays each Boolean out as a single byte instead of the default four-byte
            /// BOOL, which matches the Length 1 that Init records.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
            public Boolean Return_Data;
            
            public void Init()
            {
                this.MethodID.MethodID = MailBoxSerialize.M_ECatSoERdRq;
                this.MethodID.NumOfParams = 4;

                this.slidx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.slidx_Head.Length = 4;

                this.attr_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.attr_Head.Length = 1;

                this.idn_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.idn_Head.Length = 2;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = false;
            }
        }


        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_50610
        {
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData slidx_Head;
            public Int32 slidx_Data;

            public InterfaceConfig.sParData cmnd_Head;
            /// <summary>
            /// cmnd is one byte for the same reason as the return flag, so its header Length is 1.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
            public Boolean cmnd_Data;

            public InterfaceConfig.sParData attr_Head;
            public Byte attr_Data;

            public InterfaceConfig.sParData idn_Head;
            public UInt16 idn_Data;

            public InterfaceConfig.sParData dLen_Head;
            public Int16 dLen_Data;

            public InterfaceConfig.sParData data_Head;
            /// <summary>
            /// A 32000-element inline array, the largest buffer in this class; dLen_Data carries
            /// the length value for the call.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32000)]
            public Byte[] data_Data;

            public InterfaceConfig.sParData Return_Head;
            [MarshalAs(UnmanagedType.U1)]
            public Boolean Return_Data;
            
            public void Init()
            {
                this.MethodID.MethodID = MailBoxSerialize.M_ECatSoEWrRq;
                // Six parameters plus the return give 7.
                this.MethodID.NumOfParams = 7;

                this.slidx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.slidx_Head.Length = 4;

                this.cmnd_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.cmnd_Head.Length = 1;

                this.attr_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.attr_Head.Length = 1;

                this.idn_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.idn_Head.Length = 2;

                this.dLen_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.dLen_Head.Length = 2;

                this.data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.data_Head.Length = 8;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                this.Return_Data = false;
            }
        }


        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct s_50611
        {
            /// <summary>
            /// ECatSoEGetMail reads state, attr, IDN, dLen, err and data back from this buffer
            /// after the transfer, so these fields carry results to the caller as well as inputs.
            /// </summary>
            public InterfaceConfig.sBuffData MethodID;

            public InterfaceConfig.sParData slidx_Head;
            public Int32 slidx_Data;

            public InterfaceConfig.sParData state_Head;
            public Int32 state_Data;

            public InterfaceConfig.sParData attr_Head;
            public Byte attr_Data;

            public InterfaceConfig.sParData IDN_Head;
            public UInt16 IDN_Data;

            public InterfaceConfig.sParData dLen_Head;
            public Int16 dLen_Data;

            public InterfaceConfig.sParData err_Head;
            /// <summary>
            /// err is marshaled as one byte, matching its header Length of 1.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
            public Boolean err_Data;

            public InterfaceConfig.sParData data_Head;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32000)]
            public Byte[] data_Data;

            public InterfaceConfig.sParData Return_Head;
            [MarshalAs(UnmanagedType.U1)]
            public Boolean Return_Data;
            
            public void Init()
            {
                this.MethodID.MethodID = MailBoxSerialize.M_ECatSoEGetMail;
                // Seven parameters plus the return give 8, the largest count in this class.
                this.MethodID.NumOfParams = 8;

                this.slidx_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.slidx_Head.Length = 4;

                this.state_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.state_Head.Length = 4;

                this.attr_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.attr_Head.Length = 1;

                this.IDN_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.IDN_Head.Length = 2;

                this.dLen_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.dLen_Head.Length = 2;

                this.err_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.err_Head.Length = 1;

                this.data_Head.Dir = InterfaceConfig.eDataDir.d_in;
                this.data_Head.Length = 2;

                this.Return_Head.Dir = InterfaceConfig.eDataDir.d_ret;
                this.Return_Head.Length = 1;
                // false is also what ECatSoEGetMail returns when the transfer fails, so a false
                // result alone does not show which case occurred.
                this.Return_Data = false;
            }
        }
    }
}
