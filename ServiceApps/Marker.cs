/*
 * Draws a one-pixel marker line across a Bitmap and restores what was under it. The line is a
 * column when vertical and a row otherwise. Its pixel index is (position + offset) * calc plus
 * half the picture width or height. Before drawing, the covered pixels are copied into backgr, and
 * RemoveMarker writes them back. onPicture and pixelPos record whether and where the line is
 * drawn, and they gate every erase and redraw.
 */
using System;
using System.Drawing;

namespace ServiceApps
{
  class Marker
  {
    private bool visible;
    private bool onPicture;
    private double position;
    private int pixelPos;
    private System.Drawing.Color markColor = Color.Magenta;
    /// <summary>
    /// Holds the saved pixels under the line, one per row for a vertical marker or one per column
    /// for a horizontal one, and is resized to the picture on each save.
    /// </summary>
    Color[] backgr = new Color[1];
    private bool vertical = true;

    public Marker(Color _color, bool _vertical)
    {
      markColor = _color;
      vertical = _vertical;
    }

    public Color[] BackRGB
    {
      // Returns a copy, so callers cannot change the saved pixels; the setter stores the given
      // array itself.
      get { return (Color[])backgr.Clone(); }
      set { backgr = value; }
    }

    public double Position
    {
      get { return position; }
      set { position = value; }
    }

    public int PixelPos
    {
      get { return pixelPos; }
    }

    /// <summary>
    /// Forgets that the line is drawn without touching any pixels, so the next DrawMarker at the
    /// same position saves the background again.
    /// </summary>
    public void ResPicture()
    {
      onPicture = false;
    }

    public bool IsVisible
    {
      get { return visible; }
      set { visible = value; }
    }

    public void SaveBackGround(Bitmap picture, double offset, double calc)
    {
      if(visible)
      {
        try
        {
          // Example: position 1.5, offset 0.5, calc 10 and width 201 give 20 plus 201/2 = 100 in
          // integer division, so pixel 120; a failing conversion falls back to 0.
          pixelPos = Convert.ToInt32((position + offset) * calc);
          if(vertical)
          {
            pixelPos += Convert.ToInt32(picture.Width / 2);
          }
          else
          {
            pixelPos += Convert.ToInt32(picture.Height / 2);
          }
        }
        catch
        {
          pixelPos = 0;
        }
        if(pixelPos >= 0 && (vertical && pixelPos < picture.Width || !vertical && pixelPos < picture.Height))
        {
          if(vertical)
          {
            if(picture.Height != backgr.Length)
            {
              backgr = new Color[picture.Height];
            }
          }
          else
          {
            if(picture.Width != backgr.Length)
            {
              backgr = new Color[picture.Width];
            }
          }
          Color color = markColor;
          for(int i = 0; i < backgr.Length; i++)
          {
            if(vertical)
            {
              color = picture.GetPixel(pixelPos, i);
            }
            else
            {
              color = picture.GetPixel(i, pixelPos);
            }
            // Pixels already in the marker colour are not copied, so the array keeps its earlier
            // value there instead of recording the marker as background.
            if(color != markColor)
            {
              backgr[i] = color;
            }
          }

        }
      }
    }

    void saveBackGround(Bitmap picture)
    {
      try
      {
        if(vertical)
        {
          if(picture.Height != backgr.Length)
          {
            backgr = new Color[picture.Height];
          }
        }
        else
        {
          if(picture.Width != backgr.Length)
          {
            backgr = new Color[picture.Width];
          }
        }
        Color color = markColor;
        for(int i = 0; i < backgr.Length; i++)
        {
          if(vertical)
          {
            color = picture.GetPixel(pixelPos, i);
          }
          else
          {
            color = picture.GetPixel(i, pixelPos);
          }
          if(color.ToArgb() != markColor.ToArgb())
          {
            backgr[i] = color;
          }
        }
      }
      catch
      {

      }
    }

    public void RemoveMarker(Bitmap picture)
    {
      try
      {
        if(onPicture && pixelPos >= 0)
        {
          for(int i = 0; i < backgr.Length; i++)
          {
            if(vertical)
            {
              picture.SetPixel(pixelPos, i, backgr[i]);
            }
            else
            {
              picture.SetPixel(i, pixelPos, backgr[i]);
            }
          }
        }
      }
      catch
      {
      }
      finally
      {
        // Cleared even when SetPixel throws, so a failed restore is not retried.
        onPicture = false;
      }
    }

    public void DrawMarker(double xOffset, double calc, Bitmap picture, bool needSave)
    {
      int tempPos = 0;
      try
      {
        tempPos = Convert.ToInt32((position + xOffset) * calc);
        if(vertical)
        {
          tempPos += Convert.ToInt32(picture.Width / 2);
        }
        else
        {
          tempPos += Convert.ToInt32(picture.Height / 2);
        }
      }
      catch
      {
        tempPos = 0;
      }

      try
      {
        if(visible && tempPos >= 0)
        {
          if(vertical && tempPos < picture.Width || !vertical && tempPos < picture.Height)
          {
            // When the line moves, the old line is erased first unless needSave is set; with
            // needSave the old pixels are left alone and only the new background is saved.
            if(tempPos != pixelPos)
            {
              if(! needSave)
              {
                RemoveMarker(picture);
              }
              pixelPos = tempPos;
              saveBackGround(picture);
            }
            else if(needSave || ! onPicture)
            {
              // At an unchanged position the background is saved again only on request or when the
              // line is not currently drawn.
              saveBackGround(picture);
            }
            // The loop bound is the length across the line: the picture height for a vertical
            // marker, the width for a horizontal one.
            int width = picture.Width;
            if(vertical)
            {
              width = picture.Height;
            }
            for(int i = 0; i < width; i++)
            {
              if(vertical)
              {
                picture.SetPixel(pixelPos, i, markColor);
              }
              else
              {
                picture.SetPixel(i, pixelPos, markColor);
              }
            }
            onPicture = true;
          }
          else
          {
            if(onPicture)
            {
              RemoveMarker(picture);
              // -1 marks the line as off the picture, so RemoveMarker and DrawMark skip it until
              // an in-range position is drawn.
              pixelPos = - 1;
            }

          }
        }
        else
        {
          if(onPicture)
          {
            RemoveMarker(picture);
            pixelPos = -1;
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Redraws at the stored pixelPos without recomputing or saving it, drawing as many pixels as
    /// the saved background holds.
    /// </summary>
    public void DrawMark(Bitmap picture)
    {
      if(visible)
      {
        if(pixelPos >= 0)
        {
          if(vertical && pixelPos < picture.Width || !vertical && pixelPos < picture.Height)
          {
            for(int i = 0; i < backgr.Length; i++)
            {
              if(vertical)
              {
                picture.SetPixel(pixelPos, i, markColor);
              }
              else
              {
                picture.SetPixel(i, pixelPos, markColor);
              }
            }
            onPicture = true;
          }
        }
      }
    }
  }
}
