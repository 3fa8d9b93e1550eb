/*
 * Drawing helpers for curves that are drawn into bitmaps point by point (oscilloscope lines).
 */
using System;
using System.Drawing;

namespace NCTlib
{
  public static class VELRETORGraphics
  {
    /// <summary>
    /// Draws a one-pixel line from p1 to p2 into the bitmap; points outside the bitmap are
    /// moved to just beyond its edge, so very large values still draw a line that leaves it.
    /// </summary>
    public static void DrawLine2P(Bitmap picture, Point p1, Point p2, Color color)
    {
      if (picture == null) return;
      Point a = Clamp(p1, picture.Size);
      Point b = Clamp(p2, picture.Size);
      using (Graphics g = Graphics.FromImage(picture))
      using (Pen pen = new Pen(color))
      {
        if (a == b)
        {
          if (a.X >= 0 && a.Y >= 0 && a.X < picture.Width && a.Y < picture.Height)
            picture.SetPixel(a.X, a.Y, color);
        }
        else
          g.DrawLine(pen, a, b);
      }
    }

    private static Point Clamp(Point p, Size s)
    {
      return new Point(Math.Max(-1, Math.Min(s.Width, p.X)), Math.Max(-1, Math.Min(s.Height, p.Y)));
    }
  }
}
