/*
 * Modal picker that lists PLC symbols in three columns (symbol, value, remark) and returns the
 * chosen row through the public Picked, phys and remark fields with DialogResult OK. One
 * constructor copies the list from the diagram's symbolic view, and the other walks the global
 * symbol table. Both then use a sizable desktop window when PlcForm.PCVersion is set and the base
 * form style otherwise. Column widths are kept in static fields that are saved on closing and
 * applied by the next instance. Edit raises EditSymbolEvent with the selected symbol's name and
 * leaves the form open.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NCTlib;
using System;
using MelbeDor.PlcInterpreter;
using ServiceApps;
using CalraDor;
using System.Collections.Generic;


namespace MelbeDor
{
    public class PickForm : AcceptForm
    {
        private System.ComponentModel.IContainer components;
        private CancelAcceptButton OKButton;
        private CancelAcceptButton CancelBut;
        private SymbolicListView SymView;
        private System.Windows.Forms.Button EditButton;
        /// <summary>
        /// Set only by OKButton_Click, so these remain empty strings after Cancel.
        /// </summary>
        public string Picked = "";
        public string phys = "";
        public string remark = "";

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.OKButton = new CancelAcceptButton();
            this.CancelBut = new CancelAcceptButton();
            this.SymView = new MelbeDor.SymbolicListView();
            this.EditButton = new System.Windows.Forms.Button(); this.ClientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionBar
            // 
            this.captionBar.Font = new System.Drawing.Font("Arial", 10F,
                                                           System.Drawing.FontStyle.Regular);
            this.captionBar.Size = new System.Drawing.Size(456, 22);
            this.captionBar.Text = "PickForm";
            // 
            // panel1
            // 
            this.ClientPanel.Controls.Add(EditButton);
            this.ClientPanel.Controls.Add(SymView);
            this.ClientPanel.Controls.Add(CancelBut);
            this.ClientPanel.Controls.Add(OKButton);
            this.ClientPanel.Size = new System.Drawing.Size(456, 294);
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(11, 260);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(72, 26);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            this.OKButton.Anchor =AnchorStyles.Left|AnchorStyles.Bottom;
            // 
            // CancelBut
            // 
            this.CancelBut.Location = new System.Drawing.Point(98, 260);
            this.CancelBut.Name = "CancelBut";
            this.CancelBut.Size = new System.Drawing.Size(72, 26);
            this.CancelBut.TabIndex = 1;
            this.CancelBut.Text = "Cancel";
            this.CancelBut.Click += new System.EventHandler(this.CancelButton_Click);
            this.CancelBut.Anchor =AnchorStyles.Left|AnchorStyles.Bottom;
            // 
            // SymView
            // 
            this.SymView.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.SymView.Location = new System.Drawing.Point(0, 0);
            this.SymView.Name = "SymView";
            this.SymView.Size = new System.Drawing.Size(456, 249);
            this.SymView.TabIndex = 2;
            this.SymView.View = System.Windows.Forms.View.Details;
            this.SymView.ItemActivate += new System.EventHandler(this.SymView_ItemActivate);
            this.SymView.ColumnClick += new ColumnClickEventHandler(this.SymView_ColumnClick);
            this.SymView.Anchor = AnchorStyles.Bottom|AnchorStyles.Top|AnchorStyles.Left|AnchorStyles.Right;
            // 
            // EditButton
            // 
            this.EditButton.Location = new System.Drawing.Point(372, 260);
            this.EditButton.Name = "EditButton";
            this.EditButton.Size = new System.Drawing.Size(72, 26);
            this.EditButton.TabIndex = 3;
            this.EditButton.Text = "Edit";
            this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
            this.EditButton.Anchor = AnchorStyles.Bottom|AnchorStyles.Right;
           
           
            // 
            // PickForm
            // 
            this.AutoScaleDimensions =new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode =System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = false;
            this.ClientSize = new System.Drawing.Size(460, 320);
            this.ClientSizeMain = new System.Drawing.Size(456, 294);
            this.Name = "PickForm";
            this.Text = "PickForm";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PickForm_Closing);
            this.ClientPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
#endregion

        /// <summary>
        /// Header objects are created per instance; only their widths carry over, through the
        /// static h*Width fields.
        /// </summary>
        System.Windows.Forms.ColumnHeader h1 = new System.Windows.Forms.ColumnHeader();
        System.Windows.Forms.ColumnHeader h2 = new System.Windows.Forms.ColumnHeader();
        System.Windows.Forms.ColumnHeader h3 = new System.Windows.Forms.ColumnHeader();
        
        public PickForm(LadderDiagramCtrl ldc)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            AcceptButton = OKButton;
            CancelButton = CancelBut;
            CloseReally = true;
            MoveEnabled = true;
            this.captionBar.MoveBtnVisible = true;
            SymView.View = View.Details;
            SymView.FullRowSelect = true;
            h1.Text = "Symbolic";
            h2.Text = "Value";
            h3.Text = "Symbol Remark";
            SymView.Columns.Add(h1);
            SymView.Columns.Add(h2);
            SymView.Columns.Add(h3);
            // The static widths start at -1, which a ListView column treats as size-to-content on
            // the first open; later opens reuse the widths saved at closing.
            SymView.Columns[0].Width = h1Width;
            SymView.Columns[1].Width = h2Width;
            SymView.Columns[2].Width = h3Width;
            SymbolicListView SymViewsave = ldc.PlcProgram.SymbolicView;
            // Fills SymView from the program's existing SymbolicListView rather than from the
            // symbol table.
            SymViewsave.FillPickformList(SymView);
            // if under PCVersion = true => grafical look
            // else touch look
            CloseReally = true;
            // Desktop mode removes the caption bar, docks the client panel and uses a sizable
            // window without minimize or maximize; the height shrinks by the menu bar height.
            if (PlcForm.PCVersion)
            {
                this.isTouchForm = false;
                this.Controls.Remove(this.captionBar );
                this.ClientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.ClientPanel.BackColor = SystemColors.Control;
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
                this.OffsetSoftkeyHeight = -4;
                this.OffsetStatusHeight = -4;
                this.ControlBox = true;
                this.MinimizeBox = false;
                this.MaximizeBox = false;
                this.XPLocationExamine = false;
                this.Height -= CalraDor.Display.MenuBarHeight;
            }
            else
            {
                SetFormStyle();
            }

        }

        public PickForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            AcceptButton = OKButton;
            CancelButton = CancelBut;
            CloseReally = true;
            MoveEnabled = true;
            this.captionBar.MoveBtnVisible = true;
            SymView.View = View.Details;
            SymView.FullRowSelect = true;
            h1.Text = "Symbolic";
            h2.Text = "Value";
            h3.Text = "Symbol Remark";
            SymView.Columns.Add(h1);
            SymView.Columns.Add(h2);
            SymView.Columns.Add(h3);
            SymView.Columns[0].Width = h1Width;
            SymView.Columns[1].Width = h2Width;
            SymView.Columns[2].Width = h3Width;
            PlcSymb.tPlcSymb symb2;
            symb2 = new PlcSymb.tPlcSymb(CPlcSymbTable.PlcSymbTable);
            // GetBySymbInit must run before the GetBySymbNext loop; each call fills symb2 with the
            // next symbol until it returns false.
            CPlcSymbTable.PlcSymbTable.GetBySymbInit();

            while (CPlcSymbTable.PlcSymbTable.GetBySymbNext(ref symb2))
            {
                SymView.AddItems(symb2);
            }
            if (PlcForm.PCVersion)
            {
                this.isTouchForm = false;
                this.Controls.Remove(this.captionBar);
                this.ClientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.ClientPanel.BackColor = SystemColors.Control;
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
                this.OffsetSoftkeyHeight = -4;
                this.OffsetStatusHeight = -4;
                this.ControlBox = true;
                this.MinimizeBox = false;
                this.MaximizeBox = false;
                this.XPLocationExamine = false;
                this.CloseReally = true;
                this.Height -= CalraDor.Display.MenuBarHeight;
            }
            else
            {
                SetFormStyle();
            }
        }
        #region SetStyle

        public override void SetFormStyle()
        {
            base.SetFormStyle();
            SetMyFormStyle();
        }

        void SetMyFormStyle()
        {
            this.SuspendLayout();

            this.ResumeLayout();
        }

        /// <summary>
        /// In desktop mode the base colouring is not applied.
        /// </summary>
        public override void SetControlsColor()
        {
            if (PlcForm.PCVersion == false)
                base.SetControlsColor();
        }
        #endregion
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus (e);
            // Fires the show/hide event with true on focus, and PickForm_Closing fires it again
            // with false.
            NCTlib.VELRETOREventClass.EventShowHideTextboxFire(null,true, true);
        }

        private void OKButton_Click(object sender, System.EventArgs e)
        {
            // Exactly one selected row is required; otherwise the click does nothing and the form
            // stays open.
            if (SymView.SelectedIndices.Count != 1)
                return;
            ListViewItem it = SymView.Items[SymView.SelectedIndices[0]];
            // Sub-items 0, 1 and 2 follow the column order symbol, value, remark.
            Picked = it.SubItems[0].Text;
            phys = it.SubItems[1].Text;
            remark = it.SubItems[2].Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void SymView_ColumnClick(object sender,
                          ColumnClickEventArgs e)
        {
            // Clicking column 0 re-sorts by symbol and column 1 by value through ShowByPhys; the
            // remark column does nothing.
            switch(e.Column)
            {
                case 0:
                    SymView.ShowBySymb();
                    break;
                case 1:
                    SymView.ShowByPhys();
                    break;
                default:
                    break;
            }

        }

        private void PickForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            NCTlib.VELRETOREventClass.EventShowHideTextboxFire(null, false, true);
            // Widths are saved on the way out so the next PickForm opens with them.
            h1Width = SymView.Columns[0].Width;
            h2Width = SymView.Columns[1].Width;
            h3Width = SymView.Columns[2].Width;
        }

        public static int h1Width=-1;
        public static int h2Width=-1;
        public static int h3Width=-1;


        /// <summary>
        /// Subscribers receive the symbol name of the selected row.
        /// </summary>
        public delegate void EditSymbolDel(string name);
        public event EditSymbolDel EditSymbolEvent;
        

        private void EditButton_Click(object sender, System.EventArgs e)
        {
            if (SymView.SelectedIndices.Count != 1)
                return;
            // Edit does nothing unless there is a subscriber and exactly one selected row.
            if (EditSymbolEvent != null)
                this.EditSymbolEvent(SymView.Items[SymView.SelectedIndices[0]].SubItems[0].Text);
        }

        private void SymView_ItemActivate(object sender, System.EventArgs e)
        {
            // Item activation (two clicks, as set in InitializeComponent) acts like OK.
            OKButton_Click(sender, e);
        }

    }
}
