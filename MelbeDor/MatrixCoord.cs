/*
 * Integer grid position whose Between test is inclusive on both axes and ignores corner order, so
 * (2,5) lies between (3,5) and (1,2).
 */
namespace MelbeDor
{
  public class MatrixCoord
  {
    public int X, Y;

    public MatrixCoord(int xcoord, int ycoord)
    {
      X = xcoord;
      Y = ycoord;
    }

    public bool Between(MatrixCoord a, MatrixCoord b)
    {
      return ((a.X <= X && X <= b.X) || (a.X >= X && X >= b.X)) &&
		     ((a.Y <= Y && Y <= b.Y) || (a.Y >= Y && Y >= b.Y));    			
    }
  }
}
