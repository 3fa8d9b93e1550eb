/*
 * One-operand floating-point element on FloatValue. The constructor only renames its two slots,
 * the result address and the operand, and CommandList emits one FPExpCmd from fName, SV and the
 * diagram line.
 */
namespace MelbeDor.Elements
{
	using System;
	using System.Collections.Generic;
	using Commands;

	public sealed class FPExp : FloatValue
	{
		public FPExp(LadderDiagramCtrl par) : base(par)
		{
			ArgumentNames.Clear();
			ArgumentNames.Add("Address of result");
			ArgumentNames.Add("Operand");
		}

		/// <summary>
		/// Returns the clone of this element
		/// </summary>
		/// <returns></returns>
		protected override object CloneImpl(object clone)
		{
			// Cloning requires a null argument and finishes a new FPExp through the base
			// CloneImpl.
			if (null != clone) throw new ApplicationException("clone != null");
			clone = new FPExp(ParentDiagram);
			return base.CloneImpl(clone);
		}

        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> retVal = new List<PlcCommand>();
                retVal.Add(new FPExpCmd(Tail.Value, fName, SV,
                                          LineNumber));
                return retVal;
            }
        }
	}
}
