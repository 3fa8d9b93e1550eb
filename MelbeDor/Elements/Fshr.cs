/*
 * Shift element whose value to be shifted sits in fName and whose shift count sits in arg1. It
 * offers a differentiated form, and CommandList emits one FshrCmd carrying both, the diagram line
 * and RightHandDifu.
 */
namespace MelbeDor.Elements
{
	using System;
	using System.Collections.Generic;
	using Commands;

	class Fshr :  EvvinorShiftBase
	{
		public Fshr(LadderDiagramCtrl par):base(par)
		{
			ArgumentNames.Clear();
			ArgumentNames.Add("Value to be shifted");
			ArgumentNames.Add("Nr. of shift op.");
			fHasDifferentiatedForm = true;
		}

		/// <summary>
		/// Returns the clone of this element
		/// </summary>
		/// <returns></returns>
		protected override object CloneImpl(object clone)
		{
			// Only a null argument is accepted; a fresh Fshr on the same diagram goes to the base
			// clone.
			if (null != clone) throw new ApplicationException("clone != null");
			clone = new Fshr(ParentDiagram);
			return base.CloneImpl(clone);
		}

        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> retVal = new List<PlcCommand>();
                retVal.Add(new FshrCmd(Tail.Value, fName, arg1,
                                      LineNumber, RightHandDifu));
                return retVal;
            }
        }
	}
}
