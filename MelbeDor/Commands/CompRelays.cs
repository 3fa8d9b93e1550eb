/*
 * Abstract relay-compare command that hands all its constructor arguments to the base command and
 * never merges with a following command line.
 */
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
    abstract public class CompRelays : CompareRelayBaseCommand
    {
        public CompRelays(bool iTail, PlcArg addr, PlcArg arg1, int nrLine)
            : base(iTail, addr, arg1, nrLine)
        {
        }
        // Merge
        public override PlcCommand Merge(PlcCommand newLine)
        {
            return null;
        }

    }
}
