/*
 * Modal picker for scope symbol definitions: on activation it lists the names in
 * Config.ListPlcScopeSymb. OK, Enter or activating an item copies the selected item's text into
 * Selected and closes with DialogResult.OK. Cancel or Esc closes with Cancel. When
 * PlcForm.PCVersion is set, the constructor builds a sizable desktop window without the caption
 * bar; otherwise it applies the base touch styling.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using NCTlib;
using CalraDor;


namespace MelbeDor
{
    public class PickScopeDef : AcceptForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView listView1;
        private CancelAcceptButton butOK;
        private CancelAcceptButton butCancel;
        string fSelected = "";

        #region Constructor
        public PickScopeDef()
        {
            InitializeComponent();
            // Through Form's AcceptButton and CancelButton, Enter and Esc fire the click handlers
            // of these buttons.
            AcceptButton = butOK;
            CancelButton = butCancel;
            CloseReally = true;

            if (PlcForm.PCVersion)
            {
                // Desktop layout: the caption bar is removed and the client panel fills a normal
                // resizable window.
                isTouchForm = false;
                Controls.Remove(captionBar);
                ClientPanel.Dock = DockStyle.Fill;
                ClientPanel.BackColor = SystemColors.Control;
                FormBorderStyle = FormBorderStyle.Sizable;
                OffsetSoftkeyHeight = -4;
                OffsetStatusHeight = -4;
                ControlBox = true;
                MinimizeBox = false;
                MaximizeBox = false;
                XPLocationExamine = false;
                CloseReally = true;
                Height -= Display.MenuBarHeight;
            }
            else
            {
                SetFormStyle();
            }
        }
        #endregion

        #region Methods for other classes
        public override void SetFormStyle()
        {
            base.SetFormStyle();
            SetMyFormStyle();
        }
        #endregion

        #region Methods for FormStyle

        void SetMyFormStyle()
        {
            SuspendLayout();
            ResumeLayout();
        }

        /// <summary>
        /// Base colouring is applied only in the touch layout; the PC layout keeps the system
        /// colour set in the constructor.
        /// </summary>
        public override void SetControlsColor()
        {
            if (!PlcForm.PCVersion)
            {
                base.SetControlsColor();
            }
        }

        #endregion

        #region OnActivated
        protected override void OnActivated(EventArgs e)
        {
            // Items are added before base.OnActivated raises the Activated event, so its handlers
            // see the filled list.
            if (listView1.Items.Count == 0)
            foreach (string file in Config.ListPlcScopeSymb)
            {
                listView1.Items.Add(new ListViewItem(file));
            }
            base.OnActivated(e);
        }

        #endregion

        #region accessors

        #endregion

        #region Property
        public string Selected
        {
            get
            {
                return fSelected;
            }
        }
        #endregion

        #region Eventhandlers

        private void butOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // SelectedIndices[0] throws when nothing is selected; the catch then returns
                // without setting a result, so the dialog stays open and Selected keeps its
                // previous value.
                fSelected = listView1.Items[listView1.SelectedIndices[0]].Text;
            }
            catch { return; }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void butCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void listView1_ItemActivate(object sender, EventArgs e)
        {
            // Activating an item takes the same path as pressing OK.
            butOK_Click(sender, e);
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.listView1 = new System.Windows.Forms.ListView();
            this.butOK = new CancelAcceptButton();
            this.butCancel = new CancelAcceptButton();
            this.ClientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionBar
            // 
            this.captionBar.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.captionBar.Size = new System.Drawing.Size(414, 32);
            this.captionBar.Text = "PickScopeDef";
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.butCancel);
            this.ClientPanel.Controls.Add(this.butOK);
            this.ClientPanel.Controls.Add(this.listView1);
            this.ClientPanel.Size = new System.Drawing.Size(414, 283);
            // 
            // listView1
            // 
            this.listView1.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Top;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(414, 250);
            this.listView1.TabIndex = 0;
            this.listView1.View = System.Windows.Forms.View.List;
            this.listView1.ItemActivate += new System.EventHandler(this.listView1_ItemActivate);
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(3, 256);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(72, 20);
            this.butOK.TabIndex = 1;
            this.butOK.Text = "OK";
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(81, 256);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(72, 20);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // PickScopeDef
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(418, 319);
            this.ClientSizeMain = new System.Drawing.Size(414, 283);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "PickScopeDef";
            this.Text = "PickScopeDef";
            this.ClientPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
