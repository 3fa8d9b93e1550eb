/*
 * A tail whose Value always reads true; the empty setter discards any assignment, so the state can
 * never change.
 */
using System.Windows.Forms;
using MelbeDor.Elements;
using MelbeDor.PlcInterpreter;
using MelbeDor.Commands;
using MelbeDor.Undo;

namespace MelbeDor
{
	/// <summary>
	/// Summary description for AlwaysTail.
	/// </summary>
	public class AlwaysTail : TailBase
	{

		public override bool Value
		{
			get {return true;}
			set {}
		}

	}
}
