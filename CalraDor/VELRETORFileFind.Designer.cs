namespace CalraDor
{
    partial class VELRETORFileFind
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.miFind = new NCTlib.VelretorMenuItem();
            this.miGoto = new NCTlib.VelretorMenuItem();
            this.miCancel = new NCTlib.VelretorMenuItem();
            this.textBoxFind = new NCTlib.NumericTextBox();
            this.labelWhat = new System.Windows.Forms.Label();
            this.panelResult = new System.Windows.Forms.Panel();
            this.listBoxResult = new System.Windows.Forms.ListBox();
            this.labelWhere = new System.Windows.Forms.Label();
            this.labelDirectory = new NCTlib.VELRETORLabel();
            this.labelResult = new System.Windows.Forms.Label();
            this.velretorButton3 = new NCTlib.VELRETORButton();
            this.velretorButton2 = new NCTlib.VELRETORButton();
            this.velretorButton1 = new NCTlib.VELRETORButton();
            this.labelFindDir = new System.Windows.Forms.Label();
            this.miFind4 = new NCTlib.VelretorMenuItem();
            this.miFind5 = new NCTlib.VelretorMenuItem();
            this.miFind6 = new NCTlib.VelretorMenuItem();
            this.miFind7 = new NCTlib.VelretorMenuItem();
            this.miFind8 = new NCTlib.VelretorMenuItem();
            this.miFind9 = new NCTlib.VelretorMenuItem();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenuVELRETOR.MenuItems.Add(this.miFind);
            this.mainMenuVELRETOR.MenuItems.Add(this.miGoto);
            this.mainMenuVELRETOR.MenuItems.Add(this.miCancel);
            this.mainMenuVELRETOR.MenuItems.Add(this.miFind4);
            this.mainMenuVELRETOR.MenuItems.Add(this.miFind5);
            this.mainMenuVELRETOR.MenuItems.Add(this.miFind6);
            this.mainMenuVELRETOR.MenuItems.Add(this.miFind7);
            this.mainMenuVELRETOR.MenuItems.Add(this.miFind8);
            this.mainMenuVELRETOR.MenuItems.Add(this.miFind9);
            // 
            // miFind
            // 
            this.miFind.MenuImage = null;
            this.miFind.Text = "Start search";
            this.miFind.Type = NCTlib.VelretorMenuItem.tItemMode.BUTTON;
            this.miFind.Command += new NCTlib.VelretorMenuItem.tCommand(this.miFind_Command);
            // 
            // miGoto
            // 
            this.miGoto.MenuImage = null;
            this.miGoto.Text = "Go to File";
            this.miGoto.Type = NCTlib.VelretorMenuItem.tItemMode.BUTTON;
            this.miGoto.Command += new NCTlib.VelretorMenuItem.tCommand(this.miGoto_Command);
            // 
            // miCancel
            // 
            this.miCancel.MenuImage = null;
            this.miCancel.Text = "Cancel";
            this.miCancel.Type = NCTlib.VelretorMenuItem.tItemMode.BUTTON;
            this.miCancel.Command += new NCTlib.VelretorMenuItem.tCommand(this.miCancel_Command);
            // 
            // textBoxFind
            // 
            this.textBoxFind.AllEnabled = true;
            this.textBoxFind.Location = new System.Drawing.Point(85, 22);
            this.textBoxFind.Name = "textBoxFind";
            this.textBoxFind.Size = new System.Drawing.Size(120, 23);
            this.textBoxFind.TabIndex = 0;
            // 
            // labelWhat
            // 
            this.labelWhat.Location = new System.Drawing.Point(2, 22);
            this.labelWhat.Name = "labelWhat";
            this.labelWhat.Size = new System.Drawing.Size(80, 20);
            this.labelWhat.Text = "Search for:";
            // 
            // panelResult
            // 
            this.panelResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelResult.Location = new System.Drawing.Point(2, 65);
            this.panelResult.AutoScroll = false;
            this.panelResult.Name = "panelResult";
            this.panelResult.Size = new System.Drawing.Size(315, 114);
            this.panelResult.Controls.Add(this.listBoxResult);
            // 
            // listBoxResult
            // 
            this.listBoxResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxResult.Items.Add("No files found.");
            this.listBoxResult.Location = new System.Drawing.Point(0, 0);
            this.listBoxResult.Name = "listBoxResult";
            this.listBoxResult.Size = new System.Drawing.Size(315, 114);
            this.listBoxResult.TabIndex = 2;
            // 
            // labelWhere
            // 
            this.labelWhere.Location = new System.Drawing.Point(2, 0);
            this.labelWhere.Name = "labelWhere";
            this.labelWhere.Size = new System.Drawing.Size(80, 20);
            this.labelWhere.Text = "Search in:";
            // 
            // labelFindDir
            // 
            this.labelFindDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // labelDirectory
            // 
            this.labelDirectory.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelDirectory.BorderStyle = NCTlib.VELRETORLabel.tBorderStyle.NONE;
            this.labelDirectory.Location = new System.Drawing.Point(85, 0);
            this.labelDirectory.MultiLine = false;
            this.labelDirectory.Name = "labelDirectory";
            this.labelDirectory.ScrollEnable = false;
            this.labelDirectory.Size = new System.Drawing.Size(230, 20);
            this.labelDirectory.TabIndex = 2;
            this.labelDirectory.Text = "\\\\Forder";
            this.labelDirectory.TextAlign = NCTlib.VELRETORLabel.tTextAlign.TOP_LEFT;
            this.labelDirectory.VisibleAllText = false;
            // 
            // labelResult
            // 
            this.labelResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelResult.Location = new System.Drawing.Point(2, 45);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(314, 20);
            this.labelResult.Text = "Search results:";
            // 
            // velretorButton3
            // 
            this.velretorButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.velretorButton3.BorderColor = System.Drawing.SystemColors.GrayText;
            this.velretorButton3.BorderStyle = NCTlib.VELRETORButton.tBorderStyle.NORMAL;
            this.velretorButton3.ButtonState = NCTlib.VELRETORButton.tButtonState.BUTTON_DOWNUP;
            this.velretorButton3.EnableStay = false;
            this.velretorButton3.GlyphImage = null;
            this.velretorButton3.ImageChangeClick = true;
            this.velretorButton3.ImageChecked = false;
            this.velretorButton3.ImageFromTwoBitmap = false;
            this.velretorButton3.ImageNextText = false;
            this.velretorButton3.Location = new System.Drawing.Point(208, 204);
            this.velretorButton3.Multiline = false;
            this.velretorButton3.Name = "velretorButton3";
            this.velretorButton3.SelectedColor = System.Drawing.SystemColors.Highlight;
            this.velretorButton3.Size = new System.Drawing.Size(92, 28);
            this.velretorButton3.TabIndex = 4;
            this.velretorButton3.Text = "Cancel";
            this.velretorButton3.VisibleFocus = true;
            this.velretorButton3.Click += new System.EventHandler(this.velretorButton3_Click);
            // 
            // velretorButton2
            // 
            this.velretorButton2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right) 
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.velretorButton2.BorderColor = System.Drawing.SystemColors.GrayText;
            this.velretorButton2.BorderStyle = NCTlib.VELRETORButton.tBorderStyle.NORMAL;
            this.velretorButton2.ButtonState = NCTlib.VELRETORButton.tButtonState.BUTTON_DOWNUP;
            this.velretorButton2.EnableStay = false;
            this.velretorButton2.GlyphImage = null;
            this.velretorButton2.ImageChangeClick = true;
            this.velretorButton2.ImageChecked = false;
            this.velretorButton2.ImageFromTwoBitmap = false;
            this.velretorButton2.ImageNextText = false;
            this.velretorButton2.Location = new System.Drawing.Point(25, 205);
            this.velretorButton2.Multiline = false;
            this.velretorButton2.Name = "velretorButton2";
            this.velretorButton2.SelectedColor = System.Drawing.SystemColors.Highlight;
            this.velretorButton2.Size = new System.Drawing.Size(160, 28);
            this.velretorButton2.TabIndex = 3;
            this.velretorButton2.Text = "Go to file";
            this.velretorButton2.VisibleFocus = true;
            this.velretorButton2.Click += new System.EventHandler(this.velretorButton2_Click);
            // 
            // velretorButton1
            // 
            this.velretorButton1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.velretorButton1.BorderColor = System.Drawing.SystemColors.GrayText;
            this.velretorButton1.BorderStyle = NCTlib.VELRETORButton.tBorderStyle.NORMAL;
            this.velretorButton1.ButtonState = NCTlib.VELRETORButton.tButtonState.BUTTON_DOWNUP;
            this.velretorButton1.EnableStay = false;
            this.velretorButton1.GlyphImage = null;
            this.velretorButton1.ImageChangeClick = true;
            this.velretorButton1.ImageChecked = false;
            this.velretorButton1.ImageFromTwoBitmap = false;
            this.velretorButton1.ImageNextText = false;
            this.velretorButton1.Location = new System.Drawing.Point(208, 20);
            this.velretorButton1.Multiline = false;
            this.velretorButton1.Name = "velretorButton1";
            this.velretorButton1.SelectedColor = System.Drawing.SystemColors.Highlight;
            this.velretorButton1.Size = new System.Drawing.Size(107, 28);
            this.velretorButton1.TabIndex = 1;
            this.velretorButton1.Text = "Start search";
            this.velretorButton1.VisibleFocus = true;
            this.velretorButton1.Click += new System.EventHandler(this.velretorButton1_Click);
            // 
            // labelFindDir
            // 
            this.labelFindDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFindDir.Location = new System.Drawing.Point(2, 182);
            this.labelFindDir.Name = "labelFindDir";
            this.labelFindDir.Size = new System.Drawing.Size(312, 20);
            this.labelFindDir.Text = "\\\\Folder";
            // 
            // miFind4
            // 
            this.miFind4.MenuImage = null;
            this.miFind4.Text = "";
            this.miFind4.Type = NCTlib.VelretorMenuItem.tItemMode.BUTTON;
            // 
            // miFind5
            // 
            this.miFind5.MenuImage = null;
            this.miFind5.Text = "";
            this.miFind5.Type = NCTlib.VelretorMenuItem.tItemMode.BUTTON;
            // 
            // miFind6
            // 
            this.miFind6.MenuImage = null;
            this.miFind6.Text = "";
            this.miFind6.Type = NCTlib.VelretorMenuItem.tItemMode.BUTTON;
            // 
            // miFind7
            // 
            this.miFind7.MenuImage = null;
            this.miFind7.Text = "";
            this.miFind7.Type = NCTlib.VelretorMenuItem.tItemMode.BUTTON;
            // 
            // miFind8
            // 
            this.miFind8.MenuImage = null;
            this.miFind8.Text = "";
            this.miFind8.Type = NCTlib.VelretorMenuItem.tItemMode.BUTTON;
            // 
            // miFind9
            // 
            this.miFind9.MenuImage = null;
            this.miFind9.Text = "";
            this.miFind9.Type = NCTlib.VelretorMenuItem.tItemMode.BUTTON;
            // 
            // VELRETORFileFind
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(318, 235);
            this.ClientPanel.Controls.Add(this.labelFindDir);
            this.ClientPanel.Controls.Add(this.labelDirectory);
            this.ClientPanel.Controls.Add(this.labelWhere);
            this.ClientPanel.Controls.Add(this.panelResult);
            this.ClientPanel.Controls.Add(this.velretorButton3);
            this.ClientPanel.Controls.Add(this.velretorButton2);
            this.ClientPanel.Controls.Add(this.velretorButton1);
            this.ClientPanel.Controls.Add(this.labelResult);
            this.ClientPanel.Controls.Add(this.labelWhat);
            this.ClientPanel.Controls.Add(this.textBoxFind);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VELRETORFileFind";
            this.Text = "Find";
            this.ResumeLayout(false);

        }



        #endregion

        private NCTlib.NumericTextBox textBoxFind;
        private System.Windows.Forms.Label labelWhat;
        private NCTlib.VELRETORButton velretorButton1;
        private NCTlib.VELRETORButton velretorButton2;
        private NCTlib.VELRETORButton velretorButton3;
        private System.Windows.Forms.Panel panelResult;
        private System.Windows.Forms.ListBox listBoxResult;
        private System.Windows.Forms.Label labelWhere;
        private NCTlib.VELRETORLabel labelDirectory;
        private System.Windows.Forms.Label labelResult;
        private NCTlib.VelretorMenuItem miFind;
        private NCTlib.VelretorMenuItem miGoto;
        private NCTlib.VelretorMenuItem miCancel;
        private System.Windows.Forms.Label labelFindDir;
        private NCTlib.VelretorMenuItem miFind4;
        private NCTlib.VelretorMenuItem miFind5;
        private NCTlib.VelretorMenuItem miFind6;
        private NCTlib.VelretorMenuItem miFind7;
        private NCTlib.VelretorMenuItem miFind8;
        private NCTlib.VelretorMenuItem miFind9;
    }
}
