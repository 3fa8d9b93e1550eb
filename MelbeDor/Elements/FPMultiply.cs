/*
 * Floating-point multiply element built on FPAddBase. It adds register-with-offset to the kinds
 * allowed for the result and both operands, names the three arguments, and compiles to one
 * FPMultiplyCmd.
 */
using System;
using System.Collections.Generic; 

using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Elements
{
    /// <summary>
	/// Summary description for FPMultiply.
	/// </summary>
	public sealed class FPMultiply : FPAddBase
	{
		public FPMultiply (LadderDiagramCtrl par)
			: base (par)
		{

			fName.TypeEnable.RegisterAndOffset = true;
			SV.TypeEnable.RegisterAndOffset = true;
			SV2.TypeEnable.RegisterAndOffset = true;

			ArgumentNames.Clear ();
			ArgumentNames.Add ("Address of result");
			ArgumentNames.Add ("1st operand");
			ArgumentNames.Add ("2nd operand");
		}
        /// <summary>
        /// Callers pass null, and a non-null clone throws, because this override builds the new
        /// FPMultiply itself on the same ParentDiagram and then gives it to the base.
        /// </summary>
        protected override object CloneImpl(object clone)
        {
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new FPMultiply(ParentDiagram);
            return base.CloneImpl(clone);
        }
        public override List<PlcCommand> CommandList
		{ 
			get
			{
				List<PlcCommand> c = new List<PlcCommand> ();
				c.Add (new FPMultiplyCmd (Tail.Value, 
					fName, SV, SV2, LineNumber));
				return c;

			}
		}
	}
}
