/*
 * Subtraction element with a result address and two operands, each of which also accepts a
 * register-plus-offset argument, and it has a differentiated form. CommandList turns it into one
 * SubtractCmd, passing RightHandDifu so the command knows whether it is differentiated.
 */
namespace MelbeDor.Elements
{
	using System;
	using System.Collections.Generic;
	using Commands;

	public sealed class Subtract : InsertDrainF1A3
	{
		public Subtract(LadderDiagramCtrl par) : base(par)
		{
			fHasDifferentiatedForm = true;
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
			// Entering with a non-null clone throws; otherwise a new Subtract on the same diagram
			// is completed by the base CloneImpl.
			if (null != clone) throw new ApplicationException("clone != null");
			clone= new Subtract(ParentDiagram);
			return base.CloneImpl(clone);
		}
        
        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> retVal = new List<PlcCommand>();
                retVal.Add(new SubtractCmd(Tail.Value, fName, SV, SV2,
                                          LineNumber, RightHandDifu));
                return retVal;
            }
        }
	}
}
