/*
 * Ladder element for an output that produces one OutCmd from its name and line number, enables
 * only the last neighbour slot, and draws a green dot in its cell while active. Cloning builds a
 * fresh Out on the same diagram and hands it to the base class.
 */
using System;
using System.Collections.Generic;
using MelbeDor.PlcInterpreter;
using MelbeDor.Commands;
using System.Windows.Forms;
using System.Drawing;

namespace MelbeDor.Elements
{
    public sealed class Out : Outs
    {

        /// <summary>
        /// Must be entered with null, otherwise it throws ApplicationException; Out creates its own
        /// instance and passes it to base.CloneImpl.
        /// </summary>
        protected override object CloneImpl(object clone)
        {
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new Out(ParentDiagram);
            return base.CloneImpl(clone);
        }

        public override List<PlcCommand> CommandList
        {
            get
            {
                // Each read builds a new one-item list, so callers may change it freely.
                List<PlcCommand> lst = new List<PlcCommand>();
                lst.Add(new OutCmd(fName, LineNumber));
                return lst;
            }
        }

        public Out(LadderDiagramCtrl par)
            : base(par)
        {
            NeighBourEnabled = new bool[] { false, false, false, true };
        }

        protected override void DrawActiveState(Graphics g, Point current)
        {
            Point drawLocation = PaintLocation(current);
            int x = drawLocation.X;
            int y = drawLocation.Y;
            // Example with bmpSize 36 and mid 18: bmpSize/9 is 4, so dotOffset is 14 and deltaX is
            // 8, and the dot spans 14 to 22 on both axes around the centre.
            int dotOffset = ldc.mid - ldc.bmpSize / 9;
            int deltaX = 2 * (ldc.bmpSize / 9);
            if (Active && GreenBrush.Color != System.Drawing.Color.Transparent)
            {
                g.FillEllipse(GreenBrush, x + dotOffset, y + dotOffset,deltaX,deltaX);
            }
        }




    }
}
