/*
 * A text box for numbers: unless AllEnabled, it takes only digits, and a sign or decimal point
 * where VisibleNegative ('-'), VisibleIncrement ('+', for relative input) and VisibleDecimal
 * ('.' or ',') allow it. Control keys (Backspace, Enter, Escape, Ctrl+...) always pass.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace NCTlib
{
  [DesignerCategory("Code")]
  public class NumericTextBox : TextBox
  {
    public NumericTextBox()
    {
    }

    public NumericTextBox(IContainer container)
      : this()
    {
      container.Add(this);
    }

    /// <summary>Every character is taken (a plain text box).</summary>
    public bool AllEnabled { get; set; }

    /// <summary>A decimal point is taken.</summary>
    public bool VisibleDecimal { get; set; }

    /// <summary>A minus sign is taken.</summary>
    public bool VisibleNegative { get; set; }

    /// <summary>A plus sign is taken.</summary>
    public bool VisibleIncrement { get; set; }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      if (!AllEnabled && !char.IsControl(e.KeyChar))
      {
        char c = e.KeyChar;
        bool ok = char.IsDigit(c)
          || (VisibleNegative && c == '-')
          || (VisibleIncrement && c == '+')
          || (VisibleDecimal && (c == '.' || c == ','));
        if (!ok) e.Handled = true;
      }
      base.OnKeyPress(e);
    }
  }
}
