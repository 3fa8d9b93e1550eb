/*
 * Turns a not-equal compare relay into the CNE machine code and hands that code, with the command
 * argument, to the inherited CreateCode for encoding.
 */
using MelbeDor;
using MelbeDor.Elements;
using MelbeDor.PlcInterpreter;
using RaldeRex;

namespace MelbeDor.Commands
{
    public class CneCmd : CompRelays
    {
        public CneCmd(bool iTail, PlcArg addr, PlcArg arg1, int nrLine)
            : base(iTail, addr, arg1, nrLine)
        {
            fDeltaSp = 1;
        }
        public override void InterpreterCode(CommandArg ca)
        {
            int code = Machine.MelbeDorCodes.CNE;
            CreateCode(ca, code);
        }

        public override string MnemonicCommandName
        {
            get { return "CNE"; }
        }
    }
}
