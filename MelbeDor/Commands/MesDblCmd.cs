/*
 * Command built by the MesDbl element from a single address; it overrides only the mnemonic, so
 * code generation is whatever OutTypeCommands provides.
 */
using MelbeDor.PlcInterpreter;


namespace MelbeDor.Commands
{
    public class MesDblCmd : OutTypeCommands
    {
        public MesDblCmd(
                bool iTail,
                PlcArg addr,
                int nrLine)
            : base(iTail, addr, nrLine)
        {
        }

        public override string MnemonicCommandName
        {
            get { return "MESDBL"; }
        }
    }
}
