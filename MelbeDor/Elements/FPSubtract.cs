/*
 * Floating-point subtraction element built on FPAddBase. It also lets the result and both operands
 * take a register-plus-offset argument and renames the three slots. CommandList emits one
 * FPSubtractCmd and passes no differentiated flag.
 */
namespace MelbeDor.Elements
{
	using System;
	using System.Collections.Generic;
	using Commands;

	public sealed class FPSubtract : FPAddBase
	{
		public FPSubtract(LadderDiagramCtrl par) : base(par)
		{
			fName.TypeEnable.RegisterAndOffset				= true;
			SV.TypeEnable.RegisterAndOffset					= true;
			SV2.TypeEnable.RegisterAndOffset				= true;
			
			ArgumentNames.Clear();
			ArgumentNames.Add("Address of result");
			ArgumentNames.Add("1st operand");
			ArgumentNames.Add("2nd operand");
		}

		/// <summary>
		/// Returns the clone of this element
		/// </summary>
		/// <returns></returns>
		protected override object CloneImpl(object clone)
		{
			// Cloning requires a null argument and builds a new FPSubtract on the same diagram
			// before delegating to the base CloneImpl.
			if (null != clone) throw new ApplicationException("clone != null");
			clone= new FPSubtract(ParentDiagram);
			return base.CloneImpl(clone);
		}
        
        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> retVal = new List<PlcCommand>();
                retVal.Add(new FPSubtractCmd(Tail.Value, fName, SV, SV2,
                                      LineNumber));
                return retVal;
            }
        }
	}
}
