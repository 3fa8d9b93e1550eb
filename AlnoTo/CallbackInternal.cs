/*
 * Unpacks a callback buffer from unmanaged memory and invokes the registered managed delegate with
 * typed arguments. SelectAndCall reads a parameter header at the start of the buffer, then reads
 * the payload that follows it according to the method ID. It casts the delegate to the type that
 * matches that ID.
 */
namespace AlnoTo
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>Class for internal usage only.</summary>
    internal class CallbackInternal
    {
        #region --- MESSAGES ---

        #region ---- callback list -----

        // new process
        public const int ML_ProcessReg = 9901001;

        // new process unreg
        public const int ML_ProcessUnreg = 9901002;

        // message list
        public const int MC_MessageListChange = 1000102;

        // test message to screen
        public const int MC_MsgToScreenTest = 1000103;

        #endregion


        /// <summary>
        /// Returns true only for the two known IDs. Any other ID returns false without invoking
        /// anything. iFunction must be of the delegate type that matches the ID, or the cast throws
        /// InvalidCastException.
        /// </summary>
        public static bool SelectAndCall(uint iMethodID, IntPtr ioData, Delegate iFunction)
        {
            InterfaceConfig.sParData oHead = (InterfaceConfig.sParData)Marshal.PtrToStructure(ioData,
                            typeof(InterfaceConfig.sParData));
            int callingNumber;
            Callback.tMessage message;
            switch (iMethodID)
            {
                case MC_MessageListChange:
                    // The payload starts right after the header, so its offset is Marshal.SizeOf
                    // of the header. ToInt64 keeps the address arithmetic valid in 64-bit
                    // processes.
                    callingNumber = Marshal.ReadInt32((System.IntPtr)(ioData.ToInt64() +
                                        Marshal.SizeOf(oHead)));
                    ((Callback.tMessageListChange)iFunction).Invoke(callingNumber);
                    return true;
                case MC_MsgToScreenTest:
                    // The message is copied into a local managed struct, so changes the callee
                    // makes through ref are not written back to ioData.
                    message = (Callback.tMessage)Marshal.PtrToStructure(
                                    (System.IntPtr)(ioData.ToInt64() + Marshal.SizeOf(oHead)),
                                    typeof(Callback.tMessage));
                    ((Callback.tMsgToScreenTest)iFunction).Invoke(ref message);
                    return true;
            }
            return false;
        }

        #endregion
    }
}
