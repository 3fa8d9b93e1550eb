/*
 * The AND element of the diagram. The constructor decides which argument kinds the editor accepts
 * for the result and both operands, and renames the three argument slots. CommandList then turns
 * the element into a single NewAndCmd built from those arguments and the diagram line.
 */
namespace MelbeDor.Elements
{
	using System;
	using System.Collections.Generic;
	using Commands;

	class NewAnd : InsertDrainF1A3
	{
		public override List<PlcCommand> CommandList
		{
			get
			{
				List<PlcCommand> retVal = new List<PlcCommand>();
 				retVal.Add(new NewAndCmd(Tail.Value, fName, SV, SV2, LineNumber));
				return retVal;
			}
		}

		public NewAnd(LadderDiagramCtrl par) : base(par)
		{
			fName.TypeEnable.Register        = true;
			fName.TypeEnable.RegisterAndOffset  = true;

			// Unlike the second operand, the first operand accepts no constant.
			SV.TypeEnable.Constant           = false;
			SV.TypeEnable.Register           = true;
			SV.TypeEnable.RegisterAndOffset  = true;
			
			SV2.TypeEnable.Constant          = true;
			SV2.TypeEnable.Register          = true;
			SV2.TypeEnable.RegisterAndOffset = true;
			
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
			if (null != clone) throw new ApplicationException("clone != null");
			clone= new NewAnd(ParentDiagram);
			return base.CloneImpl(clone);
		}
	}
}
