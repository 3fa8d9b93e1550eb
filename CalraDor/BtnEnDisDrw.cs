/*
 * Draws a button from a strip holding two pictures side by side: the left half is shown when the
 * button is enabled and the right half when it is disabled. Pressing shifts the picture by one
 * pixel. With CenterFit, the picture is scaled to fit while keeping its proportions, centred, and
 * backed by the style's button bitmap.
 */
using System;
using System.Drawing;

namespace CalraDor
{
    public class BtnEnDisDrw:BtnDrw
    {
        public bool CenterFit; 

        protected override void DrawImage(Graphics gr)
        {
            int x = 1;
            int y = 1;
            if (Down)
            {
                x = 2;
            }
            int move = 3;
            int wh_x = fBounds.Width - move; 
            int wh_y = fBounds.Height - move; 
            y = x;
            if (CenterFit)
            {
                // Each half's scale against the inner area is computed and the larger one is kept,
                // so the picture fits both ways. With 43x33 bounds and a 120x20 strip, the half is
                // 60 wide; the scales 1.5 and about 0.67 give 1.5, the size becomes 40x13, and y
                // moves from 1 to 9.
                double scl_x = ButtonImage.Width / 2 / (fBounds.Width - 3.0);
                double scl_y = ButtonImage.Height / (fBounds.Height - 3.0);
                if (scl_x < scl_y)
                {
                    scl_x = scl_y;
                }
                wh_x = Convert.ToInt32(ButtonImage.Width / 2 / scl_x);
                wh_y = Convert.ToInt32(ButtonImage.Height / scl_x);
                x += (fBounds.Width - move - wh_x) / 2;
                y += (fBounds.Height - move - wh_y) / 2;
            }
            if (Enabled)
            {
                if (CenterFit)
                {
                    // The backing bitmap is drawn only when centring moved the picture past an
                    // origin of 2, which leaves a visible gap around it.
                    if( x > 2 || y > 2)
                        gr.DrawImage(Display.ButtonEnBmp,
                          new Rectangle(0, 0, fBounds.Width, fBounds.Height), 
                          new Rectangle(0, 0, Display.ButtonEnBmp.Width, Display.ButtonEnBmp.Height), 
                          GraphicsUnit.Pixel);
                }

                gr.DrawImage(ButtonImage, 
                    new Rectangle(x, y, wh_x, wh_y),
                    new Rectangle(0, 0, ButtonImage.Width / 2, ButtonImage.Height), 
                    GraphicsUnit.Pixel );
            }
            else
            {
                if (CenterFit)
                {
                    if (x > 2 || y > 2)
                        gr.DrawImage(Display.ButtonDisBmp, new Rectangle(0, 0, fBounds.Width, fBounds.Height), new Rectangle(0, 0, Display.ButtonDisBmp.Width, Display.ButtonDisBmp.Height), GraphicsUnit.Pixel);
                }
                gr.DrawImage( ButtonImage, 
                    new Rectangle(x, y, wh_x, wh_y),                           //aussen
                    new Rectangle(ButtonImage.Width / 2, 0, ButtonImage.Width / 2, ButtonImage.Height), 
                    GraphicsUnit.Pixel);
            }
        }
    }
}
