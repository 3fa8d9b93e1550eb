/*
 * Defines two passive ladder-diagram elements that draw an L-shaped connector inside one cell.
 * Each draws a horizontal stroke from a side edge to the cell centre and a vertical stroke from
 * the centre up to the top edge. NormalL starts its horizontal stroke at the right edge, and LForm
 * starts it at the left edge. Each class sets its own neighbour-enable flags in the constructor.
 * Each clones itself by building a fresh instance on the same parent diagram and passing it to the
 * base clone logic.
 */
using System.Drawing;

using System;
using MelbeDor.Commands;
using ScrollableControl;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Elements
{
    /// <summary>
    /// A normal L element
    /// </summary>
    public sealed class NormalL : PassiveElement
    {
        /// <summary>
        /// Constructor that takes the parent diagram
        /// </summary>
        /// <param name="par">Reference to the parent diagram</param>
        public NormalL(LadderDiagramCtrl par)
            : base(par)
        {
            NeighBourEnabled = new bool[] { true, true, false, false };
        }
        protected override object CloneImpl(object clone)
        {
            // Only a null argument is accepted, because this override creates the concrete
            // instance itself.
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new NormalL(ParentDiagram);
            return base.CloneImpl(clone);
        }
        protected override void PerformDrawImage(
            Graphics g, Pen mainPen, Point current)
        {
            Point pt = PaintLocation(current);
            int xx = pt.X;
            int yy = pt.Y;

            // With bmpSize 16, this draws from (xx+15, yy+8) to (xx+8, yy+8), running from the
            // last pixel column of the cell to its centre.
            DrawLine(mainPen, xx + ldc.bmpSize - 1, yy + ldc.bmpSize / 2, 
                xx + ldc.bmpSize / 2, yy + ldc.bmpSize / 2, g, true);
            // The stroke starts at yy+7, one row above the centre, so the corner pixel is drawn
            // only by the horizontal stroke.
            DrawLine(mainPen, xx + ldc.bmpSize / 2, yy + ldc.bmpSize / 2 - 1, 
                xx + ldc.bmpSize / 2, yy, g, true);
        }
    }
    public sealed class LForm : PassiveElement
    {
        /// <summary>
        /// Constructor that takes the parent diagram
        /// </summary>
        /// <param name="par">Reference to the parent diagram</param>
        public LForm(LadderDiagramCtrl par)
            : base(par)
        {
            NeighBourEnabled = new bool[] { true, false, false, true };
        }
        protected override object CloneImpl(object clone)
        {
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new LForm(ParentDiagram);
            return base.CloneImpl(clone);
        }
        protected override void PerformDrawImage(
            Graphics g, Pen mainPen, Point current)
        {
            Point pt = PaintLocation(current);
            int xx = pt.X;
            int yy = pt.Y;

            // With bmpSize 16, this runs from (xx, yy+8) to (xx+8, yy+8), running from the left
            // edge to the centre.
            DrawLine(mainPen, 
                xx, yy + ldc.bmpSize / 2, xx + ldc.bmpSize / 2, yy + ldc.bmpSize / 2, g, true);
            DrawLine(mainPen, 
                xx + ldc.bmpSize / 2, yy + ldc.bmpSize / 2 - 1, xx + ldc.bmpSize / 2, yy, g, true);
        }
    }
}
