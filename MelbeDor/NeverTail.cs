/*
 * A tail whose Value always reads false; the empty setter discards any assignment, so the state
 * never changes.
 */
using System.Windows.Forms;
using MelbeDor.Elements;
using MelbeDor.PlcInterpreter;
using MelbeDor.Commands;
using MelbeDor.Undo;

namespace MelbeDor
{
	/// <summary>
	/// Summary description for NeverTail.
	/// </summary>
	public class NeverTail : TailBase
	{
		public override bool Value
		{
			get {return false;}
			set {}
		}
	}
}
