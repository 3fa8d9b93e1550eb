/*
 * Base for one-argument shift elements: the argument may be a register or a constant, and the
 * element name is enabled for registers.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MelbeDor.Undo;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Elements
{
	/// <summary>
	/// Summary description for EvvinorShiftBase.
	/// </summary>
	internal class EvvinorShiftBase : OneArgBase
	{
		public EvvinorShiftBase(LadderDiagramCtrl par) : base(par)
		{
			arg1.TypeEnable.Register = true;
			arg1.TypeEnable.Constant = true;
			fName.TypeEnable.Register = true;
		}
	}
}
