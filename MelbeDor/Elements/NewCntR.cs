/*
 * Counter element with three left-side inputs labelled CK, U/D and R, and four arguments labelled
 * counter address, starting value, ending value and compare value; it produces one NewCntRCmd. The
 * counter address takes only register types, with the Difu, Difd and Direct modifiers turned off.
 * The three values each accept a constant, a register or a register with offset.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MelbeDor.PlcInterpreter;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
	/// <summary>
	/// Summary description for NewCntR.
	/// </summary>
	public sealed class NewCntR: Feet3Arg4 
	{
		public NewCntR(LadderDiagramCtrl par) : base(par)
		{
            // The inherited label lists are cleared first so only these entries remain.
            LeftFootName.Clear();
            LeftFootName.Add("CK");
            LeftFootName.Add("U/D");
            LeftFootName.Add("R");
            ArgumentNames.Clear();
            ArgumentNames.Add("Address of Counter");
            ArgumentNames.Add("Starting value");
			ArgumentNames.Add("Ending value");
			ArgumentNames.Add("Compare value");

			fName.TypeEnable.Bit = false;
			fName.TypeEnable.Register = true;
			fName.TypeEnable.BitAndOffset =  false;
			fName.TypeEnable.RegisterAndOffset = true;
            fName.ModifierEnable.Difu = false;
            fName.ModifierEnable.Difd = false;
            fName.ModifierEnable.Direct = false;

			SV.TypeEnable.Constant =  true;
			SV.TypeEnable.Register = true;
			SV.TypeEnable.RegisterAndOffset = true;


			SV2.TypeEnable.Constant =  true;
			SV2.TypeEnable.Register = true;
			SV2.TypeEnable.RegisterAndOffset = true;

			SV3.TypeEnable.Constant =  true;
			SV3.TypeEnable.Register = true;
			SV3.TypeEnable.RegisterAndOffset = true;

		}


		protected override object CloneImpl(object clone)
		{
			// Must receive null; it creates the NewCntR that the base CloneImpl calls then fill.
			if(clone != null) throw new ApplicationException("clone != null");
			clone = new NewCntR(ParentDiagram);
			return base.CloneImpl(clone);
		}


        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> cl = new List<PlcCommand>();
				cl.Add(new NewCntRCmd(Tail.Value, fName, SV, SV2, SV3, LineNumber)); 
                return cl;
            }
        }
	}
}
