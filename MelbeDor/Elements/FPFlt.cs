/*
 * Ladder-diagram element for the FLT instruction, taking a result address and an operand. The
 * constructor relabels the arguments and changes which value kinds SV accepts:
 * register-with-offset is enabled and double constants are disabled. Each read of CommandList
 * builds a new list holding one FPFltCmd, made from Tail, fName, SV and LineNumber.
 */
using System.Collections.Generic;

namespace MelbeDor.Elements
{
    /// <summary>
    /// Class for FLOAT element in ladder diagram
    /// </summary>
    public sealed class FPFlt : InsertDrainF1A2
    {
        /// <summary>
        /// Constructor that takes the parent diagram
        /// </summary>
        /// <param name="par">Reference to the parent diagram</param>
        public FPFlt(LadderDiagramCtrl par)
            : base(par)
        {
            // The inherited labels are cleared first so that only these two remain, in argument
            // order.
            ArgumentNames.Clear();
            ArgumentNames.Add("Address of result");
            ArgumentNames.Add("Operand");
            SV.TypeEnable.RegisterAndOffset = true;
            SV.TypeEnable.DoubleConstant = false;
        }
        protected override object CloneImpl(object clone)
        {
            if (clone != null)
                throw new System.ApplicationException("clone != null");
            clone = new FPFlt(ParentDiagram);
            return base.CloneImpl(clone);
        }
        public override List<MelbeDor.Commands.PlcCommand> CommandList
        {
            get
            {
                List<MelbeDor.Commands.PlcCommand> output = new List<MelbeDor.Commands.PlcCommand>();
                output.Add(new MelbeDor.Commands.FPFltCmd(Tail.Value, fName, SV, LineNumber));
                return output;
            }
        }
    }
}
