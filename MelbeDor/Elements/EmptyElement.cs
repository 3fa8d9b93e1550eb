/*
 * Ladder element that has no neighbour connections enabled and writes nothing when saved.
 */
using System.IO;
using MelbeDor;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
	// ########################################################################################################################################
	public class EmptyElement : LadderElement
	{
		public EmptyElement(LadderDiagramCtrl par) : base(par)
		{
		  	// Four flags, every one false, replacing whatever the base constructor set.
		  	NeighBourEnabled = new bool[] {false,false,false,false};
		}
		// ----------------------------------------------------
		public override void Save(BinaryWriter bw)
		{
		}
	}
}
