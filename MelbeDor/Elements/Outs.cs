/*
 * Draws output coils in the ladder diagram and defines the negated output element. The abstract
 * base paints a background, yellow when selected, then a small circle and a lead line from the
 * cell's left edge to that circle. OutNot adds a diagonal slash, fills the circle green when
 * active, and compiles to one OutNotCmd. The base constructor allows bit, bit-and-offset and
 * direct-modified addresses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;
using CalraDor;

namespace MelbeDor.Elements
{
  public abstract class Outs : RightHandElement
  {
    protected override void DrawBackground(System.Drawing.Graphics g, System.Drawing.Point current)
    {
      Brush bgbrush = LocalBackBrush;
      System.Drawing.Point curloc = PaintLocation(current);
      if (GetIsSelected()) bgbrush = YellowBrush;
      g.FillRectangle(bgbrush, new Rectangle(curloc.X, curloc.Y, ldc.bmpSize, ldc.bmpSize));
      base.DrawBackground(g, current);
    }

    protected override void PerformDrawing(System.Drawing.Graphics g, System.Drawing.Point current, Pen mainPen, Brush backBrush)
    {
      const int penW = 2;
      const int penL = 9;
      Point curloc = PaintLocation(current);
      int LX = curloc.X;
      int LY = curloc.Y;
      // For example, bmpSize 36 and mid 18 give ox = 18 - 36/9 = 14 and e = 2*4 = 8, an 8-pixel
      // circle from 14 to 22 centred on mid.
      int ox = ldc.mid - ldc.bmpSize / penL;
      int e = penW * (ldc.bmpSize / penL);
      Rectangle r = new Rectangle(LX + ox, LY + ox, e, e);
      DrawEllipse(mainPen, r, g, false);
      // The lead line stops one pixel short of the circle's left edge.
      int offcLeft = LX + ox - 1;
      DrawLine(mainPen, LX, LY + ldc.mid, offcLeft, LY + ldc.mid, g, true);
    }


    public Outs(LadderDiagramCtrl par) : base(par)
    {
      fName.TypeEnable.Bit = true;
      fName.ModifierEnable.Direct = true;
      fName.TypeEnable.BitAndOffset = true;
    }
  } // end Outs

  public sealed class OutNot : Outs
  {
    protected override void PerformDrawing(System.Drawing.Graphics g, System.Drawing.Point current, Pen mainPen, Brush backBrush)
    {
      base.PerformDrawing(g, current, mainPen, backBrush);
      const int penL = 9;
      Point curloc = PaintLocation(current);
      int LX = curloc.X;
      int LY = curloc.Y;
      int ox = ldc.bmpSize / penL;
      // Runs from upper right to lower left through mid. Here ox is bmpSize/9, not the base's
      // circle offset, so the slash reaches the circle's edge.
      DrawLine(mainPen, LX + ldc.mid + ox, LY + ldc.mid - ox, LX + ldc.mid - ox, LY + ldc.mid + ox, g, false);
    }

    protected override object CloneImpl(object clone)
    {
      if (clone != null)
        throw new System.ApplicationException("clone != null");

      clone = new OutNot(this.ParentDiagram);
      return base.CloneImpl(clone);
    }

    public override List<PlcCommand> CommandList 
    {
      get
      {
        List<PlcCommand> li = new List<PlcCommand>();

        li.Add(new OutNotCmd(fName, LineNumber));

        return li;
      }
    }

    public OutNot(LadderDiagramCtrl par) : base(par)
    {
      // Only the fourth neighbour slot is enabled.
      NeighBourEnabled = new bool[] { false, false, false, true };
    }
    protected override void DrawActiveState(System.Drawing.Graphics g, System.Drawing.Point current)
    {
      const int penW = 2;
      const int penL = 9;
      Point curloc = PaintLocation(current);
      int LX = curloc.X;
      int LY = curloc.Y;
      int ox = ldc.mid - ldc.bmpSize / penL;
      int e = penW * (ldc.bmpSize / penL);

      // Uses the same geometry as the base circle and skips the fill when the green brush is
      // transparent, even if active.
      if (Active && GreenBrush.Color != Color.Transparent)
      {
        g.FillEllipse(GreenBrush, LX + ox, LY + ox, e, e);
      }
    }
  } // end OutNot
} // namespace MelbeDor.Elements 
