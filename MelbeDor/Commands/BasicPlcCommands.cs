/*
 * Defines PLC commands for move-style instructions that carry a destination address plus one
 * source operand. MergeAndLdCmds lets a following "AND LD" line fold into the current command.
 * MovTypeCommands stores the operand and packs both addresses into a single CommandArg.Save call
 * through CreateCode. Its MovInterpreterCode picks one of several caller-supplied opcodes from the
 * operand type and indirection, then calls CreateCode. MovTypeButNotRightHandCmd and FPFixCmd
 * reset the stack delta and the right-hand flag, and FPFixCmd emits the FIX code directly.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public class MergeAndLdCmds : ThreeByteCommand
    {
        #region ExpandedCommand Members

        /// <summary>
        /// Returning this means the next "AND LD" line is absorbed into this command with no extra
        /// move. Any other mnemonic returns null, so the caller keeps that line as a separate
        /// command.
        /// </summary>
        public override PlcCommand Merge(PlcCommand newLine)
        {
            /// aggiunta di and ld senza operazioni di move
            if (newLine.MnemonicCommandName == "AND LD")
                return this; /// ok it is merged

            return null; /// it can't be merged
        }
        public MergeAndLdCmds(bool iTail, PlcArg addr, int nrLine)
            : base(iTail, addr, nrLine)
        {
        }
        #endregion

    }
    /// <summary>
    /// summary description for MovCommands.
    /// comandi di move e di tipo move, quelli che hanno una variabile master->A-B
    /// </summary>
    public abstract class MovTypeCommands : MergeAndLdCmds
    {
        #region ExpandedCommand Members
        protected PlcArg Arg1;
        /// <summary>
        /// Arg1 is the source operand, while fStringAddress from the base holds the destination.
        /// fDeltaSp starts at -1 for move-type commands, and the non-right-hand subclass sets it
        /// back to 0.
        /// </summary>
        public MovTypeCommands(bool iTail, PlcArg addr, PlcArg arg1, int nrLine) : base(iTail, addr, nrLine)
        {
            Arg1 = arg1; fDeltaSp = -1;
        }
        public override bool IsRightHandCommand
        {
            get { return true; }
        }
        public override void CreateCode(CommandArg ca, int code)
        {
            // The destination fills the first argument slot and Arg1 the second; every other slot
            // is zero with None type and modifier. Both offsets and both double constants are
            // passed in the matching positions, along with fIsDifferentiated and fTail.
            ca.Save(code, fStringAddress.BinaryCodedAddress, fStringAddress.Mask, 0,
                fStringAddress.PlcArgType, fStringAddress.PlcArgModifier,
                Arg1.BinaryCodedAddress, Arg1.Mask, 0, Arg1.PlcArgType, Arg1.PlcArgModifier,
                0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None,
                0, fIsDifferentiated, fStringAddress.Offset, Arg1.Offset, 0,
                fStringAddress.DoubleConstant, Arg1.DoubleConstant, 0, 0, 0, 0,
                PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0, 0, 0, 0,
                PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0, fTail
                );
        }

        /// <summary>
        /// The order of the tests sets precedence. Register-and-offset on either side wins
        /// regardless of indirection. Next comes a constant source, then an indirect source, then a
        /// plain register source. Within each of the last three cases, the INDIRECT variant is
        /// chosen when the destination is indirect. For example, a constant Arg1 with an indirect
        /// destination yields INDIRECT_CONST, and a plain register to a plain destination yields
        /// NONE_REGISTER.
        /// </summary>
        protected void MovInterpreterCode(CommandArg ca,
            int INDIRECT_CONST, int NONE_CONST,
            int INDIRECT_REGISTER_ARG1INDIRECT, int NONE_REGISTER_ARG1INDIRECT,
            int INDIRECT_REGISTER, int NONE_REGISTER, int OFFSET)
        {
            int move_type = 0;
            if (Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.RegisterAndOffset ||
                fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.RegisterAndOffset ||
                Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.RegisterAndOffsetConst ||
                fStringAddress.PlcArgType == PlcArg.PlcArgTypeEnum.RegisterAndOffsetConst)
            { move_type = OFFSET; }
            else if (Arg1.PlcArgType == PlcArg.PlcArgTypeEnum.Constant)
            {
                if (fStringAddress.PlcArgModifier == PlcArg.PlcArgModifierEnum.IndirectAddress)
                {
                    move_type = INDIRECT_CONST;
                }
                else
                {
                    move_type = NONE_CONST;
                }
            }
            else if (Arg1.PlcArgModifier == PlcArg.PlcArgModifierEnum.IndirectAddress)
            {
                if (fStringAddress.PlcArgModifier == PlcArg.PlcArgModifierEnum.IndirectAddress)
                {
                    move_type = INDIRECT_REGISTER_ARG1INDIRECT;
                }
                else
                {
                    move_type = NONE_REGISTER_ARG1INDIRECT;
                }
            }
            else
            {
                if (fStringAddress.PlcArgModifier == PlcArg.PlcArgModifierEnum.IndirectAddress)
                {
                    move_type = INDIRECT_REGISTER;
                }
                else
                {
                    move_type = NONE_REGISTER;
                }
            }
            CreateCode(ca, move_type);
        }

        public override string Mnemonic
        {
            get
            {
                // The source operand's symbolic name is appended on its own line after the base
                // mnemonic.
                string ret = base.Mnemonic;
                ret += "\r\n" + Arg1.SymbolicName;
                return ret;
            }
        }
        #endregion
    }
    /// <summary>
    /// summary description for MovCommands.
    /// comandi di move e di tipo move, quelli che hanno una variabile master->A-B
    /// </summary>
    public class MovTypeButNotRightHandCmd : MovTypeCommands
    {
        public MovTypeButNotRightHandCmd(bool iTail, PlcArg addr, PlcArg arg1, int nrLine)
            : base(iTail, addr, arg1, nrLine)
        {
            // This overrides the -1 that the MovTypeCommands constructor has just set.
            fDeltaSp = 0;
        }

        public override bool IsRightHandCommand
        {
            get { return false; }
        }
    }
    public sealed class FPFixCmd : MovTypeButNotRightHandCmd, InsertDrainIfNoTailCmd
    {
        public FPFixCmd(bool iTail, PlcArg addr, PlcArg arg1, int nrLine)
            : base(iTail, addr, arg1, nrLine)
        { fDeltaSp = 0; }
        public override string MnemonicCommandName
        {
            get { return "FIX"; }
        }
        public override void InterpreterCode(CommandArg ca)
        {
            // Passes FIX straight to CreateCode, so none of MovInterpreterCode's operand-based
            // variant selection applies.
            CreateCode(ca, FIX);
        }
    }
}
