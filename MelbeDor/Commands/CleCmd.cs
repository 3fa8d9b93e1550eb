using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public class CleCmd : CompRelays
    {
        public CleCmd(bool iTail,
            PlcArg addr, PlcArg arg1, int nrLine)
		: base (iTail, addr, arg1, nrLine)
		{
            fDeltaSp = 1;
		}

        public override void InterpreterCode(CommandArg ca)
        {
            int SpecByte = CLE;
            CreateCode(ca, SpecByte);
        }
        public override string MnemonicCommandName
        {
            get { return "CLE"; }
        }
    }
}
