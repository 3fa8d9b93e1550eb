/*
 * Lets the user pick a PLC scope signal type and bind it to a memory location, given either as a
 * symbolic label with an optional index or as numeric address and bit boxes. Symbolic input is
 * translated through PlcArg and the symbol table, and the physical name is split on '.' into
 * address and bit. Editing a numeric box resets the label to "-". The old* fields keep the last
 * accepted values so that unchanged fields raise no Validated event. Save and Open use four lines
 * in a fixed order, and Open re-translates any symbolic label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ServiceApps
{
/// <summary>
/// Summary description for NewPickAndTranslateBox.
/// </summary>
public class NewPickAndTranslateBox : UserControl
{
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private IContainer components;
	private Button pickButton;
	private ComboBox SetBitBox;
	private NCTlib.NumericTextBox SymbolicLab;
	private NCTlib.NumericTextBox SymbolicIndex;
	private Label label1;
	private Label label2;
	private Label label3;
	private Label label4;
	public NCTlib.NumericTextBox p1box;
	public NCTlib.NumericTextBox p2box;
	private bool fToRed;
		
		
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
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
			this.pickButton = new System.Windows.Forms.Button();
			this.SetBitBox = new System.Windows.Forms.ComboBox();
			this.p1box = new NCTlib.NumericTextBox();
			this.p2box = new NCTlib.NumericTextBox();
			this.SymbolicLab = new NCTlib.NumericTextBox();
			this.SymbolicIndex = new NCTlib.NumericTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pickButton
			// 
			this.pickButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.pickButton.Location = new System.Drawing.Point(106, 64);
			this.pickButton.Name = "pickButton";
			this.pickButton.Size = new System.Drawing.Size(42, 74);
			this.pickButton.TabIndex = 2;
			this.pickButton.Text = "Pick";
			this.pickButton.Click += new System.EventHandler(this.pickButton_Click);
			// 
			// SetBitBox
			// 
			this.SetBitBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.SetBitBox.Font = new System.Drawing.Font("Tahoma", 16F);
			this.SetBitBox.Location = new System.Drawing.Point(0, 2);
			this.SetBitBox.Name = "SetBitBox";
			this.SetBitBox.Size = new System.Drawing.Size(150, 32);
			this.SetBitBox.TabIndex = 1;
			this.SetBitBox.SelectedIndexChanged += new System.EventHandler(this.SetBitBox_SelectedIndexChanged);
			this.SetBitBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TBox_KeyUp);
			this.SetBitBox.Validated += new System.EventHandler(this.SetBitBox_Validated);
			// 
			// p1box
			// 
			this.p1box.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.p1box.Font = new System.Drawing.Font("Tahoma", 12F);
			this.p1box.Location = new System.Drawing.Point(2, 164);
			this.p1box.MaxLength = 4;
			this.p1box.Name = "p1box";
			this.p1box.Size = new System.Drawing.Size(146, 26);
			this.p1box.TabIndex = 5;
			this.p1box.Validated += new System.EventHandler(this.P1Box_Validated);
			this.p1box.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TBox_KeyUp);
			// 
			// p2box
			// 
			this.p2box.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.p2box.Font = new System.Drawing.Font("Tahoma", 12F);
			this.p2box.Location = new System.Drawing.Point(2, 212);
			this.p2box.MaxLength = 2;
			this.p2box.Name = "p2box";
			this.p2box.Size = new System.Drawing.Size(146, 26);
			this.p2box.TabIndex = 6;
			this.p2box.Validated += new System.EventHandler(this.p2box_Validated);
			this.p2box.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TBox_KeyUp);
			// 
			// SymbolicLab
			// 
			this.SymbolicLab.AllEnabled = true;
			this.SymbolicLab.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.SymbolicLab.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.SymbolicLab.Location = new System.Drawing.Point(2, 64);
			this.SymbolicLab.Name = "SymbolicLab";
			this.SymbolicLab.Size = new System.Drawing.Size(100, 26);
			this.SymbolicLab.TabIndex = 3;
			this.SymbolicLab.Text = "-";
			this.SymbolicLab.Validated += new System.EventHandler(this.SymbolicLab_Validated);
			this.SymbolicLab.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TBox_KeyUp);
			// 
			// SymbolicIndex
			// 
			this.SymbolicIndex.AllEnabled = true;
			this.SymbolicIndex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.SymbolicIndex.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.SymbolicIndex.Location = new System.Drawing.Point(2, 112);
			this.SymbolicIndex.Name = "SymbolicIndex";
			this.SymbolicIndex.Size = new System.Drawing.Size(100, 26);
			this.SymbolicIndex.TabIndex = 4;
			this.SymbolicIndex.Validated += new System.EventHandler(this.SymbolicIndex_Validated);
			this.SymbolicIndex.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TBox_KeyUp);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Location = new System.Drawing.Point(2, 144);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(146, 20);
			this.label1.Text = "Address:";
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label2.Location = new System.Drawing.Point(2, 192);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(146, 20);
			this.label2.Text = "Bit:";
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label3.Location = new System.Drawing.Point(2, 44);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(146, 20);
			this.label3.Text = "SymbolicLabel";
			// 
			// label4
			// 
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label4.Location = new System.Drawing.Point(2, 92);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 20);
			this.label4.Text = ", index";
			// 
			// NewPickAndTranslateBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.pickButton);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.SymbolicLab);
			this.Controls.Add(this.SymbolicIndex);
			this.Controls.Add(this.p2box);
			this.Controls.Add(this.p1box);
			this.Controls.Add(this.SetBitBox);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Name = "NewPickAndTranslateBox";
			this.Size = new System.Drawing.Size(150, 250);
			this.ResumeLayout(false);

	}
	#endregion

	#region Events
	/// <summary>
	/// Raised after a field change is accepted or translated; it hides the inherited
	/// Control.Validated, so subscribers of this type get this event.
	/// </summary>
	public event EventHandler Validated;

	public bool ToRed
	{
		get { return fToRed; }
		// Setting true colors only the numeric boxes pink, while false resets all four boxes to
		// white.
		set
		{
			fToRed = value;
			if (value)
			{
				p1box.BackColor = Color.Pink;
				p2box.BackColor = Color.Pink;
			}
			else
			{
				p1box.BackColor = Color.White;
				p2box.BackColor = Color.White;
				SymbolicIndex.BackColor = Color.White;
				SymbolicLab.BackColor = Color.White;
			}
		} 
	} 
	public string SetBitBoxText
	{
		get { return SetBitBox.Text; }
		set { SetBitBox.Text = value; }
	}
		
	public int GetBitBoxIndex
	{
		get { return SetBitBox.SelectedIndex; }
	}
	public string SymbolicLabAndIndex
	{
		// Always contains the comma, so an empty index gives "X," for label "X".
		get { return SymbolicLab.Text + "," + SymbolicIndex.Text; ; }
	}

	public bool DataIsGood
	{
		get { return bGood; }
	}
	/// <summary>
	/// Starts true and only translateButton_Click changes it.
	/// </summary>
	private bool bGood = true;
	private string oldSetBitBox = "";
	private string oldP1Box= "";
	private string oldP2Box= "";

	#endregion
		
	#region Methods
	public NewPickAndTranslateBox()
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
		// With DropDownList the text must match an item, so assigning Text selects the matching
		// entry.
		SetBitBox.DropDownStyle = ComboBoxStyle.DropDownList;
		foreach (string s in NCTlib.Config.ListPlcScopeSymb)
			SetBitBox.Items.Add(s);
		SetBitBox.Text = "None";
		this.SymbolicIndex.ReadOnly = true;
		this.SymbolicLab.ReadOnly = true;
	}
	public override Color BackColor
	{
		get
		{
			return base.BackColor;
		}
		set
		{
			base.BackColor = value;
			if (this.pickButton != null)
				this.pickButton.BackColor = SystemColors.Control;
		}
	}

	private void SetBitBox_SelectedIndexChanged(object sender, EventArgs e)
	{
		// Only entries 1 to 6 take a symbolic label; "None" (index 0) and entries past 6 keep the
		// symbolic boxes read-only.
		if (SetBitBox.SelectedIndex > 0 && SetBitBox.SelectedIndex < 7)
		{
			this.SymbolicIndex.ReadOnly = false;
			this.SymbolicLab.ReadOnly = false;
		}
		else
		{
			this.SymbolicIndex.ReadOnly = true;
			this.SymbolicLab.ReadOnly = true;
		}

		string label1 = "None";
		string label2 = "None";

		if (SetBitBox.SelectedIndex > 0)
		{
			IntPtr lab1 = IntPtr.Zero;
			IntPtr lab2 = IntPtr.Zero;
			IntPtr label1_ = IntPtr.Zero;
			IntPtr label2_ = IntPtr.Zero;
			// The combo index is offset by one, so selected entry 3 queries scope symbol 2. A
			// return value of 1 means success, and the captions are read from the second and third
			// pointers as Unicode strings.
			if (AlnoTo.Direct.Service.Oscilloscope.GetScopeSymb((uint)(SetBitBox.SelectedIndex - 1),
				ref lab1, ref lab2, ref label1_, ref label2_) == 1)
			{
				label1 = System.Runtime.InteropServices.Marshal.PtrToStringUni(lab2);
				label2 = System.Runtime.InteropServices.Marshal.PtrToStringUni(label1_);
			}
		}
		this.label1.Text = label1;
		this.label2.Text = label2;				
	}

	/// <summary>
	/// Called by the symbolic boxes' Validated and Return-key handlers and by Open, and does
	/// nothing for entries 0 or past 6. For example, label "X" with index "3" is sent as "X,3". A
	/// physical name "120.5" then fills the address with "120" and the bit with "5".
	/// </summary>
	private void translateButton_Click(object sender, EventArgs e)
	{
		if (SetBitBox.SelectedIndex == 0 || SetBitBox.SelectedIndex > 6)
				return;
		string s = "";
		try
		{
			MelbeDor.PlcInterpreter.PlcArg ar = new MelbeDor.PlcInterpreter.PlcArg();
			ar.FindPhysicalName += new MelbeDor.PlcInterpreter.PlcArg.FindPhysicalNameDelegate(MelbeDor.CPlcSymbTable.PlcSymbTable.FindPhysicalName);

			ar.TypeEnable.Bit = true;
			ar.TypeEnable.BitAndOffset = true;
			ar.TypeEnable.BitFromRegister = true;

			s = SymbolicLab.Text;
                if (SymbolicIndex.Text != "")
                    s += "," + SymbolicIndex.Text;

			if (ar.SetAddress(ref s))
			{
				bGood = true;
				this.SymbolicLab.BackColor = Color.White;
				this.SymbolicIndex.BackColor = Color.White;
				string ss = ar.PhysicalNamePlusOffset;
				string[] sss = ss.Split('.');
				p1box.Text = sss[0];
				this.oldP1Box = p1box.Text;
				if (sss.Length > 1 && sss[1] != null)
					p2box.Text = sss[1];
				oldP2Box = p2box.Text;
				if (this.Validated != null)
					Validated(sender, e);
			}
			else
				throw new ArgumentNullException();
		}
		catch(Exception ex)
		{
			string err = ex.Message;
			bGood = false;
			// The message box appears only when the label is not already pink, so the same bad
			// entry is not reported twice in a row.
			if (this.SymbolicLab.BackColor != Color.Pink)
				NCTlib.VELRETORMessageBox.Show(MelbeDor.PLC_Language.pick_Transl_Err + s);
			this.SymbolicLab.BackColor = Color.Pink;
			if (this.SymbolicIndex.Text != "")
				this.SymbolicIndex.BackColor = Color.Pink;
		}

	}

	public delegate MelbeDor.PlcForm delGetPlcForm();
	public event delGetPlcForm GetPlcForm;
	
	public MelbeDor.PlcForm PlcForm
	{
		get 
		{
			// Resolved through the GetPlcForm callback on each read; it is null when no handler is
			// attached.
			if (this.GetPlcForm == null)
				return null;
			return this.GetPlcForm();
		}
	}
	
	/// <summary>
	/// The label is translated even when the dialog is cancelled. With an index it goes through
	/// PlcArg, which here also accepts register forms; without one, the symbol table is queried
	/// directly. An empty result takes the error path.
	/// </summary>
	private void pickButton_Click(object sender, EventArgs e)
	{
		if (SetBitBox.SelectedIndex == 0 || SetBitBox.SelectedIndex > 6)
				return;
		string s = "";
			
		try
		{
			MelbeDor.PickForm pcf = new MelbeDor.PickForm();
			pcf.TopMost = true;
			if(pcf.ShowDialog() == DialogResult.OK)
			{
                    SymbolicLab.Text = pcf.Picked;
			}
			pcf.Dispose();
			
			s = SymbolicLab.Text;
			string addr = "";
			
                    if (SymbolicIndex.Text != "")
                    {
                        s = SymbolicLab.Text + "," + SymbolicIndex.Text;
                        MelbeDor.PlcInterpreter.PlcArg ar = new MelbeDor.PlcInterpreter.PlcArg();
                        ar.FindPhysicalName +=
                            new MelbeDor.PlcInterpreter.PlcArg.FindPhysicalNameDelegate(
                                MelbeDor.CPlcSymbTable.PlcSymbTable.FindPhysicalName);

                        ar.TypeEnable.Bit = true;
                        ar.TypeEnable.Register = true;
                        ar.TypeEnable.RegisterAndOffset = true;
                        ar.TypeEnable.BitAndOffset = true;
                        ar.TypeEnable.BitFromRegister = true;
                        if (ar.SetAddress(ref s))
                            addr = ar.PhysicalNamePlusOffset;
                    }
                    else
                    {
                        addr = MelbeDor.CPlcSymbTable.PlcSymbTable.FindPhysicalName(s);
                    }
                    
                    if(addr == "")
				throw new ArgumentNullException();
                   
			string[] sss = addr.Split('.');

			// A "-" address part leaves the address box alone. Numeric parts are normalized, so
			// "007" becomes "7", and non-numeric parts are kept as written.
			if (sss[0] != "-")
			{
				try
				{
					p1box.Text = System.Convert.ToInt32(sss[0]).ToString();
				}
				catch(Exception ex)
				{
					string err = ex.Message;
					p1box.Text = sss[0];
				}
				this.oldP1Box = p1box.Text;
			}
			if (sss.Length > 1 && sss[1] != null)
				p2box.Text = sss[1];
			oldP2Box = p2box.Text;
			this.SymbolicLab.BackColor = Color.White;
			this.SymbolicIndex.BackColor = Color.White;
				
		}
		catch(Exception ex)
		{
			string err = ex.Message;
			if (this.SymbolicLab.BackColor != Color.Pink)
				NCTlib.VELRETORMessageBox.Show(MelbeDor.PLC_Language.pick_Transl_Err+ s);
			this.SymbolicLab.BackColor = Color.Pink;
			if (this.SymbolicIndex.Text != "")
				this.SymbolicIndex.BackColor = Color.Pink;
		}
		// Unlike translateButton_Click, this raises Validated whether or not the translation
		// succeeded.
		if (this.Validated != null)
			Validated(sender, e);
	}

	/// <summary>
	/// Writes four lines: combo text, address, bit, and the label with ",index" only when the index
	/// is present. Open reads them back in this order.
	/// </summary>
	public void Save(StreamWriter sw)
	{
		sw.WriteLine(SetBitBox.Text);
		sw.WriteLine(p1box.Text);
		sw.WriteLine(p2box.Text);  
		string s = SymbolicLab.Text;
		if (SymbolicIndex.Text != "")
			s += "," + SymbolicIndex.Text;
		sw.WriteLine(s);    
	}

	public void Open(StreamReader sr)
	{
		SetBitBox.Text = sr.ReadLine();
		p1box.Text = sr.ReadLine();
		oldP1Box = p1box.Text;
		p2box.Text = sr.ReadLine();
		oldP2Box = p2box.Text;
		string s = sr.ReadLine();
		string sInd = "";
		// Splits at the first comma, so "X,3" gives label "X" and index "3", and a line with no
		// comma leaves the index empty.
		int i = s.IndexOf(",");
		if (i != -1)
		{
			sInd = s.Substring(i + 1, s.Length - i - 1);
			s = s.Substring(0, i);
		}
		this.SymbolicLab.Text = s;
		this.SymbolicIndex.Text = sInd;

		// A "-" label means a numeric-only entry, so only real symbolic labels are re-translated,
		// with this control as sender and null event arguments.
		if (s != "-") translateButton_Click(this, null);	
	}

	public void SetInitControls()
	{
		SetBitBox.Text = "None";
		p1box.Text = "";
		oldP1Box = p1box.Text;
		p2box.Text = "";
		oldP2Box = p2box.Text;
		SymbolicLab.Text = "";
		this.SymbolicIndex.Text = "";
		ToRed = false;
	}
	private void SymbolicLab_Validated(object sender, EventArgs e)
	{
		this.translateButton_Click(sender, e);
	}

	private void SymbolicIndex_Validated(object sender, EventArgs e)
	{
		this.translateButton_Click(sender, e);
	}

	/// <summary>
	/// Acts only when the combo text differs from the last accepted one. "None" clears every field.
	/// Entries past 6 force address 0, bit 0 and label "-". Entries 1 to 6 fill empty numeric boxes
	/// with "0" and mark a "-" label pink, since it still needs a symbol.
	/// </summary>
	private void SetBitBox_Validated(object sender, EventArgs e)
	{
		if (SetBitBox.Text != oldSetBitBox)
		{
			oldSetBitBox = SetBitBox.Text;
			if (SetBitBox.SelectedIndex == 0)
			{
				p1box.Text = "";
				oldP1Box = "";
				p2box.Text = "";
				oldP2Box = "";
				SymbolicLab.Text = "";
				SymbolicIndex.Text = "";
				ToRed = false;
			}
			else if (SetBitBox.SelectedIndex > 6)
			{
				ToRed = false;
				p1box.Text = "0";
				oldP1Box = "0";
				p2box.Text = "0";
				oldP2Box = "0";
				SymbolicLab.Text = "-";
				SymbolicIndex.Text = "";
			}
			else
			{
				if (p1box.Text == "")
				{
					p1box.Text = "0";
					oldP1Box = "0";
				}
				if (p2box.Text == "")
				{
					p2box.Text = "0";
					oldP2Box = "0";
				}
				if (this.SymbolicLab.Text == "-")
					SymbolicLab.BackColor = Color.Pink;
			}
			if (this.Validated != null)
				Validated(sender, e);
		}
	}
	private void P1Box_Validated(object sender, EventArgs e)
	{
		if (p1box.Text != oldP1Box)
		{
			if (p1box.Text != "")
			{
				// Out-of-range or non-numeric input falls back to the top address. For example,
				// with NumberPlcMemSize 1000, "5000" or "abc" becomes "999". An empty box stays
				// empty.
				int i = NCTlib.Config.NumberPlcMemSize-1;
				try
				{
					i = System.Convert.ToInt32(p1box.Text);
					if (i > NCTlib.Config.NumberPlcMemSize-1)
						i = NCTlib.Config.NumberPlcMemSize-1;
				}
				catch(Exception ex)
				{
					string err = ex.Message;
					i = NCTlib.Config.NumberPlcMemSize-1;
				}
				p1box.Text = i.ToString();
			}
			// A hand-typed address breaks the link to the symbolic label, so the label is reset to
			// "-".
			SymbolicLab.Text = "-";
			oldP1Box = p1box.Text;
			if (this.Validated != null)
				Validated(sender, e);
		}
	}
	private void p2box_Validated(object sender, EventArgs e)
	{
		// The bit value is taken as typed, with no range check, and it likewise resets the label.
		if (p2box.Text != oldP2Box)
		{
			oldP2Box = p2box.Text;
			SymbolicLab.Text = "-";
			if (this.Validated != null)
				Validated(sender, e);
		}
	}

	private void TBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		switch(e.KeyCode)
		{
			case Keys.Return:
				// Return runs the same handler as leaving the box, chosen by the control's Name,
				// so the names set in InitializeComponent must match these cases.
				switch(((Control)sender).Name)
				{
					case "SetBitBox": SetBitBox_Validated(sender, e); break;
					case "SymbolicLab":
					case "SymbolicIndex":
						this.translateButton_Click(sender, e); break;
					case "p1box": P1Box_Validated(sender, e); break;
					case "p2box": p2box_Validated(sender, e); break;
				}
				break;
		}
	}
	#endregion	
} //public class NewPickAndTranslateBox : UserControl
}
