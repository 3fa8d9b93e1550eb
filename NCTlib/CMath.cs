/*
 * Small arithmetic helpers of the framework: hexadecimal text, single bits of a PLC word,
 * even/odd, the position of a control on the screen, and the service code check.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace NCTlib
{
  public static class CMath
  {
    /// <summary>The 32 bits of an integer, bit 0 the lowest.</summary>
    public struct IntBits
    {
      private int fNumber;

      public IntBits(int number)
      {
        fNumber = number;
      }

      public int IntNumber
      {
        get { return fNumber; }
        set { fNumber = value; }
      }

      /// <summary>1 when the bit is set, otherwise 0.</summary>
      public int this[int bit]
      {
        get { return (fNumber >> bit) & 1; }
        set
        {
          if (value != 0) fNumber |= 1 << bit;
          else fNumber &= ~(1 << bit);
        }
      }
    }

    /// <summary>
    /// The value of a hexadecimal text; a leading "x", "0x" or "$" and a trailing "h" are
    /// allowed.
    /// </summary>
    public static long HexToInt(string hex)
    {
      string s = hex.Trim();
      if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) s = s.Substring(2);
      else if (s.StartsWith("x", StringComparison.OrdinalIgnoreCase) || s.StartsWith("$")) s = s.Substring(1);
      if (s.EndsWith("h", StringComparison.OrdinalIgnoreCase)) s = s.Substring(0, s.Length - 1);
      return long.Parse(s, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
    }

    /// <summary>True for an even number.</summary>
    public static bool CheckEvenOrOdd(int number)
    {
      return (number & 1) == 0;
    }

    /// <summary>The control's position on the screen: its form's place, caption and menu, and its place in the form.</summary>
    public static Point AbsoluteLocation(Control c)
    {
      Point p = new Point(0, 0);
      while (c != null && !(c is Form))
      {
        p.Offset(c.Left, c.Top);
        c = c.Parent;
      }
      return c == null ? p : new Point(c.Left + p.X, c.Top + c.Height - c.ClientSize.Height + p.Y);
    }

    /// <summary>
    /// The service code of the given kind for the controller's serial number (three parts).
    /// It returns a positive number and the code in result when the code can be made; no code
    /// algorithm is held in this program, so it always reports failure (0) and result stays 0.
    /// </summary>
    public static int GetSecretCode(int kind, ulong serial1, ulong serial2, ulong serial3, ref ulong result)
    {
      result = 0;
      return 0;
    }
  }
}
