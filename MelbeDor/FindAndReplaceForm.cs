/*
 * Dialog that gathers search settings and forwards Find Fwd, Find Back, Replace and Replace All to
 * the owning PlcForm. Every button first runs FindAndReplaceCommon, which copies the control
 * values into fields on PlcForm and updates its find history. The button then calls PlcForm's
 * search or replace method with those stored values. Because the settings live on PlcForm, OnLoad
 * can restore them the next time the dialog opens. Every action does nothing when no PlcForm was
 * given.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NCTlib;
using MelbeDor.Elements;

namespace MelbeDor
{
    public class FindAndReplaceForm : AcceptForm
    {

        #region Fields

        private Label label1;
        private CancelAcceptButton FindButton;
        private Button ReplceButton;
        private CancelAcceptButton CancelBut;
        private CheckBox MatchWholeBox;
        private Button    FindBackButton;
        private Label label2;
        private NumericTextBox ReplaceWithBox;
        private Button ReplaceAllButton;
        private CheckBox MatchCaseBox;
        private CheckBox searchInCommentsBox;
        private CheckBox SplitBox;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;

        private ComboBox FindWhatBox;
        /// <summary>
        /// This is the owning form that holds the shared search state and runs the actual search.
        /// The button handlers check it for null.
        /// </summary>
        PlcForm fPlcForm;
        #endregion Fields

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
                components.Dispose();

            // FindWhatBox is created in the constructor rather than in InitializeComponent, so it
            // is disposed explicitly here.
            if (disposing && this.FindWhatBox != null) this.FindWhatBox.Dispose();
            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ReplaceWithBox = new NCTlib.NumericTextBox();
            this.FindButton = new CancelAcceptButton();
            this.ReplceButton = new System.Windows.Forms.Button();
            this.CancelBut = new CancelAcceptButton();
            this.MatchWholeBox = new System.Windows.Forms.CheckBox();
            this.FindBackButton = new System.Windows.Forms.Button();
            this.ReplaceAllButton = new System.Windows.Forms.Button();
            this.MatchCaseBox = new System.Windows.Forms.CheckBox();
            this.searchInCommentsBox = new System.Windows.Forms.CheckBox();
            this.SplitBox = new System.Windows.Forms.CheckBox();
            this.ClientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionBar
            // 
            this.captionBar.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.captionBar.Size = new System.Drawing.Size(412, 22);
            this.captionBar.Text = "Find and Replace";
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.SplitBox);
            this.ClientPanel.Controls.Add(this.searchInCommentsBox);
            this.ClientPanel.Controls.Add(this.MatchCaseBox);
            this.ClientPanel.Controls.Add(this.ReplaceAllButton);
            this.ClientPanel.Controls.Add(this.FindBackButton);
            this.ClientPanel.Controls.Add(this.MatchWholeBox);
            this.ClientPanel.Controls.Add(this.CancelBut);
            this.ClientPanel.Controls.Add(this.ReplceButton);
            this.ClientPanel.Controls.Add(this.FindButton);
            this.ClientPanel.Controls.Add(this.ReplaceWithBox);
            this.ClientPanel.Controls.Add(this.label2);
            this.ClientPanel.Controls.Add(this.label1);
            this.ClientPanel.Size = new System.Drawing.Size(412, 182);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Find What:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "Replace With:";
            // 
            // ReplaceWithBox
            // 
            this.ReplaceWithBox.Location = new System.Drawing.Point(138, 60);
            this.ReplaceWithBox.Name = "ReplaceWithBox";
            this.ReplaceWithBox.Size = new System.Drawing.Size(156, 23);
            this.ReplaceWithBox.TabIndex = 3;
            // 
            // FindButton
            // 
            this.FindButton.Location = new System.Drawing.Point(16, 133);
            this.FindButton.Name = "FindButton";
            this.FindButton.Size = new System.Drawing.Size(72, 23);
            this.FindButton.TabIndex = 4;
            this.FindButton.Text = "Find Fwd";
            this.FindButton.Click += new System.EventHandler(this.FindButton_Click);
            // 
            // ReplceButton
            // 
            this.ReplceButton.Location = new System.Drawing.Point(172, 133);
            this.ReplceButton.Name = "ReplceButton";
            this.ReplceButton.Size = new System.Drawing.Size(72, 23);
            this.ReplceButton.TabIndex = 5;
            this.ReplceButton.Text = "Replace";
            this.ReplceButton.Click += new System.EventHandler(this.ReplceButton_Click);
            // 
            // CancelBut
            // 
            this.CancelBut.Location = new System.Drawing.Point(327, 133);
            this.CancelBut.Name = "CancelBut";
            this.CancelBut.Size = new System.Drawing.Size(72, 23);
            this.CancelBut.TabIndex = 6;
            this.CancelBut.Text = "Cancel";
            this.CancelBut.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // MatchWholeBox
            // 
            this.MatchWholeBox.Location = new System.Drawing.Point(16, 89);
            this.MatchWholeBox.Name = "MatchWholeBox";
            this.MatchWholeBox.Size = new System.Drawing.Size(150, 20);
            this.MatchWholeBox.TabIndex = 9;
            this.MatchWholeBox.Text = "Match Whole Word";
            // 
            // FindBackButton
            // 
            this.FindBackButton.Location = new System.Drawing.Point(94, 133);
            this.FindBackButton.Name = "FindBackButton";
            this.FindBackButton.Size = new System.Drawing.Size(72, 23);
            this.FindBackButton.TabIndex = 12;
            this.FindBackButton.Text = "Find Back";
            this.FindBackButton.Click += new System.EventHandler(this.FindBackButton_Click);
            // 
            // ReplaceAllButton
            // 
            this.ReplaceAllButton.Location = new System.Drawing.Point(249, 133);
            this.ReplaceAllButton.Name = "ReplaceAllButton";
            this.ReplaceAllButton.Size = new System.Drawing.Size(72, 23);
            this.ReplaceAllButton.TabIndex = 15;
            this.ReplaceAllButton.Text = "ReplaceAll";
            this.ReplaceAllButton.Click += new System.EventHandler(this.ReplaceAllButton_Click);
            // 
            // MatchCaseBox
            // 
            this.MatchCaseBox.Location = new System.Drawing.Point(172, 89);
            this.MatchCaseBox.Name = "MatchCaseBox";
            this.MatchCaseBox.Size = new System.Drawing.Size(100, 20);
            this.MatchCaseBox.TabIndex = 18;
            this.MatchCaseBox.Text = "Match case";
            // 
            // searchInCommentsBox
            // 
            this.searchInCommentsBox.Location = new System.Drawing.Point(16, 107);
            this.searchInCommentsBox.Name = "searchInCommentsBox";
            this.searchInCommentsBox.Size = new System.Drawing.Size(150, 20);
            this.searchInCommentsBox.TabIndex = 21;
            this.searchInCommentsBox.Text = "Search in comments";
            // 
            // SplitBox
            // 
            this.SplitBox.Location = new System.Drawing.Point(172, 107);
            this.SplitBox.Name = "SplitBox";
            this.SplitBox.Size = new System.Drawing.Size(100, 20);
            this.SplitBox.TabIndex = 24;
            this.SplitBox.Text = "Split";
            // 
            // FindAndReplaceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(416, 208);
            this.ClientSizeMain = new System.Drawing.Size(412, 182);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FindAndReplaceForm";
            this.SavedBounds = new System.Drawing.Rectangle(15, 64, 416, 208);
            this.Text = "Find and Replace";
            this.ClientPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion InitializeComponent

        #region Constructors

        public FindAndReplaceForm(PlcForm iParentForm)
        {
            fPlcForm = iParentForm;
            // Required designer support 
            InitializeComponent();

            // The combo box takes its x position and size from ReplaceWithBox and its y position
            // from label1, so it lines up in the Find What row. TabIndex 0 gives it focus first.
            FindWhatBox = new ComboBox();
            ReplaceWithBox.AllEnabled = true;
            FindWhatBox.Location = new System.Drawing.Point(ReplaceWithBox.Location.X, label1.Location.Y);
            FindWhatBox.Size = new System.Drawing.Size(ReplaceWithBox.Width, ReplaceWithBox.Height);
            FindWhatBox.TabIndex = 0;
            ClientPanel.Controls.Add(FindWhatBox);

            CloseReally = true;
            this.SendShowKeyboardVisible = true;

            if (fPlcForm != null)
            {
                // Centres the dialog over its parent. For example, with a parent at Left 100 and
                // Width 800 and a dialog 416 wide, X is 100 + (800 - 416) / 2 = 292.
                this.Location = new System.Drawing.Point(fPlcForm.Left + (fPlcForm.Width - this.Width) / 2, fPlcForm.Top + (fPlcForm.Height - this.Height) / 2);
            }

            // In PC mode the caption bar is removed and a sizable standard window is used. This
            // branch returns early, so SetFormStyle and the EditDisabled check below never run in
            // this mode.
            if (PlcForm.PCVersion)
            {
                isTouchForm = false;
                this.Controls.Remove(captionBar);

                ClientPanel.Dock = DockStyle.Fill;

                ClientPanel.BackColor = System.Drawing.SystemColors.Control;
                this.FormBorderStyle = FormBorderStyle.Sizable;

                OffsetSoftkeyHeight = -4;
                OffsetStatusHeight = -4;
                this.ControlBox = true;
                this.MinimizeBox = false;
                this.MaximizeBox = false;
                XPLocationExamine = false;
                this.CloseReally = true;

                // The height is reduced by the menu bar height to make up for the changed window
                // style.
                this.Height = this.Height - CalraDor.Display.MenuBarHeight;
                return;
            }
            this.SetFormStyle();

            // When the diagram cannot be edited, both replace buttons are disabled and only
            // searching is left.
            if (iParentForm != null && iParentForm.EditDisabled)
            {
                ReplceButton.Enabled = false;
                ReplaceAllButton.Enabled = false;
            }
        }
        #endregion Constructors

        public override void SetFormStyle()
        {
            base.SetFormStyle();
        }

        void SetMyFormStyle()
        {
            this.SuspendLayout();

            this.ResumeLayout();
        }

        public override void SetControlsColor()
        {
            // The inherited colour scheme is applied only outside PC mode.
            if (!PlcForm.PCVersion)
                base.SetControlsColor();
        }

        protected override void OnLoad(EventArgs e)
        {
            if (fPlcForm != null)
            {
                List<string> FindList = fPlcForm.findHistory;
                if (FindList != null)
                {
                    // AddHistory appends new entries at the end of the list, so walking backwards
                    // lists the newest entry first.
                    for (int i = FindList.Count - 1; i >= 0; i--)
                    {
                        FindWhatBox.Items.Add(FindList[i]);
                    }
                }
                FindWhatBox.Text = fPlcForm.findWhat;
                ReplaceWithBox.Text = fPlcForm.ReplaceWidth;
                MatchWholeBox.Checked = fPlcForm.matchWhole;
                SplitBox.Checked = fPlcForm.splitBox;
                MatchCaseBox.Checked = fPlcForm.matchCase;
                searchInCommentsBox.Checked = fPlcForm.searchInComments;
                FindWhatBox.Focus();
                FindWhatBox.SelectedItem = 0;
            }
            base.OnLoad(e);
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Records the current search text both in the shared history and in the open combo box
        /// list.
        /// </summary>
        void AddHistory()
        {
            fPlcForm.findHistory.Add(fPlcForm.findWhat);
            FindWhatBox.Items.Add(fPlcForm.findWhat);
        }

        void FindAndReplaceCommon()
        {
            fPlcForm.findWhat = FindWhatBox.Text;
            fPlcForm.ReplaceWidth = ReplaceWithBox.Text;
            fPlcForm.matchWhole = MatchWholeBox.Checked;
            fPlcForm.splitBox = SplitBox.Checked;
            fPlcForm.matchCase = MatchCaseBox.Checked;
            fPlcForm.searchInComments = searchInCommentsBox.Checked;
            // An entry is added only when the history is empty or its last entry differs. For
            // example, with history [a, b], searching b again adds nothing, while searching a
            // gives [a, b, a].
            if (fPlcForm.findHistory.Count == 0)
            {
                AddHistory();
            }
            else if(fPlcForm.findHistory.Count > 0)
            {
                if (fPlcForm.findHistory[fPlcForm.findHistory.Count - 1] != fPlcForm.findWhat)
                {
                    AddHistory();
                }
            }
            // This caps the history at five entries. Each call adds at most one entry, so dropping
            // the oldest one at index 0 is enough.
            if (fPlcForm.findHistory.Count > 5)
            {
                fPlcForm.findHistory.RemoveAt(0);
            }
        }

        private void FindButton_Click(object sender, EventArgs e)
        {
            if (fPlcForm != null)
            {
                FindAndReplaceCommon();
                // The fourth argument is false here and true in FindBackButton_Click; it is the
                // only difference between the forward and backward searches.
                fPlcForm.FindLadderElement(fPlcForm.findWhat, fPlcForm.matchWhole, fPlcForm.matchCase, false, fPlcForm.searchInComments, fPlcForm.splitBox);
            }
        }

        private void ReplceButton_Click(object sender, EventArgs e)
        {
            if (fPlcForm != null)
            {
                FindAndReplaceCommon();
                fPlcForm.DoReplace(fPlcForm.findWhat, fPlcForm.ReplaceWidth, fPlcForm.matchWhole, fPlcForm.matchCase, true, fPlcForm.searchInComments, fPlcForm.splitBox);
            }
        }

        private void FindBackButton_Click(object sender, EventArgs e)
        {
            if (fPlcForm != null)
            {
                FindAndReplaceCommon();
                fPlcForm.FindLadderElement(fPlcForm.findWhat, fPlcForm.matchWhole, fPlcForm.matchCase, true, fPlcForm.searchInComments, fPlcForm.splitBox);
            }
        }

        private void ReplaceAllButton_Click(object sender, EventArgs e)
        {
            if (fPlcForm != null)
            {
                FindAndReplaceCommon();
                fPlcForm.DoReplaceAll(fPlcForm.findWhat, fPlcForm.ReplaceWidth, fPlcForm.matchWhole, fPlcForm.matchCase, fPlcForm.searchInComments, fPlcForm.splitBox);
            }
        }

    }
}
