/*
 * Edits a sorted table of numbered entries, each holding a group value and one text per language
 * listed in comboBox1. AllMCodeList is the single store; a pool of row controls in RowList acts as
 * a sliding window over it, with VScroll.Value as the index of the first shown entry, and
 * VScroll_ValueChanged copies entries into the rows while the Scrolling and ReFreshAll flags keep
 * the row change handlers from writing that fill back. Row edits, deletions, the bottom input line
 * and text import change the store and fire Eventmodify. Open and Save use a binary stream with
 * per-language blocks; Compile and BExport write "M<number> $<group> <text>" lines. Layout waits
 * for the first OnPaint; SetLanguageListItems and SetFatherForm must run before entries or rows
 * are created.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.IO;
using NCTlib;

namespace RaldeRex
{
    public class MCodesView : PlcAddins
    {
        /// <summary>
        /// Signature of Eventmodify; handlers get a new, empty EventArgs on each change.
        /// </summary>
        public delegate void EventmodifyDelegate(EventArgs e);
        //==============================================================================
        //==============================================================================
        //==============================================================================
        private struct MCodeStruct
        {
            /// <summary>
            /// Same value as the entry's key in AllMCodeList: every insertion in this class uses
            /// Number as the key. MessageToString returns -1 here for a line it could not parse.
            /// </summary>
            public int Number;
            /// <summary>
            /// Edited through a NumericUpDown limited to 0..16, but a parsed file line can carry
            /// any int, so the display clamps it.
            /// </summary>
            public int Group;
            /// <summary>
            /// One slot per comboBox1 item, indexed by the item's position and sized by the item
            /// count when the entry is built. Readers check Length because the language list can
            /// grow after an entry exists.
            /// </summary>
            public string[] Text;
        }

        /// <summary>
        /// The input line shown below the last row for adding a new entry: typed number, group,
        /// text and the Add button. SetExtraLine creates its parts on first use.
        /// </summary>
        private struct ExtraLineStruct
        {
            public NCTlib.NumericTextBox McdNumber;
            public NumericUpDown GroupBox;
            public NCTlib.NumericTextBox Text;
            public NCTlib.VELRETORButton SetButton;
        }

        /// <summary>
        /// Index of "en-US" in comboBox1, set by SetLanguageListItems; -1 when that language is not
        /// offered. Its text fills in for an empty or missing text in another language.
        /// </summary>
        int indexDefUS = -1;

        /// <summary>
        /// Width in pixels of the vertical scrollbar, also used to place it against the right edge.
        /// </summary>
        readonly int scrollsize = 18;
        /// <summary>
        /// False while VScroll_ValueChanged fills the rows, so TextChanged and ValueChanged on the
        /// rows are not taken as user edits.
        /// </summary>
        bool ReFreshAll = true;
        /// <summary>
        /// Language name last recorded by CopyToOriginalList; empty until the first recording.
        /// </summary>
        string SelectedLanguage = "";
        /// <summary>
        /// Asked by the EditDisabled getter each time; without a callback the view counts as
        /// disabled.
        /// </summary>
        private PlcMessageView.ClassCallback CallBack;
        private bool Scrolling = false;

        /// <summary>
        /// Every row control is registered with this form when created and unregistered before it
        /// is removed, so it must be set before the first row is built.
        /// </summary>
        NCTlib.VELRETORForm FatherForm = null;
        private ExtraLineStruct ExtraLine = new ExtraLineStruct();
        /// <summary>
        /// One enumerator field reused by every ordered walk over AllMCodeList; each walk replaces
        /// it with a fresh one.
        /// </summary>
        System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<int, MCodeStruct>> EnumAllMCodeList = null;
        /// <summary>
        /// Sorted by number, so the n-th shown entry is the entry with the n-th smallest number.
        /// </summary>
        SortedList<int, MCodeStruct> AllMCodeList = new SortedList<int, MCodeStruct>();

        /// <summary>
        /// Its Value is the position in AllMCodeList of the entry shown in row 0.
        /// </summary>
        System.Windows.Forms.VScrollBar VScroll = new VScrollBar();

        /// <summary>
        /// Holds the column headers, the rows and the input line; the combo box and the two buttons
        /// sit above it on the view itself.
        /// </summary>
        NCTlib.VELRETORPanel MainPanel = new NCTlib.VELRETORPanel();
        /// <summary>
        /// Used as the number column header; its Height is the row unit in both SetLineNumber and
        /// SetControlLocation.
        /// </summary>
        NCTlib.VELRETORButton CHNumber = new NCTlib.VELRETORButton();
        VELRETORColumnHeader CHGroup = new VELRETORColumnHeader();
        VELRETORColumnHeader CHText = new VELRETORColumnHeader();
        VELRETORColumnHeader CHSetButton = new VELRETORColumnHeader();
        /// <summary>
        /// One shown line. McdNumber is a label reading "M" plus the number; handlers strip the
        /// first character to get the number back.
        /// </summary>
        private struct Row
        {
            public NCTlib.VELRETORLabel McdNumber;
            public NumericUpDown GroupBox;
            public NCTlib.NumericTextBox Text;
            public NCTlib.VELRETORButton SetButton;
        }
        /// <summary>
        /// Size last handled by OnResize. It starts at 1x1 so the first real resize differs, and
        /// code raises Height by one to force OnResize to redo the layout when the real size has
        /// not changed.
        /// </summary>
        System.Drawing.Size ControlSize = new Size(1, 1);
        /// <summary>
        /// Kept at LastControlNumber items by the ControlNumber setter; row i's controls have names
        /// ending in "_i", which the handlers parse to find their row.
        /// </summary>
        private List<Row> RowList = new List<Row>();
        /// <summary>
        /// Set on the first paint; OnResize and the combo handler do no layout or row refresh
        /// before it.
        /// </summary>
        bool AfterLoad = false;
        /// <summary>
        /// Holds no value and has no getter: any assignment, true or false, just fires Eventmodify.
        /// </summary>
        private bool Modified
        {
            set
            {
                this.EventmodifyFire();
            }
        }
        #region EditDisabled
        /// <summary>
        /// Enable or disable the control
        /// Allow / Disallow user interaction with control
        /// </summary>
        public bool EditDisabled
        {
            // Not stored: each read asks the callback, and with no callback the answer is true, so
            // rows built then start disabled.
            get
            {
                if (CallBack == null) return true;
                return CallBack();
            }
            // Only pushes the state onto the controls that exist now; rows built later read the
            // getter, that is, the callback.
            set
            {
                SetEditDisabled(value);
            }
        }
        #endregion

        /// <summary>
        /// Number of rows now in RowList and on MainPanel.
        /// </summary>
        private int LastControlNumber = 0;
        /// <summary>
        /// Grows or shrinks the row pool to the given count; negative values become 0. From 3 rows,
        /// setting 5 builds rows 3 and 4; from 5, setting 3 removes rows 4 and then 3.
        /// </summary>
        private int ControlNumber
        {
            set
            {
                if (value < 0) value = 0;
                if (LastControlNumber < value)
                {
                    // Rows are built in index order, so each new row's name suffix equals its
                    // position in RowList.
                    for (int i = this.LastControlNumber; i < value; i++)
                    {
                        AddControls(i);
                    }
                }
                else
                {
                    // Removing from the end keeps the remaining rows at positions that match their
                    // "_i" name suffixes.
                    for (int i = this.LastControlNumber - 1; i >= value; i--)
                    {
                        // Each control is unregistered from the father form and taken off the
                        // panel before it is disposed.
                        FatherForm.RemoveControlEventToForm(this.RowList[i].Text);
                        this.MainPanel.Controls.Remove(this.RowList[i].Text);
                        FatherForm.RemoveControlEventToForm(this.RowList[i].McdNumber);
                        this.MainPanel.Controls.Remove(this.RowList[i].McdNumber);
                        FatherForm.RemoveControlEventToForm(this.RowList[i].GroupBox);
                        this.MainPanel.Controls.Remove(this.RowList[i].GroupBox);
                        FatherForm.RemoveControlEventToForm(this.RowList[i].SetButton);
                        this.MainPanel.Controls.Remove(this.RowList[i].SetButton);

                        this.RowList[i].Text.Dispose();
                        this.RowList[i].McdNumber.Dispose();
                        this.RowList[i].GroupBox.Dispose();
                        this.RowList[i].SetButton.Dispose();

                        // RemoveAt on the last item keeps the other rows at their positions.
                        this.RowList.RemoveAt(i);
                    }
                }
                // Recorded after the loop so the next call compares against the real pool size.
                LastControlNumber = value;
            }
        }

        #region ControlNumber
        /// <summary>
        /// Builds row i and appends it to RowList; the caller passes i equal to the current row
        /// count, so the suffix in each control's Name is the row's position.
        /// </summary>
        void AddControls(int i)
        {
            Row row = new Row();
            if (row.McdNumber == null) row.McdNumber = new VELRETORLabel();
            row.McdNumber.BorderStyle = VELRETORLabel.tBorderStyle.Fixed3D;
            row.McdNumber.Name = "MsgNumber_" + i.ToString();
            // Enabled state comes from EditDisabled, that is, from the callback at creation time.
            row.McdNumber.Enabled = !EditDisabled;
            FatherForm.AddControlEventToForm(row.McdNumber);

            if (row.GroupBox == null) row.GroupBox = new NumericUpDown();
            row.GroupBox.Minimum = 0;
            // Range 0..16 matches the input line and the clamp in VScroll_ValueChanged; setting
            // Value outside it would throw.
            row.GroupBox.Maximum = 16;
            // Set before ValueChanged is attached, so this does not reach GroupBox_ValueChanged.
            row.GroupBox.Value = 0;
            row.GroupBox.Name = "GroupBox_" + i.ToString();
            // Handlers are attached once per row; the rows are later filled with Scrolling set, so
            // the fill is ignored.
            row.GroupBox.ValueChanged += new EventHandler(GroupBox_ValueChanged);
            row.GroupBox.Enabled = !EditDisabled;
            FatherForm.AddControlEventToForm(row.GroupBox);
            row.GroupBox.BackColor = VELRETORColors.EditBackColor;

            if (row.Text == null) row.Text = new NCTlib.NumericTextBox();
            row.Text.AllEnabled = true;
            row.Text.BorderStyle = BorderStyle.Fixed3D;
            row.Text.Name = "MsgI_" + i.ToString();
            row.Text.TextChanged += new EventHandler(Text_TextChanged);
            row.Text.Enabled = !EditDisabled;
            FatherForm.AddControlEventToForm(row.Text);
            row.Text.BackColor = VELRETORColors.EditBackColor;

            if (row.SetButton == null) row.SetButton = new VELRETORButton();
            row.SetButton.Name = "SBtn_" + i.ToString();
            row.SetButton.Text = MSG_Language.MSG_Del;
            // Each row's button deletes the entry that row currently shows.
            row.SetButton.Click += new EventHandler(DelSetButton_Click);
            row.SetButton.Enabled = !EditDisabled;
            FatherForm.AddControlEventToForm(row.SetButton);
            row.SetButton.BackColor = VELRETORColors.ActiveBackColor;

            // Added to the panel only after all four parts are set up; the positions come from
            // SetControlLocation.
            MainPanel.Controls.Add(row.Text);
            MainPanel.Controls.Add(row.McdNumber);
            MainPanel.Controls.Add(row.GroupBox);
            MainPanel.Controls.Add(row.SetButton);

            // Appended last, so its position equals the i used in its names.
            RowList.Add(row);
        }

        #region DelSetButton_Click
        /// <summary>
        /// Finds the row from the button name and the entry from the row label. For "SBtn_2" with
        /// row 2 showing "M107", entry 107 is removed. A number that is no longer in the table is
        /// ignored. The view is redrawn through VScroll_ValueChanged, which also recomputes the row
        /// count.
        /// </summary>
        private void DelSetButton_Click(object sender, EventArgs e)
        {
            string s = ((VELRETORButton)sender).Name;
            int EnumHelp = 0;
            EnumHelp = Convert.ToInt32(s.Split('_')[1]);
            EnumHelp = Convert.ToInt32(this.RowList[EnumHelp].McdNumber.Text.Remove(0, 1));
            if (AllMCodeList.ContainsKey(EnumHelp)) AllMCodeList.Remove(EnumHelp);
            SaveCurrentList(comboBox1.SelectedItem.ToString());
            Modified = true;
            this.VScroll_ValueChanged(VScroll, new EventArgs());
        }
        #endregion

        #region SetButton_Click
        /// <summary>
        /// Adds an entry from the input line. Text that does not convert to an int lands in the
        /// catch and shows the invalid-value message. A negative number does nothing. A number
        /// already in the table shows a message and leaves the input as typed.
        /// </summary>
        private void SetButton_Click(object sender, System.EventArgs e)
        {
            int i = -1;
            try
            {
                i = Convert.ToInt32(this.ExtraLine.McdNumber.Text);
                if (i > -1)
                {

                    int y = 0;
                    // Placeholder text used when the text box is left empty.
                    string ss = MSG_Language.MSG_Empty;
                    if (AllMCodeList.ContainsKey(i))
                    {
                        VELRETORMessageBox.Show(null, MSG_Language.MSG_Existing_Item);
                        if (sender.GetType() == typeof(NCTlib.NumericTextBox))
                        {
                            ((NCTlib.NumericTextBox)sender).Text = "";
                        }
                    }
                    else
                    {
                        MCodeStruct MCodeHelp = new MCodeStruct();
                        MCodeHelp.Number = i;

                        y = (int)ExtraLine.GroupBox.Value;
                        if (ExtraLine.Text.Text != "") ss = ExtraLine.Text.Text;
                        // The new entry gets the same text in every language: with three languages
                        // and "Coolant" typed, all three slots hold "Coolant".
                        if (MCodeHelp.Text == null) MCodeHelp.Text = new string[comboBox1.Items.Count];

                        for (int l = 0; l < comboBox1.Items.Count; l++)
                        {
                            MCodeHelp.Text[l] = ss;
                        }
                        MCodeHelp.Group = y;

                        // Number and key are both i.
                        AllMCodeList.Add(i, MCodeHelp);
                        Modified = true;
                        // Raising the stored size by one makes OnResize see a change and redo the
                        // layout, so the new entry gets a row and the scrollbar range is updated.
                        this.ControlSize.Height += 1;
                        this.ControlSize.Width += 1;
                        this.OnResize(new EventArgs());

                        // Input is cleared only after a successful add, ready for the next entry.
                        this.ExtraLine.McdNumber.Text = "";
                        this.ExtraLine.GroupBox.Value = 0;
                        this.ExtraLine.Text.Text = "";
                    }
                }
            }
            catch
            {
                // Any exception in the add, not only a failed conversion, ends here with the same
                // message.
                VELRETORMessageBox.Show(null, MSG_Language.MSG_Invalid_Value);
            }
        }
        #endregion

        #region Text_TextChanged
        /// <summary>
        /// Writes a row's edited text into the selected language's slot of the entry that row
        /// shows; fills done by VScroll_ValueChanged are skipped by the two flags.
        /// </summary>
        void Text_TextChanged(object sender, EventArgs e)
        {
            if (!Scrolling)
            {
                MCodeStruct MCodeHelp = new MCodeStruct();

                if (ReFreshAll)
                {
                    if (MCodeHelp.Text == null) MCodeHelp.Text = new string[comboBox1.Items.Count];
                    Modified = true;

                    // Row from the name, e.g. "MsgI_3" gives row 3; the entry number comes from
                    // that row's label.
                    string s = ((NCTlib.NumericTextBox)sender).Name;
                    int EnumHelp = 0;
                    EnumHelp = Convert.ToInt32(s.Split('_')[1]);

                    MCodeHelp.Number = Convert.ToInt32(this.RowList[EnumHelp].McdNumber.Text.Remove(0, 1));
                    if (AllMCodeList.ContainsKey(MCodeHelp.Number))
                    {
                        // The SortedList indexer returns a copy of the struct, but the copy's Text
                        // is the same array, so this assignment changes the stored entry without
                        // writing it back.
                        AllMCodeList[MCodeHelp.Number].Text[comboBox1.SelectedIndex] = this.RowList[EnumHelp].Text.Text;
                    }
                    else
                    {
                        // Entry missing from the table: a new one is built with this language's
                        // text and the row's group.
                        MCodeHelp.Text[comboBox1.SelectedIndex] = this.RowList[EnumHelp].Text.Text;
                        MCodeHelp.Group = (int)this.RowList[EnumHelp].GroupBox.Value;

                        if (AllMCodeList.ContainsKey(MCodeHelp.Number)) AllMCodeList.Remove(MCodeHelp.Number);
                        AllMCodeList.Add(MCodeHelp.Number, MCodeHelp);
                        Modified = true;
                    }
                }
            }
        }
        #endregion

        #region GroupBox_ValueChanged
        /// <summary>
        /// Applies a row's new group. The indexer copy of the struct does not reach the stored
        /// entry for a value field like Group, so a new struct is built and put back in place of
        /// the old one.
        /// </summary>
        void GroupBox_ValueChanged(object sender, EventArgs e)
        {
            int EnumHelp = 0;
            try
            {
                if (!Scrolling && ReFreshAll)
                {
                    MCodeStruct MCodeHelp = new MCodeStruct();
                    if (MCodeHelp.Text == null) MCodeHelp.Text = new string[comboBox1.Items.Count];


                    // Row from the name, e.g. "GroupBox_4" gives row 4.
                    string s = ((NumericUpDown)sender).Name;
                    EnumHelp = Convert.ToInt32(s.Split('_')[1]);

                    MCodeHelp.Number = Convert.ToInt32(this.RowList[EnumHelp].McdNumber.Text.Remove(0, 1));
                    MCodeHelp.Text[comboBox1.SelectedIndex] = this.RowList[EnumHelp].Text.Text;
                    MCodeHelp.Group = (int)this.RowList[EnumHelp].GroupBox.Value;

                    // Throws when the number is not in the table; the catch below reports it.
                    int oldGroup = AllMCodeList[MCodeHelp.Number].Group;
                    // The entry is replaced only when the group really changed; Modified is fired
                    // either way.
                    if (oldGroup != MCodeHelp.Group)
                    {
                        if (AllMCodeList.ContainsKey(MCodeHelp.Number))
                        {
                            // Carries the stored texts over. If the stored array is shorter than
                            // the language list, the missing slots take the en-US text, or slot 0
                            // when en-US is not stored. With 2 stored texts, 3 languages and en-US
                            // at 0, slot 2 gets Text[0].
                            for (int i = 0; i < comboBox1.Items.Count; i++)
                            {
                                if (AllMCodeList[MCodeHelp.Number].Text.Length > i)
                                {
                                    MCodeHelp.Text[i] = AllMCodeList[MCodeHelp.Number].Text[i];
                                }
                                else if (indexDefUS > -1 && AllMCodeList[MCodeHelp.Number].Text.Length > indexDefUS )
                                {
                                    MCodeHelp.Text[i] = AllMCodeList[MCodeHelp.Number].Text[indexDefUS];
                                }
                                else
                                {
                                    MCodeHelp.Text[i] = AllMCodeList[MCodeHelp.Number].Text[0];
                                }
                            }
                        }
                        if (AllMCodeList.ContainsKey(MCodeHelp.Number)) AllMCodeList.Remove(MCodeHelp.Number);
                        AllMCodeList.Add(MCodeHelp.Number, MCodeHelp);
                    }
                    Modified = true;
                }
            }
            catch (Exception ex)
            {
                // Builds a report with the row index, language count, selected language index and
                // row count; the inner try keeps a failure while building it from hiding the
                // original error.
                string ss = "Mcodes err: ";
                try
                {
                    ss += "i:" + EnumHelp + " c:" + comboBox1.Items.Count + " ci:" + comboBox1.SelectedIndex + " cc:" + this.RowList.Count;
                }
                catch { }
                ss = ss + " " + ex.Message;
                // Passes the report to the library message event with the codes given here, then
                // shows it in a box.
                VELRETOREventClass.EventSetMsgFromCSharpFire(0, 9, 902, ss);

                try
                {
                    VELRETORMessageBox.Show(null, ss);
                }
                catch
                {
                }
            }
        }
        #endregion
        #endregion
        //--------------------------------------------
        #region Constructor
        public MCodesView()
        {
            // Creates the combo box, buttons and dialogs that the rest of the constructor sets up.
            this.InitializeComponent();
            this.SuspendLayout();
            
            // A drop-down list only accepts listed items, so SelectedItem is a listed language
            // name or null.
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            MSG_Language.Culture = NCTlib.Language.Culture;
            AllMCodeList = new SortedList<int, MCodeStruct>();
            this.AutoScroll = false;
            this.MainPanel.AutoScroll = true;
            this.MainPanel.AutoScrollMargin = new Size(0, 0);
            
            // Goes through the Font override, which resets ControlSize and calls OnResize; before
            // the first paint that does no layout.
            this.Font = new System.Drawing.Font(this.Font.Name, 12f, this.Font.Style);
            this.CHNumber.Text = MSG_Language.MSG_Number;
            this.CHGroup.Text = MSG_Language.MCD_Group;
            this.CHText.Text = MSG_Language.MSG_Text_I;
            this.CHSetButton.Text = MSG_Language.MSG_Add + "/" + MSG_Language.MSG_Del;
            this.BImport.Text = MSG_Language.BImport;
            this.BExport.Text = MSG_Language.BExport;

            // Any header size change moves the rows, since row cells copy the header sizes and
            // positions.
            this.CHText.Resize += new EventHandler(CHAll_Resize);
            this.CHNumber.Resize += new EventHandler(CHAll_Resize);
            this.CHGroup.Resize += new EventHandler(CHAll_Resize);
            this.CHSetButton.Resize += new EventHandler(CHAll_Resize);
            // Every scroll position change refills the rows from the table.
            VScroll.ValueChanged += new EventHandler(VScroll_ValueChanged);

            // Has no effect while the list does not hold this culture name; MCodesView_Load
            // selects it again once items exist.
            this.comboBox1.SelectedItem = NCTlib.Language.Culture.ToString();

            this.ResumeLayout();
        }
        #region SetLanguageListItems
        /// <summary>
        /// Appends the given language names, so a second call adds them again. It records where
        /// "en-US" lands and selects the first item when nothing is selected, which runs
        /// comboBox1_SelectedIndexChanged. Must run before entries are created, since text arrays
        /// are sized from the item count.
        /// </summary>
        public void SetLanguageListItems(string[] LanguageList)
        {
            for (int i = 0; i < LanguageList.Length; i++)
            {
                string s = LanguageList[i];
                comboBox1.Items.Add(s);
                if (s == "en-US") indexDefUS = comboBox1.Items.Count - 1;
            }
            if (comboBox1.SelectedItem == null && this.comboBox1.Items.Count > 0)
            {
                this.comboBox1.SelectedIndex = 0;
            }
        }
        #endregion

        #endregion
        //--------------------------------------------
        #region Compile/Open/Save/Compare
        #region Compile
        public void Compile(string fileName)
        {
            // Drops a four-character ending when the name ends in "plc": "Prog.plc" becomes
            // "Prog", and the files become "Prog.en-US.mcd" and so on, one per language.
            if (fileName.Length > 4 && fileName.Substring(fileName.Length - 3, 3).ToLower() == "plc") fileName = fileName.Remove(fileName.Length - 4, 4);
            SaveCurrentList("");
            StreamWriter sw = null;

            for (int k = 0; k < this.comboBox1.Items.Count; k++)
            {
                try
                {
                    // Checked before writing, so the file-modified event can tell a new file from
                    // an overwritten one.
                    bool TestFile = new FileInfo(fileName + "." + comboBox1.Items[k].ToString() + ".mcd").Exists;
                    // Overwrites the file as UTF-8 with a 512-byte buffer.
                    sw = new StreamWriter(fileName + "." + comboBox1.Items[k].ToString() + ".mcd", false, Encoding.UTF8, 512);
                    EnumAllMCodeList = AllMCodeList.GetEnumerator();
                    // Writes the entries in ascending number order; mayDefUS is true, so an empty
                    // text is replaced by the en-US text.
                    for (int i = 0; i < AllMCodeList.Count; i++)
                    {
                        if (EnumAllMCodeList.MoveNext())
                        {

                            int number = EnumAllMCodeList.Current.Key;

                            sw.WriteLine(GetStringFromListItem(number, k, true));
                        }
                    }
                    sw.Close();

                    VELRETOREventClass.EventFileModifiedFire(fileName + "." + comboBox1.Items[k].ToString() + ".mcd", TestFile);

                }
                catch (Exception ex)
                {
                    // A failure for one language disposes that writer, shows the error and goes on
                    // to the next language.
                    try { if (sw != null) sw.Dispose(); } catch { }
                    NCTlib.VELRETORMessageBox.Show(Bounds, ex.Message);
                }
            }

            // Records the selected language as the current one.
            CopyToOriginalList("");
        }
        #endregion
        #region Open
        /// <summary>
        /// Empties the table, lets the base class read its part first, then reads the entries.
        /// Version 17 has four fixed blocks in the order en-US, de-DE, hu-HU, sk-SK, each ended by
        /// "EndErrorText". Later versions have blocks that each start with a language name and end
        /// with "EndLanguageMCodesText", with "EndAllMCodesText" after the last one. Lower versions
        /// read nothing here.
        /// </summary>
        public override void Open(BinaryReader br, int fileVersion)
        {
            this.Clear();
            base.Open(br, fileVersion);
            if (fileVersion == 17)
            {
                SaveCurrentList("");
                AllMCodeList.Clear();
                // The block order fixes the language; a language missing from comboBox1 leaves
                // index at -1, so numbers and groups load but that block's texts are dropped.
                for (int i = 0; i < 4; i++)
                {
                    VScroll.Value = 0;
                    int index = -1;

                    string Lang = "en-US";
                    if (i == 1)
                        Lang = "de-DE";
                    if (i == 2)
                        Lang = "hu-HU";
                    if (i == 3)
                        Lang = "sk-SK";
                    for (int j = 0; j < comboBox1.Items.Count; j++)
                    {
                        if (comboBox1.Items[j].ToString() == Lang)
                        {
                            index = j;
                            break;
                        }
                    }
                    string s = "";
                    do
                    {
                        try
                        {
                            // Reads one length-prefixed string, the form
                            // BinaryWriter.Write(string) produces in Save.
                            s = br.ReadString();

                            // MessageToString starts from the texts already loaded for that
                            // number, so a later language block adds its text to an entry from an
                            // earlier block instead of wiping it.
                            MCodeStruct st = MessageToString(s, index);
                            if (st.Number >= 0)
                            {
                                if (AllMCodeList.ContainsKey(st.Number))
                                {
                                    AllMCodeList.Remove(st.Number);
                                }
                                AllMCodeList.Add(st.Number, st);
                            }
                        }
                        catch (EndOfStreamException)
                        {
                            // A stream that ends early ends this block; each later block then hits
                            // the end at once and ends too.
                            s = "EndErrorText";
                        }
                        catch
                        {
                        }
                    } while (s != "EndErrorText");
                    // Raised once per block so the OnResize below sees a changed size and redoes
                    // the layout.
                    ControlSize.Height += 1;
                }
                CopyToOriginalList("");
                OnResize(new EventArgs());
            }

            if (fileVersion > 17)
            {
                SaveCurrentList("");
                string s = "";
                int stackFunc = -1;
                int currIndex = 0;
                string currLang = "";
                AllMCodeList.Clear();
                do
                {
                    // -1 means the next string is a language name, not an entry.
                    stackFunc = -1;
                    VScroll.Value = 0;

                    s = "";
                    do
                    {
                        try
                        {
                            s = br.ReadString();
                            if (stackFunc < 0)
                            {
                                currLang = s;
                                // "en-GB" is loaded into the en-US slot.
                                if (currLang == "en-GB") currLang = "en-US";
                                currIndex = -1;
                                for (int j = 0; j < comboBox1.Items.Count; j++)
                                {
                                    if (comboBox1.Items[j].ToString() == currLang)
                                    {
                                        currIndex = j;
                                        break;
                                    }
                                }
                                stackFunc = 0;
                            }
                            else
                            {
                                // currIndex is -1 when the language is not offered; the entry's
                                // number and group still load.
                                MCodeStruct st = MessageToString(s, currIndex);
                                if (st.Number >= 0)
                                {
                                    if (AllMCodeList.ContainsKey(st.Number))
                                    {
                                        AllMCodeList.Remove(st.Number);
                                    }
                                    AllMCodeList.Add(st.Number, st);
                                }
                            }
                        }
                        catch (EndOfStreamException)
                        {
                            // The end of the stream ends every block, as if "EndAllMCodesText" had
                            // been read.
                            s = "EndAllMCodesText";
                        }
                        catch
                        {
                        }
                    } while (s != "EndLanguageMCodesText" && s != "EndAllMCodesText");
                    // Counts each completed block, which forces the relayout in OnResize.
                    if (s == "EndLanguageMCodesText")
                        ControlSize.Height += 1;
                } while (s != "EndAllMCodesText");
                CopyToOriginalList("");
                OnResize(new EventArgs());
            }
        }
        #endregion
        #region Save
        /// <summary>
        /// Writes, for each language in comboBox1 order, its name, one line per entry whose text in
        /// that language is not empty, then "EndLanguageMCodesText", and finally
        /// "EndAllMCodesText". With one entry: "en-US", "M3 $1 Start", "EndLanguageMCodesText",
        /// "EndAllMCodesText".
        /// </summary>
        public void Save(System.IO.BinaryWriter bw, string fileName)
        {
            if (fileName.Length > 4 && fileName.Substring(fileName.Length - 3, 3).ToLower() == "plc") fileName = fileName.Remove(fileName.Length - 4, 4);
            SaveCurrentList("");

            for (int k = 0; k < comboBox1.Items.Count; k++)
            {
                bw.Write(comboBox1.Items[k].ToString());
                EnumAllMCodeList = AllMCodeList.GetEnumerator();
                for (int i = 0; i < AllMCodeList.Count; i++)
                {
                    if (EnumAllMCodeList.MoveNext())
                    {

                        int number = EnumAllMCodeList.Current.Key;
                        // An entry whose text is empty in every language is not written at all, so
                        // Open will not bring it back.
                        if (AllMCodeList[number].Text[k] != "")
                        {
                            // mayDefUS is false: texts are saved exactly as stored, with no en-US
                            // fill-in.
                            bw.Write(GetStringFromListItem(number, k, false));
                        }
                    }
                }
                bw.Write("EndLanguageMCodesText");
            }
            bw.Write("EndAllMCodesText");
            CopyToOriginalList("");
        }
        #endregion

        #region Compare
        public void Compare(MCodesView s)
        {
        }
        #endregion
        #endregion
        //--------------------------------------------
        #region Events
        private void VScroll_ValueChanged(object sender, System.EventArgs e)
        {

            // Both flags stay set until the end so the row handlers ignore the values written
            // below.
            Scrolling = true;
            ReFreshAll = false;
            // Row count and layout are recomputed first, because a change of table size or scroll
            // position can change how many rows exist.
            this.SetLineNumber();
            this.SetControlLocation();

            EnumAllMCodeList = AllMCodeList.GetEnumerator();
            for (int i = 0; i < AllMCodeList.Count; i++)
            {
                if (EnumAllMCodeList.MoveNext())
                {
                    // Only entries inside the window go to rows: with Value 5 and 10 rows, entries
                    // 5..14 go to rows 0..9.
                    if (i >= VScroll.Value && i < ((VScroll.Value + this.LastControlNumber)))
                    {
                        int number = EnumAllMCodeList.Current.Key;

                        string sHelp = "M";
                        this.RowList[i - VScroll.Value].McdNumber.Text = sHelp + AllMCodeList[number].Number.ToString();
                        // NumericUpDown throws for a Value outside its range, so a group from a
                        // file is clamped: 20 shows as 16, -3 as 0.
                        this.RowList[i - VScroll.Value].GroupBox.Value = Math.Max(this.RowList[i - VScroll.Value].GroupBox.Minimum, Math.Min(this.RowList[i - VScroll.Value].GroupBox.Maximum, (decimal)AllMCodeList[number].Group));
                        // Shows the selected language's text.
                        this.RowList[i - VScroll.Value].Text.Text = AllMCodeList[number].Text[comboBox1.SelectedIndex];
                    }
                }
            }
            ReFreshAll = true;
            Scrolling = false;
        }

        /// <summary>
        /// One handler for all four headers, since any header size change moves every cell.
        /// </summary>
        private void CHAll_Resize(object sender, System.EventArgs e)
        {
            this.SetControlLocation();
        }
        #region GetStringFromListItem
        /// <summary>
        /// Formats an entry as "M&lt;number&gt; $&lt;group&gt; &lt;text&gt;": number 12, group 3
        /// and text "Spindle" give "M12 $3 Spindle". When the entry has no slot for index, the line
        /// ends with the space after the group. With mayDefUS, an empty text is replaced by the
        /// en-US text when en-US is offered.
        /// </summary>
        string GetStringFromListItem(int i, int index, bool mayDefUS)
        {
            string ss = "";
            ss += "M" + AllMCodeList[i].Number.ToString();
            ss += " $";
            ss += AllMCodeList[i].Group.ToString();
            ss += " ";
            if (AllMCodeList[i].Text.Length > index)
            {
                if (mayDefUS && AllMCodeList[i].Text[index].Length == 0 && indexDefUS != -1)
                    ss += AllMCodeList[i].Text[indexDefUS];
                else
                    ss += AllMCodeList[i].Text[index];
            }
            return ss;
        }
        #endregion
        #endregion
        //--------------------------------------------
        #region Functions
        #region SetLineNumber
        private void SetLineNumber()
        {
            // Rows that fit: (client height - combo height - 20 - header height) / header height.
            // With 400, 24 and 24 that is 332 / 24 = 13.
            int NumberOnPanel = (ClientRectangle.Height - this.comboBox1.Height - 20 - this.CHNumber.Height) / CHNumber.Height;
            // The +1 counts the input line, which also needs a row.
            if ((AllMCodeList.Count + 1) > NumberOnPanel)
            {
                this.VScroll.Visible = true;
                // The +9 matches the ScrollBar default LargeChange of 10, so the highest Value a
                // user can reach is Count + 1 - NumberOnPanel. With 20 entries and 13 rows,
                // Maximum is 17 and the bottom Value is 8.
                VScroll.Maximum = AllMCodeList.Count + 1 - NumberOnPanel + 9;
                // Pulls Value back into reach after the table has shrunk.
                if (VScroll.Value > VScroll.Maximum - VScroll.LargeChange + 1) VScroll.Value = VScroll.Maximum - VScroll.LargeChange + 1;
                AddToControls(null, VScroll);

                // At the bottom (Value 8 above) the input line is shown and one row fewer is used:
                // 12 rows show entries 8..19, then the input line.
                if (VScroll.Value == VScroll.Maximum - 9)
                {
                    this.SetExtraLine();
                    AddToControls(MainPanel, ExtraLine.McdNumber);
                    AddToControls(MainPanel, ExtraLine.GroupBox);
                    AddToControls(MainPanel, ExtraLine.Text);
                    AddToControls(MainPanel, ExtraLine.SetButton);
                    // One row is given up to the input line, but no more rows than entries.
                    if ((NumberOnPanel - 1) <= AllMCodeList.Count) this.ControlNumber = (NumberOnPanel - 1);
                    else this.ControlNumber = AllMCodeList.Count;
                }
                else
                {
                    // Away from the bottom the input line is taken off the panel and every fitting
                    // row is used.
                    RemoveToControls(MainPanel, ExtraLine.McdNumber);
                    RemoveToControls(MainPanel, ExtraLine.GroupBox);
                    RemoveToControls(MainPanel, ExtraLine.Text);
                    RemoveToControls(MainPanel, ExtraLine.SetButton);
                    if ((NumberOnPanel) <= AllMCodeList.Count) this.ControlNumber = (NumberOnPanel);
                    else this.ControlNumber = AllMCodeList.Count;
                }
            }
            else
            {
                // Everything fits: the scrollbar is hidden, reset to the top and taken off the
                // view, and the input line is shown below the entries. With 5 entries and 13
                // fitting, 5 rows are built.
                this.VScroll.Visible = false;
                VScroll.Value = 0;
                if (this.Controls.Contains(VScroll)) this.Controls.Remove(VScroll);
                this.SetExtraLine();
                AddToControls(MainPanel, ExtraLine.McdNumber);
                AddToControls(MainPanel, ExtraLine.GroupBox);
                AddToControls(MainPanel, ExtraLine.Text);
                AddToControls(MainPanel, ExtraLine.SetButton);
                if ((NumberOnPanel - 1) <= AllMCodeList.Count) this.ControlNumber = (NumberOnPanel - 1);
                else this.ControlNumber = AllMCodeList.Count;
            }
        }

        #endregion

        #region AddToControls
        /// <summary>
        /// A null panel means the view itself; a control already present is not added twice.
        /// </summary>
        private void AddToControls(Panel iPanel, Control iControl)
        {
            if (iPanel == null)
            {
                if (!this.Controls.Contains(iControl))
                {
                    this.Controls.Add(iControl);
                }
            }
            else
            {
                if (!iPanel.Controls.Contains(iControl))
                {
                    iPanel.Controls.Add(iControl);
                }
            }
        }
        #endregion

        #region RemoveToControls
        /// <summary>
        /// Counterpart of AddToControls; removing a control that is not there does nothing.
        /// </summary>
        private void RemoveToControls(Panel iPanel, Control iControl)
        {
            if (iPanel == null)
            {
                if (this.Controls.Contains(iControl))
                {
                    this.Controls.Remove(iControl);
                }
            }
            else
            {
                if (iPanel.Controls.Contains(iControl))
                {
                    iPanel.Controls.Remove(iControl);
                }
            }
        }
        #endregion

        #region SetExtraLine
        /// <summary>
        /// Creates each part of the input line once; later calls leave existing parts alone, so the
        /// Add button's Click handler is attached only once.
        /// </summary>
        private void SetExtraLine()
        {
            if (this.ExtraLine.McdNumber == null)
            {
                this.ExtraLine.McdNumber = new NCTlib.NumericTextBox();
                this.ExtraLine.McdNumber.Font = this.Font;
            }
            if (this.ExtraLine.GroupBox == null)
            {
                this.ExtraLine.GroupBox = new NumericUpDown();
                this.ExtraLine.GroupBox.Font = this.Font;
                this.ExtraLine.GroupBox.Minimum = 0;
                this.ExtraLine.GroupBox.Maximum = 16;
            }
            if (this.ExtraLine.Text == null)
            {
                this.ExtraLine.Text = new NCTlib.NumericTextBox();
                this.ExtraLine.Text.Font = this.Font;
                this.ExtraLine.Text.AllEnabled = true;
            }
            if (this.ExtraLine.SetButton == null)
            {
                this.ExtraLine.SetButton = new NCTlib.VELRETORButton();
                this.ExtraLine.SetButton.Text = MSG_Language.MSG_Add;
                this.ExtraLine.SetButton.Font = this.Font;
                this.ExtraLine.SetButton.Click += new EventHandler(this.SetButton_Click);
            }
        }
        #endregion

        #region MCodesView_Load
        /// <summary>
        /// Run once from the first OnPaint: adds the headers, scrollbar and panel, sets fonts,
        /// sizes and colors, then selects the current culture.
        /// </summary>
        private void MCodesView_Load(object sender, System.EventArgs e)
        {
            this.SuspendLayout();
            this.MainPanel.Controls.Add(CHNumber);
            this.MainPanel.Controls.Add(CHGroup);
            this.MainPanel.Controls.Add(CHText);
            this.MainPanel.Controls.Add(CHSetButton);
            this.Controls.Add(VScroll);

            this.comboBox1.Font = this.Font;
            this.BImport.Font = this.Font;
            this.BExport.Font = this.Font;
            this.CHNumber.Font = this.Font;
            this.CHGroup.Font = this.Font;
            this.CHText.Font = this.Font;
            if (this.ExtraLine.SetButton != null) this.ExtraLine.SetButton.Font = this.Font;

            this.Controls.Add(this.MainPanel);


            this.comboBox1.Width = 100;
            // Buttons and headers take the combo box height, so every header has the same height
            // as the row unit.
            this.BImport.Size = new Size(100, this.comboBox1.Height);
            this.BExport.Size = new Size(100, this.comboBox1.Height);
            // Header widths set the column widths, since SetControlLocation copies them onto every
            // row.
            this.CHNumber.Size = new Size(60, this.comboBox1.Height);
            this.CHGroup.Size = new Size(50, this.comboBox1.Height);
            this.CHText.Size = new Size(250, this.comboBox1.Height);
            this.CHSetButton.Size = new Size(50, this.comboBox1.Height);


            this.CHNumber.BackColor = VELRETORColors.ActiveBackColor;
            this.CHGroup.BackColor = VELRETORColors.ActiveBackColor;
            this.CHText.BackColor = VELRETORColors.ActiveBackColor;
            this.CHSetButton.BackColor = VELRETORColors.ActiveBackColor;
            this.MainPanel.BackColor = VELRETORColors.ActiveBackColor;
            this.comboBox1.BackColor = VELRETORColors.EditBackColor;

            // Selecting a different item fires comboBox1_SelectedIndexChanged; AfterLoad is
            // already true here, so the rows are refilled in that language.
            if (comboBox1.Items.Contains(NCTlib.Language.Culture.ToString()))
            {
                this.comboBox1.SelectedItem = NCTlib.Language.Culture.ToString();
            }
            this.ResumeLayout(false);
        }
        #endregion

        #region SetControlLocation
        /// <summary>
        /// Lays out the combo row, headers, rows and input line, spreading the spare height as
        /// equal gaps. With panel height 376, header 24 and 10 rows without the input line, the gap
        /// is (356 - 11*24) / 12 = 7; with the input line it is (356 - 12*24) / 13 = 5.
        /// </summary>
        private void SetControlLocation()
        {
            SuspendLayout();
            // The panel fills the height below the combo box row.
            this.MainPanel.Height = ClientRectangle.Height - comboBox1.Height - 2;
            this.MainPanel.Location = new Point(0, 1 + comboBox1.Height + 2);

            int NewHeight = 0;
            // When the input line is on the panel it counts as one more row and one more gap.
            if (MainPanel.Controls.Contains(this.ExtraLine.McdNumber) && this.MainPanel.Controls.Contains(this.ExtraLine.GroupBox) && this.MainPanel.Controls.Contains(this.ExtraLine.Text))
            {
                NewHeight = ((this.MainPanel.Height - 20) - (LastControlNumber + 2) * this.CHNumber.Height) / (LastControlNumber + 3);
            }
            else
            {
                NewHeight = ((this.MainPanel.Height - 20) - (LastControlNumber + 1) * this.CHNumber.Height) / (LastControlNumber + 2);
            }

            this.comboBox1.Location = new Point(1, 1);
            this.BImport.Location = new Point(comboBox1.Location.X + comboBox1.Width + 10, 1);
            this.BExport.Location = new Point(BImport.Location.X + BImport.Width + 10, 1);

            // A negative gap, when the rows do not fit, puts the header at the top edge of the
            // panel.
            if (NewHeight < 0) this.CHNumber.Location = new Point(comboBox1.Location.X + MainPanel.AutoScrollPosition.X, 0);
            else this.CHNumber.Location = new Point(comboBox1.Location.X + MainPanel.AutoScrollPosition.X, NewHeight);

            // Columns sit 5 pixels apart, each starting after the previous header's width.
            this.CHGroup.Location = new Point(CHNumber.Location.X + CHNumber.Width + 5, CHNumber.Location.Y);
            this.CHText.Location = new Point(CHGroup.Location.X + CHGroup.Width + 5, CHGroup.Location.Y);
            this.CHSetButton.Location = new Point(this.CHText.Location.X + this.CHText.Width + 5, CHText.Location.Y);

            for (int i = 0; i < RowList.Count; i++)
            {
                this.RowList[i].McdNumber.Size = this.CHNumber.Size;
                this.RowList[i].GroupBox.Size = this.CHGroup.Size;
                this.RowList[i].Text.Size = this.CHText.Size;
                this.RowList[i].SetButton.Size = this.CHSetButton.Size;

                // Row fonts are set here and not in SetStaticControlFont, so a font change reaches
                // the rows through the relayout.
                this.RowList[i].McdNumber.Font = this.Font;
                this.RowList[i].GroupBox.Font = this.Font;
                this.RowList[i].Text.Font = this.Font;
                this.RowList[i].SetButton.Font = this.Font;

                if (i == 0)
                {
                    // Row 0 sits one gap below the header row.
                    this.RowList[0].McdNumber.Location = new Point(this.CHNumber.Location.X, this.CHNumber.Location.Y + this.CHNumber.Height + NewHeight);
                    this.RowList[0].GroupBox.Location = new Point(this.CHGroup.Location.X, this.CHGroup.Location.Y + this.CHGroup.Height + NewHeight);
                    this.RowList[0].Text.Location = new Point(this.CHText.Location.X, this.CHText.Location.Y + this.CHText.Height + NewHeight);
                    this.RowList[0].SetButton.Location = new Point(this.CHSetButton.Location.X, this.CHSetButton.Location.Y + this.CHSetButton.Height + NewHeight);
                }
                else
                {
                    // Each later row's Y is the previous row's GroupBox bottom plus the gap; the
                    // row's other cells share that Y.
                    this.RowList[i].McdNumber.Location = new Point(this.RowList[i - 1].McdNumber.Location.X, this.RowList[i - 1].GroupBox.Location.Y + this.RowList[i - 1].GroupBox.Height + NewHeight);
                    this.RowList[i].GroupBox.Location = new Point(this.RowList[i - 1].GroupBox.Location.X, this.RowList[i].McdNumber.Location.Y);
                    this.RowList[i].Text.Location = new Point(RowList[i - 1].Text.Location.X, this.RowList[i].McdNumber.Location.Y);
                    this.RowList[i].SetButton.Location = new Point(RowList[i - 1].SetButton.Location.X, this.RowList[i].McdNumber.Location.Y);
                }
            }

            // Makes sure the input line parts exist before they are sized.
            this.SetExtraLine();
            if (MainPanel.Controls.Contains(ExtraLine.McdNumber) && this.MainPanel.Controls.Contains(this.ExtraLine.GroupBox) && this.MainPanel.Controls.Contains(this.ExtraLine.Text))
            {
                this.ExtraLine.McdNumber.Size = this.CHNumber.Size;
                this.ExtraLine.GroupBox.Size = this.CHGroup.Size;
                this.ExtraLine.Text.Size = this.CHText.Size;
                // The button takes the text box height so it lines up with the input line.
                this.ExtraLine.SetButton.Size = new Size(this.CHSetButton.Width, this.ExtraLine.Text.Height);

                // The input line goes one gap below the last row, or below the headers when there
                // are no rows.
                if (this.RowList.Count > 0)
                {
                    this.ExtraLine.McdNumber.Location = new Point(this.RowList[RowList.Count - 1].McdNumber.Location.X, this.RowList[RowList.Count - 1].McdNumber.Location.Y + (this.RowList[RowList.Count - 1].McdNumber).Height + NewHeight);
                    this.ExtraLine.GroupBox.Location = new Point(this.RowList[RowList.Count - 1].GroupBox.Location.X, this.RowList[RowList.Count - 1].GroupBox.Location.Y + this.RowList[RowList.Count - 1].GroupBox.Height + NewHeight);
                    this.ExtraLine.Text.Location = new Point(this.RowList[RowList.Count - 1].Text.Location.X, this.RowList[RowList.Count - 1].Text.Location.Y + this.RowList[RowList.Count - 1].Text.Height + NewHeight);
                    this.ExtraLine.SetButton.Location = new Point(RowList[RowList.Count - 1].SetButton.Location.X, RowList[RowList.Count - 1].SetButton.Location.Y + this.RowList[RowList.Count - 1].SetButton.Height + NewHeight);
                }
                else
                {
                    this.ExtraLine.McdNumber.Location = new Point(this.CHNumber.Location.X, this.CHNumber.Location.Y + (this.CHNumber).Height + NewHeight);
                    this.ExtraLine.GroupBox.Location = new Point(this.CHGroup.Location.X, this.CHGroup.Location.Y + this.CHGroup.Height + NewHeight);
                    this.ExtraLine.Text.Location = new Point(this.CHText.Location.X, this.CHText.Location.Y + this.CHText.Height + NewHeight);
                    this.ExtraLine.SetButton.Location = new Point(this.CHSetButton.Location.X, this.CHSetButton.Location.Y + this.CHSetButton.Height + NewHeight);
                }
            }

            ResumeLayout(false);
        }
        #endregion
        //--------------------------------------------
        #region BExport_Click
        private void BExport_Click(object sender, EventArgs e)
        {
            this.velretorSaveFileDialog1.Filter = CommonText.TextFilesFilterMcd;
            string sHelp = "Export_";
            if (this.comboBox1.SelectedItem != null)
                sHelp += this.comboBox1.SelectedItem.ToString();
            sHelp += ".mcd";
            this.velretorSaveFileDialog1.FileName = sHelp;
            if (this.velretorSaveFileDialog1.ShowDialog() == DialogResult.OK &&
                this.velretorSaveFileDialog1.FileName != null)
            {
                try
                {
                    // Adds the extension when the name does not end in ".mcd", compared ignoring
                    // case: "list" becomes "list.mcd", "LIST.MCD" is kept.
                    if (this.velretorSaveFileDialog1.FileName.Length < 4 ||
                        this.velretorSaveFileDialog1.FileName.Substring(this.velretorSaveFileDialog1.FileName.Length - 4).ToLower() !=
                        ".mcd".ToLower())
                    {
                        this.velretorSaveFileDialog1.FileName = this.velretorSaveFileDialog1.FileName + ".mcd";
                    }

                    bool TestFile = new FileInfo(this.velretorSaveFileDialog1.FileName).Exists;
                    // Overwriting an existing file is refused with a message while the first
                    // access-protection flag is set.
                    if (TestFile && AlnoTo.Common.State.NCAccessProtect[0])
                    {
                        VELRETORMessageBox.Show(FatherForm, AlnoTo.Language.AccessPlc + "\r\n" + AlnoTo.Language.AccessPlc00_DIR);
                        return;
                    }


                    // The using block disposes the writer even when writing fails; the catch below
                    // then shows the error.
                    using (StreamWriter sw = new StreamWriter(this.velretorSaveFileDialog1.FileName, false, Encoding.UTF8, 512))
                    {



                        EnumAllMCodeList = AllMCodeList.GetEnumerator();
                        for (int i = 0; i < AllMCodeList.Count; i++)
                        {
                            if (EnumAllMCodeList.MoveNext())
                            {

                                int number = EnumAllMCodeList.Current.Key;
                                sw.WriteLine(GetStringFromListItem(number, comboBox1.SelectedIndex, true));
                            }
                        }
                        sw.Close();
                    }

                    // Tells listeners the file was written and whether it existed before.
                    VELRETOREventClass.EventFileModifiedFire(this.velretorSaveFileDialog1.FileName, TestFile);
                }
                catch (Exception ex)
                {
                    NCTlib.VELRETORMessageBox.Show(Bounds, ex.Message);
                }

            }
        }
        #endregion
        //--------------------------------------------
        #region BImport_Click
        private void BImport_Click(object sender, EventArgs e)
        {
            this.velretorOpenFileDialog1.Filter = NCTlib.CommonText.TextFilesFilterMcd;
            this.velretorOpenFileDialog1.FileName = "";
            if (this.velretorOpenFileDialog1.ShowDialog() == DialogResult.OK &&
                this.velretorOpenFileDialog1.FileName != null)
            {
                if (VELRETORMessageBox.Show(FatherForm, NCTlib.CommonText.TextImportThisFile
                                                 + "\r\n" + this.velretorOpenFileDialog1.FileName,
                                                   MSG_Language.BImport,
                                                   VELRETORMessageBoxButtons.YesNo,
                                                   VELRETORMessageBoxIcon.Question,
                                                   VELRETORMessageBoxDefaultButton.Button2) != VELRETORDialogResult.Yes) return;
                // Encoding.Default with byte order mark detection: files written by Compile or
                // BExport through Encoding.UTF8 carry a UTF-8 mark and are read as UTF-8; files
                // without a mark use the system code page.
                using (StreamReader sr = new StreamReader(this.velretorOpenFileDialog1.FileName, Encoding.Default, true, 512))
                {
                    // Resets the view to the top before the table changes size.
                    VScroll.Value = 0;


                    // Reads at least once; on an empty file ReadLine returns null, parsing fails
                    // inside the try and nothing is added.
                    do
                    {
                        try
                        {
                            string s = sr.ReadLine();
                            MCodeStruct st = MessageToString(s, comboBox1.SelectedIndex);
                            // Lines that do not parse come back with number -1 and are skipped; a
                            // later line with the same number replaces the earlier one.
                            if (st.Number >= 0)
                            {
                                if (AllMCodeList.ContainsKey(st.Number))
                                {
                                    AllMCodeList.Remove(st.Number);
                                }
                                AllMCodeList.Add(st.Number, st);
                            }
                        }
                        catch
                        {
                        }
                    } while (!sr.EndOfStream);
                    sr.Close();
                    SaveCurrentList(this.comboBox1.SelectedItem.ToString());
                    // Forces OnResize to redo the layout for the new entry count.
                    ControlSize.Height += 1;
                    OnResize(new EventArgs());
                    Modified = true;
                }
            }

        }
        #endregion
        //------------------------------------------------------------------
        #region MessageToString
        MCodeStruct MessageToString(string MsgString, int index)
        {
            MCodeStruct st = new MCodeStruct();
            // Starts as rejected; only a number read from a line changes that.
            st.Number = -1;
            st.Group = 0;
            if (st.Text == null) st.Text = new string[comboBox1.Items.Count];
            for (int l = 0; l < comboBox1.Items.Count; l++)
            {
                st.Text[l] = "";
            }
            try
            {
                for (int i = 0; i < MsgString.Length; i++)
                {
                    if (MsgString[i] == ' ')
                    {
                        // Skips the first character whatever it is and converts the characters up
                        // to the first space.
                        st.Number = Convert.ToInt32(MsgString.Substring(1, i - 1));
                        MsgString = MsgString.Remove(0, i + 1);
                        // A number not yet in the table keeps the empty texts set above.
                        if (!AllMCodeList.ContainsKey(st.Number))
                            break;
                        for (int l = 0; l < comboBox1.Items.Count; l++)
                        {
                            st.Text[l] = AllMCodeList[st.Number].Text[l];
                        }
                        break;
                    }
                }
                // The group part is optional; without a leading '$' the rest of the line is the
                // text and the group stays 0.
                if (MsgString[0] == '$')
                {
                    for (int i = 0; i < MsgString.Length; i++)
                    {
                        if (MsgString[i] == ' ')
                        {
                            string sHelp = MsgString.Substring(1, i - 1);
                            st.Group = Convert.ToInt32(sHelp);
                            MsgString = MsgString.Remove(0, i + 1);
                            break;
                        }
                    }
                }
                // An index of -1 or past the list stores no text; the number and group still come
                // back.
                if (index > -1 && comboBox1.Items.Count > index)
                    st.Text[index] = MsgString;
            }
            catch
            {
                // Any failure, including a bad number or group, rejects the whole line.
                st.Number = -1;
                st.Group = 0;
                if (index > -1 && comboBox1.Items.Count > index)
                    st.Text[index] = "";
            }
            return st;
        }
        #endregion
        //--------------------------------------------
        #region Destructor

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (velretorOpenFileDialog1 != null) velretorOpenFileDialog1.Dispose();
            velretorOpenFileDialog1 = null;
            if (velretorSaveFileDialog1 != null) velretorSaveFileDialog1.Dispose();
            velretorSaveFileDialog1 = null;
            FatherForm = null;

            if (AllMCodeList != null) AllMCodeList.Clear();
            if (RowList != null) RowList.Clear();
            if (EnumAllMCodeList != null) EnumAllMCodeList.Dispose();
            if (VScroll != null) VScroll.Dispose();
            if (MainPanel != null) MainPanel.Dispose();

            if (CHGroup != null) CHGroup.Dispose();
            if (CHNumber != null) CHNumber.Dispose();
            if (CHSetButton != null) CHSetButton.Dispose();
            if (CHText != null) CHText.Dispose();

            base.OnHandleDestroyed(e);
        }
        #endregion
        //--------------------------------------------
        #region OnEvents

        #region OnPaint
        protected override void OnPaint(PaintEventArgs e)
        {
            // AfterLoad is set before the load runs, so the OnResize call below and the combo
            // handler during the load both do their work.
            if (!AfterLoad)
            {
                AfterLoad = true;
                MCodesView_Load(this, new EventArgs());
                OnResize(new EventArgs());
            }
            base.OnPaint(e);
        }
        #endregion

        #region OnResize
        /// <summary>
        /// Works only when the size differs from ControlSize and the first paint is done. A width
        /// change resizes the panel, leaving 25 pixels for the scrollbar. A height change
        /// recomputes the rows, lays them out, places the scrollbar and refills the rows. A forced
        /// relayout raises only the stored height, so only the height branch runs.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (ControlSize.Width != Width || ControlSize.Height != Height)
            {
                if (AfterLoad)
                {
                    if (this.ControlSize.Width != Width)
                    {
                        this.MainPanel.Width = ClientRectangle.Width - 25;
                        // The bar's top is the client height minus the panel height, so it lines
                        // up with the panel.
                        this.VScroll.Bounds = new Rectangle(ClientRectangle.Width - scrollsize - 1, ClientRectangle.Height - MainPanel.Height, scrollsize, MainPanel.Height);
                    }

                    if (this.ControlSize.Height != Height)
                    {
                        this.SetLineNumber();
                        this.SetControlLocation();
                        this.VScroll.Bounds = new Rectangle(ClientRectangle.Width - scrollsize - 1, ClientRectangle.Height - MainPanel.Height, scrollsize, MainPanel.Height);
                        VScroll_ValueChanged(VScroll, new EventArgs());
                    }
                    // Stored only after the first paint, so earlier resizes are handled again once
                    // the view is shown.
                    this.ControlSize = Size;
                }
            }
            base.OnResize(e);
        }
        #endregion

        #endregion
        //--------------------------------------------
        #region comboBox events
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedLanguage != "") SaveCurrentList(SelectedLanguage);
            CopyToOriginalList("");
            if (AfterLoad) VScroll_ValueChanged(VScroll, new EventArgs());
        }

        #region CopyToOriginalList
        /// <summary>
        /// An empty argument means the language now selected in comboBox1.
        /// </summary>
        private void CopyToOriginalList(string LanguageString)
        {
            if (LanguageString == "" && comboBox1 != null && comboBox1.SelectedItem != null)
            {
                LanguageString = comboBox1.SelectedItem.ToString();
            }
            SelectedLanguage = LanguageString;
        }
        #endregion
        #region SaveCurrentList
        private void SaveCurrentList(string LanguageString)
        {
            if (LanguageString == "" && comboBox1 != null && comboBox1.SelectedItem != null)
            {
                LanguageString = comboBox1.SelectedItem.ToString();
            }
        }
        #endregion
        #endregion
        //--------------------------------------------
        #region ListCopy
        private void ListCopy(SortedList<int, MCodeStruct> FromList, SortedList<int, MCodeStruct> ToList)
        {
            ToList.Clear();
            EnumAllMCodeList = FromList.GetEnumerator();
            for (int i = 0; i < FromList.Count; i++)
            {
                if (EnumAllMCodeList.MoveNext())
                {
                    int number = EnumAllMCodeList.Current.Key;
                    if (FromList[number].Text[i] != "")
                    {
                        {
                            ToList.Add(number, FromList[number]);
                        }
                    }
                }
            }
        }
        #endregion

        #region SetFatherForm
        /// <summary>
        /// Must run before any row is built, because AddControls and the ControlNumber setter use
        /// this form.
        /// </summary>
        public void SetFatherForm(VELRETORForm iFatherForm)
        {
            this.FatherForm = iFatherForm;
        }
        #endregion
        #region Font
        /// <summary>
        /// On a platform that is not CE every assignment is applied; on CE only a change of name,
        /// size or style is. Resetting ControlSize to 1x1 makes OnResize redo both branches, so
        /// rows take the new font metrics.
        /// </summary>
        public override System.Drawing.Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                if (!Config.GetPlatformCE || base.Font.Name != value.Name || base.Font.Size != value.Size || base.Font.Style != value.Style)
                {
                    base.Font = value;
                    this.SetStaticControlFont();
                    this.ControlSize = new Size(1, 1);
                    this.OnResize(new EventArgs());
                }
            }
        }

        /// <summary>
        /// Covers the combo box, buttons and headers only; rows and the input line get their fonts
        /// in SetControlLocation and SetExtraLine.
        /// </summary>
        private void SetStaticControlFont()
        {
            this.comboBox1.Font = this.Font;
            this.BImport.Font = this.Font;
            this.BExport.Font = this.Font;
            this.CHNumber.Font = this.Font;
            this.CHGroup.Font = this.Font;
            this.CHText.Font = this.Font;
        }

        #endregion
        #region SetEditDisabled
        /// <summary>
        /// Enable or disable the control
        /// Allow / Disallow user interaction with control
        /// </summary>
        /// <param name="iDisable"></param>
        public void SetEditDisabled(bool iDisable)
        {
            // The combo box, buttons, headers, every row and the input line all get the same
            // state.
            comboBox1.Enabled = !iDisable;
            BImport.Enabled = !iDisable;
            BExport.Enabled = !iDisable;
            CHNumber.Enabled = !iDisable;
            CHGroup.Enabled = !iDisable;
            CHText.Enabled = !iDisable;
            CHSetButton.Enabled = !iDisable;

            for (int i=0;i<RowList.Count;i++)
            {
                RowList[i].McdNumber.Enabled = !iDisable;
                RowList[i].GroupBox.Enabled = !iDisable;
                RowList[i].Text.Enabled = !iDisable;
                RowList[i].SetButton.Enabled = !iDisable;
            }
            // Creates the input line if needed so its parts exist before they are set.
            SetExtraLine();
            ExtraLine.McdNumber.Enabled = !iDisable;
            ExtraLine.GroupBox.Enabled = !iDisable;
            ExtraLine.Text.Enabled = !iDisable;
            ExtraLine.SetButton.Enabled = !iDisable;
        }
        #endregion
        #region Clear
        /// <summary>
        /// Replaces the table with an empty one and refreshes, which shrinks the row pool and shows
        /// the input line at the top.
        /// </summary>
        public void Clear()
        {
            if (AllMCodeList.Count > 0) AllMCodeList.Clear();
            AllMCodeList = new SortedList<int, MCodeStruct>();
            VScroll_ValueChanged(VScroll, new EventArgs());
        }
        #endregion

       #region SetCallBack
        /// <summary>
        /// The callback answers EditDisabled from then on, including for rows built later.
        /// </summary>
        public void SetCallBack(PlcMessageView.ClassCallback callback)
        {
            CallBack = callback;
        }
        #endregion
        //---------------------------------------------------------------------
        #region Events
        public event EventmodifyDelegate Eventmodify;
        /// <summary>
        /// Fires only when a handler is attached; it passes a new, empty EventArgs.
        /// </summary>
        private void EventmodifyFire()
        {
            if (Eventmodify != null)
            {
                Eventmodify(new EventArgs());
            }
        }
        #endregion
        //---------------------------------------------------------------------
        #region ScrollWheel
        public void ScrollWheel(int Clicks, int Delta)
        {
            // Moves one step per call whatever the size of Clicks and Delta: a negative Delta
            // moves down.
            if (VScroll == null) return;
            int iv = VScroll.Value;
            if (Delta < 0) iv++;
            else iv--;

            // Clamped to the highest reachable Value, Maximum - LargeChange + 1: with Maximum 17
            // and LargeChange 10 that is 8, the position where SetLineNumber shows the input line.
            if (iv > VScroll.Maximum - ((VScroll.LargeChange) - 1)) iv = VScroll.Maximum - ((VScroll.LargeChange) - 1);
            if (iv < VScroll.Minimum) iv = VScroll.Minimum;
            // ScrollBar raises ValueChanged only when the value changes, so a step at either end
            // does not refill the rows.
            VScroll.Value = iv;
        }
        #endregion
        #endregion
        //---------------------------------------------------------------------
        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created with the components container and disposed again in OnHandleDestroyed.
        /// </summary>
        private CalraDor.FileDialogSaveNew velretorSaveFileDialog1;
        private CalraDor.FileDialogOpenNew velretorOpenFileDialog1;
        private NCTlib.VELRETORButton BExport;
        private NCTlib.VELRETORButton BImport;
        /// <summary>
        /// Item order sets the text array indices; inserting or reordering items after entries
        /// exist changes which text belongs to which language.
        /// </summary>
        public System.Windows.Forms.ComboBox comboBox1;

        /// <summary>
        /// Disposes the components container, and with it the two dialogs when they were not
        /// already released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the dialogs, buttons and combo box, applies their resources and wires the button
        /// clicks and the combo selection change.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MCodesView));
            this.velretorSaveFileDialog1 = new CalraDor.FileDialogSaveNew(this.components);
            this.velretorOpenFileDialog1 = new CalraDor.FileDialogOpenNew(this.components);
            this.BExport = new NCTlib.VELRETORButton();
            this.BImport = new NCTlib.VELRETORButton();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // velretorSaveFileDialog1
            // 
            this.velretorSaveFileDialog1.FileName = "";
            this.velretorSaveFileDialog1.Filter = "";
            this.velretorSaveFileDialog1.FilterIndex = 1;
            this.velretorSaveFileDialog1.InitialDirectory = "";
            // 
            // velretorOpenFileDialog1
            // 
            this.velretorOpenFileDialog1.FileName = "";
            this.velretorOpenFileDialog1.Filter = "";
            this.velretorOpenFileDialog1.FilterIndex = 1;
            this.velretorOpenFileDialog1.InitialDirectory = "";
            // 
            // BExport
            // 
            this.BExport.BorderColor = System.Drawing.SystemColors.GrayText;
            this.BExport.BorderStyle = NCTlib.VELRETORButton.tBorderStyle.FixedSingle;
            this.BExport.ButtonState = NCTlib.VELRETORButton.tButtonState.Normal;
            this.BExport.GlyphImage = null;
            this.BExport.ImageChangeClick = true;
            this.BExport.ImageChecked = false;
            this.BExport.ImageFromTwoBitmap = false;
            this.BExport.ImageNextText = false;
            resources.ApplyResources(this.BExport, "BExport");
            this.BExport.Multiline = false;
            this.BExport.Name = "BExport";
            this.BExport.SelectedColor = System.Drawing.SystemColors.Highlight;
            this.BExport.VisibleFocus = true;
            this.BExport.Click += new System.EventHandler(this.BExport_Click);
            // 
            // BImport
            // 
            this.BImport.BorderColor = System.Drawing.SystemColors.GrayText;
            this.BImport.BorderStyle = NCTlib.VELRETORButton.tBorderStyle.FixedSingle;
            this.BImport.ButtonState = NCTlib.VELRETORButton.tButtonState.Normal;
            this.BImport.GlyphImage = null;
            this.BImport.ImageChangeClick = true;
            this.BImport.ImageChecked = false;
            this.BImport.ImageFromTwoBitmap = false;
            this.BImport.ImageNextText = false;
            resources.ApplyResources(this.BImport, "BImport");
            this.BImport.Multiline = false;
            this.BImport.Name = "BImport";
            this.BImport.SelectedColor = System.Drawing.SystemColors.Highlight;
            this.BImport.VisibleFocus = true;
            this.BImport.Click += new System.EventHandler(this.BImport_Click);
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // MCodesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.BImport);
            this.Controls.Add(this.BExport);
            this.Name = "MCodesView";
            this.ResumeLayout(false);
        }
        #endregion
    //---------------------------------------------------------------------
    }
}
