using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using NCTlib;

namespace ServiceApps
{
  partial class NewAnalForm
  {
    #region WINDOWS CODE
    protected override void Dispose( bool disposing )
    {
        if( disposing )
        {
            if( components != null )
                components.Dispose();
        }
        base.Dispose( disposing );
    }
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    //**********************************************************
    private void InitializeComponent()
    //==========================================================
    {
      this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
      this.menuitemStart = new VelretorMenuItem();
      this.menuItemStop = new VelretorMenuItem();
      this.timer1 = new System.Windows.Forms.Timer();
      this.startBox = new System.Windows.Forms.CheckBox();
      this.trigBox = new System.Windows.Forms.CheckBox();
      this.readyBox = new System.Windows.Forms.CheckBox();
      this.openItem = new VelretorMenuItem();
      this.saveItem = new VelretorMenuItem();
      this.miAnalNew = new VelretorMenuItem();
      this.miAnal7 = new VelretorMenuItem();
      this.miAnal8 = new VelretorMenuItem();
      this.miAnalSaveBmp = new VelretorMenuItem();
      this.OffsetLabel = new System.Windows.Forms.Label();
      this.splitter1 = new System.Windows.Forms.Splitter();
      this.panel1 = new System.Windows.Forms.Panel();
      this.Markerlabel = new System.Windows.Forms.Label();
      this.analCtrl1 = new AnalCtrl();
      this.marker1Item = new VelretorMenuItem();
      this.miSetMark = new VelretorMenuItem();
      this.miMark1px = new VelretorMenuItem();
      this.miMark5px = new VelretorMenuItem();
      this.miMark10px = new VelretorMenuItem();
      this.miMark25px = new VelretorMenuItem();
      this.panel2 = new System.Windows.Forms.Panel();
      this.analPickBoxes1 = new AnalPickBoxes();
      this.panel3 = new System.Windows.Forms.Panel();
      this.labelSampleT = new System.Windows.Forms.Label();
      this.comboSampleT = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.panel3.SuspendLayout();
      this.SuspendLayout();
      // 
      // MainMenuVELRETOR
      // 
      this.mainMenuVELRETOR.MenuItems.Add(this.miAnalNew);
      this.mainMenuVELRETOR.MenuItems.Add(this.openItem);
      this.mainMenuVELRETOR.MenuItems.Add(this.saveItem);
      this.mainMenuVELRETOR.MenuItems.Add(this.menuitemStart);
      this.mainMenuVELRETOR.MenuItems.Add(this.menuItemStop);
      this.mainMenuVELRETOR.MenuItems.Add(this.marker1Item);
      this.mainMenuVELRETOR.MenuItems.Add(this.miAnal7);
      this.mainMenuVELRETOR.MenuItems.Add(this.miAnal8);
      this.mainMenuVELRETOR.MenuItems.Add(this.miAnalSaveBmp);
      // 
      // hScrollBar1
      // 
      this.hScrollBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.hScrollBar1.Enabled = false;
      this.hScrollBar1.Location = new System.Drawing.Point(0, 587);
      this.hScrollBar1.Name = "hScrollBar1";
      this.hScrollBar1.Size = new System.Drawing.Size(471, 13);
      this.hScrollBar1.TabIndex = 2;
      this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
      // 
      // menuitemStart
      // 
      this.menuitemStart.Command += new VelretorMenuItem.tCommand(this.menuitemStart_Command);
      this.menuitemStart.MenuImage = null;
      this.menuitemStart.Text = "Start";
      this.menuitemStart.Type = VelretorMenuItem.tItemMode.None;
      this.menuitemStart.Click += new System.EventHandler(this.menuitemStart_Click);
      // 
      // menuItemStop
      // 
      this.menuItemStop.Command += new VelretorMenuItem.tCommand(this.menuItemStop_Command);
      this.menuItemStop.MenuImage = null;
      this.menuItemStop.Text = "Stop";
      this.menuItemStop.Type = VelretorMenuItem.tItemMode.None;
      this.menuItemStop.Click += new System.EventHandler(this.menuItemStop_Click);
      // 
      // timer1
      // 
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // startBox
      // 
      this.startBox.Enabled = false;
      this.startBox.Location = new System.Drawing.Point(3, 5);
      this.startBox.Name = "startBox";
      this.startBox.Size = new System.Drawing.Size(59, 20);
      this.startBox.TabIndex = 3;
      this.startBox.Text = "Start";
      // 
      // trigBox
      // 
      this.trigBox.Enabled = false;
      this.trigBox.Location = new System.Drawing.Point(68, 5);
      this.trigBox.Name = "trigBox";
      this.trigBox.Size = new System.Drawing.Size(52, 20);
      this.trigBox.TabIndex = 4;
      this.trigBox.Text = "Trig";
      // 
      // readyBox
      // 
      this.readyBox.Enabled = false;
      this.readyBox.Location = new System.Drawing.Point(126, 5);
      this.readyBox.Name = "readyBox";
      this.readyBox.Size = new System.Drawing.Size(67, 20);
      this.readyBox.TabIndex = 5;
      this.readyBox.Text = "Ready";
      // 
      // openItem
      // 
      this.openItem.Command += new VelretorMenuItem.tCommand(this.openItem_Command);
      this.openItem.MenuImage = null;
      this.openItem.Text = "Open Set.";
      this.openItem.Type = VelretorMenuItem.tItemMode.None;
      this.openItem.Click += new System.EventHandler(this.openItem_Click);
      // 
      // saveItem
      // 
      this.saveItem.Command += new VelretorMenuItem.tCommand(this.saveItem_Command);
      this.saveItem.MenuImage = null;
      this.saveItem.Text = "Save Set.";
      this.saveItem.Type = VelretorMenuItem.tItemMode.None;
      this.saveItem.Click += new System.EventHandler(this.saveItem_Click);
      // 
      // miAnalNew
      // 
      this.miAnalNew.Command += new VelretorMenuItem.tCommand(this.miAnalNew_Command);
      this.miAnalNew.MenuImage = null;
      this.miAnalNew.Text = "New";
      this.miAnalNew.Type = VelretorMenuItem.tItemMode.None;
      this.miAnalNew.Click += new System.EventHandler(this.miAnalNew_Click);
      // 
      // miAnal7
      // 
      this.miAnal7.MenuImage = null;
      this.miAnal7.Text = "";
      this.miAnal7.Type = VelretorMenuItem.tItemMode.None;
      // 
      // miAnal8
      // 
      this.miAnal8.MenuImage = null;
      this.miAnal8.Text = "";
      this.miAnal8.Type = VelretorMenuItem.tItemMode.None;
      // 
      // miAnalSaveBmp
      // 
      this.miAnalSaveBmp.Command += new VelretorMenuItem.tCommand(this.miAnalSaveBmp_Command);
      this.miAnalSaveBmp.MenuImage = null;
      this.miAnalSaveBmp.Text = "Save Bmp";
      this.miAnalSaveBmp.Type = VelretorMenuItem.tItemMode.None;
      // 
      // OffsetLabel
      // 
      this.OffsetLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.OffsetLabel.BackColor = System.Drawing.Color.Black;
      this.OffsetLabel.ForeColor = System.Drawing.Color.Yellow;
      this.OffsetLabel.Location = new System.Drawing.Point(3, 550);
      this.OffsetLabel.Name = "OffsetLabel";
      this.OffsetLabel.Size = new System.Drawing.Size(87, 20);
      this.OffsetLabel.Text = "Offset";
      this.OffsetLabel.Visible = false;
      // 
      // splitter1
      // 
      this.splitter1.BackColor = System.Drawing.SystemColors.ActiveCaption;
      this.splitter1.Location = new System.Drawing.Point(500, 0);
      this.splitter1.Name = "splitter1";
      this.splitter1.Size = new System.Drawing.Size(10, 600);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.Markerlabel);
      this.panel1.Controls.Add(this.OffsetLabel);
      this.panel1.Controls.Add(this.analCtrl1);
      this.panel1.Controls.Add(this.hScrollBar1);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(503, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(471, 600);
      // 
      // Markerlabel
      // 
      this.Markerlabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.Markerlabel.BackColor = System.Drawing.Color.Black;
      this.Markerlabel.ForeColor = System.Drawing.Color.Magenta;
      this.Markerlabel.Location = new System.Drawing.Point(382, 550);
      this.Markerlabel.Name = "Markerlabel";
      this.Markerlabel.Size = new System.Drawing.Size(87, 20);
      this.Markerlabel.Text = "Marker";
      this.Markerlabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
      this.Markerlabel.Visible = false;
      // 
      // analCtrl1
      // 
      this.analCtrl1.BackColor = System.Drawing.Color.Black;
      this.analCtrl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.analCtrl1.Location = new System.Drawing.Point(0, 0);
      this.analCtrl1.Name = "analCtrl1";
      this.analCtrl1.NrOfLines = 18;
      this.analCtrl1.Size = new System.Drawing.Size(471, 587);
      this.analCtrl1.TabIndex = 1;
      this.analCtrl1.Text = "analCtrl1";
      // 
      // marker1Item
      // 
      this.marker1Item.MenuImage = null;
      this.marker1Item.MenuItems.Add(this.miSetMark);
      this.marker1Item.MenuItems.Add(this.miMark1px);
      this.marker1Item.MenuItems.Add(this.miMark5px);
      this.marker1Item.MenuItems.Add(this.miMark10px);
      this.marker1Item.MenuItems.Add(this.miMark25px);
      this.marker1Item.Text = "Marker";
      this.marker1Item.Type = VelretorMenuItem.tItemMode.Popup;
      // 
      // miSetMark
      // 
      this.miSetMark.Command += new VelretorMenuItem.tCommand(this.miSetMark_Command);
      this.miSetMark.MenuImage = null;
      this.miSetMark.Text = "Set Marker";
      this.miSetMark.Type = VelretorMenuItem.tItemMode.Checkbox;
      // 
      // miMark1px
      // 
      this.miMark1px.Checked = true;
      this.miMark1px.Command += new VelretorMenuItem.tCommand(this.miMark1px_Command);
      this.miMark1px.MenuImage = null;
      this.miMark1px.Text = "1 px";
      this.miMark1px.Type = VelretorMenuItem.tItemMode.Radio;
      // 
      // miMark5px
      // 
      this.miMark5px.Command += new VelretorMenuItem.tCommand(this.miMark5px_Command);
      this.miMark5px.MenuImage = null;
      this.miMark5px.Text = "5 px";
      this.miMark5px.Type = VelretorMenuItem.tItemMode.Radio;
      // 
      // miMark10px
      // 
      this.miMark10px.Command += new VelretorMenuItem.tCommand(this.miMark10px_Command);
      this.miMark10px.MenuImage = null;
      this.miMark10px.Text = "10 px";
      this.miMark10px.Type = VelretorMenuItem.tItemMode.Radio;
      // 
      // miMark25px
      // 
      this.miMark25px.Command += new VelretorMenuItem.tCommand(this.miMark25px_Command);
      this.miMark25px.MenuImage = null;
      this.miMark25px.Text = "25 px";
      this.miMark25px.Type = VelretorMenuItem.tItemMode.Radio;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.analPickBoxes1);
      this.panel2.Controls.Add(this.panel3);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
      this.panel2.Location = new System.Drawing.Point(0, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(500, 600);
      // 
      // analPickBoxes1
      // 
      this.analPickBoxes1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.analPickBoxes1.Location = new System.Drawing.Point(0, 0);
      this.analPickBoxes1.Name = "analPickBoxes1";
      this.analPickBoxes1.NrOfBoxes = 18;
      this.analPickBoxes1.Size = new System.Drawing.Size(500, 572);
      this.analPickBoxes1.TabIndex = 0;
      this.analPickBoxes1.Text = "analPickBoxes1";
      this.analPickBoxes1.Validated += new AnalPickBoxes.ValidatedDelegate(this.analPickBoxes1_Validated);
      // 
      // panel3
      // 
      this.panel3.Controls.Add(this.labelSampleT);
      this.panel3.Controls.Add(this.comboSampleT);
      this.panel3.Controls.Add(this.label1);
      this.panel3.Controls.Add(this.startBox);
      this.panel3.Controls.Add(this.trigBox);
      this.panel3.Controls.Add(this.readyBox);
      this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel3.Location = new System.Drawing.Point(0, 572);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(500, 28);
      // 
      // labelSampleT
      // 
      this.labelSampleT.Location = new System.Drawing.Point(438, 5);
      this.labelSampleT.Name = "labelSampleT";
      this.labelSampleT.Size = new System.Drawing.Size(101, 20);
      this.labelSampleT.Text = "0.01 sec";
      // 
      // comboSampleT
      // 
      this.comboSampleT.Items.Add("PLC cycle");
      this.comboSampleT.Items.Add("NC cycle");
      this.comboSampleT.Location = new System.Drawing.Point(336, 2);
      this.comboSampleT.Name = "comboSampleT";
      this.comboSampleT.Size = new System.Drawing.Size(100, 23);
      this.comboSampleT.TabIndex = 6;
      this.comboSampleT.SelectedIndexChanged += new System.EventHandler(this.comboSampleT_SelectedIndexChanged);
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(240, 5);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(101, 20);
      this.label1.Text = "Sampling Rate:";
      // 
      // NewAnalForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(974, 620);
      this.ClientPanel.Controls.Add(this.panel1);
      this.ClientPanel.Controls.Add(this.splitter1);
      this.ClientPanel.Controls.Add(this.panel2);
      this.Location = new System.Drawing.Point(0, 0);
      this.Name = "NewAnalForm";
      this.Text = "Logic Analyser";
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NewAnalForm_KeyDown);
      this.panel1.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.panel3.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
