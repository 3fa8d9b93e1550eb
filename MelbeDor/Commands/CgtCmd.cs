/*
 * Command for the greater-than compare relay, built from an address and one data argument; it
 * emits code through CreateCode with the CGT spec byte.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    public class CgtCmd : CompRelays
    {
        public CgtCmd(bool iTail,
            PlcArg addr, PlcArg arg1, int nrLine)
		: base (iTail, addr, arg1, nrLine)
		{
            // The arithmetic commands in this set put 0 in fDeltaSp, but this compare puts 1
            // there.
            fDeltaSp = 1;
		}

        public override void InterpreterCode(CommandArg ca)
        {
            int SpecByte = CGT;
            CreateCode(ca, SpecByte);
        }
        public override string MnemonicCommandName
        {
            get { return "CGT"; }
        }
    }
}
