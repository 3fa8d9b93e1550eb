/*
 * Font choice of the editor and viewer windows: shows the font dialog with the font of the owning
 * window, and gives the chosen font to that window (its Font setter passes it on to its editor or
 * viewer).
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NCTlib
{
    public class VELRETORFontDialog : Component
    {
        private VELRETORFormBase parentForm;

        /// <summary>
        /// Dialog of the designer, without a window to give the font to
        /// </summary>
        public VELRETORFontDialog(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        /// <summary>
        /// Dialog that sets the font of parent
        /// </summary>
        public VELRETORFontDialog(VELRETORFormBase parent)
        {
            parentForm = parent;
        }

        /// <summary>
        /// Lets the user choose a font; OK gives it to the owning window.
        /// </summary>
        public DialogResult ShowDialog()
        {
            using (FontDialog dlg = new FontDialog())
            {
                dlg.ShowEffects = false;
                dlg.ShowColor = false;
                dlg.AllowVerticalFonts = false;
                if (parentForm != null)
                    dlg.Font = parentForm.Font;
                DialogResult result = parentForm != null ? dlg.ShowDialog(parentForm) : dlg.ShowDialog();
                if (result == DialogResult.OK && parentForm != null)
                    parentForm.Font = new Font(dlg.Font.FontFamily, dlg.Font.Size, dlg.Font.Style);
                return result;
            }
        }
    }
}
