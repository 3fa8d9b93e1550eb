using System.Windows.Forms;
using MelbeDor.Icons;

namespace MelbeDor
{
    /// <summary>
    /// A form holding ladder element icons; a click on one of them (ToolBarIcon.OnClick) makes it the element to insert.
    /// </summary>
    public class PickLadderElementForm : Form
    {
        public ToolBarIcon SelectedForInsert;
    }
}
