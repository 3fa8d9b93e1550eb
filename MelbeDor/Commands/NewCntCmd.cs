/*
 * Defines the CNT instruction as a four-argument command; the constructor passes every argument
 * unchanged to the base class, and code generation hands the NEWCNT selector to the shared
 * CreateCode.
 */
using MelbeDor.PlcInterpreter;


namespace MelbeDor.Commands
{
    public class NewCntCmd : NewCntBase4ArgCmd
    {
        public NewCntCmd(bool iTail, PlcArg addr, PlcArg sv, PlcArg sv2, PlcArg sv3,
                        int nrLine)
            : base(iTail, addr, sv, sv2, sv3, nrLine)
        {
        }
        
        public override string MnemonicCommandName
        {
            get { return "CNT"; }
        }

        public override void InterpreterCode(CommandArg ca)
        {
            // The selector chosen here decides which code CreateCode builds.
            int SpecByte = NEWCNT;
            CreateCode(ca, SpecByte);
        }
    }
}
