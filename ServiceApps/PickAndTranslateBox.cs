/*
 * A WinForms control that links a scope, a symbolic PLC name with an optional index, and two boxes
 * holding the parts of the physical address. The symbol is translated on Enter, on leaving the
 * symbol boxes, or after the Pick dialog. The resolved physical name is split at '.' into p1box
 * and p2box. Typing into p1box or p2box directly detaches the symbol by setting it to "-". The
 * old* fields hold the last accepted texts, so the handlers raise Validated only after a real
 * change. Save and Open use a four-line text layout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NCTlib;
using MelbeDor;
using MelbeDor.PlcInterpreter;

namespace ServiceApps
{
    /// <summary>
    /// Control to pick a symbol and translate it into a physical address.
    /// </summary>
    public class PickAndTranslateBox : UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public NCTlib.NumericTextBox SymbolicLab;
        private System.Windows.Forms.Label SymbolicComma;
        private NCTlib.NumericTextBox SymbolicIndex;
        private Button pickButton;
        private ComboBox SetBitBox;
        public NCTlib.NumericTextBox p1box;
        public NCTlib.NumericTextBox p2box;

        /// <summary>
        /// A failed translation in TranslateButton shows a message box only while this is true;
        /// pickButton_Click does not consult it.
        /// </summary>
        public bool NoWarning = true;
        bool fToRed = false;

        /// <summary>
        /// Result of the last TranslateButton: true on success, false on failure, and true before
        /// any translation.
        /// </summary>
        bool bGood = true;
        /// <summary>
        /// Last accepted texts, compared by the Validated handlers to tell a real edit from a focus
        /// change.
        /// </summary>
        string oldP1box = "", oldP2box = "";
        string oldSetBitBox = "";

        public PickAndTranslateBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Centres the combo vertically. DropDownList keeps the scope limited to the listed
            // items.
            SetBitBox.Top = (Height - SetBitBox.Height) / 2;
            SetBitBox.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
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
            this.SymbolicLab = new NCTlib.NumericTextBox();
            this.pickButton = new System.Windows.Forms.Button();
            this.SetBitBox = new System.Windows.Forms.ComboBox();
            this.SymbolicComma = new System.Windows.Forms.Label();
            this.SymbolicIndex = new NCTlib.NumericTextBox();
            this.p1box = new NCTlib.NumericTextBox();
            this.p2box = new NCTlib.NumericTextBox();
            this.SuspendLayout();
            // 
            // SymbolicLab
            // 
            this.SymbolicLab.AllEnabled = true;
            this.SymbolicLab.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.SymbolicLab.Location = new System.Drawing.Point(150, 2);
            this.SymbolicLab.Name = "SymbolicLab";
            this.SymbolicLab.TabIndex = 5;
            this.SymbolicLab.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SymbolicLab_KeyDown);
            this.SymbolicLab.Size = new System.Drawing.Size(120, 26);
            this.SymbolicLab.Text = "-";
            this.SymbolicLab.Validated += new System.EventHandler(this.SymbolicLab_Validated);
            this.SymbolicLab.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            // 
            // SymbolicComma
            // 
            this.SymbolicComma.Location = new System.Drawing.Point(272, 5);
            this.SymbolicComma.Name = "SymbolicComma";
            this.SymbolicComma.Size = new System.Drawing.Size(10, 25);
            this.SymbolicComma.Text = ",";
            // 
            // SymbolicIndex
            // 
            this.SymbolicIndex.AllEnabled = true;
            this.SymbolicIndex.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.SymbolicIndex.Location = new System.Drawing.Point(282, 2);
            this.SymbolicIndex.Name = "SymbolicIndex";
            this.SymbolicIndex.TabIndex = 6;
            this.SymbolicIndex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SymbolicLab_KeyDown);
            this.SymbolicIndex.Size = new System.Drawing.Size(40, 26);
            this.SymbolicIndex.Text = "";
            this.SymbolicIndex.Validated += new System.EventHandler(this.SymbolicIndex_Validated);
            // 
            // pickButton
            // 
            this.pickButton.Location = new System.Drawing.Point(104, 1);
            this.pickButton.Name = "pickButton";
            this.pickButton.Size = new System.Drawing.Size(44, 26);
            this.pickButton.TabIndex = 4;
            this.pickButton.Text = "Pick";
            this.pickButton.Click += new System.EventHandler(this.pickButton_Click);
            // 
            // SetBitBox
            // 
            this.SetBitBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.SetBitBox.Location = new System.Drawing.Point(1, 1);
            this.SetBitBox.Name = "SetBitBox";
            this.SetBitBox.SelectedIndexChanged += new System.EventHandler(this.SetBitBox_SelectedIndexChanged);
            this.SetBitBox.Size = new System.Drawing.Size(100, 26);
            this.SetBitBox.TabIndex = 1;
            this.SetBitBox.Validated += new System.EventHandler(this.SetBitBox_Validated);
            // 
            // p1box
            // 
            this.p1box.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.p1box.Location = new System.Drawing.Point(325, 2);
            this.p1box.Name = "p1box";
            this.p1box.Size = new System.Drawing.Size(60, 26);
            this.p1box.AllEnabled = false;
            this.p1box.VisibleNegative = false;
            this.p1box.VisibleDecimal = false;
            this.p1box.TabIndex = 7;
            this.p1box.Validated += new System.EventHandler(this.P1Box_Validated);
            // 
            // p2box
            // 
            this.p2box.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.p2box.Location = new System.Drawing.Point(388, 2);
            this.p2box.Name = "p2box";
            this.p2box.Size = new System.Drawing.Size(50, 26);
            this.p2box.AllEnabled = false;
            this.p2box.VisibleNegative = false;
            this.p2box.VisibleDecimal = false;
            this.p2box.TabIndex = 8;
            this.p2box.Validated += new System.EventHandler(this.p2box_Validated);
            // 
            // PickAndTranslateBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.p2box);
            this.Controls.Add(this.SymbolicComma);
            this.Controls.Add(this.SymbolicIndex);
            this.Controls.Add(this.p1box);
            this.Controls.Add(this.SymbolicLab);
            this.Controls.Add(this.pickButton);
            this.Controls.Add(this.SetBitBox);
            this.Name = "PickAndTranslateBox";
            this.Size = new System.Drawing.Size(440, 27);
            this.ResumeLayout(false);

        }
        #endregion
        public event EventHandler Validated;

        /// <summary>
        /// True paints only the two address boxes pink. False turns all four text boxes white.
        /// </summary>
        public bool ToRed
        {
            get { return fToRed; }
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

        /// <summary>
        /// Replaces the list and selects the first item when there is one, which raises
        /// SelectedIndexChanged.
        /// </summary>
        public List<string> SetBitBoxItems
        {
            set
            {
                SetBitBox.Items.Clear();
                foreach (string s in value)
                    SetBitBox.Items.Add(s);
                if (SetBitBox.Items.Count > 0) SetBitBox.SelectedIndex = 0;
            }
        }

        public int GetBitBoxIndex
        {
            get { return SetBitBox.SelectedIndex; }
        }

        void SetBitBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indices 1 to 6 allow editing the symbol. Index 0 and above 6 make the symbol
            // read-only, matching the range that TranslateButton and pickButton_Click accept.
            if (SetBitBox.SelectedIndex > 0 && SetBitBox.SelectedIndex < 7)
            {
                SymbolicIndex.ReadOnly = false;
                SymbolicLab.ReadOnly = false;
            }
            else
            {
                SymbolicIndex.ReadOnly = true;
                SymbolicLab.ReadOnly = true;
            }
        }

        void SymbolicLab_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter without Alt translates at once, but only while focus is inside this control.
            if (e.KeyCode == Keys.Return && !e.Alt && this.ContainsFocus)
            {
                TranslateButton(sender, null);
            }
        }
        public string P1BoxText
        {
            get { return p1box.Text; }
            // The setter does not change p1box; it only sets the remembered value that
            // P1Box_Validated compares against.
            set { oldP1box = value; }
        }

        /// <summary>
        /// Restituisce true se i dati inseriti sono corretti,
        /// il test cerca la presenza di un simbolo all'esterno della tabella dei simboli.
        /// </summary>
        public bool DataIsGood
        {
            get
            {
                return bGood;
            }
        }

        /// <summary>
        /// Works only for scopes 1 to 6. It builds a PlcArg that accepts bit and register forms,
        /// resolves through the symbol table, and sends the name as "symbol" or "symbol,index". On
        /// success the physical name plus offset is split on '.': p1box gets the first piece, and
        /// p2box gets the second if there is one. For example, "12.3" gives p1box "12" and p2box
        /// "3", while "12" leaves p2box unchanged.
        /// </summary>
        void TranslateButton(object sender, EventArgs e)
        {
            if (SetBitBox.SelectedIndex == 0) return;
            if (SetBitBox.SelectedIndex > 6) return;
            string symbName = "";
            try
            {
                PlcArg plcArg = new PlcArg();

                plcArg.TypeEnable.Bit = true;
                plcArg.TypeEnable.BitAndOffset = true;
                plcArg.TypeEnable.BitFromRegister = true;
                plcArg.TypeEnable.Register = true;
                plcArg.TypeEnable.RegisterAndOffset = true;
                plcArg.FindPhysicalName += CPlcSymbTable.PlcSymbTable.FindPhysicalName;
                symbName = SymbolicLab.Text;
                if (SymbolicIndex.Text != "") symbName += "," + SymbolicIndex.Text;
                if (plcArg.SetAddress(ref symbName))
                {
                    bGood = true;
                    string[] p1p2 = plcArg.PhysicalNamePlusOffset.Split('.');
                    p1box.Text = p1p2[0];
                    oldP1box = p1box.Text;
                    if (p1p2.Length > 1 && p1p2[1] != null) p2box.Text = p1p2[1];
                    oldP2box = p2box.Text;
                    SymbolicLab.BackColor = Color.White;
                    SymbolicIndex.BackColor = Color.White;
                    ((Control)sender).Name = this.Name;
                    if (Validated != null) Validated(sender, e);
                }
                else
                {
                    // A rejected address goes to the same catch as any exception.
                    throw new ArgumentNullException();
                }
            }
            catch
            {
                bGood = false;
                // The warning appears only when the symbol box is not pink yet, so repeated
                // failures warn once until a success turns it white again.
                if (SymbolicLab.BackColor != Color.Pink && NoWarning)
                {
                    VELRETORMessageBox.Show(PLC_Language.pick_Transl_Err + symbName);
                }
                SymbolicLab.BackColor = Color.Pink;
                if (SymbolicIndex.Text != "") SymbolicIndex.BackColor = Color.Pink;
            }
        }

        public delegate PlcForm delGetPlcForm();
        public event delGetPlcForm GetPlcForm;
        public PlcForm PlcForm
        {
            get
            {
                // Returns null when no handler supplies the form.
                if (GetPlcForm == null) return null;
                return GetPlcForm();
            }
        }

        /// <summary>
        /// Works only for scopes 1 to 6. A cancelled dialog keeps the current symbol and still
        /// translates it. With an index, the address is resolved through PlcArg; without one, it is
        /// looked up directly in the symbol table. An empty result goes to the error path.
        /// </summary>
        private void pickButton_Click(object sender, EventArgs e)
        {
            if (SetBitBox.SelectedIndex == 0) return;
            if (SetBitBox.SelectedIndex > 6) return;
            string symbName = "";
            try
            {
                PickForm dialog = new PickForm();
                dialog.TopMost = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    SymbolicLab.Text = dialog.Picked;
                }
                dialog.Dispose();
                symbName = SymbolicLab.Text;
                string pn = "";
                if (SymbolicIndex.Text != "")
                {
                    symbName = SymbolicLab.Text + "," + SymbolicIndex.Text;
                    PlcArg plcArg = new PlcArg();

                    plcArg.TypeEnable.Bit = true;
                    plcArg.TypeEnable.BitAndOffset = true;
                    plcArg.TypeEnable.BitFromRegister = true;
                    plcArg.TypeEnable.Register = true;
                    plcArg.TypeEnable.RegisterAndOffset = true;
                    if (plcArg.SetAddress(ref symbName))
                    {
                        pn = plcArg.PhysicalNamePlusOffset;
                    }
                }
                else
                {
                    pn = CPlcSymbTable.PlcSymbTable.FindPhysicalName(SymbolicLab.Text);
                }
                if (pn == "") throw new ArgumentNullException();

                string[] p1p2 = pn.Split('.');
                // A leading "-" leaves p1box untouched. A numeric piece is normalised through
                // Convert.ToInt32, so "007" becomes "7", and a non-numeric piece is kept as
                // written.
                if (p1p2[0] != "-")
                {
                    try
                    {
                        p1box.Text = Convert.ToInt32(p1p2[0]).ToString();
                    }
                    catch
                    {
                        p1box.Text = p1p2[0];
                    }
                    oldP1box = p1box.Text;
                }
                if (p1p2.Length > 1 && p1p2[1] != null) p2box.Text = p1p2[1];
                oldP2box = p2box.Text;
                SymbolicLab.BackColor = Color.White;
                SymbolicIndex.BackColor = Color.White;
            }
            catch
            {
                // Unlike TranslateButton, this warning ignores NoWarning and leaves bGood
                // unchanged.
                if (SymbolicLab.BackColor != Color.Pink)
                {
                    VELRETORMessageBox.Show(PLC_Language.pick_Transl_Err + symbName);
                }
                SymbolicLab.BackColor = Color.Pink;
                if (SymbolicIndex.Text != "") SymbolicIndex.BackColor = Color.Pink;
            }
            ((Control)sender).Name = this.Name;
            if (Validated != null) Validated(sender, e);
        }

        public void Save(System.IO.StreamWriter sw)
        {
            // The line order here is what Open reads back: scope, p1box, p2box, then the symbol
            // with ",index" appended when an index exists.
            sw.WriteLine(SetBitBox.Text);
            sw.WriteLine(p1box.Text);
            sw.WriteLine(p2box.Text);
            string str = SymbolicLab.Text;
            if (SymbolicIndex.Text != "") str += "," + SymbolicIndex.Text;
            sw.WriteLine(str);
        }
        public void Open(System.IO.StreamReader sr)
        {
            SetBitBox.Text = sr.ReadLine();
            p1box.Text = sr.ReadLine();
            p2box.Text = sr.ReadLine();
            // The old values are set before translation, so the loaded address does not count as a
            // user edit.
            oldP1box = p1box.Text;
            oldP2box = p2box.Text;

            string str = sr.ReadLine();
            /// trovo una eventuale virgola; es. IW15,0
            /// decompongolo SymbolicLab= IW15 SymbolicIndex=0
            string index = "";
            int i = str.IndexOf(",");
            if (i != -1)
            {
                index = str.Substring(i + 1, str.Length - i - 1);
                str = str.Substring(0, i);
            }
            SymbolicLab.Text = str;
            SymbolicIndex.Text = index;
            // Re-translating refreshes the address parts from the current symbol table and may
            // raise Validated or show a warning.
            if (str != "-") TranslateButton(this, null);
        }
        public void SetInitControls()
        {
            // Setting the text selects the "None" item when the list contains it. The old values
            // are cleared so the next edits compare against empty text.
            SetBitBox.Text = "None";
            p1box.Text = "";
            p2box.Text = "";
            oldP1box = "";
            oldP2box = "";
            SymbolicLab.Text = "-";
            SymbolicIndex.Text = "";
            ToRed = false;
        }

        /// <summary>
        /// Sets the scope from the dialog, fills empty address parts with "0", and runs the scope
        /// validation. Validated is raised even when the dialog is cancelled.
        /// </summary>
        void PickScopeDefButton_Click(object sender, EventArgs e)
        {
            PickScopeDef pickScopeForm = new PickScopeDef();
            pickScopeForm.TopMost = true;
            if (pickScopeForm.ShowDialog() == DialogResult.OK)
            {
                SetBitBox.Text = pickScopeForm.Selected;
                if (p1box.Text == "") p1box.Text = "0";
                if (p2box.Text == "") p2box.Text = "0";
                SetBitBox_Validated(sender, e);
            }
            ((Control)sender).Name = this.Name;
            pickScopeForm.Dispose();
            if (Validated != null) Validated(sender, e);
        }
        void SetBitBox_Validated(object sender, EventArgs e)
        {
            /// ho cambiato scope?
            if (SetBitBox.Text != oldSetBitBox)
            {
                // The scope is remembered before branching, so validating again without a change
                // does nothing.
                oldSetBitBox = SetBitBox.Text;
                ((Control)sender).Name = this.Name;
                // Scope 0 clears the whole address. Scopes above 6 force a fixed 0/0 address with
                // no symbol. Scopes 1 to 6 fill blanks with "0" and mark the symbol pink while it
                // is still "-".
                if (SetBitBox.SelectedIndex == 0)
                {
                    p1box.Text = "";
                    oldP1box = "";
                    p2box.Text = "";
                    oldP2box = "";
                    SymbolicLab.Text = "";
                    SymbolicIndex.Text = "";
                    ToRed = false;
                }
                else if (SetBitBox.SelectedIndex > 6)
                {
                    ToRed = false;
                    p1box.Text = "0";
                    oldP1box = "0";
                    p2box.Text = "0";
                    oldP2box = "0";
                    SymbolicLab.Text = "-";
                    SymbolicIndex.Text = "";
                }
                else
                {
                    if (p1box.Text == "")
                    {
                        p1box.Text = "0";
                        oldP1box = "0";
                    }
                    if (p2box.Text == "")
                    {
                        p2box.Text = "0";
                        oldP2box = "0";
                    }
                    if (SymbolicLab.Text == "-")
                    {
                        SymbolicLab.BackColor = Color.Pink;
                    }
                }
                if (Validated != null) Validated(sender, e);
            }
        }

        void SymbolicLab_Validated(object sender, EventArgs e)
        {
            TranslateButton(sender, e);
        }
        void SymbolicIndex_Validated(object sender, EventArgs e)
        {
            TranslateButton(sender, e);
        }

        private void P1Box_Validated(object sender, EventArgs e)
        {
            if (p1box.Text != oldP1box)
            {
                if (p1box.Text != "")
                {
                    // Caps p1box at Config.NumberPlcMemSize - 1, and non-numeric text also becomes
                    // that maximum. For example, if NumberPlcMemSize were 1000, "5000" would
                    // become "999". Empty text stays empty.
                    int m = Config.NumberPlcMemSize - 1;

                    try
                    {
                        m = Convert.ToInt32(p1box.Text);
                        if (m > Config.NumberPlcMemSize - 1) m = Config.NumberPlcMemSize - 1;
                    }
                    catch
                    {
                        m = Config.NumberPlcMemSize - 1;
                    }
                    p1box.Text = m.ToString();
                }
                ((Control)sender).Name = this.Name;
                // A hand-typed address no longer matches any symbol, so the symbol is reset to
                // "-".
                SymbolicLab.Text = "-";
                oldP1box = p1box.Text;
                if (Validated != null) Validated(sender, e);
            }

        }

        private void p2box_Validated(object sender, EventArgs e)
        {
            // Unlike p1box, this value has no range check.
            if (p2box.Text != oldP2box)
            {
                oldP2box = p2box.Text;
                SymbolicLab.Text = "-";
                ((Control)sender).Name = this.Name;
                if (Validated != null) Validated(sender, e);
            }
        }
    }
}
