using MelbeDor.PlcInterpreter;


namespace MelbeDor.Commands
{
    public class AshlCmd : AshrCmdBase, InsertDrainIfNoTailCmd
    {
        public AshlCmd(bool iTail,
                PlcArg addr, PlcArg arg1, PlcArg arg2, int nrLine)
            : base(iTail, addr, arg1, arg2, nrLine)
        {
            fDeltaSp = 0;
        }

        public override void InterpreterCode(CommandArg ca)
        {
            int SpecByte = ASHL;
            CreateCode(ca, SpecByte);
        }
        public override string MnemonicCommandName
        {
            get { return "ASHL"; }
        }
    }
}
