/*
 * Floating-point division element on FPAddBase. The result address and both operands additionally
 * accept register-plus-offset arguments and the slots are renamed. CommandList yields a single
 * FPDivideCmd and passes no differentiated flag.
 */
namespace MelbeDor.Elements
{
	using System;
	using System.Collections.Generic;
	using Commands;

	public sealed class FPDivide : FPAddBase
	{
		public FPDivide(LadderDiagramCtrl par) : base(par)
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
			// A non-null clone argument throws; otherwise a fresh FPDivide on the same diagram
			// goes through the base CloneImpl.
			if (null != clone) throw new ApplicationException("clone != null");
			clone= new FPDivide(ParentDiagram);
			return base.CloneImpl(clone);
		}
        
        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> retVal = new List<PlcCommand>();
                retVal.Add(new FPDivideCmd(Tail.Value, fName, SV, SV2,
                                      LineNumber));
                return retVal;
            }
        }
	}
}
