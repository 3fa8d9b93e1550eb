/*
 * A dialog that collects a symbol name plus either a direct address or constant, or a reference
 * made of a base symbol, an offset and a bit. The edit constructor fills the boxes and remembers
 * the old name and address. The other constructor starts blank. The two radio buttons switch which
 * boxes are enabled and clear the boxes they disable. OKBut_Click copies every box into the
 * f-fields and then checks the name, then the address or the reference. The first failed check
 * shows a message and keeps the form open. When all checks pass, the dialog closes with OK and the
 * caller reads the values through the read-only properties.
 */
using System.Drawing;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CalraDor;
using NCTlib;

namespace MelbeDor {
    public partial class AddSymbolForm : AcceptForm {
        /// <summary>
        /// IsEdit and the old name and address are recorded so that CheckSymbolicText and
        /// CheckPhysicalAddress accept values the user left unchanged, even though the symbol list
        /// already holds them.
        /// </summary>
        public AddSymbolForm(string iSymbolicText, string iPhysAddr, string iRemark, string iBase, string iOffset, string iBit, SymbolicListView slw, int iLocationX, int iLocationY) {
            oldSym = iSymbolicText;
            oldNew = iPhysAddr;
            IsEdit = true;
            mySymListView = slw;
            InitializeComponent();
            this.AcceptButton = OKBut;
            this.CancelButton = CancelBut;
            this.CloseReally = true;
            OriginalTextBox.AllEnabled = true;
            PhysAddrBox.AllEnabled = true;
            RemarkBox.AllEnabled = true;
            BaseBox.AllEnabled = true;
            OffsetBox.AllEnabled = false;
            BitBox.AllEnabled = false;
            OriginalTextBox.Text = iSymbolicText;
            PhysAddrBox.Text = iPhysAddr;
            RemarkBox.Text = iRemark;
            BaseBox.Text = iBase;
            OffsetBox.Text = iOffset;
            BitBox.Text = iBit;
            if (PlcForm.PCVersion) {
                isTouchForm = false;
                Controls.Remove(captionBar);
                ControlBox = true;
                MinimizeBox = false;
                MaximizeBox = false;
                ClientPanel.Dock = DockStyle.Fill;
                ClientPanel.BackColor = SystemColors.Control;
                this.FormBorderStyle = FormBorderStyle.Sizable;
                this.OffsetSoftkeyHeight = -4;
                this.OffsetStatusHeight = -4;
                this.XPLocationExamine = false;
                this.CloseReally = true;
                Height -= Display.MenuBarHeight;
            } else {
                this.SetMyFormStyle();
            }
            // Centres the dialog on the given point. For a 358x285 form and a point (400,300), the
            // location is (221,158).
            this.Location = new Point(iLocationX - this.Width / 2, iLocationY - this.Height / 2);
            // A non-empty base puts the dialog in reference mode. Setting ReferenceButton.Checked
            // fires its handler, which also empties PhysAddrBox.
            if (iBase != null && iBase != "") {
                ValueButton.Checked = false;
                ReferenceButton.Checked = true;
                PhysAddrBox.Enabled = false;
                BaseBox.Enabled = true;
                OffsetBox.Enabled = true;
                BitBox.Enabled = true;
            }
        }
        /// <summary>
        /// Makes the focus and select-all happen on the first paint only, so later repaints don't
        /// reset the caret or the selection.
        /// </summary>
        bool FirstPaint = true;
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            if (FirstPaint) {
                OriginalTextBox.Focus();
                OriginalTextBox.SelectAll();
                FirstPaint = false;
            }
        }
        /// <summary>
        /// Constructor for a new symbol. IsEdit stays false, so the name must not already be in the
        /// list and the address gets the full check.
        /// </summary>
        public AddSymbolForm(SymbolicListView slw, int iLocationX, int iLocationY) {
            mySymListView = slw;
            InitializeComponent();
            this.AcceptButton = OKBut;
            this.CancelButton = CancelBut;
            this.CloseReally = true;
            OriginalTextBox.AllEnabled = true;
            PhysAddrBox.AllEnabled = true;
            RemarkBox.AllEnabled = true;
            BaseBox.AllEnabled = true;
            OffsetBox.AllEnabled = false;
            BitBox.AllEnabled = false;
            if (PlcForm.PCVersion) {
                isTouchForm = false;
                Controls.Remove(captionBar);
                ControlBox = true;
                MinimizeBox = false;
                MaximizeBox = false;
                ClientPanel.Dock = DockStyle.Fill;
                ClientPanel.BackColor = SystemColors.Control;
                this.FormBorderStyle = FormBorderStyle.Sizable;
                this.OffsetSoftkeyHeight = -4;
                this.OffsetStatusHeight = -4;
                this.XPLocationExamine = false;
                this.CloseReally = true;
                Height -= Display.MenuBarHeight;
            } else {
                // Runs the overridden SetFormStyle, which applies the base styling and then
                // SetMyFormStyle.
                this.SetFormStyle();
            }
            this.Location = new Point(iLocationX - this.Width / 2, iLocationY - this.Height / 2);
        }
        public override void SetFormStyle() {
            base.SetFormStyle();
            SetMyFormStyle();
        }

        private void SetMyFormStyle() {
            this.SuspendLayout();
            this.ResumeLayout();
        }
        /// <summary>
        /// In the PC version, the base colouring is skipped and the controls keep their system
        /// colours.
        /// </summary>
        public override void SetControlsColor() {
            if (!PlcForm.PCVersion) {
                base.SetControlsColor();
            }
        }
        public void DisableTextBoxes() {
            OriginalTextBox.ReadOnly = true;
            PhysAddrBox.ReadOnly = true;
            BaseBox.ReadOnly = true;
            OffsetBox.ReadOnly = true;
            RemarkBox.ReadOnly = true;
            ValueButton.Enabled = false;
            ReferenceButton.Enabled = false;
        }
        private static bool IsNum(char c) {
            if ('0' <= c && c <= '9') return true;
            return false;
        }
        /// <summary>
        /// Accepts only ASCII digits, ASCII letters and underscore, because each test is a plain
        /// character range. Accented letters and '-' are rejected.
        /// </summary>
        public static bool IsSymbolicCharacter(char c) {
            if (IsNum(c)) {
                return true;
            }
            if ('a' <= c && c <= 'z') {
                return true;
            }
            if ('A' <= c && c <= 'Z') {
                return true;
            }
            if (c == '_') {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Rejects a null or empty name. In edit mode, an unchanged name is accepted with no
        /// further checks. Otherwise every character must be symbolic, the first may not be a
        /// digit, and the name must not already be in the list. For example, "_x1" passes while
        /// "1x" and "a-b" fail.
        /// </summary>
        bool CheckSymbolicText(string stext) {
            if (stext == null) {
                return false;
            }
            else if (stext == "") {
                return false;
            }
            if (IsEdit == true && stext == oldSym) {
                return true;
            }
            foreach (char c in stext) {
                if (!IsSymbolicCharacter(c)) {
                    return false;
                }
            }
            if (IsNum(stext[0])) {
                return false;
            }
            if (mySymListView.ContainsSym(stext)) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns true for an empty string because the loop never runs. Callers that must reject
        /// empty text check that first.
        /// </summary>
        public static bool AllNum(string txt) {
            foreach (char c in txt) {
                if (!IsNum(c)) {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// A '#' or '*' prefix sends the rest of the text to the integer or float constant test.
        /// That test runs before the edit shortcut, so an unchanged constant is still validated.
        /// </summary>
        public bool CheckPhysicalAddress(string nText) {
            if (nText == null || nText == "") {
                return false;
            }
            if (nText[0] == '#') {
                return MelbeDor.PlcInterpreter.PlcArg.IsConst(nText.Substring(1));
            }
            if (nText[0] == '*') {
                return MelbeDor.PlcInterpreter.PlcArg.IsFloatConst(nText.Substring(1));
            }
            if (IsEdit == true && nText == oldNew) {
                return true;
            }
            return CheckNewTextStatic(nText);
        }
        /// <summary>
        /// Accepts two forms. The first is plain digits whose value is below
        /// Config.NumberPlcMemSize. The second is exactly four digits, a dot and two digits, such
        /// as "0012.05". "12.5" fails the length test.
        /// </summary>
        public static bool CheckNewTextStatic(string nText) {
            if (nText == null) {
                return false;
            }
            if (nText == "") {
                return false;
            }
            if (AllNum(nText)) {
                try {
                    // Only digits reach this point, so conversion can fail only by overflow.
                    // "99999999999" throws OverflowException and returns false. Accepted values
                    // run from 0 to NumberPlcMemSize-1.
                    if (Config.NumberPlcMemSize <= Convert.ToInt32(nText)) {
                        return false;
                    }
                } catch (OverflowException) {
                    return false;
                }
                return true;
            }
            if (nText.Length != 7) {
                return false;
            }
            if (!IsNum(nText[0])) {
                return false;
            }
            if (!IsNum(nText[1])) {
                return false;
            }
            if (!IsNum(nText[2])) {
                return false;
            }
            if (!IsNum(nText[3])) {
                return false;
            }
            if (nText[4] != '.') {
                return false;
            }
            if (!IsNum(nText[5])) {
                return false;
            }
            if (!IsNum(nText[6])) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Filled by OKBut_Click and read by the caller through the properties after the dialog
        /// closes.
        /// </summary>
        string fSymbolicText = "";
        string fNewText = "";
        string fRemark = "";
        string fBase = "";
        string fOffset = "";
        string fBit = "";
        bool fReference;
        bool fFromElementAdd;
        bool IsEdit;
        SymbolicListView mySymListView;
        public bool FromElementAdd {
            get {
                return fFromElementAdd;
            }
            set {
                fFromElementAdd = value;
            }
        }

        public string Bit {
            get {
                return fBit;
            }
        }
        public string SymbolicText {
            get {
                return fSymbolicText;
            }
        }
        /// <summary>
        /// Returns "" instead of null, so callers can compare the result without a null check.
        /// </summary>
        public string NewText {
            get {
                if (fNewText == null || fNewText == "") {
                    return "";
                }
                return fNewText;
            }
        }
        public string Remark {
            get {
                return fRemark;
            }
        }
        public string Offset {
            get {
                return fOffset;
            }
        }

        public string Base {
            get {
                return fBase;
            }
        }

        /// <summary>
        /// Allows digits only. An empty offset passes here, and its conversion in the range check
        /// below then throws and is caught without a message.
        /// </summary>
        private bool CheckOffset(string offs) {
            foreach(char c in offs) {
                if (c < '0' || '9' < c) {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Set only by the edit constructor. Everywhere they are compared, IsEdit is tested first.
        /// </summary>
        string oldSym;
        string oldNew;
        /// <summary>
        /// All boxes are copied before any check runs, so the fields hold the raw box text even
        /// when validation fails.
        /// </summary>
        private void OKBut_Click(object sender, System.EventArgs e) {
            fNewText = PhysAddrBox.Text;
            fSymbolicText = "";
            fRemark = RemarkBox.Text;
            fBase = BaseBox.Text;
            fOffset = OffsetBox.Text;
            fBit = BitBox.Text;
            if (fReference) {
                fReference = false;
            }
            // Removes only space characters: "my sym" becomes "mysym". Other whitespace stays and
            // then fails the symbolic-character check.
            foreach(char c in OriginalTextBox.Text) {
                if (c != ' ') {
                    fSymbolicText += c;
                }
            }
            if (!CheckSymbolicText(fSymbolicText)) {
                VELRETORMessageBox.Show(this, PLC_Language.Err47);
                return;
            }
            if (ValueButton.Checked == true) {
                if (!CheckPhysicalAddress(fNewText)) {
                    VELRETORMessageBox.Show(this, PLC_Language.Err48);
                    return;
                }
            }
            else {
                // The base must be an existing symbol. That symbol may not have a BaseName of its
                // own, so a reference cannot point at another reference.
                fReference = true;
                PlcSymb.tPlcSymb ps = mySymListView.GetSymb(fBase);
                if (ps == null) {
                    VELRETORMessageBox.Show(this, PLC_Language.Err49);
                    return;
                }
                if (ps.BaseName != null && ps.BaseName != "" ) {
                    VELRETORMessageBox.Show(this, PLC_Language.Err50);
                    return;
                }
                if (!CheckOffset(fOffset)) {
                    VELRETORMessageBox.Show(this, PLC_Language.Err51);
                    return;
                }
                try {
                    // The absolute slot offset + base Index must fit in memory. With a size of
                    // 1000 and an index of 990, an offset of 9 passes and an offset of 10 is
                    // rejected.
                    if (Config.NumberPlcMemSize <= Convert.ToInt32(fOffset) + ps.Index) {
                        VELRETORMessageBox.Show(this, PLC_Language.Err52);
                        return;
                    }
                }catch {
                }
                try {
                    // The bit must lie in 0..31. When the base type converts to a non-negative
                    // number, the bit plus that number must also stay within 31: with 8, bit 23
                    // passes and bit 24 fails. A failed conversion also ends in the Err53 message.
                    if (BitBox.Text != "") {
                        int x = Convert.ToInt32(BitBox.Text);
                        int typelen = Convert.ToInt32(ps.Type);
                        int tmp = x;
                        if (0 <= typelen) {
                            tmp = x + typelen;
                        }
                        if (x < 0 || x > 31 || tmp < 0 || tmp > 31) {
                            throw new System.ApplicationException();
                        }
                    }
                }
                catch {
                    VELRETORMessageBox.Show(this, PLC_Language.Err53);
                    return;
                }
                    
            }
            // Reached only when every check for the chosen mode has passed.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void CancelBut_Click(object sender, System.EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Both radio handlers fire on each switch, so each one acts only for the button that just
        /// became checked.
        /// </summary>
        private void ValueButton_CheckedChanged(object sender, EventArgs e) {
            if (ValueButton.Checked == true) {
                PhysAddrBox.Enabled = true;
                BaseBox.Enabled = false;
                OffsetBox.Enabled = false;
                BitBox.Enabled = false;
                BaseBox.Text = "";
                OffsetBox.Text = "";
                BitBox.Text = "";
            }
        }

        private void ReferenceButton_CheckedChanged(object sender, EventArgs e) {
            if (ReferenceButton.Checked == true) {
                PhysAddrBox.Enabled = false;
                BaseBox.Enabled = true;
                OffsetBox.Enabled = true;
                BitBox.Enabled = true;
                PhysAddrBox.Text = "";
            }
        }
    }
}
