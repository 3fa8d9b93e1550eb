/*
 * A small question window with a text to edit: the title line (TextTitle), the text
 * (TextValue) and OK / Cancel keys; Enter answers OK, Escape Cancel. It opens in the middle of
 * the window that asks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NCTlib
{
  [DesignerCategory("Code")]
  public class VELRETORPopUpForm : VELRETORFormBase
  {
    private readonly Label titleLabel = new Label();
    private readonly NumericTextBox valueBox = new NumericTextBox();
    private readonly VELRETORButton okButton = new VELRETORButton();
    private readonly VELRETORButton cancelButton = new VELRETORButton();

    public VELRETORPopUpForm(VELRETORFormBase parent)
    {
      FatherForm = parent;
      CloseReally = true;
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.Manual;
      BackColor = VELRETORColors.ActiveBackColor;
      ForeColor = VELRETORColors.ActiveTextColor;
      ClientSize = new Size(360, 130);

      titleLabel.Bounds = new Rectangle(8, 8, 344, 24);
      valueBox.Bounds = new Rectangle(8, 36, 344, 24);
      valueBox.AllEnabled = true;
      valueBox.BackColor = VELRETORColors.EditBackColor;
      valueBox.ForeColor = VELRETORColors.EditTextColor;
      okButton.Bounds = new Rectangle(160, 78, 92, 40);
      okButton.Text = "OK";
      okButton.DialogResult = DialogResult.OK;
      cancelButton.Bounds = new Rectangle(260, 78, 92, 40);
      cancelButton.Text = "Cancel";
      cancelButton.DialogResult = DialogResult.Cancel;
      Controls.Add(titleLabel);
      Controls.Add(valueBox);
      Controls.Add(okButton);
      Controls.Add(cancelButton);
      AcceptButton = okButton;
      CancelButton = cancelButton;
    }

    /// <summary>The question above the text.</summary>
    public string TextTitle
    {
      get { return titleLabel.Text; }
      set { titleLabel.Text = value; }
    }

    /// <summary>The text the user edits.</summary>
    public string TextValue
    {
      get { return valueBox.Text; }
      set { valueBox.Text = value; }
    }

    protected override void OnFontChanged(EventArgs e)
    {
      base.OnFontChanged(e);
      valueBox.Height = Font.Height + 8;
    }

    protected override void OnLoad(EventArgs e)
    {
      Rectangle r = FatherForm != null && !FatherForm.DisposedForm ? FatherForm.Bounds : DisplayScreen.ClientRectangle;
      Location = new Point(r.X + (r.Width - Width) / 2, r.Y + (r.Height - Height) / 2);
      base.OnLoad(e);
      valueBox.Focus();
      valueBox.SelectAll();
    }
  }
}
