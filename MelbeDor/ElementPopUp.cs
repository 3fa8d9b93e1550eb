/*
 * Dialog for editing a ladder element's name, index fields, remark, DIFU flag and output flag. The
 * constructor loads the element's DIFU and tail state and enables those check boxes only for
 * elements that support them. It then makes the form an ordinary sizable window on the desktop
 * build, or applies the touch style otherwise, and centres it over the diagram's parent form.
 * FocusedBox follows the text boxes so that a symbol chosen in PickForm lands in the last one
 * used. On OK, the scope check must pass before DIFU is written back and the dialog closes; the
 * other values stay in the public boxes and the Tail property.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NCTlib;
using CalraDor;

namespace MelbeDor
{
	public class ElementPopUp : AcceptForm
	{
		private System.ComponentModel.IContainer components;
		CancelAcceptButton OKButton;
		CancelAcceptButton CancelBut;
		public NumericTextBox NameBox;
		public NumericTextBox IndexBox;
		public NumericTextBox Index2Box;
		Button PickSym;
		Label label4;
		public NumericTextBox RemarkBox;
		public Label PhNameLab;
		public Label PhIndexLab;
		public Label PhIndex2Lab;
		CheckBox difuBox;
		public NumericTextBox Index3Box;
		public Label PhIndex3Lab;
		public NumericTextBox Index4Box;
		public Label PhIndex4Lab;
		public Label NameLabel;
		public Label IndexLabel;
		public Label Index3Label;
		public Label Index2Label;
		public Label Index4Label;
		CheckBox tailBox;
		public ComboBox ScopeCombo;
		public Label ScopeSymLabel;
		/// <summary>
		/// Target for a picked symbol: it starts at NameBox and follows focus changes in the name
		/// and index boxes, and also text changes in IndexBox and Index2Box.
		/// </summary>
		TextBox FocusedBox;

		public LadderDiagramCtrl ParentDiagram;
		/// <summary>
		/// Element being edited; only its RightHandDifu is written back, and only on OK.
		/// </summary>
		MelbeDor.Elements.LadderElement caller;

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
			this.NameLabel = new System.Windows.Forms.Label();
			this.IndexLabel = new System.Windows.Forms.Label();
			this.Index2Label = new System.Windows.Forms.Label();
			this.NameBox = new NCTlib.NumericTextBox();
			this.IndexBox = new NCTlib.NumericTextBox();
			this.Index2Box = new NCTlib.NumericTextBox();
			this.OKButton = new CancelAcceptButton();
			this.CancelBut = new CancelAcceptButton();
			this.PickSym = new System.Windows.Forms.Button();
			this.RemarkBox = new NCTlib.NumericTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.PhNameLab = new System.Windows.Forms.Label();
			this.PhIndexLab = new System.Windows.Forms.Label();
			this.PhIndex2Lab = new System.Windows.Forms.Label();
			this.difuBox = new System.Windows.Forms.CheckBox();
			this.Index3Box = new NCTlib.NumericTextBox();
			this.Index3Label = new System.Windows.Forms.Label();
			this.PhIndex3Lab = new System.Windows.Forms.Label();
			this.Index4Label = new System.Windows.Forms.Label();
			this.Index4Box = new NCTlib.NumericTextBox();
			this.PhIndex4Lab = new System.Windows.Forms.Label();
			this.tailBox = new System.Windows.Forms.CheckBox();
			this.ScopeCombo = new System.Windows.Forms.ComboBox();
			this.ScopeSymLabel = new System.Windows.Forms.Label();
			this.ClientPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// captionBar
			// 
			this.captionBar.Font = new System.Drawing.Font("Arial", 10F);
			this.captionBar.Size = new System.Drawing.Size(584, 32);
			this.captionBar.Text = "Instruction Editor";
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(this.ScopeSymLabel);
			this.ClientPanel.Controls.Add(this.ScopeCombo);
			this.ClientPanel.Controls.Add(this.tailBox);
			this.ClientPanel.Controls.Add(this.PhIndex4Lab);
			this.ClientPanel.Controls.Add(this.Index4Box);
			this.ClientPanel.Controls.Add(this.Index4Label);
			this.ClientPanel.Controls.Add(this.PhIndex3Lab);
			this.ClientPanel.Controls.Add(this.Index3Label);
			this.ClientPanel.Controls.Add(this.Index3Box);
			this.ClientPanel.Controls.Add(this.difuBox);
			this.ClientPanel.Controls.Add(this.PhIndex2Lab);
			this.ClientPanel.Controls.Add(this.PhIndexLab);
			this.ClientPanel.Controls.Add(this.PhNameLab);
			this.ClientPanel.Controls.Add(this.label4);
			this.ClientPanel.Controls.Add(this.RemarkBox);
			this.ClientPanel.Controls.Add(this.PickSym);
			this.ClientPanel.Controls.Add(this.CancelBut);
			this.ClientPanel.Controls.Add(this.OKButton);
			this.ClientPanel.Controls.Add(this.Index2Box);
			this.ClientPanel.Controls.Add(this.IndexBox);
			this.ClientPanel.Controls.Add(this.NameBox);
			this.ClientPanel.Controls.Add(this.Index2Label);
			this.ClientPanel.Controls.Add(this.IndexLabel);
			this.ClientPanel.Controls.Add(this.NameLabel);
			this.ClientPanel.Size = new System.Drawing.Size(584, 269);
			// 
			// NameLabel
			// 
			this.NameLabel.Location = new System.Drawing.Point(16, 21);
			this.NameLabel.Name = "NameLabel";
			this.NameLabel.Size = new System.Drawing.Size(234, 20);
			this.NameLabel.Text = "Name:";
			// 
			// IndexLabel
			// 
			this.IndexLabel.Location = new System.Drawing.Point(16, 87);
			this.IndexLabel.Name = "IndexLabel";
			this.IndexLabel.Size = new System.Drawing.Size(234, 20);
			this.IndexLabel.Text = "Index:";
			// 
			// Index2Label
			// 
			this.Index2Label.Location = new System.Drawing.Point(16, 122);
			this.Index2Label.Name = "Index2Label";
			this.Index2Label.Size = new System.Drawing.Size(234, 20);
			this.Index2Label.Text = "Index2:";
			// 
			// NameBox
			// 
			this.NameBox.Location = new System.Drawing.Point(256, 20);
			this.NameBox.Name = "NameBox";
			this.NameBox.Size = new System.Drawing.Size(100, 23);
			this.NameBox.TabIndex = 3;
			this.NameBox.GotFocus += new System.EventHandler(this.NameBox_GotFocus);
			// 
			// IndexBox
			// 
			this.IndexBox.Enabled = false;
			this.IndexBox.Location = new System.Drawing.Point(256, 86);
			this.IndexBox.Name = "IndexBox";
			this.IndexBox.Size = new System.Drawing.Size(100, 23);
			this.IndexBox.TabIndex = 4;
			this.IndexBox.TextChanged += new System.EventHandler(this.IndexBox_TextChanged);
			this.IndexBox.GotFocus += new System.EventHandler(this.IndexBox_GotFocus);
			// 
			// Index2Box
			// 
			this.Index2Box.Enabled = false;
			this.Index2Box.Location = new System.Drawing.Point(256, 121);
			this.Index2Box.Name = "Index2Box";
			this.Index2Box.Size = new System.Drawing.Size(100, 23);
			this.Index2Box.TabIndex = 5;
			this.Index2Box.TextChanged += new System.EventHandler(this.Index2Box_TextChanged);
			this.Index2Box.GotFocus += new System.EventHandler(this.Index2Box_GotFocus);
			// 
			// OKButton
			// 
			this.OKButton.Location = new System.Drawing.Point(496, 21);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(72, 20);
			this.OKButton.TabIndex = 6;
			this.OKButton.Text = "OK";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// CancelBut
			// 
			this.CancelBut.Location = new System.Drawing.Point(496, 47);
			this.CancelBut.Name = "CancelBut";
			this.CancelBut.Size = new System.Drawing.Size(72, 20);
			this.CancelBut.TabIndex = 7;
			this.CancelBut.Text = "Cancel";
			this.CancelBut.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// PickSym
			// 
			this.PickSym.Location = new System.Drawing.Point(496, 73);
			this.PickSym.Name = "PickSym";
			this.PickSym.Size = new System.Drawing.Size(72, 20);
			this.PickSym.TabIndex = 11;
			this.PickSym.Text = "PickSym";
			this.PickSym.Click += new System.EventHandler(this.PickSym_Click);
			// 
			// RemarkBox
			// 
			this.RemarkBox.Location = new System.Drawing.Point(256, 226);
			this.RemarkBox.Name = "RemarkBox";
			this.RemarkBox.Size = new System.Drawing.Size(100, 23);
			this.RemarkBox.TabIndex = 15;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 227);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(234, 20);
			this.label4.Text = "Remark:";
			// 
			// PhNameLab
			// 
			this.PhNameLab.Location = new System.Drawing.Point(371, 21);
			this.PhNameLab.Name = "PhNameLab";
			this.PhNameLab.Size = new System.Drawing.Size(100, 20);
			// 
			// PhIndexLab
			// 
			this.PhIndexLab.Location = new System.Drawing.Point(371, 87);
			this.PhIndexLab.Name = "PhIndexLab";
			this.PhIndexLab.Size = new System.Drawing.Size(100, 20);
			// 
			// PhIndex2Lab
			// 
			this.PhIndex2Lab.Location = new System.Drawing.Point(371, 122);
			this.PhIndex2Lab.Name = "PhIndex2Lab";
			this.PhIndex2Lab.Size = new System.Drawing.Size(100, 20);
			// 
			// difuBox
			// 
			this.difuBox.Enabled = false;
			this.difuBox.Location = new System.Drawing.Point(496, 115);
			this.difuBox.Name = "difuBox";
			this.difuBox.Size = new System.Drawing.Size(67, 20);
			this.difuBox.TabIndex = 19;
			this.difuBox.Text = "DIFU";
			// 
			// Index3Box
			// 
			this.Index3Box.Enabled = false;
			this.Index3Box.Location = new System.Drawing.Point(256, 156);
			this.Index3Box.Name = "Index3Box";
			this.Index3Box.Size = new System.Drawing.Size(100, 23);
			this.Index3Box.TabIndex = 27;
			this.Index3Box.GotFocus += new System.EventHandler(this.Index3Box_GotFocus);
			// 
			// Index3Label
			// 
			this.Index3Label.Location = new System.Drawing.Point(16, 157);
			this.Index3Label.Name = "Index3Label";
			this.Index3Label.Size = new System.Drawing.Size(234, 20);
			this.Index3Label.Text = "Index3:";
			// 
			// PhIndex3Lab
			// 
			this.PhIndex3Lab.Location = new System.Drawing.Point(371, 157);
			this.PhIndex3Lab.Name = "PhIndex3Lab";
			this.PhIndex3Lab.Size = new System.Drawing.Size(100, 20);
			// 
			// Index4Label
			// 
			this.Index4Label.Location = new System.Drawing.Point(16, 192);
			this.Index4Label.Name = "Index4Label";
			this.Index4Label.Size = new System.Drawing.Size(234, 20);
			this.Index4Label.Text = "Index4:";
			// 
			// Index4Box
			// 
			this.Index4Box.Enabled = false;
			this.Index4Box.Location = new System.Drawing.Point(256, 191);
			this.Index4Box.Name = "Index4Box";
			this.Index4Box.Size = new System.Drawing.Size(100, 23);
			this.Index4Box.TabIndex = 36;
			this.Index4Box.GotFocus += new System.EventHandler(this.Index4Box_GotFocus);
			// 
			// PhIndex4Lab
			// 
			this.PhIndex4Lab.Location = new System.Drawing.Point(371, 192);
			this.PhIndex4Lab.Name = "PhIndex4Lab";
			this.PhIndex4Lab.Size = new System.Drawing.Size(100, 20);
			// 
			// tailBox
			// 
			this.tailBox.Location = new System.Drawing.Point(496, 141);
			this.tailBox.Name = "tailBox";
			this.tailBox.Size = new System.Drawing.Size(67, 20);
			this.tailBox.TabIndex = 47;
			this.tailBox.Text = "Output";
			// 
			// ScopeCombo
			// 
			this.ScopeCombo.Enabled = false;
			this.ScopeCombo.Location = new System.Drawing.Point(256, 49);
			this.ScopeCombo.Name = "ScopeCombo";
			this.ScopeCombo.Size = new System.Drawing.Size(100, 23);
			this.ScopeCombo.TabIndex = 59;
			this.ScopeCombo.Visible = false;
			this.ScopeCombo.SelectedValueChanged += new System.EventHandler(this.ScopeCombo_SelectedValueChanged);
			// 
			// ScopeSymLabel
			// 
			this.ScopeSymLabel.Enabled = false;
			this.ScopeSymLabel.Location = new System.Drawing.Point(16, 52);
			this.ScopeSymLabel.Name = "ScopeSymLabel";
			this.ScopeSymLabel.Size = new System.Drawing.Size(100, 20);
			this.ScopeSymLabel.Text = "Scope Symbol:";
			this.ScopeSymLabel.Visible = false;
			// 
			// ElementPopUp
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(588, 305);
			this.ClientSizeMain = new System.Drawing.Size(584, 269);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "ElementPopUp";
			this.SavedBounds = new System.Drawing.Rectangle(15, 64, 588, 305);
			this.Text = "Instruction Editor";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.ElementPopUp_Load);
			this.ClientPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		public ElementPopUp(  LadderDiagramCtrl ldc , MelbeDor.Elements.LadderElement le )
		{
			InitializeComponent();
			FocusedBox=NameBox;

			ParentDiagram = ldc;
			difuBox.Checked = le.RightHandDifu;

			ScopeCombo.DropDownStyle=ComboBoxStyle.DropDownList;
			AcceptButton = OKButton;
			CancelButton =CancelBut;
			CloseReally = true;
			// The DIFU box stays disabled, as set in the designer, unless the element has a
			// differentiated form, although its checked state is loaded either way.
			if (le.HasDifferentiatedForm)
				difuBox.Enabled = true;
			
			caller = le;
			// Only these element kinds get an editable Output box; for all others it is unchecked
			// and disabled, so Tail reads false.
			if (le is MelbeDor.Elements.MultiPins || le is  MelbeDor.Elements.InsertDrainIfNoTail)
            {
				tailBox.Enabled = true;
				tailBox.Checked = le.Tail.Value;
			}
			else
			{
				tailBox.Enabled = false;
				tailBox.Checked = false;
			}

			NameBox.AllEnabled = true;
			IndexBox.AllEnabled = true;
			Index2Box.AllEnabled = true;
			RemarkBox.AllEnabled = true;
			Index3Box.AllEnabled = true;
			Index4Box.AllEnabled = true;

			CloseReally = true;

			// On the desktop build the caption bar is removed, the panel fills the form, and the
			// height shrinks by the menu bar height.
			if(PlcForm.PCVersion)
			{
				isTouchForm = false;
				this.Controls.Remove(captionBar);
				ClientPanel.Dock = DockStyle.Fill;
				ClientPanel.BackColor = SystemColors.Control;
				this.FormBorderStyle = FormBorderStyle.Sizable;
				this.OffsetSoftkeyHeight = -4 ; 
				this.OffsetStatusHeight = -4; 
				this.ControlBox = true;
				this.MinimizeBox = false;
				this.MaximizeBox = false;
				this.XPLocationExamine = false;
				this.CloseReally = true;
				this.Height -= Display.MenuBarHeight;
			}
			else
				SetFormStyle();

			// Centres the dialog on the parent form. For example, a parent at X 100 with width 800
			// and a dialog of width 588 gives X = 100 + 400 - 294 = 206.
			this.Location = new System.Drawing.Point( ldc.ParentForm.Location.X + ldc.ParentForm.Width/2 - this.Width/2 , ldc.ParentForm.Location.Y + ldc.ParentForm.Height/2 - this.Height/2 ) ;
		}

		/// <summary>
		/// Touch styling applies only outside the desktop build, so the desktop look set in the
		/// constructor is kept.
		/// </summary>
		public override void SetFormStyle()
		{
			if(!PlcForm.PCVersion)
			{
				base.SetFormStyle();
				SetMyFormStyle();
			}
		}
		private void SetMyFormStyle()
		{
			this.SuspendLayout();
			this.ResumeLayout();
		}
		public override void SetControlsColor()
		{
			if(!PlcForm.PCVersion)
				base.SetControlsColor();
		}

		public bool Tail
		{
			get
			{
				return tailBox.Checked;
			}
		}
		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated (e);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			NameBox.SelectAll();
			NameBox.Refresh();
		}

		/// <summary>
		/// Passes when the scope combo is disabled. Otherwise the index text must parse as an
		/// integer and equal the id of a scope entry whose text matches the combo. Text that does
		/// not parse leaves ind at -1.
		/// </summary>
		bool CheckScope()
		{
			if (!ScopeCombo.Enabled)
				return true;
			int ind = -1;
			try
			{
				ind = Convert.ToInt32(IndexBox.Text);
			}
			catch
			{}
			if (ScopeCombo.Enabled)
				foreach (ScopeListItem sli in ParentDiagram.ParentForm.PlcProgram.ScopeList)
					if (sli.id==ind && sli.text == ScopeCombo.Text)
						return true;
			return false;
		}
		private void OKButton_Click(object sender, EventArgs e)
		{
            if (CheckScope())
            {
					
                // DIFU is copied back only to active elements.
                if (caller is MelbeDor.Elements.ActiveElements)
                {
                    caller.RightHandDifu = difuBox.Checked;
                }

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // On a mismatch the dialog stays open and shows the scope and index label texts
                // joined by " = ".
                NCTlib.VELRETORMessageBox.Show(ScopeSymLabel.Text + " = " + IndexLabel.Text + " ?");

            }
        }


		private void CancelButton_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void NameBox_GotFocus(object sender, EventArgs e)
		{
			FocusedBox=NameBox;
		}

		private void IndexBox_TextChanged(object sender, EventArgs e)
		{
			// Only edits made while the box has focus retarget picks, so text set by
			// ScopeCombo_SelectedValueChanged leaves FocusedBox unchanged.
			if (IndexBox.Focused)
				FocusedBox=IndexBox;
		}

		private void Index2Box_TextChanged(object sender, EventArgs e)
		{
			FocusedBox=Index2Box;
		}

		/// <summary>
		/// Opens the symbol picker as a modal dialog. On OK the picked name goes to the last
		/// focused box, while the physical name label and the remark are always filled from the
		/// pick. The picker is disposed in both cases.
		/// </summary>
		private void PickSym_Click(object sender, EventArgs e)
		{
			PickForm pf = new PickForm(ParentDiagram);
			pf.EditSymbolEvent += new PickForm.EditSymbolDel(pf_EditSymbolEvent);
			pf.TopMost = true;
			if ( pf.ShowDialog()==DialogResult.OK)
			{
				FocusedBox.Text = pf.Picked;
				PhNameLab.Text = pf.phys;
				RemarkBox.Text = pf.remark;
			}
			pf.Dispose();
		}

		/// <summary>
		/// Passes symbol edit requests from the picker to the owning PlcForm.
		/// </summary>
		void pf_EditSymbolEvent(string name)
		{
			((PlcForm)ParentDiagram.PlcProgram.ParentForm).EditSymbolFromPopup(name);
		}

		private void IndexBox_GotFocus(object sender, EventArgs e)
		{
			FocusedBox=IndexBox;
		}

		private void Index2Box_GotFocus(object sender, EventArgs e)
		{
			FocusedBox=Index2Box;
		}

		private void Index3Box_GotFocus(object sender, EventArgs e)
		{
			FocusedBox=Index3Box;
		}

		private void Index4Box_GotFocus(object sender, EventArgs e)
		{
			FocusedBox=Index4Box;
		}

		private void ElementPopUp_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Writes the id of each scope entry whose text matches the selection into the index box
		/// and its label. If several texts match, the last one wins, and this gives the pairing
		/// that CheckScope tests.
		/// </summary>
		private void ScopeCombo_SelectedValueChanged(object sender, EventArgs e)
		{
			foreach (ScopeListItem sli in ParentDiagram.ParentForm.PlcProgram.ScopeList)
				if (sli.text==ScopeCombo.Text)
				{
					IndexBox.Text= sli.id.ToString();
					PhIndexLab.Text = sli.id.ToString();
				}
		}

		/// <summary>
		/// Escape cancels and closes the dialog only on the desktop build.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown (e);

			if( PlcForm.PCVersion && e.KeyCode == System.Windows.Forms.Keys.Escape )
			{
				this.DialogResult = DialogResult.Cancel ;
				this.Close();
			}
		}
	}
}
