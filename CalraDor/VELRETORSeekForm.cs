/*
 * Shows the parent viewer's nested open program levels as a tree, lets the user set the repeat
 * count of each level, then sends every level back to the parent as a block search or goto. The
 * constructor copies the parent's open list into subList, appends the parent's current position as
 * the last entry, and builds one top node per entry. Selecting a node loads the numeric control's
 * range and value from that node's text. Changing the value rewrites the node text and replaces
 * the matching subList entry. Find or Goto sends each entry to the parent between two state calls,
 * posts a summary message and closes.
 */
using System;
using System.Collections.Generic;
using NCTlib;
using NCTlib.Properties;
using System.Drawing;                               
using System.Windows.Forms;
using System.IO;

namespace CalraDor
{
    public class VELRETORSeekForm : TouchForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TreeView treeViewLevels;
        private System.Windows.Forms.NumericUpDown numericLevel;
        private VELRETORLabel labelText;
        private VelretorMenuItem miFind;
        private VelretorMenuItem miGoto;
        private VelretorMenuItem miSeek1;
        private VelretorMenuItem miSeek2;
        private VelretorMenuItem miSeek3;
        private VelretorMenuItem miSeek4;
        private VelretorMenuItem miLinc;
        private VelretorMenuItem miLdec;
        private VelretorMenuItem miSeek8;
        private VelretorMenuItem miSeek9;

        /// <summary>
        /// Index of the top-level node and of the subList entry that numericLevel edits;
        /// AfterSelect sets it and ValueChanged reads it.
        /// </summary>
        private int selectIndex = 0;
        private int iSizeWidth, iSizeHeight;
        private ViewerWnd parent;
        /// <summary>
        /// Marker that separates the index prefix from the repeat count in top-level node text. The
        /// constructor replaces it with the localized form, and AfterSelect parses node text by
        /// searching for it, so both must use the same value.
        /// </summary>
        private string strLevel = " Level: L";
        private System.Drawing.Point pLocXY = new Point(0, 0);
        /// <summary>
        /// One entry per top-level tree node, in the same order, so a node index is also a list
        /// index.
        /// </summary>
        private List<OpenList> subList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.miFind = new VelretorMenuItem();
            this.miGoto = new VelretorMenuItem();
            this.miLinc = new VelretorMenuItem();
            this.miLdec = new VelretorMenuItem();
            this.miSeek1 = new VelretorMenuItem();
            this.miSeek2 = new VelretorMenuItem();
            this.miSeek3 = new VelretorMenuItem();
            this.miSeek4 = new VelretorMenuItem();
            this.miSeek8 = new VelretorMenuItem();
            this.miSeek9 = new VelretorMenuItem();
            this.labelText = new VELRETORLabel();
            this.numericLevel = new System.Windows.Forms.NumericUpDown();
            this.treeViewLevels = new System.Windows.Forms.TreeView();
            this.ClientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionBar
            // 
            this.captionBar.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.captionBar.Size = new System.Drawing.Size(384, 22);
            this.captionBar.Text = "Keresd/Ugorj";
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.treeViewLevels);
            this.ClientPanel.Controls.Add(this.numericLevel);
            this.ClientPanel.Controls.Add(this.labelText);
            this.ClientPanel.Size = new System.Drawing.Size(384, 229);
            // 
            // mainMenuVELRETOR
            // 
            this.mainMenuVELRETOR.MenuItems.Add(this.miFind);
            this.mainMenuVELRETOR.MenuItems.Add(this.miGoto);
            this.mainMenuVELRETOR.MenuItems.Add(this.miSeek1);
            this.mainMenuVELRETOR.MenuItems.Add(this.miSeek2);
            this.mainMenuVELRETOR.MenuItems.Add(this.miSeek3);
            this.mainMenuVELRETOR.MenuItems.Add(this.miSeek4);
            this.mainMenuVELRETOR.MenuItems.Add(this.miLinc);
            this.mainMenuVELRETOR.MenuItems.Add(this.miLdec);
            this.mainMenuVELRETOR.MenuItems.Add(this.miSeek8);
            this.mainMenuVELRETOR.MenuItems.Add(this.miSeek9);
            // 
            // miFind
            // 
            this.miFind.MenuImage = null;
            this.miFind.Text = "Keresd";
            this.miFind.Type = VelretorMenuItem.tItemMode.Normal;
            this.miFind.Command += new VelretorMenuItem.tCommand(this.miFind_Command);
            // 
            // miGoto
            // 
            this.miGoto.MenuImage = null;
            this.miGoto.Text = "Ugorj";
            this.miGoto.Type = VelretorMenuItem.tItemMode.Normal;
            this.miGoto.Command += new VelretorMenuItem.tCommand(this.miGoto_Command);
            // 
            // miLinc
            // 
            this.miLinc.MenuImage = null;
            this.miLinc.Text = "L++";
            this.miLinc.Type = VelretorMenuItem.tItemMode.Normal;
            this.miLinc.Command += new VelretorMenuItem.tCommand(this.miLinc_Command);
            // 
            // miLdec
            // 
            this.miLdec.MenuImage = null;
            this.miLdec.Text = "L--";
            this.miLdec.Type = VelretorMenuItem.tItemMode.Normal;
            this.miLdec.Command += new VelretorMenuItem.tCommand(this.miLdec_Command);
            // 
            // miSeek1
            // 
            this.miSeek1.MenuImage = null;
            this.miSeek1.Text = "";
            this.miSeek1.Type = VelretorMenuItem.tItemMode.Normal;
            // 
            // miSeek2
            // 
            this.miSeek2.MenuImage = null;
            this.miSeek2.Text = "";
            this.miSeek2.Type = VelretorMenuItem.tItemMode.Normal;
            // 
            // miSeek3
            // 
            this.miSeek3.MenuImage = null;
            this.miSeek3.Text = "";
            this.miSeek3.Type = VelretorMenuItem.tItemMode.Normal;
            // 
            // miSeek4
            // 
            this.miSeek4.MenuImage = null;
            this.miSeek4.Text = "";
            this.miSeek4.Type = VelretorMenuItem.tItemMode.Normal;
            // 
            // miSeek8
            // 
            this.miSeek8.MenuImage = null;
            this.miSeek8.Text = "";
            this.miSeek8.Type = VelretorMenuItem.tItemMode.Normal;
            // 
            // miSeek9
            // 
            this.miSeek9.MenuImage = null;
            this.miSeek9.Text = "";
            this.miSeek9.Type = VelretorMenuItem.tItemMode.Normal;
            // 
            // labelText
            // 
            this.labelText.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelText.BorderStyle = VELRETORLabel.tBorderStyle.None;
            this.labelText.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelText.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelText.Location = new System.Drawing.Point(0, 203);
            this.labelText.MultiLine = false;
            this.labelText.Name = "labelText";
            this.labelText.ScrollEnable = false;
            this.labelText.Size = new System.Drawing.Size(384, 26);
            this.labelText.TabIndex = 0;
            this.labelText.Text = "Aktuális szint ismétlési száma:";
            this.labelText.TextAlign = VELRETORLabel.tTextAlign.MiddleLeft;
            this.labelText.VisibleAllText = true;
            // 
            // numericLevel
            // 
            this.numericLevel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.numericLevel.Location = new System.Drawing.Point(280, 204);
            this.numericLevel.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericLevel.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericLevel.Name = "numericLevel";
            this.numericLevel.Size = new System.Drawing.Size(100, 24);
            this.numericLevel.TabIndex = 1;
            this.numericLevel.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericLevel.ValueChanged += new System.EventHandler(this.numericLevel_ValueChanged);
            this.numericLevel.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericLevel_KeyUp);
            this.numericLevel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericLevel_KeyDown);
            // 
            // treeViewLevels
            // 
            this.treeViewLevels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewLevels.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.treeViewLevels.Location = new System.Drawing.Point(0, 0);
            this.treeViewLevels.Name = "treeViewLevels";
            this.treeViewLevels.Size = new System.Drawing.Size(384, 203);
            this.treeViewLevels.TabIndex = 2;
            this.treeViewLevels.LostFocus += new System.EventHandler(this.treeViewLevels_LostFocus);
            this.treeViewLevels.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewLevels_AfterSelect);
            this.treeViewLevels.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeViewLevels_KeyUp);
            this.treeViewLevels.GotFocus += new System.EventHandler(this.treeViewLevels_GotFocus);
            this.treeViewLevels.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewLevels_KeyDown);
            // 
            // VELRETORSeekForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(388, 255);
            this.ClientSizeMain = new System.Drawing.Size(384, 229);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "VELRETORSeekForm";
            this.Text = "Keresd/Ugorj";
            this.ClientPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A type of 0 keeps only Goto, 1 keeps only Find, and any other value keeps both.
        /// </summary>
        public VELRETORSeekForm(ViewerWnd parentForm, int type)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.SuspendLayout();
            this.CloseReally = true;

            miFind.Text = ResourceMain.ViewBSearch;
            miGoto.Text = ResourceMain.ViewBGoto;
            labelText.Text = ResourceMain.ViewActRep;

            if (type == 0)
            {
                this.Text = ResourceMain.ViewBGoto;
                if (mainMenuVELRETOR.MenuItems.Contains(miFind)) mainMenuVELRETOR.MenuItems.Remove(miFind);
            }
            if (type == 1)
            {
                this.Text = ResourceMain.ViewBSearch;
                if (mainMenuVELRETOR.MenuItems.Contains(miGoto)) mainMenuVELRETOR.MenuItems.Remove(miGoto);
            }
            // With both Find and Goto kept, ten items remain and the one at index 9 (miSeek9) is
            // dropped; after removing either one, nine remain and nothing more is removed.
            if (mainMenuVELRETOR.MenuItems.Count > 9) mainMenuVELRETOR.MenuItems.RemoveAt(9);

            strLevel = " " + ResourceMain.ViewLevel + ": L";

            labelText.BackColor = Display.ColorActiveForm;
            labelText.ForeColor = Display.ColorActiveText;

            parent = parentForm;
            // Shares the parent's softkey form; OnLoad and OnActivated bind its softkey menu to
            // this form.
            if (parentForm != null) this.softkeyForm = parentForm.softkeyForm;
            skeyAllMenu.ThisForm = this;
            skeyAllMenu.ParentForm = parentForm;
            
            treeViewLevels.Nodes.Clear();

            if (parent != null)
            {
                this.Font = parent.Font;
                pLocXY = parent.Location;
                iSizeWidth = parent.Width;
                iSizeHeight = parent.Height;

                // Each entry is rebuilt field by field into a new OpenList, so later replacements
                // in numericLevel_ValueChanged change only this list.
                subList = new List<OpenList>();
                List<OpenList> tmpList = new List<OpenList>();
                tmpList = parent.GetOpenListItems;
                for (int i = 0; i < tmpList.Count; i++)
                {
                    OpenList tmp = new OpenList();
                    tmp.fileName = tmpList[i].fileName;
                    tmp.rowNumber = tmpList[i].rowNumber;
                    tmp.repeatNumber = tmpList[i].repeatNumber;
                    tmp.charNumber = tmpList[i].charNumber;
                    tmp.charNumberCall = tmpList[i].charNumberCall;
                    subList.Add(tmp);
                }
                if (subList == null)
                {
                    subList = new List<OpenList>();
                }
                // Reads the parent's current position from properties 0 to 4 as strings.
                // Convert.ToInt32 throws FormatException on non-numeric text and returns 0 for
                // null.
                OpenList tmpNew = new OpenList();
                tmpNew.fileName = parent.GetFormProperties(0);
                tmpNew.rowNumber = Convert.ToInt32(parent.GetFormProperties(1));
                tmpNew.repeatNumber = Convert.ToInt32(parent.GetFormProperties(2));
                tmpNew.charNumber = Convert.ToInt32(parent.GetFormProperties(3));
                tmpNew.charNumberCall = Convert.ToInt32(parent.GetFormProperties(4));
                // A placeholder is added and then overwritten, leaving the current position as the
                // last, deepest entry.
                subList.Add(new OpenList());
                subList[subList.Count - 1] = tmpNew;
                // Clears the parent's properties only after all five values have been read.
                parent.SetFormPropertiesClear();

                for (int i = 0; i < subList.Count; i++)
                {
                    // With a localized level word "Level", entry 2 with repeatNumber 3 becomes "2.
                    // Level: L3". Its children are file name, row and "Lmax: 3", in that order;
                    // AfterSelect relies on the Lmax child being at index 2.
                    treeViewLevels.Nodes.Add(i.ToString() + "." + strLevel + subList[i].repeatNumber);
                    treeViewLevels.Nodes[treeViewLevels.Nodes.Count - 1].Nodes.Add(subList[i].fileName);
                    treeViewLevels.Nodes[treeViewLevels.Nodes.Count - 1].Nodes.Add(ResourceMain.ViewRow + ": " + subList[i].rowNumber);
                    treeViewLevels.Nodes[treeViewLevels.Nodes.Count - 1].Nodes.Add("Lmax: " + subList[i].repeatNumber);
                }
                if (treeViewLevels.Nodes.Count > 0) treeViewLevels.SelectedNode = treeViewLevels.Nodes[0];
                // Called directly so the selected node is drawn in inactive colors until the tree
                // gets focus.
                treeViewLevels_LostFocus(treeViewLevels, null);
            }
            else
            {
                pLocXY = Display.UserScreenClosedSideForm.Location;
                iSizeWidth = Display.UserScreenClosedSideForm.Width;
                iSizeHeight = Display.UserScreenClosedSideForm.Height;
            }
            // Centers the form over the parent or the screen area. For example, parent X 0, width
            // 640 and form width 388 give X = (640 - 388) / 2 = 126.
            this.Location = new Point(pLocXY.X + (iSizeWidth - this.Width) / 2,
                                      pLocXY.Y + (iSizeHeight - this.Height) / 2);
            this.ResumeLayout();
        }

        /// <summary>
        /// Each font change re-anchors the numeric control and label to the bottom of the main
        /// client area, because the new font can change the control height. The null check skips
        /// this when the setter runs before InitializeComponent has created the controls.
        /// </summary>
        public override Font Font
        {
            set
            {
                base.Font = value;
                if (numericLevel != null)
                {
                    numericLevel.Top   = ClientSizeMain.Height - numericLevel.Height;
                    labelText.Top      = numericLevel.Top;
                    labelText.Height   = numericLevel.Height;
                }
            }
            get
            {
                return base.Font;
            }
        }                       

        protected override void OnClosed(EventArgs e)
        {
            // Brings the parent window back before the list is dropped.
            if (skeyAllMenu.ParentForm != null) skeyAllMenu.ParentForm.ShowWindow();
            if (subList != null) subList.Clear();
            subList = null;
            base.OnClosed(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Escape closes the form. Other keys go to the softkey form first and then to the base
            // handler.
            if (e.KeyCode == Keys.Escape)
                this.Close();

            else
            {
                if (this.softkeyForm != null)
                    this.softkeyForm.OnKeyDown(this, e);
                base.OnKeyDown(e);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (this.softkeyForm != null)
                this.softkeyForm.OnKeyUp(this, e);
            base.OnKeyUp(e);
        }

        /// <summary> Aktiválás figyelése /// </summary>
        /// <param name="e">EventArgs</param>		
        protected override void OnActivated(EventArgs e)
        {
            // Rebinds the softkey bar to this form's menu on every activation. ParentMenu is
            // captured from the parent's active menu only the first time.
            if (skeyAllMenu.ParentForm != null)
            {
                this.softkeyForm = skeyAllMenu.ParentForm.softkeyForm;
                if (skeyAllMenu.ParentMenu == null) skeyAllMenu.ParentMenu = skeyAllMenu.ParentForm.skeyAllMenu.ActiveMenu;
                if (softkeyForm != null) softkeyForm.softkey.Menu = skeyAllMenu;
            }
            base.OnActivated(e);
        }

        /// <summary> Ablak betöltése figyelése /// </summary>
        /// <param name="e">EventArgs</param>	
        protected override void OnLoad(EventArgs e)
        {
            if (skeyAllMenu.ParentForm != null)
            {
                this.softkeyForm = skeyAllMenu.ParentForm.softkeyForm;
                if (skeyAllMenu.ParentMenu == null) skeyAllMenu.ParentMenu = skeyAllMenu.ParentForm.skeyAllMenu.ActiveMenu;
                if (softkeyForm != null) softkeyForm.softkey.Menu = skeyAllMenu;
            }
            // TopMost keeps the dialog above the viewer, and focus starts in the tree.
            this.TopMost = true;
            treeViewLevels.Focus();
            base.OnLoad(e);
        }

        #region treeViewLevels - esemény kezelése

        private void treeViewLevels_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            OnKeyUp(e);
        }

        private void treeViewLevels_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Space raises the value and Shift+Space lowers it, each within Minimum and Maximum.
            // The change fires numericLevel_ValueChanged. The key is then forwarded, so Escape
            // still closes the form.
            if (e.KeyCode == Keys.Space)
            {
                if (e.Shift)
                {
                    if (numericLevel.Value > numericLevel.Minimum) numericLevel.Value -= numericLevel.Increment;
                }
                else
                {
                    if (numericLevel.Value < numericLevel.Maximum) numericLevel.Value += numericLevel.Increment;
                }
            }
            OnKeyDown(e);
        }

        private void treeViewLevels_GotFocus(object sender, System.EventArgs e)
        {
            // Restores the tree's own colors on the selected node, undoing the inactive colors set
            // in LostFocus.
            if (treeViewLevels.SelectedNode != null)
            {
                treeViewLevels.SelectedNode.ForeColor = treeViewLevels.ForeColor;
                treeViewLevels.SelectedNode.BackColor = treeViewLevels.BackColor;
            }
        }

        private void treeViewLevels_LostFocus(object sender, System.EventArgs e)
        {
            if (treeViewLevels.SelectedNode != null)
            {
                treeViewLevels.SelectedNode.BackColor = NCTlib.VELRETORColors.InActiveCaptionColor;
                treeViewLevels.SelectedNode.ForeColor = NCTlib.VELRETORColors.InActiveTextColor;
            }
        }

        private void treeViewLevels_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Finds the top-level index of the selection. If a child node is selected, the loop
            // breaks with i at its parent, so a file, row or Lmax child edits its own level.
            int i = 0;
            bool isFile = false;

            // Get Selected Item Index
            for (i = 0; i < treeViewLevels.Nodes.Count; i++)
            {
                if (treeViewLevels.Nodes[i] == treeViewLevels.SelectedNode) break;
                for (int j = 0; j < treeViewLevels.Nodes[i].Nodes.Count; j++)
                {
                    if (treeViewLevels.Nodes[i].Nodes[j] == treeViewLevels.SelectedNode)
                    {
                        isFile = true;
                        break;
                    }
                }
                if (isFile) break;
            }
            selectIndex = i;
            // Sets Maximum from the Lmax child before Value is set, so the parsed count stays
            // within range. For example, "Lmax: 5" gives 5.
            numericLevel.Maximum = (decimal)Convert.ToInt32(treeViewLevels.Nodes[selectIndex].Nodes[2].Text.Substring("Lmax: ".Length));     

            string strTmp = treeViewLevels.Nodes[i].Text;
            // Strips everything up to and including strLevel. For example, "1. Level: L4" leaves
            // "4". If the marker is missing, the value falls back to 1.
            i = strTmp.IndexOf(strLevel);
            if (i != -1)
            {
                strTmp = strTmp.Remove(0, i + strLevel.Length);
                numericLevel.Value = Convert.ToInt32(strTmp);
            }
            else
            {
                numericLevel.Value = 1;
            }
        }

        private void numericLevel_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            OnKeyUp(e);
        }

        private void numericLevel_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        private void numericLevel_ValueChanged(object sender, EventArgs e)
        {
            // Rewrites the top node text in the same format the constructor used, so AfterSelect
            // can parse it again. The subList entry is replaced by a new OpenList that differs
            // only in repeatNumber.
            if (treeViewLevels.Nodes.Count > selectIndex)
            {
                treeViewLevels.Nodes[selectIndex].Text = selectIndex.ToString() + "." + strLevel + numericLevel.Value;
                OpenList tmpOpList = new OpenList();
                tmpOpList.fileName = subList[selectIndex].fileName;
                tmpOpList.rowNumber = subList[selectIndex].rowNumber;
                tmpOpList.repeatNumber = (int)numericLevel.Value;
                tmpOpList.charNumber = subList[selectIndex].charNumber;
                tmpOpList.charNumberCall = subList[selectIndex].charNumberCall;
                subList[selectIndex] = tmpOpList;
            }
        }
        #endregion
    
        #region miFind / miGoto - esemény kezelése

        private void miFind_Command()
        {
            // The search state is opened with -1 and closed with -2, and a return of 1 counts as
            // success. Each entry is then sent with only the file's name part, taken through
            // FileInfo.Name. Any other return value is appended to the message.
            int retValue = 1;
            retValue = parent.SetRtProgramSearchState(-1);

            FileInfo FI = null;

            string message = "BlockSearch - START search ->";
            if (retValue != 1) message += "Err ";

            for (int i = 0; i < subList.Count; i++)
            {
                FI = new FileInfo(subList[i].fileName);
                retValue = parent.SetRtProgramSearch(FI.Name, subList[i].charNumber, subList[i].charNumberCall, subList[i].repeatNumber);
                if (retValue == 1) message += " ";
                else message += " " + retValue;
                // rowNumber is shown one-based. For example, rowNumber 9, charNumber 120 and
                // repeat 2 add "Row10(120) L2,".
                message += "Row" + (subList[i].rowNumber + 1) + "(" + subList[i].charNumber + ") L" + subList[i].repeatNumber + ",";
            }

            retValue = parent.SetRtProgramSearchState(-2);
            if (retValue != 1) message += "Err ";
            parent.SetMsgFromWnd(message);

            Close();
        }

        /// <summary>
        /// Works the same way as miFind_Command, but the goto state is opened with -3 and closed
        /// with -4.
        /// </summary>
        private void miGoto_Command()
        {
            int retValue          = 1;
            retValue              = parent.SetRtProgramSearchState(-3);

            string message      = "BlockSearch - START goto ->";
            if(retValue != 1) message += "Err ";

            FileInfo FI = null;
            for (int i = 0; i < subList.Count; i++)
            {
                FI = new FileInfo(subList[i].fileName);
                retValue = parent.SetRtProgramSearch(FI.Name, subList[i].charNumber, subList[i].charNumberCall, subList[i].repeatNumber);
                if (retValue == 1) message += " ";
                else message += " " + retValue;
                message += "Row" + (subList[i].rowNumber + 1) + "(" + subList[i].charNumber + ") L" + subList[i].repeatNumber + ",";
            }

            retValue = parent.SetRtProgramSearchState(-4);
            if (retValue != 1) message += "Err ";

            parent.SetMsgFromWnd(message);

            Close();
        }

        private void miLinc_Command()
        {
            // Steps the repeat count by Increment within the current bounds, which fires
            // numericLevel_ValueChanged.
            if (numericLevel.Value < numericLevel.Maximum) numericLevel.Value += numericLevel.Increment;
        }

        private void miLdec_Command()
        {
            // Lowers the repeat count by Increment but never below Minimum; the change is written
            // back through numericLevel_ValueChanged.
            if (numericLevel.Value > numericLevel.Minimum) numericLevel.Value -= numericLevel.Increment;
        }

        #endregion
    }
}
