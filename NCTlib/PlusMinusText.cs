/*
 * A text box for a number that the Up and Down keys (and the mouse wheel) step by ValueStep,
 * never below ValueMinimum; ToRed marks a wrong value. ToDouble reads such a number with '.' or
 * ',' as decimal point.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace NCTlib
{
  [DesignerCategory("Code")]
  public class PlusMinusText : TextBox
  {
    public PlusMinusText()
    {
    }

    public PlusMinusText(IContainer container)
      : this()
    {
      container.Add(this);
    }

    /// <summary>Amount one key press adds or takes away.</summary>
    public double ValueStep { get; set; } = 1;

    /// <summary>Smallest value the keys step to.</summary>
    public double ValueMinimum { get; set; } = double.MinValue;

    private bool fToRed;
    private System.Drawing.Color normalBack;

    /// <summary>Marks the value as wrong: the box turns red until it is set false again.</summary>
    public bool ToRed
    {
      get { return fToRed; }
      set
      {
        if (fToRed == value) return;
        if (value) normalBack = BackColor;
        fToRed = value;
        BackColor = value ? VELRETORColors.ErrorColor : normalBack;
      }
    }

    /// <summary>The number in a text; '.' and ',' both count as decimal point.</summary>
    public static double ToDouble(string text)
    {
      return double.Parse(text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    private void Step(int direction)
    {
      double v;
      try
      {
        v = Text.Trim().Length == 0 ? 0 : ToDouble(Text);
      }
      catch (FormatException)
      {
        return;
      }
      v += direction * ValueStep;
      if (v < ValueMinimum) v = ValueMinimum;
      Text = v.ToString("G", CultureInfo.InvariantCulture);
      Modified = true;
      SelectAll();
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
      {
        Step(e.KeyCode == Keys.Up ? 1 : -1);
        e.Handled = true;
      }
      base.OnKeyDown(e);
    }

    protected override void OnMouseWheel(MouseEventArgs e)
    {
      if (e.Delta != 0) Step(Math.Sign(e.Delta));
      base.OnMouseWheel(e);
    }
  }
}
