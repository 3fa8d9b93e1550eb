/*
 * Counter commands that turn a counter address and one to four set-value arguments into a single
 * record written through CommandArg.Save. ReversibleCmd picks its opcode from how the first set
 * value is addressed. Each NewCnt subclass adds one set value, appends its symbolic name to the
 * mnemonic and supplies a CreateCode that fills one more argument group. CustomCmd holds all four
 * set values under one fixed opcode.
 */
using System.Windows.Forms;
using MelbeDor;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    #region Reversibile Counters
    public class ReversibleCmd : CounterTypeCommands
    {
        public ReversibleCmd(bool iTail, PlcArg addr, PlcArg sv, int nrLine) : base(iTail, addr, sv, nrLine)
        {
            // fDeltaSp is -2 here. A subclass constructor can overwrite it after this one runs, as
            // CustomCmd does.
            fDeltaSp = -2;
        }

        public override string MnemonicCommandName
        {
            get { return "CRO"; }
        }

        public override void InterpreterCode(CommandArg ca)
        {
            int opcode = 0;
            // An indirectly addressed set value selects COUNTER_MOD_REVERS whatever its type, so
            // the type switch is reached only for other modifiers.
            if (setvalue.PlcArgModifier == PlcArg.PlcArgModifierEnum.IndirectAddress)
            {
                opcode = COUNTER_MOD_REVERS;
            }
            else
            {
                switch (setvalue.PlcArgType)
                {
                    case PlcArg.PlcArgTypeEnum.Constant:
                        opcode = COUNTER_REVERSIBLE;
                        break;
                    case PlcArg.PlcArgTypeEnum.Register:
                        opcode = COUNTER_RV_REVERS;
                        break;
                    // These types leave opcode at 0, which is still passed on to CreateCode.
                    case PlcArg.PlcArgTypeEnum.OffsetConst:
                    case PlcArg.PlcArgTypeEnum.RegisterAndOffset:
                    case PlcArg.PlcArgTypeEnum.None:
                    default:
                        break;
                }
            }
            // The subclasses' CreateCode methods hide rather than override, so this call never
            // reaches them, even for a subclass instance.
            CreateCode(ca, opcode);
        }
    }
    #endregion

    #region NewReversibile Counters
    public class NewCntBase3ArgCmd : ReversibleCmd
    {
        protected PlcArg setvalue2;
        public NewCntBase3ArgCmd(bool iTail, PlcArg addr, PlcArg sv, PlcArg sv2, int nrLine) : base(iTail, addr, sv, nrLine)
        {
            setvalue2 = sv2;
        }

        /// <summary>
        /// Each level appends "\r\n" and its own set value's symbolic name to the base text, so the
        /// five-argument form ends with the names of setvalue2, setvalue3 and setvalue4, one per
        /// line, in that order.
        /// </summary>
        public override string Mnemonic
        {
            get { return base.Mnemonic + "\r\n" + setvalue2.SymbolicName; }
        }

        public void CreateCode(CommandArg ca, int code)
        {
            // Layout: three five-field groups (binary address, mask, 0, type, modifier) for the
            // address, setvalue and setvalue2. Then come a 0, the differentiation flag, the three
            // offsets and three zeros. Two seven-field groups follow, here filled with zeros and
            // None, and the tail flag comes last.
            ca.Save(code,
                fStringAddress.BinaryCodedAddress, fStringAddress.Mask, 0, fStringAddress.PlcArgType, fStringAddress.PlcArgModifier,
                setvalue.BinaryCodedAddress, setvalue.Mask, 0, setvalue.PlcArgType, setvalue.PlcArgModifier,
                setvalue2.BinaryCodedAddress, setvalue2.Mask, 0, setvalue2.PlcArgType, setvalue2.PlcArgModifier,
                0,
                fIsDifferentiated,
                fStringAddress.Offset, setvalue.Offset, setvalue2.Offset, 0, 0, 0,
                0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0,
                0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0,
                fTail);
        }
    }
    public class NewCntBase4ArgCmd : NewCntBase3ArgCmd
    {
        protected PlcArg setvalue3;
        public NewCntBase4ArgCmd(bool iTail, PlcArg addr, PlcArg sv, PlcArg sv2, PlcArg sv3, int nrLine)
            : base(iTail, addr, sv, sv2, nrLine)
        {
            setvalue3 = sv3;
        }

        public override string Mnemonic
        {
            get { return base.Mnemonic + "\r\n" + setvalue3.SymbolicName; }
        }

        public new void CreateCode(CommandArg ca, int code)
        {
            // Same layout as the three-argument version, except that the first seven-field group
            // now carries setvalue3, with its offset in the sixth field.
            ca.Save(code,
                fStringAddress.BinaryCodedAddress, fStringAddress.Mask, 0, fStringAddress.PlcArgType, fStringAddress.PlcArgModifier,
                setvalue.BinaryCodedAddress, setvalue.Mask, 0, setvalue.PlcArgType, setvalue.PlcArgModifier,
                setvalue2.BinaryCodedAddress, setvalue2.Mask, 0, setvalue2.PlcArgType, setvalue2.PlcArgModifier,
                0,
                fIsDifferentiated,
                fStringAddress.Offset, setvalue.Offset, setvalue2.Offset, 0, 0, 0,
                setvalue3.BinaryCodedAddress, setvalue3.Mask, 0, setvalue3.PlcArgType, setvalue3.PlcArgModifier, setvalue3.Offset, 0,
                0, 0, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0,
                fTail);
        }
    }
    public class NewCntBase5ArgCmd : NewCntBase4ArgCmd
    {
        protected PlcArg setvalue4;
        public NewCntBase5ArgCmd(bool iTail, PlcArg addr, PlcArg sv, PlcArg sv2, PlcArg sv3, PlcArg sv4, int nrLine)
            : base(iTail, addr, sv, sv2, sv3, nrLine)
        {
            setvalue4 = sv4;
        }

        public override string Mnemonic
        {
            get { return base.Mnemonic + "\r\n" + setvalue4.SymbolicName; }
        }

        public new void CreateCode(CommandArg ca, int code)
        {
            // Both seven-field groups are filled here, setvalue3 first and setvalue4 second.
            ca.Save(code,
                fStringAddress.BinaryCodedAddress, fStringAddress.Mask, 0, fStringAddress.PlcArgType, fStringAddress.PlcArgModifier,
                setvalue.BinaryCodedAddress, setvalue.Mask, 0, setvalue.PlcArgType, setvalue.PlcArgModifier,
                setvalue2.BinaryCodedAddress, setvalue2.Mask, 0, setvalue2.PlcArgType, setvalue2.PlcArgModifier,
                0,
                fIsDifferentiated,
                fStringAddress.Offset, setvalue.Offset, setvalue2.Offset, 0, 0, 0,
                setvalue3.BinaryCodedAddress, setvalue3.Mask, 0, setvalue3.PlcArgType, setvalue3.PlcArgModifier, setvalue3.Offset, 0,
                setvalue4.BinaryCodedAddress, setvalue4.Mask, 0, setvalue4.PlcArgType, setvalue4.PlcArgModifier, setvalue4.Offset, 0,
                fTail);
        }
    }
    public class CustomCmd : NewCntBase5ArgCmd
    {
        public CustomCmd(bool iTail, PlcArg addr, PlcArg sv, PlcArg sv2, PlcArg sv3, PlcArg sv4, int nrLine)
            : base(iTail, addr, sv, sv2, sv3, sv4, nrLine)
        {
            // Replaces the -2 set by ReversibleCmd's constructor, which runs first.
            fDeltaSp = -4;
        }

        public override string MnemonicCommandName
        {
            get { return "CUSTOM"; }
        }

        /// <summary>
        /// Inside this class CreateCode resolves to NewCntBase5ArgCmd's hiding version, so all four
        /// set values are written.
        /// </summary>
        public override void InterpreterCode(CommandArg ca)
        {
            int opcode = CUSTOM;
            CreateCode(ca, opcode);
        }
    }
    #endregion

}
