/*
 * Encodes a message command with four arguments for the interpreter. It keeps the add-type field
 * layout and fills the first seven-slot argument block, which AddTypeCommands leaves as zeros and
 * None, with the third source argument. It also appends that argument's name to the mnemonic text.
 * Subclasses choose the opcode passed to CreateCode and supply the command name.
 */
namespace MelbeDor.Commands
{
    using System;

	using MelbeDor.PlcInterpreter;


    /// <summary>
    /// base-class for MsgMnemonic defintion with four parameters
    /// </summary>
    public abstract class MsgBase4ArgCmd : AddTypeCommands, InsertDrainIfNoTailCmd, AndType
    {
        /// <summary>
        /// Third source argument; it must be set before CreateCode or Mnemonic runs, because both
        /// dereference it.
        /// </summary>
        protected PlcArg Arg3;

        #region Constructor
        public MsgBase4ArgCmd(bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2, PlcArg arg3, int nrLine)
            : base(iTail, addr, arg1, arg2, nrLine)
        {
            Arg3 = arg3;
        }
        #endregion


        #region Other methods and properties
        /// <summary>
        /// Returns false for every command built on this class, whatever the base chain reports.
        /// </summary>
        public override bool IsRightHandCommand
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// create the command for the interpreter. Memory and programstep counter pointing
        /// </summary>
        public override void CreateCode(CommandArg ca, int code)
        {
            // Same order as the add-type encoding up to the constants. Arg3's address, mask, type,
            // modifier, offset and double constant then fill the block that the add-type version
            // zeroes, and only the last seven-slot block stays empty.
            ca.Save(code
                    , fStringAddress.BinaryCodedAddress, fStringAddress.Mask, 0, fStringAddress.PlcArgType, fStringAddress.PlcArgModifier
                    , Arg1.BinaryCodedAddress, Arg1.Mask, 0, Arg1.PlcArgType, Arg1.PlcArgModifier
                    , Arg2.BinaryCodedAddress, Arg2.Mask, 0, Arg2.PlcArgType, Arg2.PlcArgModifier
                    , 0  // end of destination fields
                    , fIsDifferentiated // Differentiate
                    , fStringAddress.Offset, Arg1.Offset, Arg2.Offset
                    , 0d, Arg1.DoubleConstant, Arg2.DoubleConstant
                    , Arg3.BinaryCodedAddress, Arg3.Mask, 0, Arg3.PlcArgType, Arg3.PlcArgModifier, Arg3.Offset, Arg3.DoubleConstant
                    , 0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0.0// start of SV3.Offset/DoubleConstant fields
                    , fTail);
        }

        public override string Mnemonic
        {
            get
            {
                string result = base.Mnemonic;
                // The base text already ends with Arg2's name, added by AddTypeCommands, so Arg3
                // becomes the next CRLF-separated line.
                result = result + "\r\n" + Arg3.SymbolicName;
                return result;
            }
        }
        #endregion
    } // MsgBase4ArgCmd
}
