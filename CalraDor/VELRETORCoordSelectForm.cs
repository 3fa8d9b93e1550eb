/*
 * Shows a dialog in which the user ticks which axes of one channel to include, then reports the
 * ticks of the channel on view through the form properties. The constructor takes one list of
 * AxisNameSelect entries per channel and offers only the non-empty channels in the combo box.
 * Choosing a combo entry fills the two-column list view from that channel's entries. Checkbox
 * edits and the select/deselect-all commands write new entries back into that same list object,
 * which the caller also holds. OK clears the form properties and stores one per row; Cancel only
 * clears them. Every control passes F1 to F10 to the shared softkey form, and Escape closes the
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NCTlib;
using NCTlib.Properties;

namespace CalraDor
{
	public class VELRETORCoordSelectForm : VELRETORFormBase
	{
		/// <summary>
		/// Parent dialog, used for centering and softkey sharing and shown again on close. It may
		/// be null, in which case positioning and softkey wiring are skipped.
		/// </summary>
		private VELRETORFormBase fParent;
        /// <summary>
        /// One list per channel, indexed by channel number and shared with the caller. Entries are
        /// value types, so changing a Select flag means storing a whole new entry.
        /// </summary>
        private List<List<CalraDor.AxisNameSelect>> chAxisNameSelectList;
        /// <summary>
        /// Maps a combo position to a channel number, because empty channels are left out of the
        /// combo. For example, with axis counts 4, 0 and 2 the combo holds channels 0 and 2, this
        /// list is [0, 2], and combo position 1 means channel 2.
        /// </summary>
        private List<int> comboChannelIndex = new List<int>();

        private ComboBox comboListCH;
        private NCTlib.DataListView dataListView;
        private NCTlib.VELRETORButton buttonOk;
        private NCTlib.VELRETORButton buttonCancel;
        private System.ComponentModel.IContainer components;

        NCTlib.VelretorMenuItem miOk;
        NCTlib.VelretorMenuItem miCancel;
        NCTlib.VelretorMenuItem miSelectAll;
        NCTlib.VelretorMenuItem miDeselect;
        /// <summary>
        /// miSel5 to miSel9 get blank text and no Command handler in InitializeComponent.
        /// </summary>
        NCTlib.VelretorMenuItem miSel5;
        NCTlib.VelretorMenuItem miSel6;
        NCTlib.VelretorMenuItem miSel7;
        NCTlib.VelretorMenuItem miSel8;
        NCTlib.VelretorMenuItem miSel9;
        private NCTlib.VELRETORButton buttonSelect;
        private NCTlib.VELRETORButton buttonDeselect;

        /// <summary>
        /// Builds the controls and sets the texts only; chAxisNameSelectList stays null and the
        /// combo stays empty, so the data handlers need the other constructor.
        /// </summary>
        public VELRETORCoordSelectForm():base()
		{
			InitializeComponent();

            InitForm();
        }

        /// <summary>
        /// chNameList is read at the same index as the channel lists, so it needs a name for every
        /// channel up to the last non-empty one.
        /// </summary>
        public VELRETORCoordSelectForm(
            NCTlib.VELRETORFormBase parentForm,
            List<List<CalraDor.AxisNameSelect>> chAxisNameSelList,
            List<string> chNameList)
            : base()
        {
            InitializeComponent();

            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            comboListCH.DropDownStyle = ComboBoxStyle.DropDownList;

            this.AutoDrawCaption = false;

            this.MultiChannel = false;

            fParent = parentForm;

            skeyAllMenu.ButtonBackColor = Display.ColorActiveBack;
            skeyAllMenu.ButtonBorderColor = Display.ColorActiveBorder;
            skeyAllMenu.ButtonForeColor = Display.ColorActiveText;
            skeyAllMenu.ButtonSelectedColor = Display.ColorMenuSelect;

            chAxisNameSelectList = chAxisNameSelList;

            // The handler is attached before the combo is filled so that selecting position 0
            // below fills the list view. The two columns are added first, matching the two
            // sub-items each row gets.
            this.comboListCH.SelectedIndexChanged += new System.EventHandler(this.comboListCH_SelectedIndexChanged);

            this.dataListView.Columns.Add(new NCTlib.DataListView.DataColumnItem());
            this.dataListView.Columns[0].Text = ResourceMain.TextCoordAxis;
            this.dataListView.Columns[0].TextAlign = NCTlib.TextAlignH.Center;
            this.dataListView.Columns[0].Width = 110;

            this.dataListView.Columns.Add(new NCTlib.DataListView.DataColumnItem());
            this.dataListView.Columns[1].Text = ResourceMain.EditorInsert;
            // Column 1 is the checkbox. Its cell text is "1" when ticked and "0" otherwise, the
            // encoding shared by the combo handler, SelectAll and the validation handler.
            this.dataListView.Columns[1].CellType = NCTlib.CellType.Checkbox;
            this.dataListView.Columns[1].Width = 80;

            this.dataListView.ValidatingData += new NCTlib.DataListView.CancelDataEventHandler(dataListView_ValidatingData);

            int index = 0;

            // index counts every channel, including skipped empty ones, so combo positions and
            // channel numbers can differ.
            foreach (List<AxisNameSelect> aNameSelList in chAxisNameSelectList)
            {
                if (aNameSelList.Count > 0)
                {
                    comboListCH.Items.Add(chNameList[index]);
                    comboChannelIndex.Add(index);
                }
                index++;
            }

            // Selecting position 0 raises SelectedIndexChanged, which sets ChannelIndex and fills
            // the rows. If no channel has axes, nothing is selected and the list stays empty.
            if (comboListCH.Items.Count != 0) comboListCH.SelectedIndex = 0;

            // Runs after the combo setup and replaces the designer's fixed texts with resource
            // strings.
            InitForm();

            // Form position
            if (fParent != null)
            {
                // Centers on the parent. For example, a parent at X 100 with width 640 and this
                // width 348 gives 100 + 292 / 2 = 246. OnLoad recomputes the position with
                // horizontal clamping.
                this.Location = new System.Drawing.Point(fParent.Location.X + ((fParent.Width - this.Width) / 2), fParent.Location.Y + ((fParent.Height - this.Height) / 2));
            }

            // OnClosed uses ParentForm to show the parent again.
            skeyAllMenu.ThisForm = this;
            skeyAllMenu.ParentForm = fParent;

            //// Colors
            this.BackColor = Display.ColorActiveForm;
            this.ForeColor = Display.ColorActiveText;

            buttonCancel.SetColors(Display.ColorActiveBack, this.ForeColor, Display.ColorActiveBorder, Display.ColorSelectedText);
            buttonDeselect.SetColors(Display.ColorActiveBack, this.ForeColor, Display.ColorActiveBorder, Display.ColorSelectedText);
            buttonSelect.SetColors(Display.ColorActiveBack, this.ForeColor, Display.ColorActiveBorder, Display.ColorSelectedText);
            buttonOk.SetColors(Display.ColorActiveBack, this.ForeColor, Display.ColorActiveBorder, Display.ColorSelectedText);
            comboListCH.BackColor = this.BackColor;
            comboListCH.ForeColor = this.ForeColor;
            dataListView.SetColors(Display.ColorActiveCaptionText, Display.ColorActiveCaption, Display.ColorInactiveBack, Display.ColorActiveText,
                                              Display.ColorActiveBack, Display.ColorAlternateBack, Display.ColorActiveForm, Display.ColorActiveCaptionText,
                                              Display.ColorActiveCaption, Display.ColorActiveBorder, Display.ColorHeaderBorder, Display.ColorHeaderText,
                                              Display.ColorHeaderBack, Display.ColorAltHeaderBack);

        }

        /// <summary>
        /// Shared by both constructors. These assignments override the "Ok", "Cancel", "Select all"
        /// and "Deselect all" texts set in InitializeComponent.
        /// </summary>
        private void InitForm()
        {
            miCancel.Text = ResourceMain.miCancel;
            miOk.Text = ResourceMain.miOK;
            buttonCancel.Text = ResourceMain.miCancel;
            buttonOk.Text = ResourceMain.miOK;
            buttonDeselect.Text = ResourceMain.miDeselectAll;
            miDeselect.Text = ResourceMain.miDeselectAll;
            buttonSelect.Text = ResourceMain.miSelectAll;
            miSelectAll.Text = ResourceMain.miSelectAll;
            this.Text = ResourceMain.TextCoordPaste;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
		{
			// Designer components are released only on explicit disposal, not when called from a
			// finalizer.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

            base.Dispose(disposing);
        }

        //---------------------------------
        private void dataListView_ValidatingData(object sender, string value, int id, int row, int col, CancelEventArgs e)
        {
            // The checkbox cell reports "1" when ticked; any other value clears the selection.
            bool selectItem = false;
            if (value == "1") selectItem = true;

            AxisNameSelect aNameSel;

            // row indexes the current channel's list directly, which works because the combo
            // handler adds rows in list order. ChannelIndex is the value set by that handler.
            aNameSel.AxisName=chAxisNameSelectList[ChannelIndex][row].AxisName;
            aNameSel.AxisIndex = chAxisNameSelectList[ChannelIndex][row].AxisIndex;
            aNameSel.Select=selectItem;

            // The edited copy must be stored back, because changing a field of a value-type copy
            // would not reach the list.
            chAxisNameSelectList[ChannelIndex][row] = aNameSel;
        }
        //---------------------------------
        private void comboListCH_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Converts the combo position into the channel number through comboChannelIndex.
            int chi = comboChannelIndex[comboListCH.SelectedIndex];
            this.ChannelIndex = chi;

            // Cleared before refilling so no rows from the previously shown channel remain.
            dataListView.Items.Clear();

            int line = 0;

            foreach (AxisNameSelect item in chAxisNameSelectList[chi])
            {
                // Each row starts empty. Sub-item 0 becomes the axis name and sub-item 1 the
                // checkbox text, matching columns 0 and 1.
                dataListView.Items.Add(new DataListViewItem());

                dataListView.Items[line].SubItems.Add(item.AxisName);
                if (item.Select) dataListView.Items[line].SubItems.Add("1");
                else dataListView.Items[line].SubItems.Add("0");

                line++;
            }

            dataListView.InvalidateColumn();
        }
        //---------------------------------
        protected override void OnLoad(EventArgs e)
        {
            // Horizontal clamp example: a screen area with left 0 and width 640, x = 400 and width
            // 348 gives 748 > 640, so x becomes 292. The vertical position is not clamped.
            if (fParent != null)
            {
                int x = fParent.Location.X +
                        ((fParent.Width - this.Width) / 2);
                
                if (x < NCTlib.DisplayScreen.ClientRectangle.Left) 
                    x = NCTlib.DisplayScreen.ClientRectangle.Left;
                
                if (x + this.Width >
                    NCTlib.DisplayScreen.ClientRectangle.Left + NCTlib.DisplayScreen.ClientRectangle.Width)
                    x = NCTlib.DisplayScreen.ClientRectangle.Left + 
                        NCTlib.DisplayScreen.ClientRectangle.Width - 
                        this.Width;

                int y = fParent.Location.Y +
                        ((fParent.Height - this.Height) / 2);

                this.Location = new System.Drawing.Point(x, y);

                // Shares the parent's softkey form, so the F-key forwarding in the key handlers
                // reaches it.
                softkeyForm = fParent.softkeyForm;
                // ParentMenu is set only when it is still empty, taking the parent's currently
                // active menu.
                if (skeyAllMenu.ParentMenu == null) skeyAllMenu.ParentMenu =
                    fParent.skeyAllMenu.ActiveMenu;
                // The softkey bar now shows this dialog's menu items.
                if (softkeyForm != null) softkeyForm.softkey.Menu =
                    this.skeyAllMenu;
            }

            base.OnLoad(e);
        }
        //-----------------------------------------------------------------
        protected override void OnClosed(EventArgs e)
        {
            // Shows the parent again on close unless the parent has already been disposed.
            if (this.skeyAllMenu.ParentForm != null &&
                !this.skeyAllMenu.ParentForm.DisposedForm)
                this.skeyAllMenu.ParentForm.ShowWindow();

            base.OnClosed(e);
        }
        //-----------------------------------------------------------------
        private void SelectAll(bool value)
        {
            // true ticks every axis of the shown channel, and false clears them. Only entries
            // whose flag differs are rewritten, in both the list and the row text. It reads the
            // combo's selected position, so a combo entry must be selected.
            int chi = comboChannelIndex[comboListCH.SelectedIndex];
            for(int i=0; i<chAxisNameSelectList[chi].Count; i++)
            {
                if (chAxisNameSelectList[chi][i].Select != value)
                {

                    AxisNameSelect axisSel;
                    axisSel.AxisName = chAxisNameSelectList[chi][i].AxisName;
                    axisSel.AxisIndex = chAxisNameSelectList[chi][i].AxisIndex;
                    axisSel.Select = value;

                    chAxisNameSelectList[chi][i] = axisSel;


                    // Row i matches list entry i, so the checkbox text is changed alongside the
                    // list and the view agrees without a refill.
                    if (value == true) dataListView.Items[i].SubItems[1].Text = "1";
                    else dataListView.Items[i].SubItems[1].Text = "0";

                }

            }

            // One redraw after all rows have changed, instead of one per row.
            dataListView.InvalidateData();
        }
        //-----------------------------------------------------------------
        private void miOk_Command()
        {
            // Clears earlier properties so that only the values written below remain.
            this.SetFormPropertiesClear();

            for (int i = 0; i < chAxisNameSelectList[ChannelIndex].Count; i++)
            {
                // The key is the row position within the channel, not the entry's AxisIndex field,
                // and the value is bool.ToString(), which gives "True" or "False". For example,
                // three axes with the second unticked give (0,"True"), (1,"False"), (2,"True").
                int axisIndex = i;
                bool axisSelect = chAxisNameSelectList[ChannelIndex][i].Select;
                this.SetFormProperties(axisIndex, axisSelect.ToString());
            }

            // When the form is shown with ShowDialog, setting DialogResult closes it and returns
            // this value to the caller.
            this.DialogResult = DialogResult.OK;
        }

        //-----------------------------------------------------------------
        private void miCancel_Command()
        {
            // Clears the form properties as OK does first, but writes no values back.
            this.SetFormPropertiesClear();

            this.DialogResult = DialogResult.Cancel;
        }

        //----------------------------------
        private void miSelectAll_Command()
        {
            SelectAll(true);
        }

        private void miDeselect_Command()
        {
            SelectAll(false);
        }

        /// <summary>
        /// Each button runs the same command method as its softkey menu item.
        /// </summary>
        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            miOk_Command();
        }

        private void buttonOk_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys.F1 to Keys.F10 are consecutive values, so this range test matches exactly the
            // function keys 1 to 10 and forwards them while the button has focus.
            if (softkeyForm != null &&
                Keys.F1 <= e.KeyCode && e.KeyCode <= Keys.F10)
                softkeyForm.OnKeyDown(sender, e);

            // Enter or Space on key down triggers OK; Escape is handled on key up.
            if (e.KeyCode == Keys.Enter ||
                e.KeyCode == Keys.Space)
            {
                miOk_Command();
            }
        }
        /// <summary>
        /// Escape closes without calling miCancel_Command, so the form properties are not cleared
        /// on this path.
        /// </summary>
        private void buttonOk_KeyUp(object sender, KeyEventArgs e)
        {
            if (softkeyForm != null &&
                Keys.F1 <= e.KeyCode && e.KeyCode <= Keys.F10)
                softkeyForm.OnKeyUp(sender, e);

            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            miCancel_Command();
        }

        /// <summary>
        /// Return is the same key value as Enter, so this matches the OK button's test.
        /// </summary>
        private void buttonCancel_KeyDown(object sender, KeyEventArgs e)
        {
            if (softkeyForm != null &&
                Keys.F1 <= e.KeyCode && e.KeyCode <= Keys.F10)
                softkeyForm.OnKeyDown(sender, e);

            if (e.KeyCode == Keys.Return ||
                e.KeyCode == Keys.Space)
            {
                miCancel_Command();
            }
        }
        /// <summary>
        /// Escape is checked before forwarding here, the reverse of buttonOk_KeyUp; the two cases
        /// never overlap, so the order does not change the result.
        /// </summary>
        private void buttonCancel_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            if (softkeyForm != null &&
                Keys.F1 <= e.KeyCode && e.KeyCode <= Keys.F10)
                softkeyForm.OnKeyUp(sender, e);
        }

        private void buttonSelect_Click(object sender, System.EventArgs e)
        {
            miSelectAll_Command();
        }

        /// <summary>
        /// Enter or Space selects every axis of the shown channel.
        /// </summary>
        private void buttonSelect_KeyDown(object sender, KeyEventArgs e)
        {
            if (softkeyForm != null &&
                Keys.F1 <= e.KeyCode && e.KeyCode <= Keys.F10)
                softkeyForm.OnKeyDown(sender, e);

            if (e.KeyCode == Keys.Return ||
                e.KeyCode == Keys.Space)
            {
                miSelectAll_Command();
            }
        }
        private void buttonSelect_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            if (softkeyForm != null &&
                Keys.F1 <= e.KeyCode && e.KeyCode <= Keys.F10)
                softkeyForm.OnKeyUp(sender, e);
        }

        private void buttonDeselect_Click(object sender, System.EventArgs e)
        {
            miDeselect_Command();
        }

        /// <summary>
        /// Enter or Space clears every axis of the shown channel.
        /// </summary>
        private void buttonDeselect_KeyDown(object sender, KeyEventArgs e)
        {
            if (softkeyForm != null &&
                Keys.F1 <= e.KeyCode && e.KeyCode <= Keys.F10)
                softkeyForm.OnKeyDown(sender, e);

            if (e.KeyCode == Keys.Return ||
                e.KeyCode == Keys.Space)
            {
                miDeselect_Command();
            }
        }
        private void buttonDeselect_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            if (softkeyForm != null &&
                Keys.F1 <= e.KeyCode && e.KeyCode <= Keys.F10)
                softkeyForm.OnKeyUp(sender, e);
        }

        /// <summary>
        /// The combo box only forwards function keys on key down; its own item selection still
        /// raises SelectedIndexChanged.
        /// </summary>
        private void comboListCH_KeyDown(object sender, KeyEventArgs e)
        {
            if (softkeyForm != null &&
                Keys.F1 <= e.KeyCode && e.KeyCode <= Keys.F10)
                softkeyForm.OnKeyDown(sender, e);
        }

        private void comboListCH_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            if (softkeyForm != null &&
                Keys.F1 <= e.KeyCode && e.KeyCode <= Keys.F10)
                softkeyForm.OnKeyUp(sender, e);
        }

        /// <summary>
        /// Forwards function keys while a list cell has focus; the checkbox edits arrive through
        /// ValidatingData instead.
        /// </summary>
        private void dataListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (softkeyForm != null &&
                Keys.F1 <= e.KeyCode && e.KeyCode <= Keys.F10)
                softkeyForm.OnKeyDown(sender, e);
        }

        private void dataListView_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            if (softkeyForm != null &&
                Keys.F1 <= e.KeyCode && e.KeyCode <= Keys.F10)
                softkeyForm.OnKeyUp(sender, e);
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.comboListCH = new System.Windows.Forms.ComboBox();
            this.dataListView = new NCTlib.DataListView();
            this.buttonOk = new NCTlib.VELRETORButton();
            this.buttonCancel = new NCTlib.VELRETORButton();
            this.buttonSelect = new NCTlib.VELRETORButton();
            this.buttonDeselect = new NCTlib.VELRETORButton();

            this.miOk = new NCTlib.VelretorMenuItem();
            this.miCancel = new NCTlib.VelretorMenuItem();
            this.miSelectAll = new NCTlib.VelretorMenuItem();
            this.miDeselect = new NCTlib.VelretorMenuItem();
            this.miSel5 = new NCTlib.VelretorMenuItem();
            this.miSel6 = new NCTlib.VelretorMenuItem();
            this.miSel7 = new NCTlib.VelretorMenuItem();
            this.miSel8 = new NCTlib.VelretorMenuItem();
            this.miSel9 = new NCTlib.VelretorMenuItem();
            
            this.SuspendLayout();
//
// mainMenuVELRETOR
//
            mainMenuVELRETOR.MenuItems.Add(miOk);
            mainMenuVELRETOR.MenuItems.Add(miCancel);
            mainMenuVELRETOR.MenuItems.Add(miSelectAll);
            mainMenuVELRETOR.MenuItems.Add(miDeselect);
            mainMenuVELRETOR.MenuItems.Add(miSel5);
            mainMenuVELRETOR.MenuItems.Add(miSel6);
            mainMenuVELRETOR.MenuItems.Add(miSel7);
            mainMenuVELRETOR.MenuItems.Add(miSel8);
            mainMenuVELRETOR.MenuItems.Add(miSel9);
//
// comboListCH
//
			this.comboListCH.Font = new System.Drawing.Font("Arial", 12F,
                                        System.Drawing.FontStyle.Regular);
            this.comboListCH.Location = new System.Drawing.Point(2, 4);
            this.comboListCH.Name = "comboListCH";
            this.comboListCH.Size = new System.Drawing.Size(220, 25);
            this.comboListCH.TabIndex = 0;
            this.comboListCH.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboListCH_KeyUp);
            this.comboListCH.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboListCH_KeyDown);
//
// dataListView
//
            this.dataListView.BackColor = System.Drawing.SystemColors.Window;
            this.dataListView.BackColorAlternating = System.Drawing.SystemColors.ControlLight;
            this.dataListView.BackgroundColor = System.Drawing.SystemColors.AppWorkspace;
            this.dataListView.CaptionBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.dataListView.CaptionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dataListView.CaptionText = "";
            this.dataListView.CaptionTextUnit = "";
            this.dataListView.CaptionVisible = false;
            this.dataListView.CurrentRowIndex = -1;
            this.dataListView.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
            this.dataListView.Location = new System.Drawing.Point(2, 35);
            this.dataListView.Name = "dataListView";
            this.dataListView.ReadOnly = false;
            this.dataListView.RowHeadersCommon = 0;
            this.dataListView.RowHeadersTextMax = "";
            this.dataListView.RowHeadersVisible = false;
            this.dataListView.SelectFullRow = false;
            this.dataListView.Size = new System.Drawing.Size(220, 145);
            this.dataListView.TabIndex = 1;
            this.dataListView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataListView_KeyUp);
            this.dataListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataListView_KeyDown);
//
// buttonOk
//
            this.buttonOk.Font = new System.Drawing.Font("Arial", 12F,
                                        System.Drawing.FontStyle.Regular);
			this.buttonOk.Location = new System.Drawing.Point(230, 10);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(110, 30);
			this.buttonOk.TabIndex = 2;
			this.buttonOk.Text = "Ok";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            this.buttonOk.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonOk_KeyUp);
            this.buttonOk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonOk_KeyDown);
//
// buttonCancel
//
            this.buttonCancel.Font = new System.Drawing.Font("Arial", 12F,
                                        System.Drawing.FontStyle.Regular);
			this.buttonCancel.Location = new System.Drawing.Point(230, 50);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(110, 30);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.buttonCancel.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonCancel_KeyUp);
            this.buttonCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonCancel_KeyDown);
//
// buttonSelect
//
            this.buttonSelect.Font = new System.Drawing.Font("Arial", 12F,
                                        System.Drawing.FontStyle.Regular);
            this.buttonSelect.Location = new System.Drawing.Point(225, 100);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(120, 30);
            this.buttonSelect.TabIndex = 4;
            this.buttonSelect.Text = "Select all";
			this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            this.buttonSelect.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonSelect_KeyUp);
            this.buttonSelect.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonSelect_KeyDown);
//
// buttonDeselect
//
            this.buttonDeselect.Font = new System.Drawing.Font("Arial", 12F,
                                        System.Drawing.FontStyle.Regular);
            this.buttonDeselect.Location = new System.Drawing.Point(225, 140);
            this.buttonDeselect.Name = "buttonDeselect";
            this.buttonDeselect.Size = new System.Drawing.Size(120, 30);
            this.buttonDeselect.TabIndex = 5;
            this.buttonDeselect.Text = "Deselect all";
			this.buttonDeselect.Click += new System.EventHandler(this.buttonDeselect_Click);
            this.buttonDeselect.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonDeselect_KeyUp);
            this.buttonDeselect.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonDeselect_KeyDown);
//
// MENUITEMS
//
            this.miOk.MenuImage = null;
            this.miOk.Text = "Ok";
            this.miOk.Type = VelretorMenuItem.tItemMode.Command;
            this.miOk.Command += new VelretorMenuItem.tCommand(this.miOk_Command);
            this.miCancel.MenuImage = null;
            this.miCancel.Text = "Cancel";
            this.miCancel.Type = VelretorMenuItem.tItemMode.Command;
            this.miCancel.Command += new VelretorMenuItem.tCommand(this.miCancel_Command);
            this.miSelectAll.MenuImage = null;
            this.miSelectAll.Text = "Select all";
            this.miSelectAll.Type = VelretorMenuItem.tItemMode.Command;
            this.miSelectAll.Command += new VelretorMenuItem.tCommand(this.miSelectAll_Command);
            this.miDeselect.MenuImage = null;
            this.miDeselect.Text = "Deselect all";
            this.miDeselect.Type = VelretorMenuItem.tItemMode.Command;
            this.miDeselect.Command += new VelretorMenuItem.tCommand(this.miDeselect_Command);
            this.miSel5.MenuImage = null;
            this.miSel5.Text = "";
            this.miSel5.Type = VelretorMenuItem.tItemMode.Command;
            this.miSel6.MenuImage = null;
            this.miSel6.Text = "";
            this.miSel6.Type = VelretorMenuItem.tItemMode.Command;
            this.miSel7.MenuImage = null;
            this.miSel7.Text = "";
            this.miSel7.Type = VelretorMenuItem.tItemMode.Command;
            this.miSel8.MenuImage = null;
            this.miSel8.Text = "";
            this.miSel8.Type = VelretorMenuItem.tItemMode.Command;
            this.miSel9.MenuImage = null;
            this.miSel9.Text = "";
            this.miSel9.Type = VelretorMenuItem.tItemMode.Command;
//
// VELRETORCoordSelectForm
//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(348, 185);
            this.Controls.Add(this.buttonDeselect);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.dataListView);
            this.Controls.Add(this.comboListCH);
            this.Font = new System.Drawing.Font("Arial", 12F,
                                        System.Drawing.FontStyle.Regular);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
			this.Name = "VELRETORCoordSelectForm";
			this.Text = "Select coordinate";
			this.ResumeLayout(false);

        }
        #endregion
    }
}
