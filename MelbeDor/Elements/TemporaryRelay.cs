/*
 * Defines the temporary relay ladder element, whose name must be a bit. It draws a horizontal line
 * with a branch down from the centre and adds a TR label. Its tint, current image and edge refresh
 * all use the passive variants. For the code generator it returns a TemporaryRelayArg built from
 * its name and line number.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;
using MelbeDor.Undo;

namespace MelbeDor.Elements
{
    public sealed class TemporaryRelay : LadderElementNamed
    {
		protected override void PerformDrawing(
			Graphics g, Point current, 
			Pen mainPen, Brush backBrush)
		{
			base.PerformDrawing(g, current, mainPen, backBrush);
			Point point = PaintLocation(current);
			int x = point.X;
			int y = point.Y;
			// This horizontal line spans the full cell at mid height. The second line drops from
			// its midpoint and stops at bmpSize - 1.
			g.DrawLine(mainPen, x, y + ldc.mid, x + ldc.bmpSize, y + ldc.mid);
			g.DrawLine(mainPen, x + ldc.mid, y + ldc.mid, x + ldc.mid, y + ldc.bmpSize - 1);
		}
        public TemporaryRelay(LadderDiagramCtrl par) : base(par)
		{
			NeighBourEnabled = new bool[] { false, true, true, true };
            fName.TypeEnable.Bit = true;
		}

		protected override object CloneImpl(object clone) {
			if (clone != null)
				throw new ApplicationException("clone != null");
			clone = new TemporaryRelay(ParentDiagram);
			return base.CloneImpl(clone);
		}

		protected override void DrawName(Graphics g, Point current)
		{
			Point point = PaintLocation(current);
			g.DrawString("TR", ldc.LittleFont,
				TextBrush, point.X + ldc.StringPoint[3].X, point.Y + ldc.StringPoint[3].Y);
			base.DrawName(g, current);
		}

		public override bool Tint(int tintColor) {
			return DoPassiveTint(tintColor);
		}
		public override bool Tint(int tintColor, Direction dir) {
			return DoPassiveTint(tintColor);
		}
		protected override CurrentImageEnum CurrentImage { get { return DoPassiveCurrentImage; } }
        /// <summary>
        /// update edge value from ports
        /// </summary>
		public override void RefreshEdgeValues() {
            // The element removes itself from the diagram's BludChanged collection before the
            // passive refresh, so it is no longer listed there once its edge values are updated.
            ParentDiagram.BludChanged.Remove(this);
			DoPassiveRefreshEdgeValues();
		}
		public override MelbeDor.PlcInterpreter.TemporaryRelayArg TempRelayArg {
            get
            {
				return new TemporaryRelayArg(fName, LineNumber);
            }
        }
    }
}
