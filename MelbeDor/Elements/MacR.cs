/*
 * Macro-variable element: the result address receives the macro variable whose number and channel
 * come from the two operands. Every argument may be indirect, the operands may also be constants,
 * and CommandList emits one MacRCmd with the differentiated flag.
 */
namespace MelbeDor.Elements
{
	using System;
	using System.Collections.Generic;
	using Commands;

	public sealed class MacR : InsertDrainF1A3
	{
		public MacR(LadderDiagramCtrl par):base(par)
		{
			SV.TypeEnable.Register                 = true;
			SV.TypeEnable.Constant                 = true;
			SV.TypeEnable.RegisterAndOffset        = true;
			SV.ModifierEnable.Indirect             = true;

			SV2.TypeEnable.Register                = true;
			SV2.TypeEnable.Constant                = true;
			SV2.TypeEnable.RegisterAndOffset       = true;
			SV2.ModifierEnable.Indirect            = true;

			fName.TypeEnable.Register              = true;
      		fName.TypeEnable.RegisterAndOffset     = true;
			// The result address accepts registers, with or without offset, and indirect
			// addressing, but never a constant.
			fName.TypeEnable.Constant              = false;
			fName.ModifierEnable.Indirect          = true;

			ArgumentNames.Clear();
			ArgumentNames.Add("Address of result");
			ArgumentNames.Add("Number of macro variable");
			ArgumentNames.Add("Channel:");
			fHasDifferentiatedForm = true;
		}

		/// <summary>
		/// Returns the clone of this element
		/// </summary>
		/// <returns></returns>
		protected override object CloneImpl(object clone)
		{
			// A non-null clone argument throws; otherwise the fresh MacR is handed to the base
			// CloneImpl.
			if (null != clone) throw new ApplicationException("clone != null");
			clone = new MacR(ParentDiagram);
			return base.CloneImpl(clone);
		}
        
        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> retVal = new List<PlcCommand>();
                retVal.Add(new MacRCmd(Tail.Value, fName, SV, SV2, 
                                      LineNumber, RightHandDifu));
                return retVal;
            }
        }
	}
}
