/*
 * Defines the closed (normally closed) contact element, the inverse of Opened: it allows a bit
 * taken from a register and compiles to a single LdNotCmd on fName. It is drawn as a contact with
 * a slash, and when active (the bit is off) with a green square in the middle of its cell.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using MelbeDor.PlcInterpreter;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
	public sealed class Closed : ObligateTailRelay
	{
		public Closed(LadderDiagramCtrl par)
			: base(par)
		{
			fName.TypeEnable.BitFromRegister = true;
			this.NeighBourEnabled = new bool[] { false, true, false, true };
		}

		public override bool Active
		{
			get
			{
				try
				{
					return !base.Active &&
						fName.PlcArgModifier != PlcArg.PlcArgModifierEnum.Difd &&
						fName.PlcArgModifier != PlcArg.PlcArgModifierEnum.Difu;
				}
				catch
				{
					return false;
				}
			}
		}
		#region IElement Members

        protected override object CloneImpl(object clone)
		{
			if (clone != null)
				throw new ApplicationException("clone != null");
			clone = new Closed(ParentDiagram);
			return base.CloneImpl(clone);
		}

		public override List<PlcCommand> CommandList
		{
			get
			{
				List<MelbeDor.Commands.PlcCommand> res = new List<MelbeDor.Commands.PlcCommand>();
				res.Add((MelbeDor.Commands.PlcCommand)new MelbeDor.Commands.LdNotCmd(fName, LineNumber));
				return res;
			}
		}

        protected override void PerformDrawImage(Graphics g, Pen mainPen, Pen semiPen, Point current)
        {
            base.PerformDrawImage(g, mainPen, semiPen, current);
            Point now = PaintLocation(current);
            int x = now.X;
            int y = now.Y;
            // The slash runs from the lower left to the upper right corner between the two plates.
            this.DrawLine(mainPen, x + this.ldc.bmpSize / 3, y + 2 * this.ldc.bmpSize / 3,
               x + 2 * this.ldc.bmpSize / 3, y + this.ldc.bmpSize / 3, g, false);
        }

        protected override void DrawActiveState(System.Drawing.Graphics g, System.Drawing.Point current)
        {
            Point p = PaintLocation(current);
            int x = p.X;
            int y = p.Y;
            int d = this.ldc.bmpSize / 3;

            if (this.Active && (GreenBrush.Color != Color.Transparent))
                g.FillRectangle(GreenBrush, x + d, y + d, d + 1, d + 1);
        }
		#endregion
	}
}
