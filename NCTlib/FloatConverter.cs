/*
 * Reads a double that the PLC keeps in two consecutive 32-bit memory words, low word first.
 */
using System;

namespace NCTlib
{
  public class FloatConverter
  {
    /// <summary>The double the two words hold.</summary>
    public double dVal;

    public FloatConverter(int lowWord, int highWord)
    {
      long bits = ((long)highWord << 32) | (uint)lowWord;
      dVal = BitConverter.Int64BitsToDouble(bits);
    }
  }
}
