/*
 * Shows live values for up to 18 PLC symbols chosen in a pick-box grid, and lets the user write
 * new values back to the PLC. The constructor builds one value label per pick-box row and hooks
 * the form timer. OnLoad starts that timer, and each tick calls GetValue for every row, which
 * reads the value through Oscilloscope.GetScopeValRtPlc and formats it into the matching label.
 * Double-clicking a label stores its row in index and lays a single shared NumericTextBox over it;
 * pressing Enter uses that same index to choose a bit, double or register write, then removes the
 * editor. The pick-box layout can be saved to or opened from a text file, and the last opened path
 * is kept in the registry value PathSymIO under a Programs subkey.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using NCTlib;
using CalraDor;
using System.Drawing.Drawing2D;
using Microsoft.Win32;
using System.IO;
using System.Text;
using AlnoTo.Direct;
using AlnoTo.Direct.PLC;
using AlnoTo.Direct.Service;
using AlnoTo;
using Config = NCTlib.Config;
using Common = AlnoTo.Common;


namespace ServiceApps
{
	/// <summary>
	/// A touch form that pairs the AnalPickBoxes grid with a column of value labels drawn to its
	/// right at x = 510.
	/// </summary>
	public class NewSymIOTest : TouchForm 
	{
        private System.ComponentModel.IContainer components;
        private NCTlib.VelretorMenuItem miNew;
        private NCTlib.VelretorMenuItem miOpen;
        private NCTlib.VelretorMenuItem miSave;
        private NCTlib.VelretorMenuItem miFullSym;
        private NCTlib.VelretorMenuItem miSym5;
        private NCTlib.VelretorMenuItem miSym6;
        private NCTlib.VelretorMenuItem miSym7;
        private NCTlib.VelretorMenuItem miSym8;
        private NCTlib.VelretorMenuItem miSym9;
        private AnalPickBoxes analPickBoxes1;
        private FileDialogOpenNew ofd;
        private FileDialogSaveNew sfd;
        private int saveWidth;
        /// <summary>
        /// Row count. The timer loop indexes both analPickBoxes1.Boxes and labelValue up to this
        /// number, so it must not exceed either length; the constructor sets NrOfBoxes from it, and
        /// the array below is also sized 18.
        /// </summary>
        private readonly int maxNr = 18;
        private Label label = new Label();
        /// <summary>
        /// Created on the first double-click and reused for every row. It is added to ClientPanel
        /// while a value is being edited and removed again afterwards.
        /// </summary>
        private NumericTextBox textBox;
        private VELRETORLabel[] labelValue = new VELRETORLabel[18];
        /// <summary>
        /// Scratch fields that GetValue overwrites for each row on every tick; they carry no state
        /// between rows.
        /// </summary>
        private uint param1;
        private uint param2;
        private uint id;
        private double dValue;
        /// <summary>
        /// Row being edited. The double-click handler sets it, and textBox_KeyDown reads it to pick
        /// the box and register to write.
        /// </summary>
        private int index;
        /// <summary>
        /// Full path of the last opened layout file, loaded by RegistryRead; an empty string means
        /// none is known.
        /// </summary>
        private string strPathFile = "";

        protected override void Dispose(bool disposing)
        {
            if (disposing
            && (components != null)
            )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu and a fixed 500 x 488 pick-box control; only New, Open, Save and Full IO
        /// get text and handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.miNew = new VelretorMenuItem();
            this.miOpen = new VelretorMenuItem();
            this.miSave = new VelretorMenuItem();
            this.miFullSym = new VelretorMenuItem();
            this.miSym5 = new VelretorMenuItem();
            this.miSym6 = new VelretorMenuItem();
            this.miSym7 = new VelretorMenuItem();
            this.miSym8 = new VelretorMenuItem();
            this.miSym9 = new VelretorMenuItem();
            this.analPickBoxes1 = new AnalPickBoxes();
            this.ofd = new CalraDor.FileDialogOpenNew(this.components);
            this.sfd = new CalraDor.FileDialogSaveNew(this.components);
            this.SuspendLayout();
            // 
            // mainMenuVELRETOR
            // 
            this.mainMenuVELRETOR.MenuItems.Add(this.miNew);
            this.mainMenuVELRETOR.MenuItems.Add(this.miOpen);
            this.mainMenuVELRETOR.MenuItems.Add(this.miSave);
            this.mainMenuVELRETOR.MenuItems.Add(this.miSym5);
            this.mainMenuVELRETOR.MenuItems.Add(this.miSym6);
            this.mainMenuVELRETOR.MenuItems.Add(this.miFullSym);
            this.mainMenuVELRETOR.MenuItems.Add(this.miSym7);
            this.mainMenuVELRETOR.MenuItems.Add(this.miSym8);
            this.mainMenuVELRETOR.MenuItems.Add(this.miSym9);
            // 
            // miNew
            // 
            this.miNew.MenuImage = null;
            this.miNew.Text = "New";
            this.miNew.Type = VelretorMenuItem.tItemMode.Normal;
            this.miNew.Command += new VelretorMenuItem.tCommand(this.miNew_Command);
            // 
            // miOpen
            // 
            this.miOpen.MenuImage = null;
            this.miOpen.Text = "Open";
            this.miOpen.Type = VelretorMenuItem.tItemMode.Normal;
            this.miOpen.Command += new VelretorMenuItem.tCommand(this.miOpen_Command);
            // 
            // miSave
            // 
            this.miSave.MenuImage = null;
            this.miSave.Text = "Save";
            this.miSave.Type = VelretorMenuItem.tItemMode.Normal;
            this.miSave.Command += new VelretorMenuItem.tCommand(this.miSave_Command);
            // 
            // miFullSym
            // 
            this.miFullSym.MenuImage = null;
            this.miFullSym.Text = "Full IO";
            this.miFullSym.Type = VelretorMenuItem.tItemMode.Normal;
            this.miFullSym.Command += new VelretorMenuItem.tCommand(this.miFullSym_Command);
            // 
            // analPickBoxes1
            // 
            this.analPickBoxes1.Location = new System.Drawing.Point(0, 0);
            this.analPickBoxes1.Name = "analPickBoxes1";
            this.analPickBoxes1.Size = new System.Drawing.Size(500, 488);
            this.analPickBoxes1.TabIndex = 0;
            this.analPickBoxes1.Text = "analPickBoxes1";
            // 
            // NewSymIOTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(638, 516);
            this.ClientPanel.Controls.Add(this.analPickBoxes1);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "NewSymIOTest";
            this.ResumeLayout(false);
        }

        // Mono validates every child when the window closes (.NET CF did not): one "not translated" message per source
        public override bool ValidateChildren() { return true; }

        /// <summary>
        /// ChannelIndex is set before InitializeComponent, and the labels are built and placed
        /// after it under the same layout suspension.
        /// </summary>
        public NewSymIOTest()
        {
            this.ChannelIndex = -1;
            InitializeComponent();
            this.SuspendLayout();

            this.SetMultiChannel = false;
            this.MultiChannel = false;
            AutoDrawCaption = false;
            this.FormClass = FormClassEnum.ConfigTools;
            captionBar.MoveBtnVisible = true;
            this.Text = "Symbolic IO test";

            // Row pitch in pixels, also used as the pick-box Lead so value labels line up with the
            // box rows; e.g. ScaleDPI 1 gives 25 + 1 = 26.
            int nbandpix = Convert.ToInt32(25f / Config.ScaleDPI) + 1;
            analPickBoxes1.Lead = Convert.ToInt32(25f / Config.ScaleDPI) + 1;
            analPickBoxes1.NrOfBoxes = maxNr;
            analPickBoxes1.VisibleHex = true;
            analPickBoxes1.Validated += new AnalPickBoxes.ValidatedDelegate(analPickBoxes1_Validated);
            ClientPanel.AutoScroll = true;

            label.Location = new Point(510, 1);
            label.Text = "Value";
            label.TextAlign = ContentAlignment.TopCenter;
            ClientPanel.Controls.Add(label);

            // Each label's Name holds its row number as text so labelValue_DoubleClick can recover
            // the row from the sender.
            for (int i = 0; i < labelValue.Length; i++)
            {
                labelValue[i] = new VELRETORLabel();
                labelValue[i].Name = i.ToString();
                labelValue[i].DoubleClick += new System.EventHandler(labelValue_DoubleClick);
                labelValue[i].TextAlign = VELRETORLabel.tTextAlign.MiddleCenter;
                // With a pitch of 26, row 0 starts at y = 20 and row 2 at 20 + 2 * 26 = 72, each
                // 100 pixels wide.
                labelValue[i].Bounds = new Rectangle(510, 20 + i * nbandpix, 100, nbandpix);
                labelValue[i].Text = "-";
                ClientPanel.Controls.Add(labelValue[i]);
            }

            ofd.SetParentForm(this);
            sfd.SetParentForm(this);
            sfd.Filter = NCTlib.CommonText.TextFilesFilterAna;
            ofd.Filter = CommonText.TextFilesFilterAna + "|" + NCTlib.CommonText.TextFilesFilterAll;

            // Loads strPathFile so the first Open dialog can start at the last used file.
            RegistryRead();
    
            for (int i = 0; i < analPickBoxes1.Boxes.Length; i++)
            {
                // Every box offers the same symbol list from Config.ListPlcScopeSymb.
                analPickBoxes1.Boxes[i].SetBitBoxItems = Config.ListPlcScopeSymb;
            }
            this.ResumeLayout(false);
            // Polling is only wired here; it starts when OnLoad sets TimerEnabled.
            TimerTick += new VELRETORForm.TimerEvent(NewSymIOTest_TimerTick);
            SetMyFormStyle();
            ServiceWindow = true;
            EnableCaptionTextCutoff = true;
        }

        public override void DoResizeControls()
        {
        }

        public override void StoreOriginalSizes()
        {
        }

        /// <summary>
        /// Applies the base theme first, then recolours this form's own editor, labels and pick
        /// boxes on top of it.
        /// </summary>
        public override void SetFormStyle()
        {
            base.SetFormStyle();
            SetMyFormStyle();
        }
        
        /// <summary>
        /// textBox is null until the first double-click, hence the check; the labels already exist
        /// because the constructor creates them.
        /// </summary>
        private void SetMyFormStyle()
        {
            this.SuspendLayout();
            if (textBox != null)
            {
                textBox.BackColor = Display.ColorEditBack;
                textBox.ForeColor = Display.ColorEditText;
            }

            for (int i = 0; i < labelValue.Length; i++)
            {
                labelValue[i].SetColors(this.BackColor, this.ForeColor, Display.ColorActiveBorder);
            }
            analPickBoxes1.BackColor = this.BackColor;
            analPickBoxes1.ForeColor = this.ForeColor;
            this.ResumeLayout();
        }

        public override void MouseWheelEvent(MouseEventArgs e, int Clicks, int Delta)
        {
            base.MouseWheelEvent(e, Clicks, Delta);
        }

        /// <summary>
        /// textBox may be detached from ClientPanel at this point, so it is disposed explicitly
        /// rather than relying on the panel's child list.
        /// </summary>
        public override void DisposeAll()
        {
            if (textBox != null) textBox.Dispose();
            textBox = null;

            if (label != null) label.Dispose(); label = null;
            if (ofd != null) ofd.Dispose(); ofd = null;
            if (sfd != null) sfd.Dispose(); sfd = null;

            for (int i = 0; i < labelValue.Length; i++)
            {
                if (labelValue[i] != null) labelValue[i].Dispose();
            }
            base.DisposeAll();
        }

        /// <summary>
        /// Refreshes all rows on every tick, whether or not their boxes have a symbol selected.
        /// </summary>
        private void NewSymIOTest_TimerTick(object sender, EventArgs e)
        {
            for (int i = 0; i < maxNr; i++)
            {
                GetValue(i);
            }
        }

        /// <summary>
        /// Reads one row: the selected symbol type (1-based) becomes id, and the two parameter
        /// boxes become param1 and param2.
        /// </summary>
        private void GetValue(int index)
        {
            // An index below 1 means no symbol is chosen, so the row shows "-".
            if (analPickBoxes1.Boxes[index].GetBitBoxIndex < 1)
            {
                labelValue[index].Text = "-";
                return;
            }

            id = (uint)(analPickBoxes1.Boxes[index].GetBitBoxIndex - 1);

            string[] strp = new string[2];
            strp[0] = analPickBoxes1.Boxes[index].p1box.Text;
            // With an empty first parameter the method returns without touching the label, so the
            // label keeps whatever text it already had.
            if (strp[0] == "")
            {
                return;
            }
            strp[1] = analPickBoxes1.Boxes[index].p2box.Text;

            if (id >= 0)
            {
                try
                {
                    // Non-numeric or empty parameter text makes Convert.ToUInt32 throw; the catch
                    // below then shows a red "-".
                    param1 = Convert.ToUInt32(strp[0]);
                    param2 = Convert.ToUInt32(strp[1]);

                    Oscilloscope.GetScopeValRtPlc(id, param1, param2, ref dValue);
                    // The row's Trigs check box switches the display to hex with an "x" prefix.
                    if (analPickBoxes1.Trigs[index].Checked)
                    {
                        // Whole-number values print as their integer, e.g. 255.0 gives "xFF". Any
                        // other double is replaced by the low 32 bits of its IEEE-754 pattern; on
                        // a little-endian machine 0.5 (0x3FE0000000000000) shows as "x0".
                        long ll = (int)dValue;
                        if (ll != dValue)
                        {
                            byte[] b1 = BitConverter.GetBytes(dValue);
                            ll = BitConverter.ToUInt32(b1, 0);
                        }

                        labelValue[index].Text = "x" + string.Format("{0:X}", ll);
                    }
                    else
                    {
                        // Forces a dot as the decimal mark on screen whatever the current culture
                        // uses.
                        labelValue[index].Text = dValue.ToString().Replace(",", ".");
                    }
                    labelValue[index].ForeColor = Color.Black;
                }
                catch
                {
                    labelValue[index].Text = "-";
                    labelValue[index].ForeColor = Color.Red;
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Enabled before base.OnLoad, so polling is already on when the base load logic runs.
            TimerEnabled = true;
            base.OnLoad(e);
        }

        protected override void OnResize(EventArgs e)
        {
            // saveWidth starts at 0, so the first resize always lays out the column; later calls
            // with an unchanged width skip the work.
            if (Width != saveWidth)
            {
                saveWidth = Width;
                // Setting ClientSize in InitializeComponent raises OnResize before the constructor
                // has created the labels, so the layout waits until they exist.
                if (labelValue[0] != null)
                {
                    int bw = 100;
                    // Widths above 633 go to the value column, e.g. Width 800 gives bw = 100 + 167
                    // = 267.
                    if (Width > 633) bw += Width - 633;

                    // The editor is resized only while it is on screen; otherwise it takes its
                    // bounds from a label when it is next opened.
                    if (ClientPanel.Controls.Contains(textBox))
                    {
                        textBox.Size = new Size(bw, 23);
                    }
                    label.Size = new Size(bw, 20);
                    for (int i = 0; i < labelValue.Length; i++)
                    {
                        labelValue[i].Size = new Size(bw, 23);
                    }
                }
            }
            base.OnResize(e);
        }

        private void analPickBoxes1_Validated(int index)
        {
        }

        private void labelValue_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // If the Name does not parse, index keeps its previous row and that row is the one
                // edited.
                index = Convert.ToInt32(((Control)sender).Name);
            }
            catch
            {
            }

            if (textBox == null)
            {
                textBox = new NumericTextBox();
                textBox.BackColor = Display.ColorEditBack;
                textBox.ForeColor = Display.ColorEditText;
                textBox.VisibleNegative = true;
                textBox.KeyDown += new KeyEventHandler(textBox_KeyDown);
                textBox.LostFocus += new EventHandler(textBox_LostFocus);
            }
            // Types 3 and 6 (real) allow every character; types 1 and 4 (function bits) hide the
            // minus sign; the other types allow negatives.
            if (analPickBoxes1.Boxes[index].GetBitBoxIndex == 3
			 || analPickBoxes1.Boxes[index].GetBitBoxIndex == 6
			)//Real
            {
                textBox.AllEnabled = true;
            }
            else
            {
                textBox.AllEnabled = false;
                if (analPickBoxes1.Boxes[index].GetBitBoxIndex == 1
				 || analPickBoxes1.Boxes[index].GetBitBoxIndex == 4
				)//Function bits
                {
                    textBox.VisibleNegative = false;
                }
                else
                {
                    textBox.VisibleNegative = true;
                }

            }
            textBox.Bounds = labelValue[index].Bounds;
            // Centres a shorter editor vertically within the label's bounds.
            if (textBox.Height < labelValue[index].Height) textBox.Top += (labelValue[index].Height - textBox.Height) / 2;
            // Starts from the shown text, which may carry the "x" hex prefix that textBox_KeyDown
            // strips off.
            textBox.Text = labelValue[index].Text;
            if (!ClientPanel.Controls.Contains(textBox))
            {
                ClientPanel.Controls.Add(textBox);
            }
            textBox.BringToFront();
            textBox.Focus();
            textBox.SelectAll();
        }

        private void textBox_LostFocus(object sender, EventArgs e)
        {
            if (ClientPanel.Controls.Contains(textBox))
            {
                // Moves focus to the form before the editor is removed from the panel.
                if (textBox.Focused) this.Focus();
                this.ClientPanel.Controls.Remove(this.textBox);
            }
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter without Alt commits. Types 1 to 6 are written, and any other type just
            // closes the editor.
            if (!e.Alt && e.KeyCode == Keys.Return)
            {
                if (analPickBoxes1.Boxes[index].GetBitBoxIndex >= 1
				 && analPickBoxes1.Boxes[index].GetBitBoxIndex < 7)
                {
                    // While access flag 12 is set, nothing is written and the editor stays open,
                    // because the method returns before the removal at the end.
                    if (Common.State.NCAccessProtect[12])
                    {
                        VELRETORMessageBox.Show(this, AlnoTo.Language.AccessPlc + "\r\n" + AlnoTo.Language.AccessPlc12_SVRC);
                        return;
                    }

                    string tstrparam = textBox.Text;
                    bool boolHex = false;
                    // Empty text writes nothing but still falls through to close the editor.
                    if (tstrparam.Length > 0)//read hex prefix
                    {
                        char first = tstrparam[0];
                        // A leading x or X marks the rest as hex, e.g. "x1F" is parsed from "1F".
                        if (first == 'x' || first == 'X')
                        {
                            tstrparam = tstrparam.Substring(1, tstrparam.Length - 1);
                            boolHex = true;
                        }
                        int i32 = 0;
                        int ireg = 0;
                        try
                        {
                            // The first parameter box supplies the target register number for
                            // every write type.
                            ireg = Convert.ToInt32(analPickBoxes1.Boxes[index].p1box.Text);
                        }
                        catch
                        {
                            VELRETORMessageBox.Show(this, "Error Value");
                            return;
                        }
                        // Bit types: zero clears the bit and any other number sets it.
                        if (analPickBoxes1.Boxes[index].GetBitBoxIndex == 1 || analPickBoxes1.Boxes[index].GetBitBoxIndex == 4)
                        {
                            try
                            {
                                if (boolHex)
                                {
                                    i32 = Convert.ToInt32(CMath.HexToInt(tstrparam));
                                }
                                else
                                {
                                    i32 = Convert.ToInt32(tstrparam);
                                }
                            }
                            catch
                            {
                                VELRETORMessageBox.Show(this, "Error Value");
                                return;

                            }
                            int bit = 0;
                            try
                            {
                                // Turns the bit number into a mask: p2 = 3 gives bit = 28 and
                                // 0x80000000 >> 28 = 0x8, so the mask equals 1 << p2 for p2 from 0
                                // to 31.
                                bit = 31 - Convert.ToInt32(analPickBoxes1.Boxes[index].p2box.Text);
                            }
                            catch
                            {
                                VELRETORMessageBox.Show(this, "Error Value");
                                return;
                            }
                            // For p2 = 31 the mask is 0x80000000, which the (int) casts below pass
                            // on as a negative int with the same bits.
                            UInt32 u32 = 0x80000000 >> bit;
                            if (i32 == 0)
                            {
                                Registers.PlcSetBit(ireg, (int)u32, 0);
                            }
                            else
                            {
                                Registers.PlcSetBit(ireg, (int)u32, 1);
                            }
                        }
                        else if (analPickBoxes1.Boxes[index].GetBitBoxIndex == 3 || analPickBoxes1.Boxes[index].GetBitBoxIndex == 6)
                        {
                            double r64 = 0;
                            try
                            {
                                if (boolHex)
                                {
                                    // Hex input for a real is converted to a number via
                                    // CMath.HexToInt and stored as a double.
                                    r64 = CMath.HexToInt(tstrparam);
                                }
                                else
                                {
                                    // Lets a dot-typed value such as "1.5" parse under a culture
                                    // that uses a comma as its decimal separator.
                                    r64 = Convert.ToDouble(tstrparam.Replace(".", NCTlib.Language.NumberDecimalSeparator));
                                }
                            }
                            catch
                            {
                                VELRETORMessageBox.Show(this, "Error Value");
                                return;

                            }
                            Registers.PlcSetDouble(ireg, r64);
						
                        }
                        else
                        {
                            // Remaining types (2 and 5) write the whole register as a 32-bit
                            // signed integer.
                            try
                            {
                                if (boolHex)
                                {
                                    i32 = Convert.ToInt32(CMath.HexToInt(tstrparam));
                                }
                                else
                                {
                                    i32 = Convert.ToInt32(tstrparam);
                                }
                            }
                            catch
                            {
                                VELRETORMessageBox.Show(this, "Error Value");
                                return;

                            }
                            Registers.PlcSetReg(ireg, i32);
                        }

                    }
                }
                // Each parse error above returns early, leaving the editor open for correction;
                // success ends here by closing it.
                if (textBox.Focused) this.Focus();
                this.ClientPanel.Controls.Remove(this.textBox);
            }
        }

        /// <summary>
        /// If the main key is not HKEY_CURRENT_USER, PathSymIO is read from the main key first and
        /// then from HKEY_CURRENT_USER when that gives nothing. Otherwise it is read once. Any
        /// exception is swallowed and leaves strPathFile as it was.
        /// </summary>
        private void RegistryRead()
        {
            try
            {
                RegistryKey key;
                if (Config.RkeyMain != Registry.CurrentUser)
                {
                    key = Config.RkeyMain.CreateSubKey(Config.RegistryPathName);
                    Config.CloseKey(key.OpenSubKey(Config.RegistryPathName, true));
                    // Opens the Programs subkey read-only; a null result means it does not exist
                    // and the path is cleared.
                    key = Config.ReplaceKey(key, key.OpenSubKey("Programs", false));
                    if (key != null)
                    {
                        strPathFile = key.GetValue("PathSymIO", "").ToString();
                        key.Close();
                    }
                    else
                    {
                        strPathFile = "";
                    }
                    if (strPathFile == "")
                    {
                        key = Registry.CurrentUser.CreateSubKey(Config.RegistryPathName);
                        Config.CloseKey(key.OpenSubKey(Config.RegistryPathName, true));
                        key = Config.ReplaceKey(key, key.OpenSubKey("Programs", false));
                        if (key != null)
                        {
                            strPathFile = key.GetValue("PathSymIO", "").ToString();
                            key.Close();
                        }
                    }
                }
                else
                {
                    RegistryKey rkMain = Config.RkeyMain.CreateSubKey(Config.RegistryPathName);
                    Config.CloseKey(rkMain.OpenSubKey(Config.RegistryPathName, true));
                    rkMain = Config.ReplaceKey(rkMain, rkMain.OpenSubKey("Programs", false));
                    if (rkMain != null)
                    {
                        strPathFile = rkMain.GetValue("PathSymIO", "").ToString();
                        rkMain.Close();
                    }
                    else
                    {
                        strPathFile = "";
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Always writes under the main key, creating Programs when needed. strPathFile is updated
        /// only after SetValue succeeds, and errors are swallowed.
        /// </summary>
        private void RegistryWrite(string pathname)
        {
            try
            {
                RegistryKey key = Config.RkeyMain.CreateSubKey(Config.RegistryPathName);
                Config.CloseKey(key.OpenSubKey(Config.RegistryPathName, true));
                key = Config.ReplaceKey(key, key.CreateSubKey("Programs"));
                Config.CloseKey(key.OpenSubKey("Programs", true));
                key.SetValue("PathSymIO", pathname);
                key.Close();
                strPathFile = pathname;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resets all pick boxes through SetInitControls and retitles the form.
        /// </summary>
        private void miNew_Command()
        {
            analPickBoxes1.SetInitControls();
            this.Text = "Symbolic Analyser";
        }

        private void miOpen_Command()
        {
            // With a remembered path, the dialog opens in that file's folder with its name
            // preselected.
            if (strPathFile != "")
            {
                FileInfo fi = new FileInfo(strPathFile);
                ofd.InitialDirectory = fi.DirectoryName;
                ofd.FileName = fi.Name;
            }
            else
            {
                ofd.InitialDirectory = strPathFile;
                ofd.FileName = "";
            }
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The reader is closed before the registry is updated; any read or parse error
                    // lands in the catch and shows one message.
                    using (StreamReader sw = new StreamReader(ofd.FileName))
                    {
                        analPickBoxes1.Open(sw);
                        this.Text = "Sym Analyser - " + ofd.FileName;
                    }
                    // The registry is written only when the chosen file differs from the stored
                    // one.
                    if (strPathFile != ofd.FileName)
                    {
                        RegistryWrite(ofd.FileName);
                    }
                }
                catch
                {
                    VELRETORMessageBox.Show(this, "Sym Analisator: File open error");
                }
            }
        }

        private void miSave_Command()
        {
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    FileInfo fi = new FileInfo(sfd.FileName);
                    Boolean BoolO = fi.Exists;
                    // Overwriting an existing file is refused while access flag 0 is set; creating
                    // a new file is still allowed.
                    if (BoolO && Common.State.NCAccessProtect[0])
                    {
                        VELRETORMessageBox.Show(this, AlnoTo.Language.AccessPlc + "\r\n" + AlnoTo.Language.AccessPlc00_DIR);
                        return;
                    }
                    using (StreamWriter sw = new StreamWriter(sfd.FileName))
                    {
                        analPickBoxes1.Save(sw);
                        this.Text = "Sym Analyser - " + sfd.FileName;
                    }
                    // Fired after the writer is closed, passing whether the file already existed
                    // beforehand.
                    VELRETOREventClass.EventFileModifiedFire(sfd.FileName, BoolO);
                }
                catch
                {
                    VELRETORMessageBox.Show(this, "Sym Analisator: File save error");
                }
            }
        }

        private void miFullSym_Command()
        {
            // Asks the host to open the NewSymIO window class with the "SIOTestFull" parameter on
            // the same channel and view.
            this.EventNewWindowFire(FormClassEnum.NewSymIO, "SIOTestFull", this.ChannelIndex, this.ViewParam, null);
        }       
	}
}
