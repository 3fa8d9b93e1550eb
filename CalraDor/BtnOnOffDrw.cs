/*
 * Draws a two-state toggle button off-screen and then copies it to the target Graphics. Draw picks
 * background and text colours from Enabled, Down and On, calls the overridden DrawImage and
 * DrawText, and adds a shaded frame. ButtonImage holds both states side by side, with the off
 * picture in the left half and the on picture in the right half. The shared fTextBrush carries the
 * colour chosen in Draw into DrawText.
 */
using System.Drawing;
using System.Windows.Forms;
using NCTlib;

namespace CalraDor
{
  public class BtnOnOffDrw : BtnDrw
  {
      /// <summary>
      /// Toggle state, which starts true; while true the button uses the selected colours, the
      /// right half of ButtonImage, and OnText if it is not empty.
      /// </summary>
      public bool On = true;
      /// <summary>
      /// Text shown instead of Text while On; when left empty, Text is shown in both states.
      /// </summary>
      public string OnText = string.Empty;

      /// <summary>
      /// Draws the drawing object.
      /// </summary>
      /// <param name="Gr">Graphics object.</param>
      public override void Draw(Graphics Gr)
      {   // get Bitmap with same size as bounds
          // Everything is painted into a bitmap of the button's size first, so all drawing below
          // uses coordinates from 0,0 and is shifted to fBounds only by the final copy.
          Bitmap b = new Bitmap(fBounds.Width, fBounds.Height);
          // create graphics object
          Graphics g;
          g = Graphics.FromImage(b);
          Color borderC;
          if(Enabled)
          {
              g.Clear(BackColor);
              borderC = base.BorderColor;
              // A held press and the On state both show the selected colours, so an on button
              // looks like a pressed one.
              if(Down || On)
              {
                  fTextBrush.Color = SelectedForeColor;
                  g.Clear(SelectedBackColor);
              }
              else
              {
                  fTextBrush.Color = ForeColor;
                  g.Clear(BackColor);
              }
          }
          else
          {
              g.Clear(InactiveBackColor);
              borderC = InactiveBorderColor;
              fTextBrush.Color = InactiveForeColor;
          }

          if(ButtonImage != null)
          {
              DrawImage(g);
          }
          // DrawText is skipped when Text is null or empty, even if OnText is set.
          if(Text != null && Text != string.Empty) DrawText(g);
          if(Down)
          {
              // In the pressed frame, the second and fourth arguments swap compared with the
              // raised frame below; for example, border 200,200,200 gives the shades 175 (7/8) and
              // 125 (5/8).
              DrawFrame(g, Color.FromArgb(borderC.R * 7 / 8, borderC.G * 7 / 8, borderC.B * 7 / 8),
                              Color.FromArgb(borderC.R * 5 / 8, borderC.G * 5 / 8, borderC.B * 5 / 8),
                              Color.FromArgb(borderC.R * 7 / 8, borderC.G * 7 / 8, borderC.B * 7 / 8),
                              borderC);
          }
          else
          {
              DrawFrame(g, Color.FromArgb(borderC.R * 7 / 8, borderC.G * 7 / 8, borderC.B * 7 / 8),
                              borderC,
                              Color.FromArgb(borderC.R * 7 / 8, borderC.G * 7 / 8, borderC.B * 7 / 8),
                              Color.FromArgb(borderC.R * 5 / 8, borderC.G * 5 / 8, borderC.B * 5 / 8));
          }
          // Copies the finished bitmap to the caller at the button position, then releases the
          // Graphics and bitmap created for this call.
          Gr.DrawImage(b, fBounds.X, fBounds.Y);
          g.Dispose();
          b.Dispose();
      }

      /// <summary>
      /// Draws the image at the drawing object position.
      /// </summary>
      /// <param name="gr">Graphics object</param>
      protected override void DrawImage(Graphics gr)
      {
          int offs;
          // While pressed, the picture sits one pixel further right and down, giving a sunken
          // look.
          if(Down)
          {
            offs=2;
          }
          else
          {
            offs = 1;
          }
          // The source rectangle takes the right half of ButtonImage when on and the left half
          // when off, stretched into the button less a 3-pixel margin; for example, a 60x40 button
          // with offs 1 is filled as a 57x37 area at 1,1.
          if(On)
          {
              gr.DrawImage(ButtonImage,
                  new Rectangle(offs,offs,fBounds.Width - 3,fBounds.Height - 3),
                  new Rectangle(ButtonImage.Width / 2 ,0,ButtonImage.Width /2,ButtonImage.Height),
                  GraphicsUnit.Pixel);
          }
          else
          {
              gr.DrawImage(ButtonImage,
                  new Rectangle(offs,offs,fBounds.Width - 3,fBounds.Height - 3),
                  new Rectangle(0,0,ButtonImage.Width /2,ButtonImage.Height),
                  GraphicsUnit.Pixel);
          }
      }

      /// <summary>
      /// Draws the text at the drawing object position.
      /// </summary>
      /// <param name="gr">Graphics object</param>
      protected override void DrawText(Graphics gr)
      {
          string textStr = this.Text;
          // OnText replaces Text only while On and only when it is not empty.
          if(On && OnText != string.Empty) textStr = OnText;
          // The colour is recomputed here so the result matches Draw; when disabled, the brush
          // keeps the inactive colour that Draw set.
          if(Enabled)
          {
              if(Down || On)
              {
                  fTextBrush.Color = SelectedForeColor;
              }
              else
              {
                  fTextBrush.Color = ForeColor;
              }
          }
          // Pressed text moves by one pixel, like the picture.
          if(Down)
          {
              gr.DrawString(textStr, TextFont, fTextBrush,
                  new Rectangle(1,1,fBounds.Width,fBounds.Height), TextAlignment);
          }
          else
          {
              gr.DrawString(textStr, TextFont, fTextBrush,
                  new Rectangle(0,0,fBounds.Width,fBounds.Height), TextAlignment);
          }
      }
  }

}
