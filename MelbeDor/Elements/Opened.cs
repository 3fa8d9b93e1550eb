/*
 * Defines the open contact element, which allows a bit taken from a register and compiles to a
 * single LdCmd on fName. When active, it is drawn with a green square in the middle of its cell.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using MelbeDor.PlcInterpreter;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
	public sealed class Opened : ObligateTailRelay
	{
		public Opened(LadderDiagramCtrl par)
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
					// The contact counts as active only when it has no Difd or Difu modifier; any
					// exception while reading this reports inactive.
					return base.Active &&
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
			clone = new Opened(ParentDiagram);
			return base.CloneImpl(clone);
		}

		public override List<PlcCommand> CommandList
		{
			get
			{
				List<MelbeDor.Commands.PlcCommand> res = new List<MelbeDor.Commands.PlcCommand>();
				res.Add((MelbeDor.Commands.PlcCommand)new MelbeDor.Commands.LdCmd(fName, LineNumber));
				return res;
			}
		}

        protected override void DrawActiveState(System.Drawing.Graphics g, System.Drawing.Point current)
        {
            Point p = PaintLocation(current);
            int x = p.X;
            int y = p.Y;
            // The square covers the middle third of the cell plus one pixel; for example, bmpSize
            // 30 gives d 10 and an 11×11 square at offset (10, 10).
            int d = this.ldc.bmpSize / 3;

            if (this.Active && (GreenBrush.Color != Color.Transparent))
                g.FillRectangle(GreenBrush, x + d, y + d, d + 1, d + 1);
        }
		#endregion
	}
}
