/*
 * Toolbar icons that paint a bitmap and, when selected, a red border. Clicking an icon records it
 * as the current choice on its host form, which is chosen by the parent's type. It then clears the
 * selection of sibling icons and selects itself, so one icon per container shows as selected. Elem
 * holds the element type, defaulting to LadderElement.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MelbeDor.Elements;

namespace MelbeDor.Icons {
    public class ToolBarIconBase : UserControl {
        public Bitmap MyImage;
        bool fSelected = false;
        protected override void Dispose( bool disposing ) {
            base.Dispose( disposing );
        }
        public bool Selected {
            get {
                return fSelected;
            }
            set {
                fSelected = value;
                this.Refresh();
            }
        }
        public void ResetSelected() {
            if(fSelected) {
                fSelected = false;
                this.Refresh();
            }
        }
        protected void PaintSelected( PaintEventArgs e ) {
            if( fSelected ) {
                DrawRedRectangle( e, this.Size );
            }
        }
        /// <summary>
        /// The border is drawn one pixel inside the edges, so a 35x35 icon gets lines at 0 and 34.
        /// The pen is disposed once the four lines are done.
        /// </summary>
        public static void DrawRedRectangle( PaintEventArgs e, Size s ) {
            Pen p = new Pen(Color.Red);
            int w = s.Width - 1;
            int h = s.Height - 1;
            e.Graphics.DrawLine(p, 0, 0, w, 0);
            e.Graphics.DrawLine(p, w, 0, w, h);
            e.Graphics.DrawLine(p, w, h, 0, h);
            e.Graphics.DrawLine(p, 0, h, 0, 0);
            p.Dispose();
        }

        /// <summary>
        /// The image is drawn before the border so that the border lies on top of it.
        /// </summary>
        protected override void OnPaint( PaintEventArgs e ) {
            e.Graphics.DrawImage( MyImage, 0, 0 );
            PaintSelected( e );
            base.OnPaint( e );
        }
        public static int xySize = 35;
        public byte Cursor_type = 255;
        public System.Type Elem = (System.Type)typeof(LadderElement);
    }
    public class ToolBarIcon : ToolBarIconBase {
        protected override void OnClick( EventArgs e ) {
            // When the parent is a Panel, the code expects a PlcForm four levels up the parent
            // chain. Any parent type not listed here throws.
            if(this.Parent is Panel) {
                ((PlcForm)this.Parent.Parent.Parent.Parent).CurrentElemLab = Elem.Name;
                ((PlcForm)this.Parent.Parent.Parent.Parent).TheLadderDiagram.SelectedForInsert = this;
            }else if(this.Parent is PickLadderElementForm) {
                ((PickLadderElementForm)this.Parent).SelectedForInsert = this;
            }else if(this.Parent is IconSelectionForm) {
                ((IconSelectionForm)this.Parent).SelectedIcon = this;
            }else{
                throw new ApplicationException("Invalid form");
            }
            // Only ToolBarIcon siblings are reset, and then this icon is selected.
            foreach(Control x in this.Parent.Controls) {
                if( x is ToolBarIcon ) {
                    ((ToolBarIcon)x).ResetSelected();
                }
            }
            this.Selected = true;
            this.Refresh();
            base.OnClick( e );
        }
    }
}
