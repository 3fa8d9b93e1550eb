using MelbeDor.PlcInterpreter;
using System.Reflection.Emit;
using MelbeDor.Elements;

namespace MelbeDor.Commands
{
    /// <summary>
    /// The command class for decoding FLT instruction
    /// </summary>
    public sealed class FPFltCmd : MovTypeButNotRightHandCmd, InsertDrainIfNoTailCmd
    {
        /// <summary>
        /// Constructor for FPFltCmd
        /// </summary>
        public FPFltCmd(bool iTail, PlcArg addr, PlcArg arg1, int nrLine)
            : base(iTail, addr, arg1, nrLine)
        {
            fDeltaSp = 0;
        }

        public override string MnemonicCommandName
        {
            get
            {
                return "FLT";
            }
        }

        // PROCESS - Write the command to the deciphering stream
        public override void InterpreterCode(CommandArg ca)
        {
            CreateCode(ca, FLT);
        }
    }
}
