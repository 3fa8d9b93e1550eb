namespace MelbeDor.Commands
{
    using System;
	using MelbeDor.PlcInterpreter;

    /// <summary>
    /// base-class for all ADD-types-commands
    /// </summary>
    public abstract class AddTypeCommands : MovTypeCommands
    {
        protected PlcArg Arg2;

        #region Constructor
        /// <summary>
        /// Create a MNEMONICs-command
        /// </summary>
        public AddTypeCommands(bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2, int nrLine)
            : base(iTail, addr, arg1, nrLine)
        {
            Arg2 = arg2;
        }
        #endregion

        /// <summary>
        /// create the command for the interpreter. Memory and programstep counter pointing
        /// </summary>
        public override void CreateCode(CommandArg ca, int code)
        {
            ca.Save(code
                    , fStringAddress.BinaryCodedAddress, fStringAddress.Mask, 0, fStringAddress.PlcArgType, fStringAddress.PlcArgModifier
                    , Arg1.BinaryCodedAddress, Arg1.Mask, 0, Arg1.PlcArgType, Arg1.PlcArgModifier
                    , Arg2.BinaryCodedAddress, Arg2.Mask, 0, Arg2.PlcArgType, Arg2.PlcArgModifier
                    , 0  // end of destination fields
                    , fIsDifferentiated // Differentiate
                    , fStringAddress.Offset, Arg1.Offset, Arg2.Offset
                    , 0d, Arg1.DoubleConstant, Arg2.DoubleConstant
                    , 0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0.0// start of SV3 fields
                    , 0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0.0// start of SV3.Offset/DoubleConstant fields
                    , fTail);
        }

        public override string Mnemonic
        {
            get
            {
                string result = base.Mnemonic;
                result = result + "\r\n" + Arg2.SymbolicName;
                return result;
            }
        }
    } // AddTypeCommands
}
