/*
 * Supplies the toolbar group icons used to pick ladder elements. GroupIconBase gives each icon a
 * Selected property. SelectionModeIcon toggles the diagram's selection mode. GroupIcon shows the
 * current icon beside a combo button that opens an IconSelectionForm listing the alternatives.
 * Clicks go through the parent GroupPanel's SelectGroupIcon, and both subclasses reach the PlcForm
 * as Parent.Parent.Parent, so they must sit three levels below a PlcForm.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MelbeDor.Icons;

namespace MelbeDor
{
    public class GroupIconBase : UserControl
    {
        /// <summary>
        /// By default, reading gives false and setting does nothing; subclasses override both.
        /// </summary>
        public virtual bool Selected
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public GroupIconBase()
        {
        }
    }

    class SelectionModeIcon : GroupIconBase
    {
        bool fSelected;
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImage(LadderImages.SelectionIcon, 0, 0);
            // A red frame marks the selected state over the icon image.
            if (fSelected)
            {
                ToolBarIconBase.DrawRedRectangle(e, Size);
            }
        }
        public override bool Selected
        {
            get
            {
                return fSelected;
            }
            set
            {
                // Stores the flag, pushes it to the ladder diagram's SelectionMode and repaints.
                fSelected = value;
                ((PlcForm)Parent.Parent.Parent).TheLadderDiagram.SelectionMode = value;
                Refresh();
            }
        }
        protected override void OnClick(EventArgs e)
        {
            // Selection only goes through a GroupPanel parent; under any other parent a click does
            // nothing.
            if (Parent is GroupPanel)
                ((GroupPanel)Parent).SelectGroupIcon(this);
        }
    }

    //---------------------------------------------------------------

    public class GroupIcon : GroupIconBase
    {
        /// <summary>
        /// The icon currently shown; its image is copied into picBox.
        /// </summary>
        ToolBarIcon fIcon;
        ToolBarIconBase picBox = new ToolBarIconBase();
        ComboButton comboBut = new ComboButton();

        public ToolBarIcon Icon
        {
            get
            {
                return fIcon;

            }
            set
            {
                fIcon = value;
                // A null value throws here, because the setter reads MyImage.
                picBox.MyImage = fIcon.MyImage;
            }
        }

        /// <summary>
        /// The alternatives offered by the selection form; they are disposed with this control.
        /// </summary>
        public List<ToolBarIcon> iconList = new List<ToolBarIcon>();

        /// <summary>
        /// Created on the first combo click, then hidden and reused rather than recreated.
        /// </summary>
        public IconSelectionForm isf; 

        public GroupIcon()
        {
            this.AutoScaleMode = AutoScaleMode.None;

            picBox.Location = new System.Drawing.Point(0, 0);
            // Example: with xySize 32, picBox is 32x32 and comboBut is 16x32, so the control is
            // 48x32.
            picBox.Size = new System.Drawing.Size(ToolBarIconBase.xySize, ToolBarIconBase.xySize);
            picBox.Click += new System.EventHandler(picBox_Click);

            comboBut.Location = new System.Drawing.Point(picBox.Size.Width, 0);
            comboBut.BackColor = System.Drawing.SystemColors.ControlLightLight;
            comboBut.Size = new System.Drawing.Size(ToolBarIconBase.xySize/2, picBox.Size.Height);
            comboBut.Click += new System.EventHandler(comboBut_Click);

            Size = CalculateSize();

            Controls.Add(picBox);
            Controls.Add(comboBut);
        }

        void picBox_Click(object sender, EventArgs e)
        {
            ((PlcForm)Parent.Parent.Parent).CurrentElemLab = Icon.Elem.Name; 
            ((PlcForm)Parent.Parent.Parent).TheLadderDiagram.SelectedForInsert = Icon;
            if (Parent is GroupPanel)
                ((GroupPanel)Parent).SelectGroupIcon(this);
        }

        protected override void OnResize(EventArgs e)
        {
            // Forces the size back to the computed size, so outside resizing has no effect.
            Size = CalculateSize();
            base.OnResize(e);
        }

        protected override void Dispose(bool disposing)
        {

            if (disposing)
            {
                // Disposes the child controls, the selection form, the current icon and each
                // listed icon.
                if (comboBut != null)                        
                    comboBut.Dispose();
                if (picBox != null)
                    picBox.Dispose();
                if (isf != null)
                    isf.Dispose();
                if (fIcon != null)
                    fIcon.Dispose();
                foreach (ToolBarIcon icn in iconList) {
                    if (icn != null)
                        icn.Dispose();
                }
                    
            }
            base.Dispose(disposing);
        }

        Size CalculateSize()
        {
            Size sz =  picBox.Size;
            return new Size(sz.Width + comboBut.Size.Width, picBox.Size.Height);
        }

        private void comboBut_Click(object sender, EventArgs e)
        {
            if (isf == null)
                isf = new IconSelectionForm(iconList);
            Point rootLocation = NCTlib.CMath.AbsoluteLocation(this);
            // Places the form in PlcForm client coordinates just below the button. It subtracts
            // the form's location and adds the client height minus the full height, which removes
            // the non-client area, plus the button height.
            isf.Location = new Point(rootLocation.X - ((PlcForm)Parent.Parent.Parent).Location.X,
                                     rootLocation.Y - ((PlcForm)Parent.Parent.Parent).Location.Y + 
                                                      ((PlcForm)Parent.Parent.Parent).ClientRectangle.Height -
                                                      ((PlcForm)Parent.Parent.Parent).Height +
                                                      ((ComboButton)sender).Height);
            isf.loc = isf.Location;
            // A subscription is added on each open, and the handler removes it when the form asks
            // to close.
            isf.EventClosingAsk +=new IconSelectionForm.EventClosingAskDelegate(isf_EventClosingAsk);
            // The form is added to the PlcForm only once.
            if (!((PlcForm)Parent.Parent.Parent).Controls.Contains(isf))
                    ((PlcForm)Parent.Parent.Parent).Controls.Add(isf);
            isf.Visible = true;
            isf.BringToFront();
        }

        void isf_EventClosingAsk(IconSelectionForm sender, EventArgs e)
        {
            if (isf != null)
            {
                isf.EventClosingAsk -= isf_EventClosingAsk;
                // Closing without a choice only hides the form; a choice also becomes the current
                // icon and runs the same path as clicking the picture.
                if (isf.SelectedIcon != null)
                {
                    Icon = isf.SelectedIcon;
                    if (Parent is GroupPanel)
                        ((GroupPanel)Parent).SelectGroupIcon(this);
                    picBox_Click(this, new EventArgs());
                }
                isf.Visible = false;
            }
        }
        public override bool Selected
        {
            get
            {
                // The selected state lives in picBox, which draws the highlight.
                return picBox.Selected;
            }
            set
            {
                picBox.Selected = value;
            }

        }

    }
}
