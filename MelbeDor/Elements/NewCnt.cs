/*
 * Counter element with three left-hand inputs and four arguments. The constructor labels them and
 * fixes the kinds each argument accepts, and CommandList compiles the element into one NewCntCmd
 * with the address and the three values.
 */
using System;
using System.Collections.Generic;

using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;




namespace MelbeDor.Elements
{
    /// <summary>
	/// Summary description for NewCnt.
	/// </summary>
	public sealed class NewCnt : Feet3Arg4
	{
		public NewCnt (LadderDiagramCtrl par)
			: base (par)
		{
			
			// The left-foot labels set by the base are cleared and replaced in the order CK, U/D,
			// R.
			LeftFootName.Clear ();
			LeftFootName.Add ("CK");
			LeftFootName.Add ("U/D");
			LeftFootName.Add ("R");

			ArgumentNames.Clear ();
			ArgumentNames.Add ("Address of Counter");
			ArgumentNames.Add ("Starting value");
			ArgumentNames.Add ("Ending value");
			ArgumentNames.Add ("Compare value");

			// The counter address must be a register, plain or with offset. Bit forms are refused,
			// and no Difu, Difd or Direct modifier is allowed.
			fName.TypeEnable.Bit = false;
			fName.TypeEnable.Register = true;
			fName.TypeEnable.BitAndOffset = false;
			fName.TypeEnable.RegisterAndOffset = true;

			fName.ModifierEnable.Difu = false;
			fName.ModifierEnable.Difd = false;
			fName.ModifierEnable.Direct = false;

			// The starting, ending and compare values each accept a constant, a register, or a
			// register with offset.
			SV.TypeEnable.Constant = true;
			SV.TypeEnable.Register = true;
			SV.TypeEnable.RegisterAndOffset = true;
			SV2.TypeEnable.Constant = true;
			SV2.TypeEnable.Register = true;
			SV2.TypeEnable.RegisterAndOffset = true;
			SV3.TypeEnable.Constant = true;
			SV3.TypeEnable.Register = true;
			SV3.TypeEnable.RegisterAndOffset = true;


            
		}
        protected override object CloneImpl(object clone)
        {
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new NewCnt(ParentDiagram);
            return base.CloneImpl(clone);
        }
        public override List<PlcCommand> CommandList
		{
			get
			{
				List<PlcCommand> c = new List<PlcCommand> ();
				c.Add (new NewCntCmd (Tail.Value, 
					fName, SV, SV2, SV3, LineNumber));
				return c;
			}
		}
	}
}
