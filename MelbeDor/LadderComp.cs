/*
 * Shows two PLC ladder programs side by side so they can be compared. The constructor builds a
 * mirrored "Left" and "Right" set of views and binds each set to its own PlcProgram. It loads the
 * left side from the file passed in and the right side from a file the user picks in a dialog. It
 * then runs Compare and fills both review trees. After that, the diff lists, the review trees and
 * each ladder's SynchroEvent drive scrolling and highlighting between the panes. The
 * EnableReviewAfterSelect flags are shared state that lets a tree be rebuilt without triggering
 * its selection handler.
 */
#region Using directives

using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using NCTlib;
using CalraDor;
using AlnoTo;
using RaldeRex;
using MelbeDor;
using MelbeDor.Elements;
using System.Collections.Generic;

#endregion

namespace MelbeDor
{
	#region Class{LadderComp}
    /// <summary>
    /// Every control set exists twice, once per side. Left shows the constructor's file and Right
    /// shows the file chosen in the dialog, and the handlers below keep the two in step.
    /// </summary>
    public class LadderComp : VELRETORForm
	{
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The Ctrl ladders sit on the "Main" tab pages and the Int0 ladders on the "Int0" pages of
        /// tabLeft and tabRight.
        /// </summary>
        private MelbeDor.LadderDiagramCtrl ladderDiagramCtrlRight;
        private MelbeDor.LadderDiagramCtrl ladderDiagramCtrlLeft;
        private MelbeDor.LadderDiagramCtrl ladderDiagramLeftInt0;
        private MelbeDor.LadderDiagramCtrl ladderDiagramRightInt0;
        private MelbeDor.SymbolicListView symbolicListViewRight;
        private MelbeDor.SymbolicListView symbolicListViewLeft;
        private RaldeRex.PlcMessageView plcMessageViewRight;
        private RaldeRex.PlcMessageView plcMessageViewLeft;
        private RaldeRex.PlcButtons plcButtonsRight;
        private RaldeRex.PlcButtons plcButtonsLeft;
        private RaldeRex.MCodesView mCodesViewRight;
        private RaldeRex.MCodesView mCodesViewLeft;
        private RaldeRex.VELRETORKeyboard velretorKeyboardLeft;
        private RaldeRex.VELRETORKeyboard velretorKeyboardRight;

        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Splitter splitter3;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Panel panelRight;

        private System.Windows.Forms.Splitter spLeft;
        private System.Windows.Forms.Splitter spRight;
        private System.Windows.Forms.TextBox summaryBoxLeft;
        private System.Windows.Forms.TextBox summaryBoxRight;
        private System.Windows.Forms.TabControl tabLeft;
        private System.Windows.Forms.TabControl tabRight;
        private System.Windows.Forms.TabPage tabPageLeft0;
        private System.Windows.Forms.TabPage tabPageRight0;
        private System.Windows.Forms.TabPage tabPageLeft1;
        private System.Windows.Forms.TabPage tabPageRight1;
        public System.Windows.Forms.ListBox DiffBoxLeft;
        public System.Windows.Forms.ListBox DiffBoxRight;
        public System.Windows.Forms.TreeView ReviewBoxLeft;
        public System.Windows.Forms.TreeView ReviewBoxRight;
        private System.Windows.Forms.TabControl DiffTabLeft;
        private System.Windows.Forms.TabControl DiffTabRight;
        private System.Windows.Forms.TabPage tabPageDiffLeftSummary;
        private System.Windows.Forms.TabPage tabPageDiffLeftDiff;
        private System.Windows.Forms.TabPage tabPageDiffLeftSection;
        private System.Windows.Forms.TabPage tabPageDiffRightSummary;
        private System.Windows.Forms.TabPage tabPageDiffRightDiff;
        private System.Windows.Forms.TabPage tabPageDiffRightSection;

        /// <summary>
        /// While one of these is false, that side's AfterSelect handler does nothing.
        /// RefreshPLCReview lowers it around Nodes.Clear so that selection changes made while
        /// clearing cause no focus or scroll.
        /// </summary>
        bool EnableReviewAfterSelectLeft = true;
        bool EnableReviewAfterSelectRight = true;

		bool PCVersion;
		string fFileName = "";

		#region Constructor
        /// <summary>
        /// The order of each list must match the tab page order of tabLeft or tabRight.
        /// RefreshPLCReview labels ladder i with TabPages[i].Text, so a ladder added without a
        /// matching page makes that index go out of range.
        /// </summary>
        public List<LadderDiagramCtrl> LadderControlsLeft = new List<LadderDiagramCtrl>();
        public List<LadderDiagramCtrl> LadderControlsRight = new List<LadderDiagramCtrl>();
        
        PlcProgram PlcProgramLeft;
        PlcProgram PlcProgramRight;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((this.components != null))
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The form's children are docked in reverse order of adding. panelRight is taken from the
        /// right edge first, then tabRight and panelLeft, and the Fill-docked tabLeft gets the
        /// remaining centre.
        /// </summary>
        private void InitializeComponent()
        {
            this.ladderDiagramCtrlRight = new MelbeDor.LadderDiagramCtrl();
            this.ladderDiagramCtrlLeft = new MelbeDor.LadderDiagramCtrl();
            this.ladderDiagramLeftInt0 = new MelbeDor.LadderDiagramCtrl();
            this.ladderDiagramRightInt0 = new MelbeDor.LadderDiagramCtrl();
            this.symbolicListViewRight = new MelbeDor.SymbolicListView();
            this.symbolicListViewLeft = new MelbeDor.SymbolicListView();
            this.plcMessageViewRight = new RaldeRex.PlcMessageView();
            this.plcMessageViewLeft = new RaldeRex.PlcMessageView();
            this.plcButtonsRight = new RaldeRex.PlcButtons();
            this.plcButtonsLeft = new RaldeRex.PlcButtons();
            this.mCodesViewRight = new RaldeRex.MCodesView();
            this.mCodesViewLeft = new RaldeRex.MCodesView();
            this.velretorKeyboardLeft = new RaldeRex.VELRETORKeyboard();
            this.velretorKeyboardRight = new RaldeRex.VELRETORKeyboard();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.spLeft = new System.Windows.Forms.Splitter();
            this.spRight = new System.Windows.Forms.Splitter();
            this.summaryBoxLeft = new System.Windows.Forms.TextBox();
            this.summaryBoxRight = new System.Windows.Forms.TextBox();
            this.tabLeft = new System.Windows.Forms.TabControl();
            this.tabRight = new System.Windows.Forms.TabControl();
            this.tabPageLeft0 = new System.Windows.Forms.TabPage();
            this.tabPageRight0 = new System.Windows.Forms.TabPage();
            this.tabPageLeft1 = new System.Windows.Forms.TabPage();
            this.tabPageRight1 = new System.Windows.Forms.TabPage();
            this.DiffBoxLeft = new System.Windows.Forms.ListBox();
            this.DiffBoxRight = new System.Windows.Forms.ListBox();
            this.DiffTabLeft = new System.Windows.Forms.TabControl();
            this.DiffTabRight = new System.Windows.Forms.TabControl();
            this.tabPageDiffLeftSummary = new System.Windows.Forms.TabPage();
            this.tabPageDiffLeftDiff = new System.Windows.Forms.TabPage();
            this.tabPageDiffRightSummary = new System.Windows.Forms.TabPage();
            this.tabPageDiffRightDiff = new System.Windows.Forms.TabPage();
            this.tabPageDiffLeftSection = new System.Windows.Forms.TabPage();
            this.tabPageDiffRightSection = new System.Windows.Forms.TabPage();
            this.ReviewBoxLeft = new System.Windows.Forms.TreeView();
            this.ReviewBoxRight = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // DiffTabLeft
            // 
            this.DiffTabLeft.Dock = System.Windows.Forms.DockStyle.Top;
            this.DiffTabLeft.Controls.Add(this.tabPageDiffLeftSummary);
            this.DiffTabLeft.Controls.Add(this.tabPageDiffLeftDiff);
            this.DiffTabLeft.Controls.Add(this.tabPageDiffLeftSection);
            // 
            // DiffTabRight
            // 
            this.DiffTabRight.Dock = System.Windows.Forms.DockStyle.Top;
            this.DiffTabRight.Controls.Add(this.tabPageDiffRightSummary);
            this.DiffTabRight.Controls.Add(this.tabPageDiffRightDiff);
            this.DiffTabRight.Controls.Add(this.tabPageDiffRightSection);
            // 
            // tabPageDiffLeftSummary
            // 
            this.tabPageDiffLeftSummary.Text = "Sum";
            this.tabPageDiffLeftSummary.Controls.Add(this.summaryBoxLeft);
            // 
            // tabPageDiffLeftDiff
            // 
            this.tabPageDiffLeftDiff.Text = "Diff";
            this.tabPageDiffLeftDiff.Controls.Add(this.DiffBoxLeft);
            // 
            // tabPageDiffRightSummary
            // 
            this.tabPageDiffRightSummary.Text = "Sum";
            this.tabPageDiffRightSummary.Controls.Add(this.summaryBoxRight);
            // 
            // tabPageDiffRightDiff
            // 
            this.tabPageDiffRightDiff.Text = "Diff";
            this.tabPageDiffRightDiff.Controls.Add(this.DiffBoxRight);
            // 
            // tabPageDiffLeftSection
            // 
            this.tabPageDiffLeftSection.Text = "Review";
            this.tabPageDiffLeftSection.Controls.Add(this.ReviewBoxLeft);
            // 
            // tabPageDiffRightSection
            // 
            this.tabPageDiffRightSection.Text = "Review";
            this.tabPageDiffRightSection.Controls.Add(this.ReviewBoxRight);
            // 
            // DiffBoxLeft
            // 
            this.DiffBoxLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DiffBoxLeft.DoubleClick += DiffBoxLeft_Click;
            // 
            // DiffBoxRight
            // 
            this.DiffBoxRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DiffBoxRight.DoubleClick += DiffBoxRight_DoubleClick;
            // 
            // symbolicListViewLeft
            // 
            this.symbolicListViewLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.symbolicListViewLeft.Location = new System.Drawing.Point(252, 0);
            this.symbolicListViewLeft.Name = "symbolicListViewLeft";
            this.symbolicListViewLeft.Size = new System.Drawing.Size(133, 475);
            this.symbolicListViewLeft.TabIndex = 5;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Left;
            this.splitter1.Location = new System.Drawing.Point(543, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 475);
            // 
            // ladderDiagramCtrlLeft
            // 
            this.ladderDiagramCtrlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ladderDiagramCtrlLeft.Location = new System.Drawing.Point(0, 0);
            this.ladderDiagramCtrlLeft.Name = "ladderDiagramCtrlLeft";
            this.ladderDiagramCtrlLeft.Size = new System.Drawing.Size(252, 475);
            this.ladderDiagramCtrlLeft.TabIndex = 3;
            this.ladderDiagramCtrlLeft.Text = "ladderDiagramCtrl2";
            // 
            // ladderDiagramLeftInt0
            // 
            this.ladderDiagramLeftInt0.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // ladderDiagramRightInt0
            // 
            this.ladderDiagramRightInt0.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // ladderDiagramCtrlRight
            // 
            this.ladderDiagramCtrlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ladderDiagramCtrlRight.Location = new System.Drawing.Point(733, 0);
            this.ladderDiagramCtrlRight.Name = "ladderDiagramCtrlRight";
            this.ladderDiagramCtrlRight.Size = new System.Drawing.Size(252, 475);
            this.ladderDiagramCtrlRight.TabIndex = 1;
            this.ladderDiagramCtrlRight.Text = "ladderDiagramCtrl1";
            // 
            // symbolicListViewRight
            // 
            this.symbolicListViewRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.symbolicListViewRight.Location = new System.Drawing.Point(546, 0);
            this.symbolicListViewRight.Name = "symbolicListViewRight";
            this.symbolicListViewRight.Size = new System.Drawing.Size(187, 475);
            this.symbolicListViewRight.TabIndex = 4;
            // 
            // plcMessageViewLeft
            // 
            this.plcMessageViewLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plcMessageViewLeft.Name = "plcMessageViewLeft";
            // 
            // plcMessageViewRight
            // 
            this.plcMessageViewRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plcMessageViewRight.Name = "plcMessageViewRight";
            // 
            // plcButtonsLeft
            // 
            this.plcButtonsLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plcButtonsLeft.Name = "plcButtonsLeft";
            // 
            // plcButtonsRight
            // 
            this.plcButtonsRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plcButtonsRight.Name = "plcButtonsRight";
            // 
            // mCodesViewLeft
            // 
            this.mCodesViewLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mCodesViewLeft.Name = "mCodesViewLeft";
            // 
            // velretorKeyboardLeft
            // 
            this.velretorKeyboardLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.velretorKeyboardLeft.Name = "velretorKeybordLeft";
            // 
            // velretorKeyboardRight
            // 
            this.velretorKeyboardRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.velretorKeyboardRight.Name = "velretorKeybordRight";
            // 
            // mCodesViewRight
            // 
            this.mCodesViewRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mCodesViewRight.Name = "mCodesViewRight";
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter2.Location = new System.Drawing.Point(385, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(3, 475);
            // 
            // splitter3
            // 
            this.splitter3.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter3.Location = new System.Drawing.Point(388, 0);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(3, 475);
            // 
            // panelLeft
            // 
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Controls.Add(this.symbolicListViewLeft);
            this.panelLeft.Controls.Add(this.plcMessageViewLeft);
            this.panelLeft.Controls.Add(this.plcButtonsLeft);
            this.panelLeft.Controls.Add(this.mCodesViewLeft);
            this.panelLeft.Controls.Add(this.velretorKeyboardLeft);
            this.panelLeft.Controls.Add(this.spLeft);
            this.panelLeft.Controls.Add(this.DiffTabLeft);
            // 
            // panelRight
            // 
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Controls.Add(this.symbolicListViewRight);
            this.panelRight.Controls.Add(this.plcMessageViewRight);
            this.panelRight.Controls.Add(this.plcButtonsRight);
            this.panelRight.Controls.Add(this.mCodesViewRight);
            this.panelRight.Controls.Add(this.velretorKeyboardRight);
            this.panelRight.Controls.Add(this.spRight);
            this.panelRight.Controls.Add(this.DiffTabRight);
            // 
            // spRight
            // 
            this.spRight.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // spLeft
            // 
            this.spLeft.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // summaryBoxLeft
            // 
				this.summaryBoxLeft.Dock = System.Windows.Forms.DockStyle.Fill;
				this.summaryBoxLeft.Multiline = true;
                this.summaryBoxLeft.Size = new Size(100,100);
            // 
            // summaryBoxRight
            // 
            this.summaryBoxRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.summaryBoxRight.Multiline = true;
            this.summaryBoxRight.Size = new Size(100, 100);
            // 
            // tabLeft
            // 
            this.tabLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLeft.Controls.Add(this.tabPageLeft0);
            this.tabLeft.Controls.Add(this.tabPageLeft1);
            // 
            // tabRight
            // 
            this.tabRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.tabRight.Controls.Add(this.tabPageRight0);
            this.tabRight.Controls.Add(this.tabPageRight1);
            // 
            // tabPageLeft0
            // 
            this.tabPageLeft0.Controls.Add(this.ladderDiagramCtrlLeft);
            this.tabPageLeft0.Text = "Main";
            // 
            // tabPageRight0
            // 
            this.tabPageRight0.Controls.Add(this.ladderDiagramCtrlRight);
            this.tabPageRight0.Text = "Main";
            // 
            // tabPageLeft1
            // 
            this.tabPageLeft1.Controls.Add(this.ladderDiagramLeftInt0);
            this.tabPageLeft1.Text = "Int0";
            // 
            // tabPageRight1
            // 
            this.tabPageRight1.Controls.Add(this.ladderDiagramRightInt0);
            this.tabPageRight1.Text = "Int0";
            //
            //Review
            this.ReviewBoxLeft.Name = "reviewBoxLeft";
            this.ReviewBoxLeft.Dock = DockStyle.Fill;
            this.ReviewBoxLeft.Location = new Point(0, 0);
            this.ReviewBoxLeft.Size = new Size(200, 200);
            this.ReviewBoxLeft.AfterSelect += new TreeViewEventHandler(ReviewBoxLeft_AfterSelect);
            this.ReviewBoxRight.Name = "reviewBoxRight";
            this.ReviewBoxRight.Dock = DockStyle.Fill;
            this.ReviewBoxRight.Location = new Point(0, 0);
            this.ReviewBoxRight.Size = new Size(200, 200);
            this.ReviewBoxRight.AfterSelect += new TreeViewEventHandler(ReviewBoxRight_AfterSelect);
            // 
            // LadderComp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(985, 475);
            this.Controls.Add(this.tabLeft);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.splitter3);
            this.Controls.Add(this.tabRight);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.panelRight);

            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "LadderComp";
            this.Text = "LadderComp";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Reads the selected diff entry's text as a vertical scroll offset and applies it to both
        /// Main ladders so they line up; an entry "120" scrolls both to y = 120. Non-numeric text
        /// or a non-string item throws, and the exception is swallowed. A null selection converts
        /// to 0 and scrolls to the top.
        /// </summary>
        private void DiffBoxLeft_Click(object sender, EventArgs e)
        {
            try
            {
                int pos = Convert.ToInt32((string)DiffBoxLeft.SelectedItem);
                ladderDiagramCtrlLeft.AutoScrollPosition = new Point(0, pos);
                ladderDiagramCtrlRight.AutoScrollPosition = new Point(0, pos);
            }
            catch { }

        }

        /// <summary>
        /// Same as the left handler: either diff list moves both Main ladders, never the Int0 ones.
        /// </summary>
        private void DiffBoxRight_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                int pos = Convert.ToInt32((string)DiffBoxRight.SelectedItem);
                ladderDiagramCtrlLeft.AutoScrollPosition = new Point(0, pos);
                ladderDiagramCtrlRight.AutoScrollPosition = new Point(0, pos);
            }
            catch { }

        }

        /// <summary>
        /// Each review node's Tag carries an int row position. It is used both as the element index
        /// for the yellow focus and as the scroll offset. A missing node or a non-int Tag throws
        /// inside the try and is ignored.
        /// </summary>
        private void ReviewBoxRight_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (EnableReviewAfterSelectRight)
            {
                try
                {
                    int pos = (int)ReviewBoxRight.SelectedNode.Tag;

                    ladderDiagramCtrlRight.YellowFocused = ladderDiagramCtrlRight.Elements[0, pos];
                    ladderDiagramCtrlRight.AutoScrollPosition = new Point(0, pos);
                }
                catch { }
            }
        }

        /// <summary>
        /// Mirror of the right handler, acting only on the left Main ladder.
        /// </summary>
        private void ReviewBoxLeft_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (EnableReviewAfterSelectLeft)
            {
                try
                {
                    int pos = (int)ReviewBoxLeft.SelectedNode.Tag;

                    ladderDiagramCtrlLeft.YellowFocused = ladderDiagramCtrlLeft.Elements[0, pos];
                    ladderDiagramCtrlLeft.AutoScrollPosition = new Point(0, pos);
                }
                catch { }
            }
        }

        /// <summary>
        /// Rebuilds both review trees from scratch. Each ladder appends its own entries through
        /// Review, tagged with its tab caption, such as "Main" or "Int0".
        /// </summary>
        private void RefreshPLCReview()
        {
            EnableReviewAfterSelectLeft = false;
            ReviewBoxLeft.Nodes.Clear();
            EnableReviewAfterSelectLeft = true;

            EnableReviewAfterSelectRight = false;
            ReviewBoxRight.Nodes.Clear();
            EnableReviewAfterSelectRight = true;

            for (int i = 0; i < LadderControlsLeft.Count; i++)
            {
                var ladder = LadderControlsLeft[i];
                ladder.Review(ReviewBoxLeft, tabLeft.TabPages[i].Text);
            }
            for (int i = 0; i < LadderControlsRight.Count; i++)
            {
                var ladder = LadderControlsRight[i];
                ladder.Review(ReviewBoxRight, tabRight.TabPages[i].Text);
            }

        }
		/// <summary>
		/// Order matters here. The controls must exist before the programs are built, the programs
		/// must be assigned to the ladders before files are opened, and both files must be loaded
		/// before Compare runs.
		/// </summary>
		public LadderComp(
			string initFileName,
			bool iPCVersion
			)
		{
			InitializeComponent();

			PCVersion = iPCVersion;

			ChannelIndex = -1;

			PLC_Language.Culture = AlnoTo.Language.Culture;

			this.ServiceWindow = true;
            PLC_Language.Culture = AlnoTo.Language.Culture;

            this.isTouchForm = false;
			this.SetMultiChannel = false;
			this.MultiChannel = false;
			this.AutoDrawCaption = false;
            // In the PC version the window becomes sizable and centred on the primary screen. For
            // example, a 1920 × 1080 screen and a 1000 × 500 form give Location (460, 290).
            if (PCVersion)
			{
				this.ControlBox = true;
				this.FormBorderStyle = FormBorderStyle.Sizable;	
				Config.EnableButttonClick = AudioByClick.NONE;
				this.OffsetSoftkeyHeight = -4;
				this.OffsetStatusHeight = -4;
				this.MaximizeBox = true;
				this.MinimizeBox = true;
				this.XPLocationExamine = false;
				this.CloseReally = true;
                this.Location = new Point((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
				this.OffsetLeftWidth = -4;
				this.OffsetRightWidth = -4;
                // Widens the display rectangle by 4 pixels past every edge, 8 in each dimension,
                // matching the -4 offsets set just above.
                DisplayScreen.ClientRectangle = new Rectangle(-4, -4, DisplayScreen.ScreenSize.Width + 8, DisplayScreen.ScreenSize.Height + 8);				
			}

            plcMessageViewRight.SetFatherForm(this);
            plcMessageViewLeft.SetFatherForm(this);
            plcButtonsRight.SetFatherForm(this);
            plcButtonsLeft.SetFatherForm(this);
            mCodesViewRight.SetFatherForm(this);
            mCodesViewLeft.SetFatherForm(this);
            // Main is added before Int0 so that list index i matches tab page i.
            LadderControlsLeft.Add(ladderDiagramCtrlLeft);
            LadderControlsLeft.Add(ladderDiagramLeftInt0);
            LadderControlsRight.Add(ladderDiagramCtrlRight);
            LadderControlsRight.Add(ladderDiagramRightInt0);
            // Each ladder's SynchroEvent scrolls its counterpart on the opposite side to the row
            // of the element it reports.
            this.ladderDiagramCtrlLeft.SynchroEvent += new LadderDiagramCtrl.SynchroDelegate(ladderDiagramCtrlLeft_SynchroEvent); 
            this.ladderDiagramLeftInt0.SynchroEvent += new LadderDiagramCtrl.SynchroDelegate(ladderDiagramLeftInt0_SynchroEvent);
            this.ladderDiagramCtrlRight.SynchroEvent += new LadderDiagramCtrl.SynchroDelegate(ladderDiagramCtrlRight_SynchroEvent);
            this.ladderDiagramRightInt0.SynchroEvent += new LadderDiagramCtrl.SynchroDelegate(ladderDiagramRightInt0_SynchroEvent);
            // Each PlcProgram receives its side's ladder list and views, plus this form.
            PlcProgramLeft = new PlcProgram(
                  LadderControlsLeft,
                  this.summaryBoxLeft,
                  this.symbolicListViewLeft,
                  this.plcMessageViewLeft,
                  this.plcButtonsLeft,
                  this.mCodesViewLeft,
                  this.velretorKeyboardLeft,
            this);
            PlcProgramRight = new PlcProgram(
              LadderControlsRight,
              this.summaryBoxRight,
              this.symbolicListViewRight,
              this.plcMessageViewRight,
              this.plcButtonsRight,
              this.mCodesViewRight,
              this.velretorKeyboardRight,
            this);




            plcMessageViewLeft.SetLanguageListItems(Config.LanguageStrings);
            mCodesViewLeft.SetLanguageListItems(Config.LanguageStrings);
            plcButtonsLeft.SetLanguageListItems(Config.LanguageStrings);           
            plcMessageViewLeft.SetFatherForm(this);
            mCodesViewLeft.SetFatherForm(this);
            plcButtonsLeft.SetFatherForm(this);
            this.plcMessageViewLeft.Font = this.Font;
            this.mCodesViewLeft.Font = this.Font;
            this.plcButtonsLeft.Font = this.Font;

            plcMessageViewRight.SetLanguageListItems(Config.LanguageStrings);
            mCodesViewRight.SetLanguageListItems(Config.LanguageStrings);
            plcButtonsRight.SetLanguageListItems(Config.LanguageStrings);           
            plcMessageViewRight.SetFatherForm(this);
            mCodesViewRight.SetFatherForm(this);
            plcButtonsRight.SetFatherForm(this);
            this.plcMessageViewRight.Font = this.Font;
            this.mCodesViewRight.Font = this.Font;
            this.plcButtonsRight.Font = this.Font;

            // The ladders and symbol lists reach their program through this property, so it must
            // be set before OpenAllLadder fills them.
            ladderDiagramCtrlLeft.PlcProgram = PlcProgramLeft;
            ladderDiagramLeftInt0.PlcProgram = PlcProgramLeft;
            symbolicListViewLeft.PlcProgram = PlcProgramLeft;

            ladderDiagramCtrlRight.PlcProgram = PlcProgramRight;
            ladderDiagramRightInt0.PlcProgram = PlcProgramRight;
            symbolicListViewRight.PlcProgram = PlcProgramRight;

            ladderDiagramCtrlLeft.ContextMenu = null;
            ladderDiagramCtrlRight.ContextMenu = null;
            symbolicListViewLeft.ContextMenu = null;
            symbolicListViewRight.ContextMenu = null;
            // Init..
            fFileName = initFileName;
            try
            {
                // FileShare.ReadWrite lets the file be read even while another process holds it
                // open for writing. The reader is disposed in finally whether the load succeeds or
                // not.
                BinaryReader Reader = new BinaryReader(File.Open(fFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                try
                {
                    PlcProgramLeft.OpenAllLadder(Reader, false);
                }
                finally
                {
                    if (Reader != null) ((IDisposable)Reader).Dispose();
                }


                // If the dialog is cancelled the right program stays empty, yet the title is still
                // set and Compare still runs against it.
                FileDialogOpenNew a = new FileDialogOpenNew(this);
                try
                {
                if (a.ShowDialog() == DialogResult.OK)
                {
                    BinaryReader Reader1 = new BinaryReader(File.Open(a.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                    try
                    {
                        PlcProgramRight.OpenAllLadder(Reader1, false);
                    }
                    finally
                    {
                        if (Reader1 != null) ((IDisposable)Reader1).Dispose();
                    }

                }
                // The title shows both file names joined by a dashed separator.
                this.Text = fFileName + " ----- " + a.FileName;
                }
                finally
                {
                    a.Dispose();
                }
                PlcProgramLeft.Compare(PlcProgramRight);
            }
            catch (Exception E)
            {
                VELRETORMessageBox.Show(this, E.Message);
                // Any failure while opening, loading or comparing shows the message and stops
                // here, so the review trees are never filled.
                return;
            }

            // Reached only after both loads and Compare succeed.
            ReviewBoxLeft.BackColor = System.Drawing.SystemColors.Window;
            ReviewBoxRight.BackColor = System.Drawing.SystemColors.Window;
            RefreshPLCReview();

        }
		













		/// <summary>
		/// Empties the ladder lists and drops both program references before the base cleanup runs.
		/// </summary>
		public override void DisposeAll()
		{
            if (LadderControlsLeft != null)
            {
                LadderControlsLeft.Clear();
            }
            if (LadderControlsRight != null)
            {
                LadderControlsRight.Clear();
            }
            if (PlcProgramLeft != null)
            {
                PlcProgramLeft = null;
            }
            if (PlcProgramRight != null)
            {
                PlcProgramRight = null;
            }
			base.DisposeAll();
		}



        /// <summary>
        /// The row of the element reported by the right Int0 ladder becomes the left Int0 ladder's
        /// scroll offset; the three handlers below follow the same pattern.
        /// </summary>
        private void ladderDiagramRightInt0_SynchroEvent(LadderElement pair)
        {
            ladderDiagramLeftInt0.AutoScrollPosition = new Point(0, pair.myIndex.Y);
        }

        private void ladderDiagramCtrlRight_SynchroEvent(LadderElement pair)
        {
            ladderDiagramCtrlLeft.AutoScrollPosition = new Point(0, pair.myIndex.Y);
        }
        private void ladderDiagramLeftInt0_SynchroEvent(LadderElement pair)
        {
            ladderDiagramRightInt0.AutoScrollPosition = new Point(0, pair.myIndex.Y);
        }

        private void ladderDiagramCtrlLeft_SynchroEvent(LadderElement pair)
        {
            ladderDiagramCtrlRight.AutoScrollPosition = new Point(0, pair.myIndex.Y);
        }
		#endregion


		/// <summary>
		/// In the PC version the base location check is skipped entirely; otherwise it is deferred
		/// to the base.
		/// </summary>
		public override void LocationExamine()
		{
			if(!PCVersion) base.LocationExamine();
		}
	}
	#endregion
}
