using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System;

namespace MelbeDor
{
    public class ImportSymbolsForm : AcceptForm
    { 
        public enum ImportResults { OverWrite, Add, AddAndReplace, Cancel };

        ImportResults fRes = ImportResults.Cancel;

        private IContainer components;
        private CancelAcceptButton OverWriteButton;
        private Button AddButton;
        private Button AddReplaceButton;
        private CancelAcceptButton CancelBut;

        
        public ImportSymbolsForm()
        {
            InitializeComponent();
            this.AcceptButton = OverWriteButton;
            this.CancelButton = CancelBut;

            CloseReally = true;

            if (PlcForm.PCVersion == true)
            {
                this.isTouchForm = false;
                this.Controls.Remove(this.captionBar);
                this.ClientPanel.Dock = DockStyle.Fill;
                ClientPanel.BackColor = SystemColors.Control;
                this.FormBorderStyle = FormBorderStyle.Sizable;

                OffsetSoftkeyHeight = -4;
                OffsetStatusHeight = -4;

                this.ControlBox = true;
                this.MinimizeBox = false;
                this.MaximizeBox = false;
                XPLocationExamine = false; CloseReally = true;


                Height -= CalraDor.Display.MenuBarHeight;
            }
            else
                SetFormStyle();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.OverWriteButton = new CancelAcceptButton();
            this.AddButton = new Button();
            this.AddReplaceButton = new Button();
            this.CancelBut = new CancelAcceptButton();
            this.ClientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionBar
            // 
            this.captionBar.Font = new Font("Arial", 10F, FontStyle.Regular);
            this.captionBar.Size = new Size(442, 32);
            this.captionBar.Text = "ImportSymbolsForm";
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.CancelBut);
            this.ClientPanel.Controls.Add(this.AddReplaceButton);
            this.ClientPanel.Controls.Add(this.AddButton);
            this.ClientPanel.Controls.Add(this.OverWriteButton);
            this.ClientPanel.Size = new Size(442, 77);
            // 
            // OverWriteButton
            // 
            this.OverWriteButton.Location = new Point(19, 13);
            this.OverWriteButton.Name = "OverWriteButton";
            this.OverWriteButton.Size = new Size(97, 52);
            this.OverWriteButton.TabIndex = 0;
            this.OverWriteButton.Text = "OverWrite";
            this.OverWriteButton.Click += new EventHandler(this.OverWriteButton_Click);
            // 
            // AddButton
            // 
            this.AddButton.Location = new Point(122, 13);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new Size(97, 52);
            this.AddButton.TabIndex = 1;
            this.AddButton.Text = "Add";
            this.AddButton.Click += new EventHandler(this.AddButton_Click);
            // 
            // AddReplaceButton
            // 
            this.AddReplaceButton.Location = new Point(225, 13);
            this.AddReplaceButton.Name = "AddReplaceButton";
            this.AddReplaceButton.Size = new Size(97, 52);
            this.AddReplaceButton.TabIndex = 2;
            this.AddReplaceButton.Text = "Add + Replace";
            this.AddReplaceButton.Click += new EventHandler(this.AddReplaceButton_Click);
            // 
            // CancelBut
            // 
            this.CancelBut.Location = new Point(328, 13);
            this.CancelBut.Name = "CancelBut";
            this.CancelBut.Size = new Size(97, 52);
            this.CancelBut.TabIndex = 3;
            this.CancelBut.Text = "Cancel";
            this.CancelBut.Click += new EventHandler(this.CancelButton_Click);
            // 
            // ImportSymbolsForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(446, 113);
            this.ClientSizeMain = new Size(442, 77);
            this.Location = new Point(0, 0);
            this.Name = "ImportSymbolsForm";
            this.SavedBounds = new Rectangle(15, 64, 446, 113);
            this.Text = "ImportSymbolsForm";
            this.ClientPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public ImportResults ImportResult
        {
            get { return fRes; }
        }
        public override void SetFormStyle()
        {
            base.SetFormStyle();
            SetMyFormStyle();
        }

        private void SetMyFormStyle()
        {
            SuspendLayout();


            ResumeLayout();
        }

        public override void SetControlsColor()
        {
            if (PlcForm.PCVersion == false)
                base.SetControlsColor();
        }

        private void OverWriteButton_Click(object sender, System.EventArgs e)
        {
            fRes = ImportResults.OverWrite;
            this.DialogResult = DialogResult.OK;
            this.Close();

        }

        private void AddButton_Click(object sender, System.EventArgs e)
        {
            fRes = ImportResults.Add;
            this.DialogResult = DialogResult.OK;
            this.Close();

        }


        private void AddReplaceButton_Click(object sender, System.EventArgs e)
        {
            fRes = ImportResults.AddAndReplace;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }


        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            fRes = ImportResults.Cancel;
            this.DialogResult = DialogResult.Cancel;
            this.Close();

        }
    }
}
