/*
 * Floating-point compare element. The constructor widens the operand kinds each argument accepts
 * and names the two operands, and CommandList compiles the element into one FPCmpCmd.
 */
using System;
using System.Collections.Generic; 

using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Elements
{
    /// <summary>
	/// Summary description for FPCmp.
	/// </summary>
	public sealed class FPCmp : FloatingPointFunction
	{
		public FPCmp (LadderDiagramCtrl par)
			: base (par)
		{

			// The first operand may be a register, a register with offset, or indirect. The second
			// may be a register, a register with offset, or a double constant, but it is not given
			// indirect.
			fName.TypeEnable.Register = true;
			fName.ModifierEnable.Indirect = true; 
			fName.TypeEnable.RegisterAndOffset = true;
			SV.TypeEnable.Register = true;
			SV.TypeEnable.DoubleConstant = true;
			SV.TypeEnable.RegisterAndOffset = true;

			ArgumentNames.Clear ();
			ArgumentNames.Add ("1st operand");
			ArgumentNames.Add ("2nd operand");
		}
        protected override object CloneImpl(object clone)
        {
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new FPCmp(ParentDiagram);
            return base.CloneImpl(clone);
        }
        public override List<PlcCommand> CommandList
		{ 
			get
			{
				List<PlcCommand> c = new List<PlcCommand> ();
				c.Add (new FPCmpCmd (Tail.Value, 
					fName, SV, LineNumber));
				return c;

			}
		}
	}
}
