/*
 * Defines the MVN ladder element, which takes a result address and an operand. It widens which
 * argument kinds the editor accepts for both, labels them, and emits one MvnCmd carrying the
 * right-hand differentiation flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;
using MelbeDor.Undo;

namespace MelbeDor.Elements
{
    public sealed class Mvn : InsertDrainF1A2
    {
        public Mvn(LadderDiagramCtrl par) : base(par) 
		{ 
			// The operand may be a register, a constant or a register plus offset, and it may be
			// indirect. The result address accepts the same kinds except constant.
			SV.TypeEnable.Register = true;
			SV.TypeEnable.Constant = true;
			SV.TypeEnable.RegisterAndOffset = true;
			SV.ModifierEnable.Indirect = true;
			fName.TypeEnable.Register = true;
			fName.TypeEnable.RegisterAndOffset = true;
			fName.ModifierEnable.Indirect = true;
			ArgumentNames.Clear();
			ArgumentNames.Add("Address of result");
			ArgumentNames.Add("Operand");
			fHasDifferentiatedForm = true;
		}

		protected override object CloneImpl(object clone) {
			if (clone != null)
				throw new ApplicationException("clone != null");
			clone = new Mvn(ParentDiagram);
			return base.CloneImpl(clone);
		}

		public override List<PlcCommand> CommandList {
            get
            {
	            List<PlcCommand> ret = new List<PlcCommand>();
		        ret.Add(new MvnCmd(Tail.Value, 
					fName, SV, LineNumber, RightHandDifu));
                return ret;
            }
        }
    }
}
