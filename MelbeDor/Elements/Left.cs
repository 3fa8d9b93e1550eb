/*
 * Defines a passive ladder connector that draws a vertical line through the cell centre and a
 * short horizontal stub from the centre to the left edge.
 */
using System;
using System.Drawing;

namespace MelbeDor.Elements
{
    public sealed class Left : PassiveElement
    {
        public Left(LadderDiagramCtrl par) : base(par)
        {
            // Of the four neighbour connections, only the second is disabled.
            NeighBourEnabled = new bool[] { true, false, true, true };
        } 

        protected override object CloneImpl(object clone)
        {
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new Left(ParentDiagram);
            return base.CloneImpl(clone);
        }

        protected override void PerformDrawImage(Graphics g, Pen mainPen, Point current)
        {
            // Converts the grid position into the pixel origin of this cell.
            Point cur = PaintLocation(current);

            int x = cur.X;
            int y = cur.Y;

            // With bmpSize 20, the vertical line runs at x+10 from y to y+19, and the stub runs
            // from x+9 to x at y+10.
            DrawLine(mainPen, x + ldc.bmpSize / 2, y,
                              x + ldc.bmpSize / 2, y + ldc.bmpSize - 1, g, true);
            DrawLine(mainPen, x + ldc.bmpSize / 2 - 1, y + ldc.bmpSize / 2,
                              x, y + ldc.bmpSize / 2, g, true);
        }

	}
}
