/*
 * The screen as the framework sees it: the whole screen and the user area that windows may
 * use. The display layout (CalraDor.Display) sets both whenever it recomputes them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NCTlib
{
  public static class DisplayScreen
  {
    private static Rectangle fClientRectangle = Screen.PrimaryScreen.WorkingArea;
    private static Size fScreenSize = Screen.PrimaryScreen.Bounds.Size;

    /// <summary>The area that windows may use.</summary>
    public static Rectangle ClientRectangle
    {
      get { return fClientRectangle; }
      set { fClientRectangle = value; }
    }

    /// <summary>Size of the whole screen.</summary>
    public static Size ScreenSize
    {
      get { return fScreenSize; }
    }

    public static void SetScreenSize(Rectangle screen)
    {
      fScreenSize = new Size(screen.Right, screen.Bottom);
    }
  }
}
