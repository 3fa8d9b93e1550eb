/*
 * Shows a grid of scope watch rows (twelve by default), each pairing a scope id with two numeric
 * values, and refreshes each active row's live value on every timer tick through
 * Oscilloscope.GetScopeValRtPlc. A row's item Text holds the scope id, with -1 marking an empty
 * row. SubItems 0 to 6 hold the name, the Param1 text, Value1, the Param2 text, Value2, the live
 * value and the comment. Picking a name in column 0, or using Add, fills a row from
 * Oscilloscope.GetScopeSymb. New, Load and Save reset the rows, read them from a .wch or older ana
 * text file, or write them back as "id;value1;value2;" lines.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using CalraDor;
using NCTlib;
using AlnoTo;
using Oscilloscope = AlnoTo.Direct.Service.Oscilloscope;
using Language = AlnoTo.Language;

namespace MelbeDor
{
    /// <summary>
    /// Class WatchTest
    /// </summary>
    public class WatchTest : TouchForm
    {
        /// <summary>
        /// Last read value
        /// </summary>
        private double dValue;
        /// <summary>
        /// Scope id
        /// </summary>
        private uint id;
        /// <summary>
        /// Param 1
        /// </summary>
        private uint param1;
        /// <summary>
        /// Param 2
        /// </summary>
        private uint param2;
        /// <summary>
        /// Designer
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Watch data
        /// </summary>
        private DataListView WatchData;
        /// <summary>
        /// File open
        /// </summary>
        private FileDialogOpenNew velretorOpenFileDialog;
        /// <summary>
        /// File save
        /// </summary>
        private FileDialogSaveNew velretorSaveFileDialog;
        /// <summary>
        /// Menu new
        /// </summary>
        private VelretorMenuItem miNew;
        /// <summary>
        /// Menu add
        /// </summary>
        private VelretorMenuItem miAdd;
        /// <summary>
        /// Menu del
        /// </summary>
        private VelretorMenuItem miDel;
        /// <summary>
        /// Menu load settings
        /// </summary>
        private VelretorMenuItem miLoad;
        /// <summary>
        /// Menu save settings
        /// </summary>
        private VelretorMenuItem miSave;
        /// <summary>
        /// Menu reserv. 6
        /// </summary>
        private VelretorMenuItem miWatch6;
        /// <summary>
        /// Menu reserv. 7
        /// </summary>
        private VelretorMenuItem miWatch7;
        /// <summary>
        /// Menu reserv. 8
        /// </summary>
        private VelretorMenuItem miWatch8;
        /// <summary>
        /// Menu reserv. 9
        /// </summary>
        private VelretorMenuItem miWatch9;

        /// <summary>
        /// Default constructor
        /// </summary>
        public WatchTest()
        {
            ChannelIndex = -1;
            InitializeComponent();
            SetMultiChannel = false;
            MultiChannel = false;
            AutoDrawCaption = false;
            captionBar.MoveBtnVisible = true;

            // The menu filled by InitializeComponent loses its first two entries here, and the
            // loop below appends two blank items at the end, so the menu keeps the same number of
            // entries while the remaining items move forward by two.
            mainMenuVELRETOR.MenuItems.RemoveAt(0);
            mainMenuVELRETOR.MenuItems.RemoveAt(0);

            for (int i = 0; i < 2; i++)
            {
                VelretorMenuItem MenuItem = new VelretorMenuItem();
                mainMenuVELRETOR.MenuItems.Add(MenuItem);
            }

            // Both dialogs get this form as parent before use; they were created in
            // InitializeComponent with the components container.
            velretorOpenFileDialog.SetParentForm(this);
            velretorSaveFileDialog.SetParentForm(this);
            // Filter order matters: the .wch filter is entry 1 and the ana filter is entry 2, and
            // miLoad_Command reads the older ana layout only when FilterIndex is 2. Saving offers
            // the .wch filter only, so files are always written in the .wch layout.
            velretorOpenFileDialog.Filter = CommonText.TextFilesFilterWch + "|" + CommonText.TextFilesFilterAna;
            velretorSaveFileDialog.Filter = CommonText.TextFilesFilterWch;

            //WatchData
            WatchData.Location = new Point(0, 0);
            // The row header shows each item's Text, which is where the scope id is kept.
            WatchData.RowHeadersText = "Id";

            //Column Symb
            WatchData.Columns.Add(new DataListView.DataColumnItem());
            // Column 0 is a combo whose choices come from Config.ListPlcScopeSymb; a choice is
            // handled in WatchData_ValidatingData, which rewrites the rest of the row.
            WatchData.Columns[0].CellType = CellType.Combo;
            WatchData.Columns[0].Text = "Name";
            WatchData.Columns[0].TextAlign = TextAlignH.Left;
            WatchData.Columns[0].Width = 120;
            WatchData.Columns[0].ComboList = new DataListView.DataComboList();
            foreach (String s in Config.ListPlcScopeSymb)
            {
                WatchData.Columns[0].ComboList.Add(s);
            }

            //Column Param 1
            WatchData.Columns.Add(new DataListView.DataColumnItem());
            // Columns 1 and 3 only show the parameter names returned by GetScopeSymb, next to the
            // numbers they describe in columns 2 and 4.
            WatchData.Columns[1].CellType = CellType.Text;
            WatchData.Columns[1].Text = "Param1";
            WatchData.Columns[1].TextAlign = TextAlignH.Left;
            WatchData.Columns[1].Width = 70;

            //Column Param Unit 1
            WatchData.Columns.Add(new DataListView.DataColumnItem());
            // Columns 2 and 4 are the editable numbers the timer passes to GetScopeValRtPlc and
            // Save writes to file; the validating handler checks them against
            // Config.NumberPlcMemSize.
            WatchData.Columns[2].CellType = CellType.Numeric;
            WatchData.Columns[2].Text = "Value1";
            WatchData.Columns[2].TextAlign = TextAlignH.Left;
            WatchData.Columns[2].Width = 40;

            //Column Param 2
            WatchData.Columns.Add(new DataListView.DataColumnItem());
            WatchData.Columns[3].CellType = CellType.Text;
            WatchData.Columns[3].Text = "Param2";
            WatchData.Columns[3].TextAlign = TextAlignH.Left;
            WatchData.Columns[3].Width = 70;

            //Column Param Unit 2
            WatchData.Columns.Add(new DataListView.DataColumnItem());
            WatchData.Columns[4].CellType = CellType.Numeric;
            WatchData.Columns[4].Text = "Value2";
            WatchData.Columns[4].TextAlign = TextAlignH.Left;
            WatchData.Columns[4].Width = 40;

            //Column Value
            WatchData.Columns.Add(new DataListView.DataColumnItem());
            // Column 5 is written by the timer tick with the live value or "err."; column 6 shows
            // the comment from GetScopeSymb.
            WatchData.Columns[5].CellType = CellType.Text;
            WatchData.Columns[5].Text = "Value";
            WatchData.Columns[5].TextAlign = TextAlignH.Left;
            WatchData.Columns[5].Width = 120;

            //Column Comment
            WatchData.Columns.Add(new DataListView.DataColumnItem());
            WatchData.Columns[6].CellType = CellType.Text;
            WatchData.Columns[6].Text = "Comment";
            WatchData.Columns[6].TextAlign = TextAlignH.Left;
            WatchData.Columns[6].Width = 180;

            //Rows
            for (int i = 0; i < 12; i++)
            {
                // Each row gets its item Text plus exactly seven sub-items, so SubItems[0..6] line
                // up with columns 0 to 6 as indexed everywhere else in the class.
                WatchData.Items.Add(new DataListViewItem());
                // "-1" marks a row with no scope, which the timer tick skips.
                WatchData.Items[i].Text = "-1"; //Id
                WatchData.Items[i].SubItems.Add("None"); //Symb
                WatchData.Items[i].SubItems.Add(""); //Param1
                WatchData.Items[i].SubItems.Add("0"); //ValueUnit1
                WatchData.Items[i].SubItems.Add(""); //Param2
                WatchData.Items[i].SubItems.Add("0"); //ValueUnit2
                WatchData.Items[i].SubItems.Add(""); //Value
                WatchData.Items[i].SubItems.Add(""); //Comment
            }

            // The grid picks up the new columns and rows here; the validating handler is attached
            // only after all twelve rows exist.
            WatchData.InvalidateColumn();
            WatchData.ValidatingData += new DataListView.CancelDataEventHandler(WatchData_ValidatingData);

            // Polling starts here: each base timer tick calls WatchTest_TimerTick, which reads
            // every active row.
            TimerEnabled = true;
            TimerTick += new TimerEvent(WatchTest_TimerTick);

            // Grid colours are applied once at construction and again whenever the base form calls
            // SetFormStyle.
            SetMyFormStyle();
            ServiceWindow = true;
            EnableCaptionTextCutoff = true;
        }

        //Show form event onResize()
        //========================================================================================

        /// <summary>
        /// Do resize controls
        /// </summary>
        public override void DoResizeControls()
        {
        }

        /// <summary>
        /// Store original sizes
        /// </summary>
        public override void StoreOriginalSizes()
        {
        }

        //Set form style
        //========================================================================================

        /// <summary>
        /// Set form style
        /// </summary>
        public override void SetFormStyle()
        {
            // The base style is applied first, so the grid colours set afterwards from the Display
            // palette are the ones that stay.
            base.SetFormStyle();

            SetMyFormStyle();
        }

        /// <summary>
        /// Set my form style
        /// </summary>
        private void SetMyFormStyle()
        {
            // All fourteen grid colours come from the shared Display palette, so the grid follows
            // whatever palette is current when this runs; layout is suspended while they are set.
            this.SuspendLayout();
            //WatchData colors
            WatchData.SetColors(
                Display.ColorActiveCaptionText,
                Display.ColorActiveCaption,
                Display.ColorInactiveBack,
                Display.ColorActiveText,
                Display.ColorActiveBack,
                Display.ColorAlternateBack,
                Display.ColorActiveForm,
                Display.ColorActiveCaptionText,
                Display.ColorActiveCaption,
                Display.ColorActiveBorder,
                Display.ColorHeaderBorder,
                Display.ColorHeaderText,
                Display.ColorHeaderBack,
                Display.ColorAltHeaderBack);

            this.ResumeLayout();
        }

        //Event mouse
        //========================================================================================

        //<summary>
        //Event mouse wheel on form
        //</summary>
        public override void MouseWheelEvent(MouseEventArgs e, int Clicks, int Delta)
        {
            // The wheel scrolls the grid first and the base form then gets the same event; the
            // null check skips the grid when the field is not set.
            if (WatchData != null)
            {
                WatchData.ScrollWheel(Clicks, Delta);
            }

            base.MouseWheelEvent(e, Clicks, Delta);
        }

        //Dispose form
        //========================================================================================

        /// <summary>
        /// Dispose all
        /// </summary>
        public override void DisposeAll()
        {
            // The file dialogs are disposed and their fields set to null before the base
            // DisposeAll runs, so code reaching them afterwards finds null.
            if (velretorOpenFileDialog != null)
            {
                velretorOpenFileDialog.Dispose();
            }
            velretorOpenFileDialog = null;

            if (velretorSaveFileDialog != null)
            {
                velretorSaveFileDialog.Dispose();
            }
            velretorSaveFileDialog = null;

            base.DisposeAll();
        }

        /// <summary>
        /// On resize
        /// </summary>
        /// <param name="e">event argument</param>
        protected override void OnResize(EventArgs e)
        {
            // Only defers to the base form; the grid follows the size change through its Fill
            // docking.
            base.OnResize(e);
        }

        //Controls Event

        //Watch data validating
        //========================================================================================

        /// <summary>
        /// Watch data validating event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="value">value</param>
        /// <param name="id">id</param>
        /// <param name="row">row</param>
        /// <param name="col">column</param>
        /// <param name="e">event</param>
        private void WatchData_ValidatingData(object sender, String value, int id, int row, int col, System.ComponentModel.CancelEventArgs e)
        {
            //Scope symb ComboList - col 0
            if (col == 0)
            {
                // With "None" chosen these stay empty and the id stays -1, which blanks the row
                // and stops the timer from polling it.
                String Symb = "";
                String Param1 = "";
                String Param2 = "";
                String Comment = "";

                Int32 ScopeId = -1;
                if (value != "None")
                {
                    // The name is turned into a scope id, and GetScopeSymb fills four pointers
                    // with Unicode strings for the name, both parameter names and the comment; a
                    // return of 1 means the lookup succeeded.
                    ScopeId = Oscilloscope.GetScopeId(value);
                    IntPtr ptrSymb = IntPtr.Zero;
                    IntPtr ptrParam1 = IntPtr.Zero;
                    IntPtr ptrParam2 = IntPtr.Zero;
                    IntPtr ptrComment = IntPtr.Zero;
                    if (Oscilloscope.GetScopeSymb((uint)ScopeId, ref ptrSymb, ref ptrParam1, ref ptrParam2, ref ptrComment) == 1)
                    {
                        Symb = Marshal.PtrToStringUni(ptrSymb);
                        Param1 = Marshal.PtrToStringUni(ptrParam1);
                        Param2 = Marshal.PtrToStringUni(ptrParam2);
                        Comment = Marshal.PtrToStringUni(ptrComment);
                    }
                    else
                    {
                        // On a failed lookup the chosen name is kept and "----" fills the other
                        // texts, but the id from GetScopeId is still stored, so the timer will
                        // poll that row.
                        Symb = value;
                        Param1 = "----";
                        Param2 = "----";
                        Comment = "----";
                    }
                }

                // The whole row is rewritten, with both values reset to "0" and the live value
                // cleared, so a new choice never keeps the previous scope's numbers; e.Cancel
                // stays false, so the choice itself is accepted.
                WatchData.Items[row].Text = ScopeId.ToString(); //Id
                WatchData.Items[row].SubItems[0].Text = Symb;   //Symb
                WatchData.Items[row].SubItems[1].Text = Param1; //Param1
                WatchData.Items[row].SubItems[2].Text = "0";        //ValueUnit1
                WatchData.Items[row].SubItems[3].Text = Param2; //Param2
                WatchData.Items[row].SubItems[4].Text = "0";        //ValueUnit2
                WatchData.Items[row].SubItems[5].Text = "";     //Value
                WatchData.Items[row].SubItems[6].Text = Comment;//Comment

                WatchData.InvalidateAll();
            }

            //Param 1 - col 2
            //Param 2 - col 4
            if (col == 2 || col == 4)
            {
                // Values in columns 2 and 4 must lie between 0 and Config.NumberPlcMemSize - 1.
                // For a size of 100, 99 passes, while 100 or -1 sets e.Cancel and the edit is
                // rejected.
                Int32 paramInt = Convert.ToInt32(value);
                if (paramInt < 0 || paramInt > Config.NumberPlcMemSize - 1)
                {
                    e.Cancel = true;
                }
            }

        }

        //Watch timer tick
        //========================================================================================

        /// <summary>
        /// Watch timer tick
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event</param>
        private void WatchTest_TimerTick(object sender, EventArgs e)
        {
            // Every row is visited on each tick; rows whose id is "-1" are skipped and keep their
            // Value cell as it was.
            for (int i = 0; i < WatchData.Items.Count; i++)
            {
                if (WatchData.Items[i].Text != "-1")
                {
                    try
                    {
                        // The id and both values are parsed from the cells on every tick, so an
                        // edit takes effect on the next tick. The results go into the shared
                        // fields id, param1 and param2, and dValue receives the reading by ref.
                        id = Convert.ToUInt32(WatchData.Items[i].Text);
                        param1 = Convert.ToUInt32(WatchData.Items[i].SubItems[2].Text);
                        param2 = Convert.ToUInt32(WatchData.Items[i].SubItems[4].Text);

                        Oscilloscope.GetScopeValRtPlc(id, param1, param2, ref dValue);
                        // F6 gives six decimals and any comma is replaced by a dot, so 3.5 shows
                        // as "3.500000" whatever decimal separator the current culture uses.
                        WatchData.Items[i].SubItems[5].Text = String.Format("{0:F6}", dValue).Replace(",", ".");
                    }
                    catch
                    {
                        // A failure in parsing or in the read marks only this row "err."; the loop
                        // goes on with the next row.
                        WatchData.Items[i].SubItems[5].Text = "err.";
                    }
                }
            }

            // The data is repainted once, after all rows have been updated.
            WatchData.InvalidateData();
        }

        //Menu event
        //========================================================================================

        //miAdd

        /// <summary>
        /// MenuItem Add Command <hr />
        /// Menu Plc scope - Add
        /// </summary>
        private void miAdd_Command()
        {
            // The pick dialog is centred over this form. With the form at X 100 and 700 wide and a
            // dialog 300 wide, X is 100 + (700 - 300) / 2 = 300; Y is worked out the same way from
            // the heights.
            PickScopeDef form = new PickScopeDef();
            form.Location = new Point(Location.X + (Width - form.Width) / 2, Location.Y + (Height - form.Height) / 2);
            if (form.ShowDialog() == DialogResult.OK)
            {
                String symb = form.Selected;
                // A row is added only while there are fewer than twelve. The new item starts with
                // no sub-items, so all seven are appended with Add rather than set by index.
                if (WatchData.Items.Count < 12)
                {
                    WatchData.Items.Add(new DataListViewItem());
                    Int32 index = WatchData.Items.Count - 1;

                    Int32 ScopeId = Oscilloscope.GetScopeId(symb);
                    String Symb = "";
                    String Param1 = "";
                    String Param2 = "";
                    String Comment = "";
                    IntPtr ptrSymb = IntPtr.Zero;
                    IntPtr ptrParam1 = IntPtr.Zero;
                    IntPtr ptrParam2 = IntPtr.Zero;
                    IntPtr ptrComment = IntPtr.Zero;
                    // This is the same lookup as in the validating handler: a result of 1 gives
                    // the four Unicode strings, and anything else keeps the picked name with
                    // "----" placeholders.
                    byte res = Oscilloscope.GetScopeSymb((uint)ScopeId, ref ptrSymb, ref ptrParam1, ref ptrParam2, ref ptrComment);
                    if (res == 1)
                    {
                        Symb = Marshal.PtrToStringUni(ptrSymb);
                        Param1 = Marshal.PtrToStringUni(ptrParam1);
                        Param2 = Marshal.PtrToStringUni(ptrParam2);
                        Comment = Marshal.PtrToStringUni(ptrComment);
                    }
                    else
                    {
                        Symb = symb;
                        Param1 = "----";
                        Param2 = "----";
                        Comment = "----";
                    }

                    WatchData.Items[index].Text = ScopeId.ToString(); //Id
                    WatchData.Items[index].SubItems.Add(Symb);     //Symb
                    WatchData.Items[index].SubItems.Add(Param1); //Param1
                    WatchData.Items[index].SubItems.Add("0");        //ValueUnit1
                    WatchData.Items[index].SubItems.Add(Param2); //Param2
                    WatchData.Items[index].SubItems.Add("0");        //ValueUnit2
                    WatchData.Items[index].SubItems.Add("");     //Value
                    WatchData.Items[index].SubItems.Add(Comment);  //Comment

                    WatchData.InvalidateColumn();
                }

                // Add is disabled once the grid holds twelve rows; miDel_Command turns it back on
                // when a row is removed.
                if (WatchData.Items.Count >= 12)
                {
                    miAdd.Enabled = false;
                }
            }
            // The dialog is disposed whether or not the user confirmed.
            form.Dispose();
        }

        //miDel

        /// <summary>
        /// MenuItem Del Command <hr />
        /// Menu Plc scope - Del
        /// </summary>
        private void miDel_Command()
        {
            if (WatchData.Items.Count > 0)
            {
                // The selected row is removed. With no valid selection the last row goes instead,
                // so five rows with CurrentRowIndex -1 or 7 lose row 4.
                int index = WatchData.CurrentRowIndex;
                if (index < 0 || index > WatchData.Items.Count - 1)
                {
                    index = WatchData.Items.Count - 1;
                }
                WatchData.Items.RemoveAt(index);
                WatchData.InvalidateColumn();
            }

            // Add is re-enabled after any Del that leaves fewer than twelve rows, including when
            // the grid was already empty.
            if (WatchData.Items.Count < 12)
            {
                miAdd.Enabled = true;
            }
        }

        //miNew

        /// <summary>
        /// MenuItem New Command <hr />
        /// Menu Plc scope - New
        /// </summary>
        private void miNew_Command()
        {
            try
            {
                // New brings the grid to exactly twelve empty rows. Missing rows are created with
                // the same seven sub-items as in the constructor, existing rows are blanked in
                // place, and rows past the twelfth are removed.
                for (int i = 0; i < 12; i++)
                {
                    if (WatchData.Items.Count <= i)
                    {
                        // This Add overload takes the item text directly, so the id "-1" is set
                        // when the row is created.
                        WatchData.Items.Add("-1"); //Id
                        WatchData.Items[i].SubItems.Add("None"); //Symb
                        WatchData.Items[i].SubItems.Add(""); //Param1
                        WatchData.Items[i].SubItems.Add("0"); //ValueUnit1
                        WatchData.Items[i].SubItems.Add(""); //Param2
                        WatchData.Items[i].SubItems.Add("0"); //ValueUnit2
                        WatchData.Items[i].SubItems.Add(""); //Value
                        WatchData.Items[i].SubItems.Add(""); //Comment
                    }
                    else
                    {
                        WatchData.Items[i].Text = "-1"; //Id
                        WatchData.Items[i].SubItems[0].Text = "None"; //Symb
                        WatchData.Items[i].SubItems[1].Text = ""; //Param1
                        WatchData.Items[i].SubItems[2].Text = "0"; //ValueUnit1
                        WatchData.Items[i].SubItems[3].Text = ""; //Param2
                        WatchData.Items[i].SubItems[4].Text = "0"; //ValueUnit2
                        WatchData.Items[i].SubItems[5].Text = ""; //Value
                        WatchData.Items[i].SubItems[6].Text = ""; //Comment
                    }
                }

                if (WatchData.Items.Count > 12) WatchData.Items.RemoveRange(12, (WatchData.Items.Count - 12));
                // The scrollbar is recalculated because the row count may have changed, and the
                // title drops any file name shown after Load or Save.
                WatchData.InvalidateScrollbar(true);
                this.Text = "Watch window";
            }
            catch (Exception ex)
            {
                // Any exception is reported in a message box instead of leaving the menu handler.
                VELRETORMessageBox.Show(this, "Watch: new error\r\n" + ex.Message);
            }
        }

        //miLoad

        /// <summary>
        /// MenuItem Load settings Command <hr />
        /// Menu Plc scope - Load settings
        /// </summary>
        private void miLoad_Command()
        {
            try
            {
                // Loading goes on only after a file is chosen and the user answers Yes to the
                // import question; any other answer returns without touching the grid.
                if (velretorOpenFileDialog.ShowDialog() == DialogResult.OK)
                {
                    if (VELRETORMessageBox.Show(this, CommonText.TextImportThisFile + "\r\n" + velretorOpenFileDialog.FileName, "Import", VELRETORMessageBoxButtons.YesNo, VELRETORMessageBoxIcon.Question, VELRETORMessageBoxDefaultButton.Button1) != VELRETORDialogResult.Yes)
                    {
                        return;
                    }

                    using (StreamReader sr = new StreamReader(velretorOpenFileDialog.FileName))
                    {
                        // FilterIndex 2 is the ana filter set in the constructor, so the filter
                        // chosen in the dialog, not the file's extension, decides how the lines
                        // are read.
                        bool ana = velretorOpenFileDialog.FilterIndex == 2;
                        List<string> lines = new List<string>();
                        string line = "";
                        string line2 = "";
                        int lind = 0;
                        int lind2 = 0;
                        string symb = "";
                        string param1 = "";
                        string param2 = "";
                        string comment = "";
                        IntPtr ptrSymb = IntPtr.Zero;
                        IntPtr ptrParam1 = IntPtr.Zero;
                        IntPtr ptrParam2 = IntPtr.Zero;
                        IntPtr ptrComment = IntPtr.Zero;

                        // The first pass turns all lines into "id;value1;value2;" strings in
                        // lines; the second pass below applies them to the grid.
                        while (!sr.EndOfStream)
                        {
                            line = sr.ReadLine();
                            if (ana)
                            {
                                //Old ana version
                                lind2++;
                                switch (lind2)
                                {
                                    case 1:
                                        line2 = Oscilloscope.GetScopeId(line) + ";";
                                        break;
                                    case 2:
                                        line2 = line2 + line + ";";
                                        break;
                                    case 3:
                                        line2 = line2 + line + ";";
                                        break;
                                    default:
                                        break;
                                }
                                // A record is stored only after its sixth line, so a trailing
                                // group of fewer than six lines is dropped.
                                if (lind2 >= 6)
                                {
                                    //Old ana version
                                    lines.Add(line2);
                                    lind2 = 0;
                                }
                            }
                            else
                            {
                                //New wch version
                                lines.Add(line);
                            }
                        }

                        foreach (string s in lines)
                        {
                            // A line that splits into three or more fields gives the id and both
                            // values; a shorter line, such as an empty one, keeps id -1 and loads
                            // as an empty "None" row.
                            string[] line_split = s.Split(';');
                            Int32 ScopeId = -1;
                            string value1 = "0";
                            string value2 = "0";
                            if (line_split.Length > 2)
                            {
                                ScopeId = Convert.ToInt32(line_split[0]);
                                value1 = line_split[1];
                                value2 = line_split[2];
                            }
                            if (ScopeId > -1)
                            {
                                // A known id fills the row from GetScopeSymb. An id the lookup
                                // rejects is still kept, shown with the text "unknow" and "----"
                                // placeholders, so the timer still polls it.
                                byte res = Oscilloscope.GetScopeSymb((uint)ScopeId, ref ptrSymb, ref ptrParam1, ref ptrParam2, ref ptrComment);
                                if (res == 1)
                                {
                                    symb = Marshal.PtrToStringUni(ptrSymb);
                                    param1 = Marshal.PtrToStringUni(ptrParam1);
                                    param2 = Marshal.PtrToStringUni(ptrParam2);
                                    comment = Marshal.PtrToStringUni(ptrComment);
                                }
                                else
                                {
                                    symb = "unknow";
                                    param1 = "----";
                                    param2 = "----";
                                    comment = "----";
                                }
                            }
                            else
                            {
                                symb = "None";
                                param1 = "";
                                param2 = "";
                                comment = "";
                            }

                            // lind is the target row: existing rows are overwritten in place and
                            // missing ones are appended, so the grid ends with one row per record,
                            // which may be more or fewer than twelve.
                            if (WatchData.Items.Count <= lind)
                            {
                                WatchData.Items.Add(ScopeId.ToString()); //Id
                                WatchData.Items[lind].SubItems.Add(symb); //Symb
                                WatchData.Items[lind].SubItems.Add(param1); //Param1
                                WatchData.Items[lind].SubItems.Add(value1); //ValueUnit1
                                WatchData.Items[lind].SubItems.Add(param2); //Param2
                                WatchData.Items[lind].SubItems.Add(value2); //ValueUnit2
                                WatchData.Items[lind].SubItems.Add(""); //Value
                                WatchData.Items[lind].SubItems.Add(comment); //Comment
                            }
                            else
                            {
                                WatchData.Items[lind].Text = ScopeId.ToString(); //Id
                                WatchData.Items[lind].SubItems[0].Text = symb; //Symb
                                WatchData.Items[lind].SubItems[1].Text = param1; //Param1
                                WatchData.Items[lind].SubItems[2].Text = value1; //ValueUnit1
                                WatchData.Items[lind].SubItems[3].Text = param2; //Param2
                                WatchData.Items[lind].SubItems[4].Text = value2; //ValueUnit2
                                WatchData.Items[lind].SubItems[5].Text = ""; //Value
                                WatchData.Items[lind].SubItems[6].Text = comment; //Comment
                            }
                            lind++;
                        }

                        // Rows beyond the last record are removed, so an empty file leaves the
                        // grid with no rows.
                        if (WatchData.Items.Count > lind) WatchData.Items.RemoveRange(lind, (WatchData.Items.Count - lind));

                        // The title shows the loaded file, and the file name is sent through
                        // EventSetMsgFromCSharpFire.
                        this.Text = "Watch window - " + velretorOpenFileDialog.FileName;
                        VELRETOREventClass.EventSetMsgFromCSharpFire(0, 9, 192, "'" + velretorOpenFileDialog.FileName + "'");
                    }

                    // The scrollbar is recalculated for the new row count.
                    WatchData.InvalidateScrollbar(true);
                }
            }
            catch (Exception ex)
            {
                VELRETORMessageBox.Show(this, "Watch: File open error\r\n" + ex.Message);
            }
        }

        //miSave

        /// <summary>
        /// MenuItem Save settings Command <hr />
        /// Menu Plc scope - Save settings
        /// </summary>
        private void miSave_Command()
        {
            try
            {
                if (velretorSaveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Whether the file existed is read before anything is written; it decides both
                    // the access check and the flag passed to EventFileModifiedFire.
                    bool FileWasExits = new FileInfo(velretorSaveFileDialog.FileName).Exists;
                    //Check access level
                    if (FileWasExits && AlnoTo.Common.State.NCAccessProtect[0])
                    {
                        // When the first NCAccessProtect flag is set, an existing file may not be
                        // overwritten and the save stops with a message; a new file can still be
                        // created.
                        VELRETORMessageBox.Show(this, Language.AccessPlc + "\r\n" + Language.AccessPlc00_DIR);
                        return;
                    }

                    // Each row becomes one line of item Text, SubItems[2] and SubItems[4] joined
                    // by ';' with a trailing ';'. Id 4 with values 10 and 0 gives "4;10;0;", and
                    // an untouched empty row gives "-1;0;0;". This is the layout the .wch branch
                    // of Load splits back into fields.
                    using (StreamWriter sw = new StreamWriter(velretorSaveFileDialog.FileName))
                    {
                        for (int i = 0; i < WatchData.Items.Count; i++)
                        {
                            sw.WriteLine
                            (
                                WatchData.Items[i].Text + //Id
                                ";" +
                                WatchData.Items[i].SubItems[2].Text + //ValueUnit1
                                ";" +
                                WatchData.Items[i].SubItems[4].Text + //ValueUnit2
                                ";"
                            );
                        }

                        // The title is updated to the saved file's name.
                        this.Text = "Watch window - " + velretorSaveFileDialog.FileName;
                    }
                    // Listeners are told about the written file and whether it replaced an
                    // existing one, and then the file name is sent as a message, as after Load.
                    VELRETOREventClass.EventFileModifiedFire(velretorSaveFileDialog.FileName, FileWasExits);
                    VELRETOREventClass.EventSetMsgFromCSharpFire(0, 9, 193, "'" + velretorSaveFileDialog.FileName + "'");
                }
            }
            catch (Exception ex)
            {
                // Dialog or write errors are shown in a message box and leave the grid unchanged.
                VELRETORMessageBox.Show(this, "Watch: File save error\r\n" + ex.Message);
            }
        }

        //Generated by designer
        //========================================================================================

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds the two file dialogs created with it in
            // InitializeComponent, so they are disposed along with it when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent <hr />
        /// Required method for Designer support - do not modify <hr />
        /// the contents of this method with the code editor
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.WatchData = new NCTlib.DataListView();
            this.velretorOpenFileDialog = new CalraDor.FileDialogOpenNew(this.components);
            this.velretorSaveFileDialog = new CalraDor.FileDialogSaveNew(this.components);
            this.miAdd = new NCTlib.VelretorMenuItem();
            this.miDel = new NCTlib.VelretorMenuItem();
            this.miLoad = new NCTlib.VelretorMenuItem();
            this.miSave = new NCTlib.VelretorMenuItem();
            this.miNew = new NCTlib.VelretorMenuItem();
            this.miWatch6 = new NCTlib.VelretorMenuItem();
            this.miWatch7 = new NCTlib.VelretorMenuItem();
            this.miWatch8 = new NCTlib.VelretorMenuItem();
            this.miWatch9 = new NCTlib.VelretorMenuItem();
            this.SuspendLayout();
            // 
            // mainMenuVELRETOR
            // 
            this.mainMenuVELRETOR.MenuItems.Add(this.miAdd);
            this.mainMenuVELRETOR.MenuItems.Add(this.miDel);
            this.mainMenuVELRETOR.MenuItems.Add(this.miNew);
            this.mainMenuVELRETOR.MenuItems.Add(this.miLoad);
            this.mainMenuVELRETOR.MenuItems.Add(this.miSave);
            this.mainMenuVELRETOR.MenuItems.Add(this.miWatch6);
            this.mainMenuVELRETOR.MenuItems.Add(this.miWatch7);
            this.mainMenuVELRETOR.MenuItems.Add(this.miWatch8);
            this.mainMenuVELRETOR.MenuItems.Add(this.miWatch9);
            // 
            // WatchData
            // 
            this.WatchData.BackColor = System.Drawing.SystemColors.Window;
            this.WatchData.BackColorAlternating = System.Drawing.SystemColors.ControlLight;
            this.WatchData.BackgroundColor = System.Drawing.SystemColors.AppWorkspace;
            this.WatchData.CaptionBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.WatchData.CaptionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.WatchData.CaptionText = "";
            this.WatchData.CaptionTextUnit = "";
            this.WatchData.CaptionVisible = false;
            this.WatchData.CurrentRowIndex = -1;
            this.WatchData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WatchData.Location = new System.Drawing.Point(3, 3);
            this.WatchData.Name = "WatchData";
            this.WatchData.ReadOnly = false;
            this.WatchData.RowHeadersCommon = 0;
            this.WatchData.RowHeadersVisible = true;
            this.WatchData.SelectFullRow = false;
            this.WatchData.Size = new System.Drawing.Size(428, 305);
            this.WatchData.TabIndex = 0;
            this.WatchData.RowHeadersTextMax = "";
            // 
            // velretorOpenFileDialog
            // 
            this.velretorOpenFileDialog.FileName = "";
            this.velretorOpenFileDialog.Filter = "";
            this.velretorOpenFileDialog.FilterIndex = 1;
            this.velretorOpenFileDialog.InitialDirectory = "";
            // 
            // velretorSaveFileDialog
            // 
            this.velretorSaveFileDialog.FileName = "";
            this.velretorSaveFileDialog.Filter = "";
            this.velretorSaveFileDialog.FilterIndex = 1;
            this.velretorSaveFileDialog.InitialDirectory = "";
            // 
            // miNew
            // 
            this.miNew.MenuImage = null;
            this.miNew.Text = "New";
            this.miNew.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miNew.Command += new NCTlib.VelretorMenuItem.tCommand(this.miNew_Command);
            // 
            // miAdd
            // 
            this.miAdd.MenuImage = null;
            this.miAdd.Text = "Add";
            this.miAdd.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miAdd.Command += new NCTlib.VelretorMenuItem.tCommand(this.miAdd_Command);
            // 
            // miDel
            // 
            this.miDel.MenuImage = null;
            this.miDel.Text = "Del";
            this.miDel.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miDel.Command += new NCTlib.VelretorMenuItem.tCommand(this.miDel_Command);
            // 
            // miLoad
            // 
            this.miLoad.MenuImage = null;
            this.miLoad.Text = "Load sett.";
            this.miLoad.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miLoad.Command += new NCTlib.VelretorMenuItem.tCommand(this.miLoad_Command);
            // 
            // miSave
            // 
            this.miSave.MenuImage = null;
            this.miSave.Text = "Save sett.";
            this.miSave.Type = NCTlib.VelretorMenuItem.tItemMode.Button;
            this.miSave.Command += new NCTlib.VelretorMenuItem.tCommand(this.miSave_Command);
            // 
            // WatchTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(698, 335);
            this.ClientPanel.Controls.Add(this.WatchData);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "WatchTest";
            this.Text = "Watch window";
            this.ResumeLayout(false);

        }
    }
}
