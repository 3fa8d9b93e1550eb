/*
 * User control that holds check boxes and I/O buffers sized from Config.NumberPlcMemSize; its only
 * behavior here is disposing the check boxes it holds.
 */
using System.Windows.Forms;
using NCTlib;

namespace MelbeDor
{
    class IoCheckBoxes : System.Windows.Forms.UserControl
    {
        int[] Inputs = new int[3];
        /// <summary>
        /// One entry per 16 memory units after the first 48; for example, a memory size of 304
        /// gives (304 - 48) / 16 = 16 entries.
        /// </summary>
        int[] Outputs = new int[(Config.NumberPlcMemSize-48)/16];
        private const int widthOfCheckBox = 20;
        private CheckBox[]CheckBoxes = new CheckBox[Config.NumberPlcMemSize];

        protected override void Dispose(bool disposing)
        {
            // Clean up any resources being used.
            if (disposing)
            {
                // Slots that were never given a box are null and are skipped.
                foreach (CheckBox cb in CheckBoxes)
                {
                    if (cb != null)
                    {
                        cb.Dispose();
                    }
                }
            }
            base.Dispose(disposing);
        }
    }
}
