/*
 * Configures the accepted argument kinds for MovBase: register, register-plus-offset and indirect
 * for both arguments, plus constant for the operand.
 */
using MelbeDor.PlcInterpreter;
using MelbeDor.Commands;
using System.Drawing.Drawing2D;

namespace MelbeDor.Elements
{
    public abstract class MovBase : OneArgBase
	{
		public MovBase(LadderDiagramCtrl par):base(par)
		{
			arg1.TypeEnable.Register = true;
			arg1.TypeEnable.Constant = true;
			arg1.TypeEnable.RegisterAndOffset = true;
			arg1.ModifierEnable.Indirect = true;
			fName.TypeEnable.Register = true;
			fName.TypeEnable.RegisterAndOffset = true;
			fName.ModifierEnable.Indirect = true;
		}
	}
}
