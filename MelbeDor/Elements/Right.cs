/*
 * A passive ladder connector, drawn as a full-height vertical line plus a line out to the right
 * edge. When the abort flag is set, RefreshEdgeValues clears all four edge values. When the
 * up-down flag is set and the top edge is live, it passes power both right and down. In all other
 * cases the base propagation runs.
 */
namespace MelbeDor.Elements
{
    using System;
    using System.Drawing;
	using System.Runtime.CompilerServices;

    public sealed class Right : PassiveElement
    {
        /// <summary>
        /// Written only through UpDown and read in RefreshEdgeValues.
        /// </summary>
        bool fUpDown;
        bool fAbortRefreshEdgeValues;

        public Right(LadderDiagramCtrl par)
            : base(par)
        {
            // Only the last of the four neighbour slots is disabled.
            NeighBourEnabled = (bool[])(new bool[] {true,true,true,false}).Clone();
        }
        
        protected override void DrawLineNumber(Graphics g, Point current)
        {
            ExecuteDrawLineNumber(g, current);
        }

        public override bool UpDown
        {
            set
            {
                fUpDown = value;
            }
        }

        public override bool AbortRefreshEdgevalues
        {
            set
            {
                fAbortRefreshEdgeValues = value;
            }
        }

        public override void RefreshEdgeValues()
        {
            // The element takes itself off the diagram's BludChanged collection before either
            // branch, so the early return leaves it removed too.
            ParentDiagram.BludChanged.Remove(this);
            if (this.fAbortRefreshEdgeValues)
            {
                // Every direction is cleared and the method returns, so no neighbour is notified.
                for (int direction = 0; direction < 4; ++direction)
                {
                    fEdgeValues[direction] = false;
                }
                return;
            }

            // Example: fUpDown is true and the Up edge is live. Right and Down become true. The
            // right neighbour, if any, gets SetEdgeValues(Left) and the one below gets
            // SetEdgeValues(Up). The Left edge is left unchanged.
            if (fUpDown && fEdgeValues[(int)Direction.Up])
            {
                fEdgeValues[(int)Direction.Right] = true;
                fEdgeValues[(int)Direction.Down] = true;
                LadderElement n = GetNeighbour(Direction.Right);
                if (n != null)
                {
                    n.SetEdgeValues((int)Direction.Left);
                }
                n = GetNeighbour(Direction.Down);
                if (n != null)
                {
                    n.SetEdgeValues((int)Direction.Up);
                }
            }
            else
            {
                base.RefreshEdgeValues();
            }
        }

        protected override object CloneImpl(object clone)
        {
            if (clone != null)
            {
                throw new System.ApplicationException("clone != null");
            }
            // The clone argument must be null. A fresh Right is created here and the base copies
            // state into it.
            clone = new Right(ParentDiagram);
            return base.CloneImpl(clone);
        }

        protected override void PerformDrawImage(Graphics g, Pen mainPen, Point current)
        {
            Point paintLocation = PaintLocation(current);
            int xLocation = paintLocation.X;
            int yLocation = paintLocation.Y;

            // vertikale Verbindung - komplett, horizontale Verbindung nach rechts
            DrawLine(mainPen, xLocation + ldc.bmpSize / 2, yLocation,
                              xLocation + ldc.bmpSize / 2, yLocation + ldc.bmpSize - 1, g, true);
            // The horizontal stroke starts one pixel right of the vertical line. With bmpSize 20,
            // the vertical line runs at x+10 from y to y+19, and the horizontal one from x+11 to
            // x+19 at y+10.
            DrawLine(mainPen, xLocation + ldc.bmpSize / 2 + 1, yLocation + ldc.bmpSize / 2,
                              xLocation + ldc.bmpSize - 1, yLocation + ldc.bmpSize / 2, g, true);
        }    

    } // Right
}
