/*
 * Output command for DRAIN. The constructor passes false as the base's first flag. InterpreterCode
 * skips CreateCode and saves DRAIN directly, with every operand slot set to zero and to the None
 * type and modifier. As a result, the address passed to the constructor is not written into the
 * code.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    class DrainCmd : OutTypeCommands
    {
        public DrainCmd(PlcArg addr, int nrLine)
            : base(false, addr, nrLine)
        {
        }

        public override void InterpreterCode(CommandArg ca)
        {
            ca.Save(DRAIN,
                0, 0u, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None,
                0, 0u, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None,
                0, 0u, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None,
                0, false, 0, 0, 0, 0d, 0d, 0d,
                0, 0u, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0d,
                0, 0u, 0, PlcArg.PlcArgTypeEnum.None, PlcArg.PlcArgModifierEnum.None, 0, 0d,
                false);
        }
        public override string MnemonicCommandName { get { return "DRAIN"; } }
    }
}
