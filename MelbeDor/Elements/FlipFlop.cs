/*
 * FlipFlop is the shared base of the Difu and Difd elements. It allows bit and bit-with-offset
 * addresses, and it paints its active state from Active alone.
 */
using System.Windows.Forms;
using System.Drawing;

namespace MelbeDor.Elements
  {
  abstract public class FlipFlop : RightHandElement
    {
    /// <summary>cons</summary>
    public FlipFlop(LadderDiagramCtrl par)
      : base(par)
      {
      fName.TypeEnable.Bit = true;
      fName.TypeEnable.BitAndOffset = true;
      } // FlipFlop
    /// <summary>Green background does not obey DisplayMode.</summary>
    protected override void DrawActiveState(Graphics g, Point current)
      {
      Point loc = PaintLocation(current);
      int x = loc.X;
      int y = loc.Y;
      // Unlike RightHandElement, the fill here depends only on Active and not on the edge values.
      // Nothing is filled while the green brush is transparent.
      if (Active && LadderElement.GreenBrush.Color != Color.Transparent)
        g.FillRectangle(LadderElement.GreenBrush, x + ldc.left, y + ldc.top, ldc.right - ldc.left, ldc.bottom - ldc.top);
      } // DrawActiveState
    } // class FlipFlop
  }
