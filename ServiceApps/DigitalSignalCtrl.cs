/*
 * Draws boolean samples as a square-wave trace, with a trigger line and a red cursor line.
 * DrawSignal stores a copy of the samples, rotated so the trigger sample sits in the middle, and
 * then repaints. OnPaint turns each visible sample into a flat cell or an edge cell and draws it
 * through DrawDigit into an offscreen bitmap, which is then copied to the control. StartPos
 * scrolls the view in pixels, RedLine moves the cursor, and the size and color setters repaint at
 * once.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using NCTlib;
using CalraDor;

namespace ServiceApps
  {
  /// <summary>For Handheld and PC</summary>
  public class DigitalSignalCtrl : UserControl
    {
    /// <summary>
    /// Samples in display order, with the trigger sample at TriggerPosition. The array is null
    /// until the first DrawSignal.
    /// </summary>
    private bool[] Values;
    private int TriggerPosition = 0;
    /// <summary>buffer on which we start drawing before moving on to screen</summary>
    private Bitmap bitmapBuffer;
    /// <summary>
    /// Drawing surface bound to bitmapBuffer. It is recreated together with the bitmap on every
    /// resize.
    /// </summary>
    private Graphics graphicsBuffer;
    public delegate void DisplayRedDigitDelegate(bool value);
    public event DisplayRedDigitDelegate DisplayRedDigit;
    int fxSizeOfOneDigit = 7;
    int fySizeOfOneDigit = 7;
    public int RedLine
      {
      get { return fRedLine; }
      set
        {
        // The control repaints before the handler is called. The value is used directly as an
        // index into Values.
        fRedLine = value;
        Refresh();
        if (DisplayRedDigit != null && Values != null)
          DisplayRedDigit((bool)Values[fRedLine]);
        }
      }
    private int fRedLine;
    public int StartPos
      {
      get { return fStartPos; }
      set
        {
        // The value is a pixel offset. OnPaint divides it by the cell width, so every offset from
        // 14 to 20 with 7-pixel cells starts at sample 2.
        fStartPos = value;
        Refresh();
        }
      }
    private int fStartPos;


    public int xSizeOfOneDigit
      {
      set
        {
        fxSizeOfOneDigit = value;
        Refresh();
        }
      get { return fxSizeOfOneDigit; }
      }
    public int ySizeOfOneDigit
      {
      set
        {
        fySizeOfOneDigit = value;
        Refresh();
        }
      get { return fySizeOfOneDigit; }
      }

    private Pen scopePen = new Pen(Color.White);
    public Color ScopeColor
      {
      set { scopePen = new Pen(value); Refresh(); }
      get { return scopePen.Color; }
      }

    private Pen truePen = new Pen(Color.Yellow);
    private Pen redPen = new Pen(Display.ColorError);

    private Pen trigPen = new Pen(Color.Yellow);
    public Color TrigColor
      {
      set { trigPen = new Pen(value); Refresh(); }
      get { return trigPen.Color; }
      }
    public DigitalSignalCtrl()
      {
      if (bitmapBuffer != null) bitmapBuffer.Dispose();
      // Bounds still holds the default control size at this point. OnResize builds a buffer of the
      // real size later.
      bitmapBuffer = new Bitmap(Bounds.Width, Bounds.Height);
      graphicsBuffer = Graphics.FromImage(bitmapBuffer);
      }
    protected override void OnResize(EventArgs e)
      {
      // The graphics object is disposed before the bitmap it draws on, and the new pair is ready
      // before base.OnResize runs.
      if (graphicsBuffer != null) graphicsBuffer.Dispose();
      if (bitmapBuffer != null) bitmapBuffer.Dispose();
      bitmapBuffer = new Bitmap(Bounds.Width, Bounds.Height);
      graphicsBuffer = Graphics.FromImage(bitmapBuffer);
      base.OnResize(e);
      }

    /// <summary>dispose on close</summary>
    protected override void Dispose(bool disposing)
      {
      if (disposing)
        {
        if (graphicsBuffer != null)
          graphicsBuffer.Dispose();
        if (bitmapBuffer != null)
          bitmapBuffer.Dispose();
        if (scopePen != null) scopePen.Dispose();
        if (truePen != null) truePen.Dispose();
        if (redPen != null) redPen.Dispose();
        if (trigPen != null) trigPen.Dispose(); ;
        }
      base.Dispose(disposing);
      }
    private int xMiddle
      {
      // Horizontal center of a cell, where edges, the trigger line and the cursor are drawn. With
      // the default width of 7 it is 3.
      get { return fxSizeOfOneDigit / 2; }
      }
    public void New() { bNew = true; Refresh(); }
    private bool bNew;  // no data, lose everything
    #region Events
    public delegate void delTriggerValueChanged(int val);
    public event delTriggerValueChanged TriggerValueChanged;
    #endregion
    /// <summary>Callback by client after the Change event when Values == null.
    /// The new array to display.</summary>
    public void DrawSignal(bool[] iValues, int iTriggerPosition)
      {
      Values = new bool[iValues.Length];
      // Copies the samples in a circle: reading starts at the trigger index, writing starts at the
      // middle, and both wrap to 0. With 10 samples and trigger 7, Values[5]=iValues[7],
      // Values[8]=iValues[0] and Values[4]=iValues[6].
      int to = iValues.Length / 2;
      int from = iTriggerPosition;
      for (int j = 0; j < iValues.Length; j++)
        {
        Values[to] = iValues[from];
        ++to;
        if (to == iValues.Length) to = 0;
        ++from;
        if (from == iValues.Length) from = 0;
        } // for
      int lastTrig = TriggerPosition;
      // The trigger always lands at Length / 2. The event fires only when that middle index
      // changes, for example from 10 to 12 samples but not from 10 to 11.
      TriggerPosition = iValues.Length / 2;
      if (TriggerValueChanged != null && lastTrig != TriggerPosition)
        TriggerValueChanged(TriggerPosition);
      bNew = false;
      Refresh();
      } // DrawSignal

    enum DigitSignEnum { Zero = 0, Up, One, Down };

    private void DrawDigit(DigitSignEnum d, bool IsTrig, Point loc, bool bRedLine)
      {
      graphicsBuffer.DrawLine(truePen, loc.X, loc.Y, loc.X + 1, loc.Y);
      if (IsTrig)
        graphicsBuffer.DrawLine(trigPen, loc.X + xMiddle, loc.Y + fySizeOfOneDigit - 1, loc.X + xMiddle, loc.Y);

      switch (d)
        {
        case DigitSignEnum.Up:
          // A rising edge runs low across the left half, goes up at xMiddle and runs high across
          // the right half. With 7x7 cells it draws y+6 from x to x+3, then y from x+3 to x+6.
          graphicsBuffer.DrawLine(scopePen, loc.X, loc.Y + fySizeOfOneDigit - 1, loc.X + xMiddle, loc.Y + fySizeOfOneDigit - 1);
          graphicsBuffer.DrawLine(scopePen, loc.X + xMiddle, loc.Y + fySizeOfOneDigit - 1, loc.X + xMiddle, loc.Y);
          graphicsBuffer.DrawLine(scopePen, loc.X + xMiddle, loc.Y, loc.X + fxSizeOfOneDigit - 1, loc.Y);
          break;
        case DigitSignEnum.Down:
          graphicsBuffer.DrawLine(scopePen, loc.X, loc.Y, loc.X + xMiddle, loc.Y);
          graphicsBuffer.DrawLine(scopePen, loc.X + xMiddle, loc.Y, loc.X + xMiddle, loc.Y + fySizeOfOneDigit - 1);
          graphicsBuffer.DrawLine(scopePen, loc.X + xMiddle, loc.Y + fySizeOfOneDigit - 1, loc.X + fxSizeOfOneDigit - 1, loc.Y + fySizeOfOneDigit - 1);
          break;
        case DigitSignEnum.One:
          graphicsBuffer.DrawLine(scopePen, loc.X, loc.Y, loc.X + fxSizeOfOneDigit - 1, loc.Y);
          break;
        case DigitSignEnum.Zero:
          graphicsBuffer.DrawLine(scopePen, loc.X, loc.Y + fySizeOfOneDigit - 1, loc.X + fxSizeOfOneDigit - 1, loc.Y + fySizeOfOneDigit - 1);
          break;
        }
      // The cursor is drawn last, so it stays on top of the trace and the trigger line.
      if (bRedLine)
        graphicsBuffer.DrawLine(redPen, loc.X + xMiddle, loc.Y, loc.X + xMiddle, loc.Y + fySizeOfOneDigit - 1);
      } // DrawDigit
    protected override void OnPaint(PaintEventArgs e)
      {
      graphicsBuffer.Clear(BackColor);
      // With bNew set, or with no samples, the cleared buffer is never copied to the control.
      if (bNew) return;
      if (Values != null)
        {
        //Mode : 0 = 0000; 1 = Up; 2 = 1111; 3 = Down
        DigitSignEnum tempMode = DigitSignEnum.Zero;
        Point loc = new Point(0, 0);
        // Whole cells are drawn as far as the width allows, and the loop stops after the last
        // sample.
        int start = fStartPos / xSizeOfOneDigit;
        for (int i = start; i < start + Size.Width / xSizeOfOneDigit; ++i)
          {
          if (i > Values.Length - 1) break;
          DigitSignEnum tempMode2 = DigitSignEnum.Zero;

          // The leftmost cell has no earlier sample, so it is drawn as a flat level with no edge.
          if (i == start)
            {
            if (Values[i] == true)
              tempMode2 = DigitSignEnum.One;
            else
              tempMode2 = DigitSignEnum.Zero;
            }
          else
            {
            // After Zero or Down, a true sample becomes Up. After Up or One, a false sample
            // becomes Down. In every other case the level continues.
            switch (tempMode)
              {
              case DigitSignEnum.Zero: case DigitSignEnum.Down:
                if (Values[i] == true)
                  tempMode2 = DigitSignEnum.Up;
                else
                  tempMode2 = DigitSignEnum.Zero;
                break;
              case DigitSignEnum.Up: case DigitSignEnum.One:
                if (Values[i] == true)
                  tempMode2 = DigitSignEnum.One;
                else
                  tempMode2 = DigitSignEnum.Down;
                break;
              } // switch
            }
          // The trigger and cursor indexes are absolute, so their lines appear only while that
          // sample is on screen.
          DrawDigit(tempMode2, i == TriggerPosition, loc, (i == fRedLine));
          loc.X += xSizeOfOneDigit;
          tempMode = tempMode2;
          }
        e.Graphics.DrawImage(bitmapBuffer, 0, 0);
        }
      base.OnPaint(e);
      } // OnPaint
    } // class DigitalSignalCtrl
  }
