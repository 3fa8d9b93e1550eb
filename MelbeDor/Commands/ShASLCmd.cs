/*
 * Turns an ASL shift element into interpreter code: the constructor keeps the differentiated flag,
 * and code generation hands fixed values to the shared move-type routine.
 */
namespace MelbeDor.Commands
    {
    public sealed class ShASLCmd : MovTypeCommands
        {
        public ShASLCmd(bool iTail, MelbeDor.PlcInterpreter.PlcArg addr,
            MelbeDor.PlcInterpreter.PlcArg arg1, int nrLine, bool diff)
            : base(iTail, addr, arg1, nrLine)
            {
            fIsDifferentiated = diff;
            }

        public override string MnemonicCommandName
            {
            get
                {
                return "ASL";
                }
            }

        public override void InterpreterCode(CommandArg ca)
            {
            // The seven values are positional, so their order must match MovInterpreterCode's
            // parameters.
            MovInterpreterCode(ca, 184, 181, 188, 187, 186, 183, 0);
            }
            }
        
    
    }
