/*
 * Encodes a two-operand floating-point compare relay as one instruction record through
 * CommandArg.Save. The relay's address fills the first operand slot and its argument fills the
 * second, while slots three to five are passed as zeros and None types. FlgtCmd supplies the FLGT
 * code and reuses this encoding unchanged.
 */
using MelbeDor;
using MelbeDor.Elements;
using MelbeDor.PlcInterpreter;
using RaldeRex;

namespace MelbeDor.Commands
{
    public class FloatingCompareRelayBaseCommand : CompRelays
    {
        public FloatingCompareRelayBaseCommand(bool iTail, PlcArg addr, PlcArg arg1, int nrLine)
            : base(iTail, addr, arg1, nrLine)
        {
            fDeltaSp = 1;
        }

        /// <summary>
        /// Both integer constants are passed as 0, and the comparand's numeric value travels only
        /// as fArg1.DoubleConstant in dConstant2. The first operand's bit offset goes out as
        /// OffsetBitFromRD1.
        /// </summary>
        public void CreateCode(CommandArg ca, int code)
        {
            // Every value is positional, so the order must match Save's parameter list exactly;
            // swapping two neighbouring zeros or enums would shift every later field into the
            // wrong slot.
            ca.Save(code,//Code
                fStringAddress.BinaryCodedAddress,//RegisterD1
                fStringAddress.Mask,//Bit1
                0,//Constant1
                fStringAddress.PlcArgType,//Arg1ParamType
                fStringAddress.PlcArgModifier,//Arg1Modifier
                fArg1.BinaryCodedAddress,//RegisterD2
                fArg1.Mask,//Bit2
                0,//Constant2
                fArg1.PlcArgType,//Arg2ParamType;
                fArg1.PlcArgModifier,//Arg2Modifier
                0,//RegisterD3
                0,//Bit3
                0,//Constant3
                MelbeDor.PlcInterpreter.PlcArg.PlcArgTypeEnum.None,//Arg3ParamType
                MelbeDor.PlcInterpreter.PlcArg.PlcArgModifierEnum.None,//Arg3Modifier
                0,//BecomeOn
                fIsDifferentiated,//Differentiated
                fStringAddress.Offset,//OffsetBitFromRD1
                0,//ConstantInTimerRelays
                0,//PlcTimerType
                0,//dConstant1
                fArg1.DoubleConstant,//dConstant2
                0,//dConstant3
                0,//RegisterD4
                0,//Bit4
                0,//Constant4
                MelbeDor.PlcInterpreter.PlcArg.PlcArgTypeEnum.None,//Arg4ParamType
                MelbeDor.PlcInterpreter.PlcArg.PlcArgModifierEnum.None,//Arg4Modifier
                0,//dConstant4
                0,//OffsetBitFromD2
                0,//RegisterD5
                0,//Bit5
                0,//Constant5
                MelbeDor.PlcInterpreter.PlcArg.PlcArgTypeEnum.None,//Arg5ParamType
                MelbeDor.PlcInterpreter.PlcArg.PlcArgModifierEnum.None,//Arg5Modifier
                0,
                0,//dConstant5
                fTail); //Tail
        }
    }

    /// <summary>
    /// Floating compare relay whose only difference from the base is the FLGT code it emits.
    /// </summary>
    public class FlgtCmd : FloatingCompareRelayBaseCommand
    {
        public FlgtCmd(bool iTail, PlcArg addr, PlcArg arg1, int nrLine) :
            base(iTail, addr, arg1, nrLine)
        {
            fDeltaSp = 1;
        }

        public override void InterpreterCode(CommandArg ca)
        {
            int code = Machine.MelbeDorCodes.FLGT;
            CreateCode(ca, code);
        }

        public override string MnemonicCommandName
        {
            get { return "FLGT"; }
        }
    }
}
