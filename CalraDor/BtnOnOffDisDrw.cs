/*
 * Draws the face of an on/off button from a strip image split into three equal-width frames. The
 * left third is for enabled and off, the middle for enabled and on, the right third for disabled.
 */
using System.Drawing;

namespace CalraDor {
    public class BtnOnOffDisDrw : BtnOnOffDrw
    {
        protected override void DrawImage(Graphics gr) {
            // When Down is true the face is drawn at offset 2 instead of 1, shifting it one pixel
            // right and down. For a 90-pixel strip, each frame is 30 wide, starting at 0, 30 or
            // 60.
            int updo;
            if (Down) {
                updo = 2;
            }
            else {
                updo = 1;
            }
            if (Enabled) {
                if (On) {
                    gr.DrawImage(
                        ButtonImage, 
                        new Rectangle(updo, updo, fBounds.Width - 3, fBounds.Height - 3),
                        new Rectangle(ButtonImage.Width / 3, 0, ButtonImage.Width / 3, ButtonImage.Height),
                        GraphicsUnit.Pixel
                    );
                }
                else {
                    gr.DrawImage(              
                        ButtonImage, 
                        new Rectangle(updo, updo, fBounds.Width - 3, fBounds.Height - 3), 
                        new Rectangle(0, 0, ButtonImage.Width / 3, ButtonImage.Height),
                        GraphicsUnit.Pixel
                    );
                }
            }
            else {
                gr.DrawImage(ButtonImage, 
                    new Rectangle(updo, updo, fBounds.Width - 3, fBounds.Height - 3), 
                    new Rectangle(ButtonImage.Width * 2 / 3, 0, ButtonImage.Width / 3, ButtonImage.Height), 
                    GraphicsUnit.Pixel
                );
            }
        }
    }
}
