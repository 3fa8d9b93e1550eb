/*
 * A toolbar icon for placing a Custom element. It draws a 35x35 bitmap with five input stubs and a
 * box, and on construction adds itself to the parent form's toolbar icon list. Setting Name
 * redraws the frame and writes the name into the box, at most eight characters over two lines of
 * four.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ApplicationCF = NCTlib.ApplicationCF;
using AlnoTo;

namespace MelbeDor.Icons
{
    public class CustomIcon : ToolBarIcon
    {
        private Bitmap bmp = new Bitmap(35,35);
        private Graphics graph;
        private void Init(PlcProgram program)
        {
            // graph stays bound to bmp, so later redraws from the Name setter draw on this same
            // bitmap.
            graph = Graphics.FromImage(bmp);
            DrawFrame();
            MyImage = bmp;
            Elem = typeof(Elements.Custom);
            Cursor_type = (int)ApplicationCF.TouchCursors.Custom;
        }
        Font font = new Font(FontFamily.GenericMonospace,7.6f,FontStyle.Regular);
        SolidBrush brush = new SolidBrush(Color.Black);
        Pen pen = new Pen(Color.Black);

        public CustomIcon(PlcProgram program)
        {
            Init(program);
            ((PlcForm)program.ParentForm).toolGroup.iconList.Add(this);
        }
        string fName="";

        private void DrawFrame()
        {
            // Clearing to white wipes any earlier name before the frame is drawn again.
            graph.Clear(Color.White);

            // The stubs sit at y = 5, 11, 17, 23 and 29, each running from x = 0 to the box edge
            // at x = 5.
            for (int i = 0; i < 5; i++)
            {
                graph.DrawLine(pen, 0, 5 + i * 6, 5, 5 + i * 6);//Left feet
            }
            graph.DrawRectangle(pen, 5, 2, 29, 31);//Box
        }
        private void DrawName()
        {
            // For example, "COUNTER12" shows "COUN" on the first line and "TER1" on the second,
            // and the ninth character is dropped.
            graph.DrawString(fName.Substring(0, Math.Min(4, fName.Length)), font, brush, 6, 4);
            if (fName.Length > 4)
            {
                graph.DrawString(fName.Substring(4, Math.Min(4, fName.Length - 4)), font, brush, 6, 18);
            }

        }
        public string Name
        {
            get
            {
                return fName;
            }
            set
            {
                fName = value;
                DrawFrame();
                DrawName();
            }
        }
    }
}
