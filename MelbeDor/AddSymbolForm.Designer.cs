namespace MelbeDor {
    partial class AddSymbolForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddSymbolForm));
            this.OriginalTextBox = new NCTlib.NumericTextBox();
            this.PhysAddrBox = new NCTlib.NumericTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.OKBut = new CancelAcceptButton();
            this.CancelBut = new CancelAcceptButton();
            this.label3 = new System.Windows.Forms.Label();
            this.RemarkBox = new NCTlib.NumericTextBox();
            this.ValueButton = new System.Windows.Forms.RadioButton();
            this.ReferenceButton = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.BaseBox = new NCTlib.NumericTextBox();
            this.OffsetBox = new NCTlib.NumericTextBox();
            this.BitBox = new NCTlib.NumericTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ClientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionBar
            // 
            resources.ApplyResources(this.captionBar, "captionBar");
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.label6);
            this.ClientPanel.Controls.Add(this.BitBox);
            this.ClientPanel.Controls.Add(this.OffsetBox);
            this.ClientPanel.Controls.Add(this.BaseBox);
            this.ClientPanel.Controls.Add(this.label5);
            this.ClientPanel.Controls.Add(this.label4);
            this.ClientPanel.Controls.Add(this.ReferenceButton);
            this.ClientPanel.Controls.Add(this.ValueButton);
            this.ClientPanel.Controls.Add(this.RemarkBox);
            this.ClientPanel.Controls.Add(this.label3);
            this.ClientPanel.Controls.Add(this.CancelBut);
            this.ClientPanel.Controls.Add(this.OKBut);
            this.ClientPanel.Controls.Add(this.label2);
            this.ClientPanel.Controls.Add(this.label1);
            this.ClientPanel.Controls.Add(this.PhysAddrBox);
            this.ClientPanel.Controls.Add(this.OriginalTextBox);
            resources.ApplyResources(this.ClientPanel, "ClientPanel");
            // 
            // OriginalTextBox
            // 
            this.OriginalTextBox.AllEnabled = true;
            this.OriginalTextBox.HideSelection = false;
            resources.ApplyResources(this.OriginalTextBox, "OriginalTextBox");
            this.OriginalTextBox.Name = "OriginalTextBox";
            this.OriginalTextBox.VisibleDecimal = true;
            this.OriginalTextBox.VisibleIncrement = true;
            this.OriginalTextBox.VisibleNegative = true;
            // 
            // PhysAddrBox
            // 
            this.PhysAddrBox.AllEnabled = true;
            this.PhysAddrBox.HideSelection = false;
            resources.ApplyResources(this.PhysAddrBox, "PhysAddrBox");
            this.PhysAddrBox.Name = "PhysAddrBox";
            this.PhysAddrBox.VisibleDecimal = true;
            this.PhysAddrBox.VisibleIncrement = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // OKBut
            // 
            resources.ApplyResources(this.OKBut, "OKBut");
            this.OKBut.Name = "OKBut";
            this.OKBut.Click += new System.EventHandler(this.OKBut_Click);
            // 
            // CancelBut
            // 
            resources.ApplyResources(this.CancelBut, "CancelBut");
            this.CancelBut.Name = "CancelBut";
            this.CancelBut.Click += new System.EventHandler(this.CancelBut_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // RemarkBox
            // 
            this.RemarkBox.AllEnabled = true;
            this.RemarkBox.HideSelection = false;
            resources.ApplyResources(this.RemarkBox, "RemarkBox");
            this.RemarkBox.Name = "RemarkBox";
            this.RemarkBox.VisibleDecimal = true;
            this.RemarkBox.VisibleIncrement = true;
            this.RemarkBox.VisibleNegative = true;
            // 
            // ValueButton
            // 
            this.ValueButton.Checked = true;
            resources.ApplyResources(this.ValueButton, "ValueButton");
            this.ValueButton.Name = "ValueButton";
            this.ValueButton.TabStop = false;
            this.ValueButton.CheckedChanged += new System.EventHandler(this.ValueButton_CheckedChanged);
            // 
            // ReferenceButton
            // 
            resources.ApplyResources(this.ReferenceButton, "ReferenceButton");
            this.ReferenceButton.Name = "ReferenceButton";
            this.ReferenceButton.TabStop = false;
            this.ReferenceButton.CheckedChanged += new System.EventHandler(this.ReferenceButton_CheckedChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // BaseBox
            // 
            this.BaseBox.AllEnabled = true;
            resources.ApplyResources(this.BaseBox, "BaseBox");
            this.BaseBox.HideSelection = false;
            this.BaseBox.Name = "BaseBox";
            this.BaseBox.VisibleDecimal = true;
            this.BaseBox.VisibleIncrement = true;
            this.BaseBox.VisibleNegative = false;
            // 
            // OffsetBox
            // 
            this.OffsetBox.AllEnabled = true;
            resources.ApplyResources(this.OffsetBox, "OffsetBox");
            this.OffsetBox.Name = "OffsetBox";
            // 
            // BitBox
            // 
            this.BitBox.AllEnabled = true;
            resources.ApplyResources(this.BitBox, "BitBox");
            this.BitBox.HideSelection = false;
            this.BitBox.Name = "BitBox";
            this.BitBox.VisibleDecimal = true;
            this.BitBox.VisibleIncrement = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // AddSymbolForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ClientSizeMain = new System.Drawing.Size(354, 249);
            this.Name = "AddSymbolForm";
            this.SavedBounds = new System.Drawing.Rectangle(15, 64, 358, 285);
            this.ClientPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public NCTlib.NumericTextBox OriginalTextBox;
        private NCTlib.NumericTextBox PhysAddrBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private CancelAcceptButton OKBut;
        private CancelAcceptButton CancelBut;
        private System.Windows.Forms.Label label3;
        private NCTlib.NumericTextBox RemarkBox;
        private System.Windows.Forms.RadioButton ValueButton;
        private System.Windows.Forms.RadioButton ReferenceButton;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private NCTlib.NumericTextBox BaseBox;
        private NCTlib.NumericTextBox OffsetBox;
        private NCTlib.NumericTextBox BitBox;
        private System.Windows.Forms.Label label6;
    }
}
