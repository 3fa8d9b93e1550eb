using System.Windows.Forms;

namespace MelbeDor
{
    /// <summary>
    /// Panel of the element palettes: one group icon is selected at a time
    /// </summary>
    public class GroupPanel : Panel
    {
        public void SelectGroupIcon(GroupIconBase icon)
        {
            foreach (Control c in Controls)
            {
                GroupIconBase g = c as GroupIconBase;
                if (g != null && g != icon && g.Selected)
                    g.Selected = false;
            }
            icon.Selected = true;
        }
    }

    /// <summary>
    /// Cursors of the palette icons not named by their index (cur0 .. cur12 in ToolbarImages)
    /// </summary>
    public class BaseLadderDiagramCtrl
    {
        public enum cursorTypes
        {
            YellowNameCursor = 2,
        }
    }
}
