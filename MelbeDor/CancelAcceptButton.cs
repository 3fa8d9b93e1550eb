/*
 * Button that re-raises each base click through its own Click event, which DoClick can also fire
 * from code.
 */
using System;
using System.Windows.Forms;

namespace MelbeDor
{
public class CancelAcceptButton : Button
  {
  public CancelAcceptButton() { base.Click += new EventHandler(VelretorButton_Click); }
  void VelretorButton_Click(object sender, EventArgs e) { DoClick(); }
  public new event EventHandler Click;
  public void DoClick() { if (Click != null) Click(this, new EventArgs()); }
  }
} // end namespace
