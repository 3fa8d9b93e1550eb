/*
 * Passive element drawn as an inverted T: a horizontal line across the cell's middle and a
 * vertical line from the middle up to the top, with neighbour index 2 disabled.
 */
using System;
using System.Drawing;

namespace MelbeDor.Elements
{
	public sealed class Up : PassiveElement
	{
		public Up(LadderDiagramCtrl par)
			: base(par)
		{
			NeighBourEnabled = new bool[4] { true, true, false, true };
		}

		protected override object CloneImpl(object clone)
		{
			if (clone != null)
			{
				throw new System.ApplicationException("clone != null");
			}
			clone = new Up(this.ParentDiagram);
			return base.CloneImpl(clone);
		}

		protected override void PerformDrawImage(Graphics g, Pen mainPen, Point current)
		{
			Point paintLocation = PaintLocation(current);
			int x = paintLocation.X;
			int y = paintLocation.Y;
			DrawLine(mainPen, x, y + ldc.bmpSize / 2, x + ldc.bmpSize - 1, y + ldc.bmpSize / 2, g, true);
			// With bmpSize 20, the vertical line runs from y+9 up to y, meeting the horizontal
			// line at y+10.
			DrawLine(mainPen, x + ldc.bmpSize / 2, y + ldc.bmpSize / 2 - 1, x + ldc.bmpSize / 2, y, g, true);
			return;
		}
	}
}
