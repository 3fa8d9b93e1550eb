/*
 * Dialog for defining a custom box: the user types a name and builds a list of at most five wire
 * symbols, each chosen through a PickForm. Picking is disabled once the list holds five entries
 * and enabled again after a delete. Symbol-edit requests raised inside the picker are forwarded to
 * the owning PlcForm. OK and Cancel only set the dialog result, and the entered name and wire list
 * stay readable through the public NameBox and wireBox fields.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace MelbeDor
{
	public class NewCustomBox : System.Windows.Forms.Form
	{
        /// <summary>
        /// Diagram the dialog was opened from; it supplies the PickForm and the route to the
        /// PlcForm.
        /// </summary>
        LadderDiagramCtrl ParentDiagram;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button CancelButton;
        public System.Windows.Forms.TextBox NameBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button deleteWireButton;
        public System.Windows.Forms.ListBox wireBox;
        private System.Windows.Forms.Button PickSymButton;

        public NewCustomBox( LadderDiagramCtrl iParent)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            ParentDiagram = iParent;
        }


        private void deleteWireButton_Click(object sender, System.EventArgs e)
        {
            wireBox.Items.Remove(wireBox.SelectedItem);
            PickSymButton.Enabled = true;
        }


        /// <summary>
        /// The cast requires the parent form of the diagram's program to be a PlcForm; any other
        /// form type raises InvalidCastException.
        /// </summary>
        void pf_EditSymbolEvent(string name)
        {
            ((PlcForm)(ParentDiagram.PlcProgram.ParentForm)).EditSymbolFromPopup(name);
        }

        private void PickSymButton_Click(object sender, System.EventArgs e)
        {
            PickForm pf = new PickForm(ParentDiagram);
            pf.EditSymbolEvent += new PickForm.EditSymbolDel(pf_EditSymbolEvent);
            pf.TopMost = true;
            if (pf.ShowDialog() == DialogResult.OK)
            {
                wireBox.Items.Add(pf.Picked);

                // After the fifth add the count is 5, which exceeds 4 and disables further picks.
                if (wireBox.Items.Count > 4)
                {
                    PickSymButton.Enabled = false;
                }

            }
            pf.Dispose();


        }



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		#region Windows Form Designer generated code
		/// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.OKButton = new System.Windows.Forms.Button();
            this.NameBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.CancelButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.wireBox = new System.Windows.Forms.ListBox();
            this.deleteWireButton = new System.Windows.Forms.Button();
            this.PickSymButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(260, 27);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(82, 20);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "OK";
            // 
            // NameBox
            // 
            this.NameBox.Location = new System.Drawing.Point(131, 24);
            this.NameBox.Name = "NameBox";
            this.NameBox.Size = new System.Drawing.Size(100, 23);
            this.NameBox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Name:";
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(260, 53);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(82, 20);
            this.CancelButton.TabIndex = 3;
            this.CancelButton.Text = "Cancel";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(13, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "Wires:";
            // 
            // wireBox
            // 
            this.wireBox.Location = new System.Drawing.Point(131, 77);
            this.wireBox.Name = "wireBox";
            this.wireBox.Size = new System.Drawing.Size(100, 98);
            this.wireBox.TabIndex = 6;
            // 
            // deleteWireButton
            // 
            this.deleteWireButton.Location = new System.Drawing.Point(260, 79);
            this.deleteWireButton.Name = "deleteWireButton";
            this.deleteWireButton.Size = new System.Drawing.Size(82, 20);
            this.deleteWireButton.TabIndex = 10;
            this.deleteWireButton.Text = "Delete Wire";
            this.deleteWireButton.Click += new System.EventHandler(this.deleteWireButton_Click);
            // 
            // PickSymButton
            // 
            this.PickSymButton.Location = new System.Drawing.Point(260, 105);
            this.PickSymButton.Name = "PickSymButton";
            this.PickSymButton.Size = new System.Drawing.Size(82, 20);
            this.PickSymButton.TabIndex = 14;
            this.PickSymButton.Text = "Pick Sym";
            this.PickSymButton.Click += new System.EventHandler(this.PickSymButton_Click);
            // 
            // NewCustomBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(357, 186);
            this.Controls.Add(this.PickSymButton);
            this.Controls.Add(this.deleteWireButton);
            this.Controls.Add(this.wireBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.NameBox);
            this.Controls.Add(this.OKButton);
            this.Menu = this.mainMenu1;
            this.Name = "NewCustomBox";
            this.Text = "New CustomBox";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
