/*
 * A panel window that stands beside the side button bar (one at a time). The bar places it
 * (Left) and shows or hides it; the panel itself fills the height of the user area and stays
 * above the other windows without taking the focus from them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NCTlib
{
  [DesignerCategory("Code")]
  public class TouchSideForm : TouchFormBase
  {
    public TouchSideForm()
    {
      CloseReally = true;
      TopMost = true;
      SendShowKeyboard = false;
      Rectangle r = DisplayScreen.ClientRectangle;
      Bounds = new Rectangle(r.Left, r.Top, 300, r.Height);
    }

    protected override void OnLoad(EventArgs e)
    {
      Rectangle r = DisplayScreen.ClientRectangle;
      Top = r.Top;
      Height = r.Height;
      base.OnLoad(e);
    }
  }
}
