/*
 * Edits a table of up to 1000 numbered PLC messages, each with a group digit from 0 to 9, a text
 * before and a text after an optional number placeholder, and one pair of texts per language
 * listed in comboBox1. A fixed set of row controls, sized to the control's height, shows a window
 * of message numbers chosen by the vertical scrollbar. VScroll_ValueChanged fills the rows from
 * PLCMessagesList, and the change handlers write edits back through SetValueFromEdit.
 * GetStringFromListItem turns each message into a text line of the form "NNN $P textI{var}textII",
 * and MessageToString parses such a line back. Save, Open and the Import/Export buttons store
 * these lines per language, either as length-prefixed binary strings with end markers or as .mes
 * text files. Layout is deferred to the first OnPaint, and SetFatherForm must be called before
 * rows are built.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using NCTlib;
using CalraDor;

namespace RaldeRex
  {
  /// <summary>
  /// User control that shows one language column of PLCMessagesList at a time; the rows hold
  /// display state only, and PLCMessagesList is the data behind them.
  /// </summary>
  public class PlcMessageView : PlcAddins
    {
    private IContainer components;
    private VELRETORButton BImport;
    private VELRETORButton BExport;
    private FileDialogSaveNew velretorSaveFileDialog1;
    private FileDialogOpenNew velretorOpenFileDialog1;
    public ComboBox comboBox1;
    private VELRETORButton BImportAll;
    private VELRETORButton BExportAll;

    /// <summary>
    /// Position of "en-US" in comboBox1, or -1 until SetLanguageListItems finds it;
    /// GetStringFromListItem falls back to this column when asked.
    /// </summary>
    int indexDefUS = -1;
    /// <summary>
    /// Pixel width reserved for the scrollbar, also used as a bottom margin in the row-count and
    /// scrollbar-bounds arithmetic.
    /// </summary>
    readonly int   scrollsize = 18;
    /// <summary>
    /// Cleared while VScroll_ValueChanged refills rows; SetValueFromEdit stores nothing while it is
    /// false.
    /// </summary>
    private bool ReFreshAll = true;

    public delegate bool ClassCallback();
    /// <summary>
    /// Queried by EditDisabled; while null, every new row control starts disabled.
    /// </summary>
    private    ClassCallback CallBack;
    /// <summary>
    /// Language column last loaded by CopyToOriginalList; comboBox1_SelectedIndexChanged hands it
    /// to SaveCurrentList before switching.
    /// </summary>
    string     SelectedLanguage = "";
    /// <summary>
    /// True while rows are refilled programmatically, so the value and text change handlers return
    /// at once instead of writing back.
    /// </summary>
    bool       Scrolling;
    private VScrollBar VScroll = new VScrollBar();
    private VELRETORLabel labelMessage = new VELRETORLabel();
    private VELRETORPanel MainPanel = new VELRETORPanel();
    private VELRETORButton CHNumber = new VELRETORButton();
    private VELRETORColumnHeader CHPrior = new VELRETORColumnHeader();
    private VELRETORColumnHeader CHMsgI = new VELRETORColumnHeader();
    private VELRETORColumnHeader CHVariable = new VELRETORColumnHeader();
    private VELRETORColumnHeader CHMsgII = new VELRETORColumnHeader();
    /// <summary>
    /// Every row control is registered with and removed from this form, so it must be set before
    /// any row exists.
    /// </summary>
    VELRETORForm FatherForm;
    /// <summary>
    /// Size the last layout was made for; (1, 1) matches no real size, so OnResize redoes both
    /// width and height layout.
    /// </summary>
    private Size ControlSize = new Size(1, 1);
    /// <summary>
    /// Row index whose message the preview label last showed; it is re-shown after scrolling with
    /// the new message in that row.
    /// </summary>
    private int intMessage;
    /// <summary>
    /// Set on the first paint; until then OnResize does no layout and most handlers skip the row
    /// refresh.
    /// </summary>
    private bool AfterLoad;
    /// <summary>
    /// Number of row sets currently in RowList and on MainPanel.
    /// </summary>
    private int LastControlNumber;

    /// <summary>
    /// Write-only; any assignment, true or false, raises Eventmodify, and the value itself is not
    /// kept.
    /// </summary>
    private bool                                  Modified { set { EventmodifyFire(); } }
    /// <summary>
    /// Holds only message numbers that have been touched or loaded, keyed by number; missing
    /// numbers show as blank rows.
    /// </summary>
    private SortedList<int, MessagesStruct> PLCMessagesList = new SortedList<int, MessagesStruct>();
    /// <summary>
    /// Although this is a struct, MsgI and MsgII are array references, so a copy read from the list
    /// still writes into the stored texts. Both arrays are indexed by comboBox1 position and sized
    /// to the item count when built.
    /// </summary>
    public struct MessagesStruct
      {
      public int       Number;
      public int       Prior;
      public string[]  MsgI;
      public string    Variable;
      public string[]  MsgII;
      }
    /// <summary>
    /// One visible line of editors; each control name ends in "_" plus the row index, which the
    /// handlers parse to find the row.
    /// </summary>
    private struct Row
      {
      public VELRETORLabel MsgNumber;
      public NumericUpDown PriorBox;
      public NumericTextBox MsgI;
      public ComboBox Variable;
      public NumericTextBox MsgII;

      }
    private List<Row> RowList = new List<Row>();
    /// <summary>
    /// Drop-down labels, index-parallel to VariableText, so a row's SelectedIndex picks the stored
    /// placeholder.
    /// </summary>
    public static string[] ComboBoxText = new string[] { "", "0", "0.0", "0.00", "0.000", "0.0000", "0.00000", "00%" };
    /// <summary>
    /// Placeholder stored in the message; GetMessageForLabel drops "*" and "#" to get a .NET format
    /// item, e.g. "{*0:F2}" becomes "{0:F2}".
    /// </summary>
    public static string[] VariableText = new string[] { "{}", "{#0:F0}", "{*0:F1}", "{*0:F2}", "{*0:F3}", "{*0:F4}", "{*0:F5}", "{*0:P2}" };

    /// <summary>
    /// Disposes the designer container; the controls built in code are disposed in
    /// OnHandleDestroyed.
    /// </summary>
    protected override void Dispose(bool disposing)
      {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
      }

    /// <summary>
    /// Builds the designer controls, whose texts and positions come from the resource file, and
    /// wires the four button clicks and the language change.
    /// </summary>
    private void InitializeComponent()
      {
      components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(PlcMessageView));
      BImport = new VELRETORButton();
      BExport = new VELRETORButton();
      comboBox1 = new ComboBox();
      velretorSaveFileDialog1 = new FileDialogSaveNew(components);
      velretorOpenFileDialog1 = new FileDialogOpenNew(components);
      BImportAll = new VELRETORButton();
      BExportAll = new VELRETORButton();
      SuspendLayout();

      // BImport
      resources.ApplyResources(BImport, "BImport");
      BImport.BorderColor = SystemColors.GrayText;
      BImport.BorderStyle = VELRETORButton.tBorderStyle.FixedSingle;
      BImport.ButtonState = VELRETORButton.tButtonState.Normal;
      BImport.GlyphImage = null;
      BImport.ImageChangeClick = true;
      BImport.ImageChecked = false;
      BImport.ImageFromTwoBitmap = false;
      BImport.ImageNextText = false;
      BImport.Multiline = false;
      BImport.Name = "BImport";
      BImport.SelectedColor = SystemColors.Highlight;
      BImport.VisibleFocus = true;
      BImport.Click += new EventHandler(BImport_Click);

      // BExport
      resources.ApplyResources(BExport, "BExport");
      BExport.BorderColor = SystemColors.GrayText;
      BExport.BorderStyle = VELRETORButton.tBorderStyle.FixedSingle;
      BExport.ButtonState = VELRETORButton.tButtonState.Normal;
      BExport.GlyphImage = null;
      BExport.ImageChangeClick = true;
      BExport.ImageChecked = false;
      BExport.ImageFromTwoBitmap = false;
      BExport.ImageNextText = false;
      BExport.Multiline = false;
      BExport.Name = "BExport";
      BExport.SelectedColor = SystemColors.Highlight;
      BExport.VisibleFocus = true;
      BExport.Click += new EventHandler(BExport_Click);

      // comboBox1
      resources.ApplyResources(comboBox1, "comboBox1");
      comboBox1.Name = "comboBox1";
      comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);

      // velretorSaveFileDialog1
      velretorSaveFileDialog1.FileName = "";
      velretorSaveFileDialog1.Filter = "";
      velretorSaveFileDialog1.FilterIndex = 1;
      velretorSaveFileDialog1.InitialDirectory = "";

      // velretorOpenFileDialog1
      velretorOpenFileDialog1.FileName = "";
      velretorOpenFileDialog1.Filter = "";
      velretorOpenFileDialog1.FilterIndex = 1;
      velretorOpenFileDialog1.InitialDirectory = "";

      // BImportAll
      resources.ApplyResources(BImportAll, "BImportAll");
      BImportAll.BorderColor = SystemColors.GrayText;
      BImportAll.BorderStyle = VELRETORButton.tBorderStyle.FixedSingle;
      BImportAll.ButtonState = VELRETORButton.tButtonState.Normal;
      BImportAll.GlyphImage = null;
      BImportAll.ImageChangeClick = true;
      BImportAll.ImageChecked = false;
      BImportAll.ImageFromTwoBitmap = false;
      BImportAll.ImageNextText = false;
      BImportAll.Multiline = false;
      BImportAll.Name = "BImportAll";
      BImportAll.SelectedColor = SystemColors.Highlight;
      BImportAll.VisibleFocus = true;
      BImportAll.Click += new EventHandler(BImportAll_Click);

      // BExportAll
      resources.ApplyResources(BExportAll, "BExportAll");
      BExportAll.BorderColor = SystemColors.GrayText;
      BExportAll.BorderStyle = VELRETORButton.tBorderStyle.FixedSingle;
      BExportAll.ButtonState = VELRETORButton.tButtonState.Normal;
      BExportAll.GlyphImage = null;
      BExportAll.ImageChangeClick = true;
      BExportAll.ImageChecked = false;
      BExportAll.ImageFromTwoBitmap = false;
      BExportAll.ImageNextText = false;
      BExportAll.Multiline = false;
      BExportAll.Name = "BExportAll";
      BExportAll.SelectedColor = SystemColors.Highlight;
      BExportAll.VisibleFocus = true;
      BExportAll.Click += new EventHandler(BExportAll_Click);

      // PlcMessageView
      AutoScaleDimensions = new SizeF(96F, 96F);
      AutoScaleMode = AutoScaleMode.Dpi;
      resources.ApplyResources(this, "$this");
      Controls.Add(BImportAll);
      Controls.Add(BExportAll);
      Controls.Add(comboBox1);
      Controls.Add(BExport);
      Controls.Add(BImport);
      Name = "PlcMessageView";
      ResumeLayout(false);
      }

    /// <summary>
    /// Reads true when no callback is set or the callback says so; the setter only changes the
    /// enabled state of existing controls and does not affect what the getter returns.
    /// </summary>
    public bool EditDisabled 
      { 
      get {return CallBack==null || CallBack(); }
      set { SetEditDisabled(value); } 
      }

    /// <summary>
    /// Write-only row count: growing calls AddControls for each new index, shrinking removes rows
    /// from the end, and negative values clamp to 0. For example, going from 5 to 3 removes rows 4
    /// and then 3.
    /// </summary>
    private int ControlNumber
      {
      set
        {
        if (value < 0) value = 0;

        if (LastControlNumber < value)
          {
          SuspendLayout();
          for (int i = LastControlNumber; i < value; ++i)
            AddControls(i);
          ResumeLayout();
          }

        else
          {
          SuspendLayout();
          // Walks downward so RemoveAt(i) always removes the last element and the earlier indices,
          // which are encoded in control names, stay valid.
          for (int i = LastControlNumber - 1; i >= value; --i)
            {
            // Each control is unregistered from FatherForm and taken off the panel before it is
            // disposed.
            FatherForm.RemoveControlEventToForm(RowList[i].MsgNumber);
            MainPanel.Controls.Remove(RowList[i].MsgNumber);
            FatherForm.RemoveControlEventToForm(RowList[i].PriorBox);
            MainPanel.Controls.Remove(RowList[i].PriorBox);
            FatherForm.RemoveControlEventToForm(RowList[i].MsgI);
            MainPanel.Controls.Remove(RowList[i].MsgI);
            FatherForm.RemoveControlEventToForm(RowList[i].Variable);
            MainPanel.Controls.Remove(RowList[i].Variable);
            FatherForm.RemoveControlEventToForm(RowList[i].MsgII);
            MainPanel.Controls.Remove(RowList[i].MsgII);
            RowList[i].MsgNumber.Dispose();
            RowList[i].PriorBox.Dispose();
            RowList[i].MsgI.Dispose();
            RowList[i].Variable.Dispose();
            RowList[i].MsgII.Dispose();
            RowList.RemoveAt(i);
            }
          ResumeLayout();
          }
        LastControlNumber = value;
        }
      }

    /// <summary>
    /// The callback decides EditDisabled for rows built after this call; existing rows keep their
    /// state.
    /// </summary>
    public void SetCallBack(ClassCallback callback)
      {
      CallBack = callback;
      }


    //+++++++++++++++++++++++++
    // Add  Controls
    //+++++++++++++++++++++++++

    private void AddControls(int RowIndex)
      {
      // Copy Number
      Row newRow = new Row();
      // newRow is freshly constructed, so each null check here creates the control.
      if ((newRow.MsgNumber == null)) newRow.MsgNumber = new VELRETORLabel();
      newRow.MsgNumber.BorderStyle = VELRETORLabel.tBorderStyle.Fixed3D;
      // RowIndex must equal RowList.Count, because the row is appended at the end and the handlers
      // use this suffix to index RowList.
      newRow.MsgNumber.Name = "MsgNumber_" + RowIndex.ToString();
      // Shown number is row index plus scroll offset, padded to three digits: row 2 at scroll
      // value 40 shows "042". The handlers parse this text back as the message number.
      newRow.MsgNumber.Text = (RowIndex + VScroll.Value).ToString().PadLeft(3, '0');
      // Positions and sizes are not set here; SetControlLocation assigns them.
      newRow.MsgNumber.Enabled = !EditDisabled;
      FatherForm.AddControlEventToForm(newRow.MsgNumber);
      newRow.MsgNumber.BackColor = VELRETORColors.ActiveBackColor;
      MainPanel.Controls.Add(newRow.MsgNumber);

      // Copy Prior
      if ((newRow.PriorBox == null)) newRow.PriorBox = new NumericUpDown();
      // Range 0 to 9 matches the single digit that GetStringFromListItem writes after "$".
      newRow.PriorBox.Minimum = 0;
      newRow.PriorBox.Maximum = 9;
      newRow.PriorBox.Value = 0;
      newRow.PriorBox.Name = "PriorBox_" + RowIndex.ToString();
      // The handler is attached after Value is set, so the initial 0 raises no change.
      newRow.PriorBox.ValueChanged += PriorBox_ValueChanged;
      newRow.PriorBox.Enabled = !EditDisabled;
      FatherForm.AddControlEventToForm(newRow.PriorBox);
      newRow.PriorBox.BackColor = VELRETORColors.EditBackColor;
      MainPanel.Controls.Add(newRow.PriorBox);

      // Copy MsgPriorI
      if ((newRow.MsgI == null))
        {
        newRow.MsgI = new NumericTextBox();
        newRow.MsgI.AllEnabled = true;
        }
      newRow.MsgI.BorderStyle = BorderStyle.Fixed3D;
      newRow.MsgI.Name = "MsgI_" + RowIndex.ToString();
      newRow.MsgI.TextChanged += MsgI_TextChanged;
      newRow.MsgI.GotFocus += MsgI_GotFocus;
      newRow.MsgI.Enabled = !EditDisabled;
      FatherForm.AddControlEventToForm(newRow.MsgI);
      newRow.MsgI.BackColor = VELRETORColors.EditBackColor;
      MainPanel.Controls.Add(newRow.MsgI);

      // Copy Variable
      if ((newRow.Variable == null)) newRow.Variable = new ComboBox();
      // Items are added in the same order as VariableText so that SelectedIndex maps straight to a
      // placeholder.
      for (int i = 0; i < ComboBoxText.Length; ++i)
        newRow.Variable.Items.Add(ComboBoxText[i]);
      // Set before the SelectedIndexChanged handler is attached, so this raises no edit.
      newRow.Variable.SelectedIndex = 0;
      newRow.Variable.DropDownStyle = ComboBoxStyle.DropDownList;
      newRow.Variable.Name = "Variable_" + RowIndex.ToString();
      newRow.Variable.GotFocus += Variable_GotFocus;
      newRow.Variable.SelectedIndexChanged += Variable_SelectedIndexChanged;
      newRow.Variable.Enabled = !EditDisabled;
      FatherForm.AddControlEventToForm(newRow.Variable);
      newRow.Variable.BackColor = VELRETORColors.EditBackColor;
      MainPanel.Controls.Add(newRow.Variable);

      // Copy MsgPriorII
      if ((newRow.MsgII == null))
        {
        newRow.MsgII = new NumericTextBox();
        newRow.MsgII.AllEnabled = true;
        }
      newRow.MsgII.BorderStyle = BorderStyle.Fixed3D;
      newRow.MsgII.Name = "MsgII_" + RowIndex.ToString();
      newRow.MsgII.TextChanged += MsgII_TextChanged;
      newRow.MsgII.GotFocus += MsgII_GotFocus;
      newRow.MsgII.Enabled = !EditDisabled;
      FatherForm.AddControlEventToForm(newRow.MsgII);
      newRow.MsgII.BackColor = VELRETORColors.EditBackColor;
      MainPanel.Controls.Add(newRow.MsgII);
      RowList.Add(newRow);
      }

    private void MsgNumber_DoubleClick(object sender, EventArgs e)
      {
      // Raises EventSendMsg with the label text, i.e. the zero-padded message number.
      EventSendMsgFire(((VELRETORLabel)sender).Text);
      }
    public delegate void EventSendMsgDelegate(string LabelText);
    public event EventSendMsgDelegate EventSendMsg;

    /// <summary>
    /// Does nothing when no one subscribes.
    /// </summary>
    private void EventSendMsgFire(string LabelText)
      {
      if (EventSendMsg != null)
        EventSendMsg(LabelText);
      }

    #region Events 

    //+++++++++++++++++++++++++
    // Veranderingen in de Priorbox
    //+++++++++++++++++++++++++

    private void PriorBox_ValueChanged(object sender, EventArgs e)
      {
      // Row index comes from the name, e.g. "PriorBox_4" gives 4, and the message number from that
      // row's label. A blank entry with one empty text per language is used when the number is not
      // yet stored.
      if (!Scrolling)
        {
        string Textname = ((NumericUpDown)sender).Name;
        int Index = Convert.ToInt32(Textname.Split('_')[1]);
        int MessageNumber = Convert.ToInt32(RowList[Index].MsgNumber.Text);
        MessagesStruct OldItem = new MessagesStruct();
        // Sized to the current language count; entries built before more languages were added keep
        // their shorter arrays.
        OldItem.MsgI = new string[comboBox1.Items.Count];
        OldItem.MsgII = new string[comboBox1.Items.Count];
        for (int i = 0; i < comboBox1.Items.Count; i++)
          {
          OldItem.MsgI[i] = "";
          OldItem.MsgII[i] = "";
          }

        if (PLCMessagesList.ContainsKey(MessageNumber))
          {
          // SortedList returns a copy of a struct, so the entry is removed and re-added with the
          // new Prior instead of being changed in place.
          OldItem = PLCMessagesList[MessageNumber];
          PLCMessagesList.Remove(MessageNumber);
          }
        OldItem.Prior = (int)RowList[Index].PriorBox.Value;
        PLCMessagesList.Add(MessageNumber, OldItem);
        // SetValueFromEdit then rebuilds the whole entry from the row controls, which keeps Prior
        // and also stores the row's texts and placeholder.
        SetValueFromEdit(Index);
        Modified = true;
        }
      }

    #endregion

    //+++++++++++++++++++++++++
    // Veranderingen in den Textboxen
    //+++++++++++++++++++++++++
    #region Events 

    private void MsgI_GotFocus(object sender, EventArgs e)
      {
      // Focusing a text box previews that row's message in labelMessage.
      string Textname = ((TextBox)sender).Name;
      int Index = Convert.ToInt32(Textname.Split('_')[1]);
      GetMessageForLabel(Index);
      }

    private void MsgI_TextChanged(object sender, EventArgs e)
      {
      // If the message exists, the text is written into the stored MsgI array for the selected
      // language directly, since the array is shared with the stored struct. Otherwise
      // SetValueFromEdit creates the entry.
      if (!Scrolling)
        {
        string Textname = ((TextBox)sender).Name;
        int Index = Convert.ToInt32(Textname.Split('_')[1]);
        if (ReFreshAll)
          {
          Modified = true;
          int MessageNumber = Convert.ToInt32(RowList[Index].MsgNumber.Text);
          if (PLCMessagesList.ContainsKey(MessageNumber))
            {
            PLCMessagesList[MessageNumber].MsgI[comboBox1.SelectedIndex] = ((Control)sender).Text;
            GetMessageForLabel(Index);
            }
          else SetValueFromEdit(Index);
          }
        else
          {
          // While ReFreshAll is false, SetValueFromEdit returns without storing anything.
          SetValueFromEdit(Index);
          }
        Modified = true;
        }
      }
    #endregion



    //+++++++++++++++++++++++++
    // Veranderingen in den Comboboxen
    //+++++++++++++++++++++++++
    #region Events 

    private void Variable_GotFocus(object sender, EventArgs e)
      {
      string Textname = ((ComboBox)sender).Name;
      int Index = Convert.ToInt32(Textname.Split('_')[1]);
      // Focus on the placeholder box refreshes the preview the same way as the text boxes.
      GetMessageForLabel(Index);
      }


    private void Variable_SelectedIndexChanged(object sender, EventArgs e)
      {
      // Like the priority handler, but stores VariableText at the chosen index; for example, index
      // 3 ("0.00") stores "{*0:F2}".
      if (!Scrolling)
        {
        string Textname = ((ComboBox)sender).Name;
        int Index = Convert.ToInt32(Textname.Split('_')[1]);
        int MessageNumber = Convert.ToInt32(RowList[Index].MsgNumber.Text);
        MessagesStruct OldItem = new MessagesStruct();
        OldItem.MsgI = new string[comboBox1.Items.Count];
        OldItem.MsgII = new string[comboBox1.Items.Count];
        for (int i = 0; i < comboBox1.Items.Count; i++)
          {
          OldItem.MsgI[i] = "";
          OldItem.MsgII[i] = "";
          }

        if (PLCMessagesList.ContainsKey(MessageNumber))
          {
          OldItem = PLCMessagesList[MessageNumber];
          PLCMessagesList.Remove(MessageNumber);
          }
        OldItem.Variable = VariableText[RowList[Index].Variable.SelectedIndex];
        PLCMessagesList.Add(MessageNumber, OldItem);
        SetValueFromEdit(Index);
        Modified = true;
        }
      }

    #endregion

    //+++++++++++++++++++++++++
    // Veranderingen in den Textboxen
    //+++++++++++++++++++++++++
    #region Events 
    private void MsgII_GotFocus(object sender, EventArgs e)
      {
      string Textname = ((TextBox)sender).Name;
      int Index = Convert.ToInt32(Textname.Split('_')[1]);
      // Same preview refresh as MsgI_GotFocus.
      GetMessageForLabel(Index);
      }


    private void MsgII_TextChanged(object sender, EventArgs e)
      {
      // Mirror of MsgI_TextChanged for the text after the placeholder.
      if (!Scrolling)
        {
        string Textname = ((TextBox)sender).Name;
        int Index = Convert.ToInt32(Textname.Split('_')[1]);
        if (ReFreshAll)
          {
          Modified = true;
          int MessageNumber = Convert.ToInt32(RowList[Index].MsgNumber.Text);
          if (PLCMessagesList.ContainsKey(MessageNumber))
            {
            PLCMessagesList[MessageNumber].MsgII[comboBox1.SelectedIndex] = ((Control)sender).Text;
            GetMessageForLabel(Index);
            }
          else SetValueFromEdit(Index);
          }
        else
          {
          SetValueFromEdit(Index);
          }
        Modified = true;
        }
      }
    #endregion




    /// <summary>
    /// Rebuilds one entry from a row: Prior and Variable come from the row, the text arrays are the
    /// stored ones when present, and only the selected language's slot is overwritten. Other
    /// languages' texts therefore survive, and the stored arrays are changed in place.
    /// </summary>
    private void SetValueFromEdit(int Index)
      {
      if (ReFreshAll)
        {
        Modified = true;
        MessagesStruct OldItem = new MessagesStruct();
        // The message number is taken from the label text, not from the row index.
        OldItem.Number = Convert.ToInt32(RowList[Index].MsgNumber.Text);
        OldItem.Prior = (int)RowList[Index].PriorBox.Value;
        OldItem.MsgI = new string[comboBox1.Items.Count];
        OldItem.MsgII = new string[comboBox1.Items.Count];
        for (int i = 0; i < comboBox1.Items.Count; i++)
          {
          OldItem.MsgI[i] = "";
          OldItem.MsgII[i] = "";
          }

        if (PLCMessagesList.ContainsKey(OldItem.Number))
          OldItem.MsgI = PLCMessagesList[OldItem.Number].MsgI;
        OldItem.MsgI[comboBox1.SelectedIndex] = RowList[Index].MsgI.Text;
        OldItem.Variable = VariableText[RowList[Index].Variable.SelectedIndex];

        if (PLCMessagesList.ContainsKey(OldItem.Number))
          OldItem.MsgII = PLCMessagesList[OldItem.Number].MsgII;
        OldItem.MsgII[comboBox1.SelectedIndex] = RowList[Index].MsgII.Text;


        if (PLCMessagesList.ContainsKey(OldItem.Number))
          PLCMessagesList.Remove(OldItem.Number);
        // Re-added as a new value because SortedList holds struct copies.
        PLCMessagesList.Add(OldItem.Number, OldItem);
        GetMessageForLabel(Index);
        // An empty name makes SaveCurrentList use the selected language.
        SaveCurrentList("");
        }

      }

    /// <summary>
    /// Builds the preview "Message" + number + ":  " + textI + sample + textII. The placeholder is
    /// rendered with the sample value 123.456789, so "{*0:F2}" becomes "123.46" and row "042" reads
    /// "Message042:  Temp 123.46 C".
    /// </summary>
    private void GetMessageForLabel(int index)
      {
      try
        {
        if (index < 0 || index >= RowList.Count)
          labelMessage.Text = "";
        else
          {
          intMessage = index;
          string strVariable = "";
          string V = "";
          try
            {
            // A SelectedIndex of -1 or any format error is swallowed here and leaves the sample
            // empty.
            V = VariableText[RowList[index].Variable.SelectedIndex].Replace("*", "");
            V = V.Replace("#", "");
            // "{}" holds no valid format item, so it is skipped rather than passed to
            // string.Format.
            if (V != "{}")
              strVariable = string.Format(V, 123.456789).Replace(",", ".");
            }
          catch { }
          labelMessage.Text = "Message" + RowList[index].MsgNumber.Text + ":  " +
                              RowList[index].MsgI.Text + strVariable + RowList[index].MsgII.Text;
          }
        }
      catch
        {
        // Fallback prints the row index, not the message number, and no text.
        if (index < 0 || index >= RowList.Count)
          labelMessage.Text = "";
        else
          labelMessage.Text = "Message" + index + ":";
        }
      }

    /// <summary>
    /// On the CE platform a font with the same name, size and style is ignored; elsewhere every set
    /// applies. Resetting ControlSize forces OnResize to redo the layout, which happens only after
    /// AfterLoad.
    /// </summary>
    public override Font Font
      {
      get {return base.Font; }
        set
        {
        if (!Config.GetPlatformCE || base.Font.Name != value.Name || base.Font.Size != value.Size || base.Font.Style != value.Style)
          {
          base.Font = value;
          SetStaticControlFont();
          ControlSize = new Size(1, 1);
          OnResize(new EventArgs());
          }
        }
      }





    public PlcMessageView()
      {
      // Must run first so that comboBox1 and the buttons exist before the font and texts are set
      // below.
      InitializeComponent();

      SuspendLayout();
      MSG_Language.Culture = NCTlib.Language.Culture;
      comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
      AutoScroll = false;
      MainPanel.AutoScroll = true;
      MainPanel.AutoScrollMargin = new Size(0, 0);

      // This goes through the Font override; before the first paint, its OnResize call does no
      // layout.
      Font = new Font(Font.Name, 12, Font.Style);

      CHNumber.Text = MSG_Language.MSG_Number;
      CHPrior.Text = MSG_Language.MSG_Group;
      CHMsgI.Text = MSG_Language.MSG_Text_I;
      CHVariable.Text = MSG_Language.MSG_Var;
      CHMsgII.Text = MSG_Language.MSG_Text_II;
      BImport.Text = MSG_Language.BImport;
      BExport.Text = MSG_Language.BExport;
      BImportAll.Text = MSG_Language.BImportAll;
      BExportAll.Text = MSG_Language.BExportAll;

      // Row sizes copy the header sizes in SetControlLocation, so any header resize re-lays out
      // all rows.
      CHMsgI.Resize += new EventHandler(CHAll_Resize);
      CHMsgII.Resize += new EventHandler(CHAll_Resize);
      CHNumber.Resize += new EventHandler(CHAll_Resize);
      CHPrior.Resize += new EventHandler(CHAll_Resize);
      CHVariable.Resize += new EventHandler(CHAll_Resize);
      VScroll.ValueChanged += new EventHandler(VScroll_ValueChanged);

      // comboBox1 has no items at this point; PlcMessageView_Load repeats this selection when the
      // item is present.
      comboBox1.SelectedItem = NCTlib.Language.Culture.ToString();
      ResumeLayout();
      }

    /// <summary>
    /// Appends language names in order; their positions become the MsgI/MsgII indices. Call this
    /// before messages are loaded, since each message's arrays are sized to the item count at build
    /// time.
    /// </summary>
    public void SetLanguageListItems(string[] LanguageList)
      {
      for (int i = 0; i < LanguageList.Length; i++)
        {
        string newString = LanguageList[i];
        comboBox1.Items.Add(newString);
        // With duplicates, the last "en-US" wins.
        if (newString == "en-US")
          indexDefUS = comboBox1.Items.Count - 1;
        }
      // Selecting the first item raises comboBox1_SelectedIndexChanged.
      if (comboBox1.SelectedItem == null && comboBox1.Items.Count > 0)
        comboBox1.SelectedIndex = 0;
      }


    /// <summary>
    /// Refills every row i with message i + VScroll.Value for the selected language, or blanks the
    /// row when the number is absent. Both flags stop the handlers that these assignments trigger
    /// from writing back. Other methods call this directly to force a refresh.
    /// </summary>
    private void VScroll_ValueChanged(object sender, System.EventArgs e)
      {
      Scrolling = true;
      ReFreshAll = false;
      SuspendLayout();
      // Before the first layout LastControlNumber is 0, so only the preview is refreshed.
      for (int i = 0; i < LastControlNumber; i++)
        {
        RowList[i].MsgNumber.Text = (i + VScroll.Value).ToString().PadLeft(3, '0');
        if (PLCMessagesList.ContainsKey(i + VScroll.Value))
          {
          RowList[i].PriorBox.Value = PLCMessagesList[i + VScroll.Value].Prior;
          RowList[i].MsgI.Text = PLCMessagesList[i + VScroll.Value].MsgI[comboBox1.SelectedIndex];
          RowList[i].MsgII.Text = PLCMessagesList[i + VScroll.Value].MsgII[comboBox1.SelectedIndex];
          try
            {
            // Reset first so that a stored placeholder not found in VariableText, such as "" from
            // a line without braces, shows item 0.
            RowList[i].Variable.SelectedIndex = 0;
            for (int j = 0; j < VariableText.Length; j++)
              {
              if (PLCMessagesList[i + VScroll.Value].Variable == VariableText[j])
                {
                RowList[i].Variable.SelectedIndex = j;
                break;
                }
              }

            }
          catch { RowList[i].Variable.SelectedIndex = 0; }
          }
        else
          {
          RowList[i].PriorBox.Value = 0;
          RowList[i].MsgI.Text = "";
          RowList[i].Variable.SelectedIndex = 0;
          RowList[i].MsgII.Text = "";
          }
        }
      // The same row now holds another message, so its preview is rebuilt.
      GetMessageForLabel(intMessage);

      ResumeLayout();
      // Restored in reverse order of setting; handlers stay muted until both flags are back.
      ReFreshAll = true;
      Scrolling = false;
      }

    /// <summary>
    /// Writes one UTF-8 text file per language: a trailing ".plc" is dropped, so "job.plc" yields
    /// "job.en-US.mes", "job.de-DE.mes" and so on. Each file lists the stored messages in ascending
    /// number order, using the en-US texts for a message whose own texts are both empty.
    /// </summary>
    public void Compile(string fileName)
      {
      if (fileName.Length > 4 && fileName.Substring(fileName.Length - 3, 3).ToLower() == "plc")
        fileName = fileName.Remove(fileName.Length - 4, 4);
      SaveCurrentList("");
      StreamWriter file = null;
      string line = "";
      for (int i = 0; i < comboBox1.Items.Count; i++)
        {
        ListCopy(comboBox1.Items[i].ToString(), "Current");
        try
          {
          // Checked before the writer creates the file, so EventFileModifiedFire learns whether it
          // was new.
          bool exist = new FileInfo(fileName + "." + comboBox1.Items[i].ToString() + ".mes").Exists;
          file = new StreamWriter(fileName + "." + comboBox1.Items[i].ToString() + ".mes", false, System.Text.Encoding.UTF8, 512);
          for (int j = 0; j < 1000; j++)
            {
            if (PLCMessagesList.ContainsKey(j))
              {
              // Language index i selects that language's text column for this file.
              line = GetStringFromListItem(j, i, true);
              file.WriteLine(line);
              }
            }
          file.Close();
          VELRETOREventClass.EventFileModifiedFire(fileName + "." + comboBox1.Items[i].ToString() + ".mes", exist);
          }
        catch (Exception error)
          {
          // An error on one language is shown and the loop moves on to the next.
          VELRETORMessageBox.Show(Bounds, error.Message);
          }
        }
      CopyToOriginalList("");
      }


    //+++++++++++++++++++++++++
    // Control  resize
    //+++++++++++++++++++++++++
    #region Events 

    private void CHAll_Resize(object sender, EventArgs e)
      {
      // Any header resize re-runs the full row layout.
      SetControlLocation();
      }

    #endregion


    /// <summary>
    /// Clears all messages and lets the base class read its part first. Version 17 holds four
    /// language blocks in fixed order, each ended by "EndErrorText". Later versions use the layout
    /// Save writes: per block a language name, message lines and "EndLanguageErrorText", then
    /// "EndAllErrorText". Earlier versions read no messages here.
    /// </summary>
    public override void Open(BinaryReader br, int fileVersion)
      {
      Clear();
      base.Open(br, fileVersion);
      if (fileVersion == 17)
        {
        SaveCurrentList("");
        for (int i = 0; i < 4; i++)
          {
          VScroll.Value = 0;
          int index = -1;

          string strLanguage = "en-US";
          if (i == 1) strLanguage = "de-DE";
          if (i == 2) strLanguage = "hu-HU";
          if (i == 3) strLanguage = "sk-SK";

          // A language missing from comboBox1 leaves index -1, so its lines keep number, group and
          // placeholder but no text.
          for (int j = 0; j < comboBox1.Items.Count; j++)
            {
            if (comboBox1.Items[j].ToString() == strLanguage)
              {
              index = j;
              break;
              }
            }

          string line = "";

          do
            {
            try
              {
              // Reaching the end of the stream acts like the end marker, so a short file ends the
              // block instead of failing.
              line = br.ReadString();
              // The marker line itself also reaches MessageToString; "EndErrorText" has no space,
              // so Number stays -1 and it is dropped.
              MessagesStruct newMsg = MessageToString(line, index);
              if (newMsg.Number >= 0)
                {
                // MessageToString copies the texts already stored for this number, so successive
                // language blocks merge into one entry; group and placeholder come from the last
                // block read.
                if (PLCMessagesList.ContainsKey(newMsg.Number))
                  PLCMessagesList.Remove(newMsg.Number);
                PLCMessagesList.Add(newMsg.Number, newMsg);
                }

              }
            catch (EndOfStreamException) { line = "EndErrorText"; }
            catch { }
            } while (line != "EndErrorText");
          ListCopy("Current", strLanguage);
          }
        CopyToOriginalList("");
        VScroll_ValueChanged(VScroll, new EventArgs());
        }
      if (fileVersion > 17)
        {
        string line = "";
        SaveCurrentList("");
        string strLanguage = "";
        int index = -1;
        int index2 = -1;

        do
          {
          VScroll.Value = 0;
          index = -1;
          line = "";
          do
            {
            try
              {
              line = br.ReadString();
              // index only marks that the block header was read; index2 is the language column.
              if (index < 0)
                {
                strLanguage = line;
                // "en-GB" blocks are loaded into the en-US column.
                if (strLanguage == "en-GB")
                  strLanguage = "en-US";
                index2 = -1;
                for (int j = 0; j < comboBox1.Items.Count; j++)
                  {
                  if (comboBox1.Items[j].ToString() == strLanguage)
                    {
                    index2 = j;
                    break;
                    }
                  }
                index = 0;
                }
              else
                {
                MessagesStruct newMsg = MessageToString(line, index2);
                if (newMsg.Number >= 0)
                  {
                  if (PLCMessagesList.ContainsKey(newMsg.Number))
                    PLCMessagesList.Remove(newMsg.Number);
                  PLCMessagesList.Add(newMsg.Number, newMsg);
                  }
                }
              }
            catch (EndOfStreamException) { line = "EndAllErrorText"; }
            catch { }
            } while (line != "EndLanguageErrorText" && line != "EndAllErrorText");
          // A block cut off by end of stream skips this step.
          if (line == "EndLanguageErrorText")
            ListCopy("Current", strLanguage);
          }
        while (line != "EndAllErrorText");
        strLanguage = "";
        CopyToOriginalList("");
        VScroll_ValueChanged(VScroll, new EventArgs());
        }

      }

    //+++++++++++++++++++++++++
    // Datei speichern
    //+++++++++++++++++++++++++

    public void Save(BinaryWriter bw, string fileName)
      {
      if (fileName.Length > 4 && fileName.Substring(fileName.Length - 3, 3).ToLower() == "plc")
        fileName = fileName.Remove(fileName.Length - 4, 4);

      // The writing layout must match what Open's version-above-17 branch reads: a name, message
      // lines and "EndLanguageErrorText" per language, then "EndAllErrorText".
      SaveCurrentList("");
      for (int i = 0; i < comboBox1.Items.Count; i++)
        {
        bw.Write(comboBox1.Items[i].ToString());
        ListCopy(comboBox1.Items[i].ToString(), "Current");
        for (int j = 0; j < 1000; j++)
          {
          if (PLCMessagesList.ContainsKey(j))
            {
            // false: the binary file keeps empty texts as they are, without the en-US fallback
            // used in .mes files.
            string line = GetStringFromListItem(j, i, false);
            bw.Write(line);
            }
          }
        bw.Write("EndLanguageErrorText");
        }

      bw.Write("EndAllErrorText");
      CopyToOriginalList("");
      }


    /// <summary>
    /// Formats message i for language column index as "NNN $P textI" + placeholder + "textII".
    /// Number 7, group 2, texts "Temp " and " C" with "{*0:F1}" give "007 $2 Temp {*0:F1} C".
    /// Message i must be stored.
    /// </summary>
    private string GetStringFromListItem(int i, int index, bool mayDefUS)
      {
      string line = "";
      bool useDefUS = false;
      // The fallback applies only when both texts of this language are empty and an en-US column
      // exists.
      if (mayDefUS && PLCMessagesList[i].MsgI[index].Length == 0 && PLCMessagesList[i].MsgII[index].Length == 0 && indexDefUS != -1)
        useDefUS = true;

      line += i.ToString().PadLeft(3, '0');
      line += " $";
      line += PLCMessagesList[i].Prior.ToString();
      line += " ";
      if (useDefUS)
        line += PLCMessagesList[i].MsgI[indexDefUS];
      else
        line += PLCMessagesList[i].MsgI[index];
      // The "{}" placeholder is left out, so a message without a number reads "007 $2 Text".
      if (PLCMessagesList[i].Variable != VariableText[0])
       line += PLCMessagesList[i].Variable;
     if (useDefUS)
        line += PLCMessagesList[i].MsgII[indexDefUS];
      else
        line += PLCMessagesList[i].MsgII[index];
      return line;
      }

    public void Compare(PlcMessageView s)
      {}

    /// <summary>
    /// Does nothing until the first paint. A width change resizes the panel, label and scrollbar; a
    /// height change recomputes the row count, the scroll range and the positions, then refills the
    /// rows.
    /// </summary>
    protected override void OnResize(EventArgs e)
      {
      if (ControlSize.Width != Width || ControlSize.Height != Height)
        {
        if (AfterLoad)
          {
          if (ControlSize.Width != Width)
            {
            MainPanel.Width = ClientRectangle.Width - scrollsize - 2;
            labelMessage.Width = ClientRectangle.Width - 2;
            VScroll.Bounds = new Rectangle(ClientRectangle.Width - scrollsize - 1, ClientRectangle.Height - MainPanel.Height, scrollsize, MainPanel.Height - scrollsize);
            }
          if (ControlSize.Height != Height)
            {
            // Rows fit as (client height − label bottom − scrollsize − header height) / row
            // height. With height 600, label top 28, label and row height 25: (600−28−25−18−25)/25
            // = 20 rows.
            ControlNumber = (ClientRectangle.Height - labelMessage.Top - labelMessage.Height - scrollsize - CHNumber.Height) / CHNumber.Height;
            if (1000 > LastControlNumber)
              {
              VScroll.Visible = true;
              // With WinForms' default LargeChange of 10, the highest reachable Value is Maximum −
              // 9 = 1000 − rows, so with 20 rows the last view starts at 980 and ends at 999.
              VScroll.Maximum = 1000 - LastControlNumber + 9;
              // Clamps the value after the window grew, so the view never starts past the last
              // reachable position.
              if (VScroll.Value > VScroll.Maximum - VScroll.LargeChange + 1)
                VScroll.Value = VScroll.Maximum - VScroll.LargeChange + 1;
              }
            else VScroll.Visible = false;
            SetControlLocation();
            VScroll.Bounds = new Rectangle(ClientRectangle.Width - scrollsize - 1, ClientRectangle.Height - MainPanel.Height, scrollsize, MainPanel.Height - scrollsize);
            VScroll_ValueChanged(VScroll, new EventArgs());
            }
          // Set only after a real layout, so a size change before the first paint is handled again
          // later.
          ControlSize = Size;
          }
        }
      base.OnResize(e);
      }


    /// <summary>
    /// Called once from the first OnPaint rather than from a Load event; it adds the preview label,
    /// headers, scrollbar and panel. Heights follow comboBox1.Height, so row height tracks the
    /// font.
    /// </summary>
    private void PlcMessageView_Load(object sender, EventArgs e)
      {
      SuspendLayout();
      labelMessage.TextAlign = VELRETORLabel.tTextAlign.MiddleLeft;
      labelMessage.Font = new Font(comboBox1.Font.Name, comboBox1.Font.Size, FontStyle.Bold);
      labelMessage.BackColor = VELRETORColors.ActiveBackColor;
      labelMessage.SendToBack();
      if (!Controls.Contains(labelMessage))
        Controls.Add(labelMessage);
      GetMessageForLabel(intMessage);

      MainPanel.Controls.Add(CHNumber);
      MainPanel.Controls.Add(CHPrior);
      MainPanel.Controls.Add(CHMsgI);
      MainPanel.Controls.Add(CHVariable);
      MainPanel.Controls.Add(CHMsgII);

      CHNumber.BackColor = VELRETORColors.ActiveBackColor;
      CHPrior.BackColor = VELRETORColors.ActiveBackColor;
      CHMsgI.BackColor = VELRETORColors.ActiveBackColor;
      CHVariable.BackColor = VELRETORColors.ActiveBackColor;
      CHMsgII.BackColor = VELRETORColors.ActiveBackColor;
      MainPanel.BackColor = VELRETORColors.ActiveBackColor;

      comboBox1.BackColor = VELRETORColors.EditBackColor;

      Controls.Add(VScroll);
      SetStaticControlFont();
      Controls.Add(MainPanel);

      comboBox1.Width = 100;
      BImport.Size = new Size(100, comboBox1.Height);
      BExport.Size = new Size(100, comboBox1.Height);
      BImportAll.Size = new Size(100, comboBox1.Height);
      BExportAll.Size = new Size(100, comboBox1.Height);
      CHNumber.Size = new Size(60, comboBox1.Height);
      CHPrior.Size = new Size(50, comboBox1.Height);
      CHMsgI.Size = new Size(250, comboBox1.Height);
      CHVariable.Size = new Size(100, comboBox1.Height);
      CHMsgII.Size = new Size(250, comboBox1.Height);

      // The selection is repeated here because the language list may only now contain the culture.
      if (comboBox1.Items.Contains(NCTlib.Language.Culture.ToString()))
        comboBox1.SelectedItem = NCTlib.Language.Culture.ToString();

      ResumeLayout(false);
      }

    /// <summary>
    /// Row controls get the font in SetControlLocation instead.
    /// </summary>
    private void SetStaticControlFont()
      {
      comboBox1.Font = Font;
      labelMessage.Font = new Font(comboBox1.Font.Name, comboBox1.Font.Size, FontStyle.Bold);
      BImport.Font = Font;
      BExport.Font = Font;
      BImportAll.Font = Font;
      BExportAll.Font = Font;
      CHNumber.Font = Font;
      CHPrior.Font = Font;
      CHMsgI.Font = Font;
      CHVariable.Font = Font;
      CHMsgII.Font = Font;
      }


    /// <summary>
    /// Stacks the language combo box and buttons at y = 1, the preview label below them and
    /// MainPanel below that. Each row sits one row height plus verticalSpace below the previous
    /// one, aligned with its column header. Header X adds AutoScrollPosition.X, which is 0 or
    /// negative when the panel is scrolled, so columns move with it.
    /// </summary>
    private void SetControlLocation()
      {
      SuspendLayout();
      labelMessage.Bounds = new Rectangle(1, 1 + comboBox1.Height + 2,
        ClientRectangle.Width - 2, comboBox1.Height);

      MainPanel.Height = ClientRectangle.Height - 2 * comboBox1.Height - 2;
      MainPanel.Location = new Point(0, 1 + 2 * comboBox1.Height + 2);
      // Spare height shared among rows + 2 gaps, by integer division: panel 548, 20 rows of 25
      // gives (548−20−525)/22 = 0.
      int verticalSpace = (MainPanel.Height - 20 - (LastControlNumber + 1) * CHNumber.Height) / (LastControlNumber + 2);

      comboBox1.Location = new Point(1, 1);
      BImport.Location = new Point(comboBox1.Location.X + comboBox1.Width + 10, 1);
      BExport.Location = new Point(BImport.Location.X + BImport.Width + 10, 1);
      BImportAll.Location = new Point(BExport.Location.X + BExport.Width + 10, 1);
      BExportAll.Location = new Point(BImportAll.Location.X + BImportAll.Width + 10, 1);

      // A negative gap pins the header to the top, but the rows still add the negative gap.
      if (verticalSpace < 0)
        CHNumber.Location = new Point(comboBox1.Location.X + MainPanel.AutoScrollPosition.X, 0);
      else
        CHNumber.Location = new Point(comboBox1.Location.X + MainPanel.AutoScrollPosition.X, verticalSpace);

      CHPrior.Location = new Point(CHNumber.Location.X + CHNumber.Width + 5,
        CHNumber.Location.Y);
      CHMsgI.Location = new Point(CHPrior.Location.X + CHPrior.Width + 5,
        CHPrior.Location.Y);
      CHVariable.Location = new Point(CHMsgI.Location.X + CHMsgI.Width + 5,
        CHMsgI.Location.Y);
      CHMsgII.Location = new Point(CHVariable.Location.X + CHVariable.Width + 5,
        CHVariable.Location.Y);

      for (int i = 0; i < RowList.Count; i++)
        {
        RowList[i].MsgNumber.Size = CHNumber.Size;
        RowList[i].PriorBox.Size = CHPrior.Size;
        RowList[i].MsgI.Size = CHMsgI.Size;
        RowList[i].Variable.Size = CHVariable.Size;
        RowList[i].MsgII.Size = CHMsgII.Size;

        RowList[i].MsgNumber.Font = Font;
        RowList[i].PriorBox.Font = Font;
        RowList[i].MsgI.Font = Font;
        RowList[i].Variable.Font = Font;
        RowList[i].MsgII.Font = Font;

        if (i == 0)
          {
          RowList[0].MsgNumber.Location = new Point(CHNumber.Location.X, CHNumber.Location.Y + CHNumber.Height + verticalSpace);
          RowList[0].PriorBox.Location = new Point(CHPrior.Location.X, CHPrior.Location.Y + CHPrior.Height + verticalSpace);
          RowList[0].MsgI.Location = new Point(CHMsgI.Location.X, CHMsgI.Location.Y + CHMsgI.Height + verticalSpace);
          RowList[0].Variable.Location = new Point(CHVariable.Location.X, CHVariable.Location.Y + CHVariable.Height + verticalSpace);
          RowList[0].MsgII.Location = new Point(CHMsgII.Location.X, CHMsgII.Location.Y + CHMsgII.Height + verticalSpace);
          }
        else
          {
          RowList[i].MsgNumber.Location = new Point(RowList[i - 1].MsgNumber.Location.X, RowList[i - 1].MsgNumber.Top
            + RowList[i - 1].MsgNumber.Height + verticalSpace);
          RowList[i].PriorBox.Location = new Point(RowList[i - 1].PriorBox.Location.X, RowList[i].MsgNumber.Location.Y);
          RowList[i].MsgI.Location = new Point(RowList[i - 1].MsgI.Location.X, RowList[i].MsgNumber.Location.Y);
          RowList[i].Variable.Location = new Point(RowList[i - 1].Variable.Location.X, RowList[i].MsgNumber.Location.Y);
          RowList[i].MsgII.Location = new Point(RowList[i - 1].MsgII.Location.X, RowList[i].MsgNumber.Location.Y);
          }
        }


      ResumeLayout(false);
      }


    /// <summary>
    /// Writes the selected language only, e.g. default name "Export_de-DE.mes", adding ".mes"
    /// unless the name already ends in it in any case. Messages whose texts are both empty get the
    /// en-US texts.
    /// </summary>
    private void BExport_Click(object sender, EventArgs e)
      {
      velretorSaveFileDialog1.Filter = CommonText.TextFilesFilterMes;
      string defaultName = "Export_";
      if (comboBox1.SelectedItem != null)
        defaultName += comboBox1.SelectedItem.ToString();
      defaultName += ".mes";
      velretorSaveFileDialog1.FileName = defaultName;
      if (velretorSaveFileDialog1.ShowDialog() == DialogResult.OK && velretorSaveFileDialog1.FileName != null)
        {
        try
          {
          if (velretorSaveFileDialog1.FileName.Length < 4 || velretorSaveFileDialog1.FileName.Substring(velretorSaveFileDialog1.FileName.Length - 4).ToLower() != ".mes".ToLower())
            velretorSaveFileDialog1.FileName = velretorSaveFileDialog1.FileName + ".mes";

          // Checked before the file is created, so EventFileModifiedFire learns whether it was
          // new.
          bool exist = new FileInfo(velretorSaveFileDialog1.FileName).Exists;

          using (System.IO.StreamWriter file = new System.IO.StreamWriter(velretorSaveFileDialog1.FileName, false, System.Text.Encoding.UTF8, 512))
            {
            for (int j = 0; j < 1000; j++)
              {
              if (PLCMessagesList.ContainsKey(j))
                {
                string line = GetStringFromListItem(j, comboBox1.SelectedIndex, true);
                file.WriteLine(line);
                }
              }
            file.Close();
            VELRETOREventClass.EventFileModifiedFire(velretorSaveFileDialog1.FileName, exist);
            }
          }
        catch (Exception error)
          {
          VELRETORMessageBox.Show(Bounds, error.Message);
          }
        }
      }

    /// <summary>
    /// After a confirmation that defaults to No, each line is parsed into the selected language
    /// column; lines that fail to parse are dropped. The reader detects a byte-order mark, so UTF-8
    /// files written by export read correctly, and other files use the system default encoding.
    /// </summary>
    private void BImport_Click(object sender, EventArgs e)
      {
      velretorOpenFileDialog1.Filter = CommonText.TextFilesFilterMes;
      velretorOpenFileDialog1.FileName = "";
      if (velretorOpenFileDialog1.ShowDialog() == DialogResult.OK)
        {
        if (velretorOpenFileDialog1.FileName != null)
          {
          if (VELRETORMessageBox.Show(FatherForm, CommonText.TextImportThisFile + "\r\n" + velretorOpenFileDialog1.FileName
            , MSG_Language.BImport, VELRETORMessageBoxButtons.YesNo, VELRETORMessageBoxIcon.Question, VELRETORMessageBoxDefaultButton.Button2) != VELRETORDialogResult.Yes)
            return;
          using (System.IO.StreamReader file = new System.IO.StreamReader(velretorOpenFileDialog1.FileName, System.Text.Encoding.Default, true, 512))
            {
            VScroll.Value = 0;
            do
              {
              try
                {
                // On an empty file ReadLine returns null, MessageToString fails inside its try and
                // returns Number -1, so nothing is stored.
                string line = file.ReadLine();
                MessagesStruct newMsg = MessageToString(line, comboBox1.SelectedIndex);
                if (newMsg.Number >= 0)
                  {
                  if (PLCMessagesList.ContainsKey(newMsg.Number))
                    PLCMessagesList.Remove(newMsg.Number);
                  PLCMessagesList.Add(newMsg.Number, newMsg);
                  }
                }

              catch { }
              } while (!file.EndOfStream);
            file.Close();
            Modified = true;
            }
          }
        // Reached only after a confirmed import or when FileName is null.
        SaveCurrentList(comboBox1.SelectedItem.ToString());
        VScroll_ValueChanged(VScroll, new EventArgs());
        }
      }

    /// <summary>
    /// Parses "NNN $P textI{var}textII" into a new entry. For "007 $2 Temp {*0:F1} C" with index 1,
    /// the first space gives Number 7, "$2" gives Prior 2, the last '}' splits off MsgII " C", and
    /// the nearest '{' before it gives Variable "{*0:F1}" and MsgI "Temp ". Any exception returns
    /// Number -1, which every caller discards.
    /// </summary>
    private MessagesStruct MessageToString(string MsgString, int index)
      {
      MessagesStruct newMessage = new MessagesStruct();
      newMessage.Number = -1;
      newMessage.Prior = 0;
      if ((newMessage.MsgI == null)) newMessage.MsgI = new string[comboBox1.Items.Count];
      if ((newMessage.MsgII == null)) newMessage.MsgII = new string[comboBox1.Items.Count];
      for (int i = 0; i < comboBox1.Items.Count; i++)
        {
        newMessage.MsgI[i] = "";
        newMessage.MsgII[i] = "";
        }

      newMessage.Variable = "";
      try
        {
        for (int i = 0; i < MsgString.Length; i++)
          {
          if (MsgString[i] == ' ')
            {
            newMessage.Number = Convert.ToInt32(MsgString.Substring(0, i));
            MsgString = MsgString.Remove(0, i + 1);
            // When the number is already stored, the other languages' texts are copied element by
            // element, so the new entry gets its own arrays.
            if (!PLCMessagesList.ContainsKey(newMessage.Number))
              break;
            for (int j = 0; j < comboBox1.Items.Count; ++j)
              {
              newMessage.MsgI[j] = PLCMessagesList[newMessage.Number].MsgI[j];
              newMessage.MsgII[j] = PLCMessagesList[newMessage.Number].MsgII[j];
              }
            break;
            }
          }
        if (MsgString[0] == '$')
          {
          // The character code minus '0' turns the digit after "$" into its value, e.g. '2' gives
          // 2; Remove(0, 3) then drops "$2 ".
          newMessage.Prior = Convert.ToInt32(MsgString[1]) - '0';
          MsgString = MsgString.Remove(0, 3);
          }
        // Index -1 or out of range leaves all texts empty but still returns number, group and
        // placeholder.
        if (index > -1 && comboBox1.Items.Count > index)
          newMessage.MsgI[index] = MsgString;
        if (index > -1 && comboBox1.Items.Count > index)
          newMessage.MsgII[index] = "";
        // Searched from the end, so the last "}...{" pair is the placeholder; with no braces the
        // whole remainder is MsgI and Variable stays "".
        for (int i = MsgString.Length - 1; i > -1; i--)
          {
          if (MsgString[i] == '}')
            {
            if (index > -1 && comboBox1.Items.Count > index)
              newMessage.MsgII[index] = MsgString.Substring(i + 1, MsgString.Length - (i + 1));
            for (int j = i - 1; j > -1; j--)
              {
              if (MsgString[j] == '{')
                {
                newMessage.Variable = MsgString.Substring(j, i - j + 1);
                if (index > -1 && comboBox1.Items.Count > index)
                  newMessage.MsgI[index] = MsgString.Substring(0, j);
                break;
                }
              }
            break;
            }
          }


        }
      catch
        {
        newMessage.Number = -1;
        newMessage.Prior = 0;
        if (index > -1 && comboBox1.Items.Count > index)
          newMessage.MsgI[index] = "";
        if (index > -1 && comboBox1.Items.Count > index)
          newMessage.MsgII[index] = "";
        newMessage.Variable = "";
        }
      return newMessage;
      }


    /// <summary>
    /// Disposes the file dialogs and the controls created in code, and clears both lists when the
    /// handle goes.
    /// </summary>
    protected override void OnHandleDestroyed(EventArgs e)
      {
      if (velretorSaveFileDialog1 != null)
        velretorSaveFileDialog1.Dispose();
      velretorSaveFileDialog1 = null;
      if (velretorOpenFileDialog1 != null)
        velretorOpenFileDialog1.Dispose();
      velretorOpenFileDialog1 = null;
      FatherForm = null;
      if (VScroll != null)
        VScroll.Dispose();
      if (labelMessage != null)
        labelMessage.Dispose();
      if (MainPanel != null)
        MainPanel.Dispose();
      if (CHNumber != null)
        CHNumber.Dispose();
      if (CHPrior != null)
        CHPrior.Dispose();
      if (CHMsgI != null)
        CHMsgI.Dispose();
      if (CHVariable != null)
        CHVariable.Dispose();
      if (CHMsgII != null)
        CHMsgII.Dispose();
      if (PLCMessagesList != null)
        PLCMessagesList.Clear();
      if (RowList != null)
        RowList.Clear();
      base.OnHandleDestroyed(e);
      }

    protected override void OnPaint(PaintEventArgs e)
      {
      // The first paint builds the fixed controls and runs the first layout, since OnResize does
      // nothing before AfterLoad is set.
      if (!AfterLoad)
        {
        AfterLoad = true;
        PlcMessageView_Load(this, new EventArgs());
        OnResize(new EventArgs());
        }
      base.OnPaint(e);
      }
    /// <summary>
    /// Passes the previously shown language to SaveCurrentList, records the new one as
    /// SelectedLanguage, and refreshes the rows so they show the new language column.
    /// </summary>
    private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
      {
      if (SelectedLanguage != "")
        SaveCurrentList(SelectedLanguage);

      CopyToOriginalList("");
      if (AfterLoad)
        VScroll_ValueChanged(VScroll, new EventArgs());
      }

    private void CopyToOriginalList(string LanguageString)
      {
      // An empty name means the selected language, which is then remembered as SelectedLanguage.
      if (LanguageString == "" && comboBox1 != null && comboBox1.SelectedItem != null)
        LanguageString = comboBox1.SelectedItem.ToString();
      ListCopy(LanguageString, "Current");
      SelectedLanguage = LanguageString;
      }

    private void SaveCurrentList(string LanguageString)
      {
      // An empty name means the language currently selected in comboBox1.
      if (LanguageString == "" && comboBox1 != null && comboBox1.SelectedItem != null)
        LanguageString = comboBox1.SelectedItem.ToString();
      ListCopy("Current", LanguageString);
      }

    private void ListCopy(string FromList, string ToList)
      {
      }

    /// <summary>
    /// Must come before the first layout builds rows, because AddControls registers every row
    /// control with this form.
    /// </summary>
    public void SetFatherForm(VELRETORForm iFatherForm)
      {
      FatherForm = iFatherForm;
      }

    /// <summary>
    /// Applies to the top strip, the headers and the existing rows; rows added later take
    /// EditDisabled instead.
    /// </summary>
    public void SetEditDisabled(bool iDisable)
      {
      comboBox1.Enabled = !iDisable;
      BImport.Enabled = !iDisable;
      BExport.Enabled = !iDisable;
      BImportAll.Enabled = !iDisable;
      BExportAll.Enabled = !iDisable;
      CHNumber.Enabled = !iDisable;
      CHPrior.Enabled = !iDisable;
      CHMsgI.Enabled = !iDisable;
      CHVariable.Enabled = !iDisable;
      CHMsgII.Enabled = !iDisable;

      for (int i = 0; i < RowList.Count; i++)
        {
        RowList[i].MsgNumber.Enabled = !iDisable;
        RowList[i].PriorBox.Enabled = !iDisable;
        RowList[i].MsgI.Enabled = !iDisable;
        RowList[i].Variable.Enabled = !iDisable;
        RowList[i].MsgII.Enabled = !iDisable;
        }
      }

    /// <summary>
    /// A stored entry comes back with its arrays shared, so writing into them changes the stored
    /// texts. A missing number gets empty texts, Prior 0 and a null Variable, and is not added to
    /// the list.
    /// </summary>
    public MessagesStruct GetAllLanguageText(int MessageNumber)
      {
      MessagesStruct OldItem = new MessagesStruct();

      if (PLCMessagesList.ContainsKey(MessageNumber))
        OldItem = PLCMessagesList[MessageNumber];
      else
        {
        OldItem.Number = MessageNumber;
        OldItem.MsgI = new string[comboBox1.Items.Count];
        OldItem.MsgII = new string[comboBox1.Items.Count];
        for (int i = 0; i < comboBox1.Items.Count; i++)
          {
          OldItem.MsgI[i] = "";
          OldItem.MsgII[i] = "";
          }
        }
      return OldItem;
      }
    /// <summary>
    /// Replaces the whole entry, then refreshes the rows once the control has been painted.
    /// </summary>
    public void SetAllLanguageText(int MessageNumber, MessagesStruct Ret)
      {
      if (PLCMessagesList.ContainsKey(MessageNumber))
        PLCMessagesList.Remove(MessageNumber);
      PLCMessagesList.Add(MessageNumber, Ret);
      CopyToOriginalList("");
      if (AfterLoad)
        VScroll_ValueChanged(VScroll, new EventArgs());
      }

    /// <summary>
    /// Replaces the list and refreshes, which blanks every visible row.
    /// </summary>
    public void Clear()
      {
      if (PLCMessagesList.Count > 0)
        PLCMessagesList.Clear();
      PLCMessagesList = new SortedList<int, MessagesStruct>();
      VScroll_ValueChanged(VScroll, new EventArgs());
      }

    /// <summary>
    /// Writes every language in the same binary layout as Save to a ".msl" file. BinaryWriter
    /// strings are length-prefixed UTF-8, so the file is read back with BinaryReader.ReadString.
    /// </summary>
    private void BExportAll_Click(object sender, EventArgs e)
      {
      velretorSaveFileDialog1.Filter = CommonText.TextFilesFilterMsl;
      velretorSaveFileDialog1.FileName = "ExportAllText.msl";

      if (velretorSaveFileDialog1.ShowDialog() == DialogResult.OK && velretorSaveFileDialog1.FileName != null)
        {
        if (velretorSaveFileDialog1.FileName.Length < 4 || velretorSaveFileDialog1.FileName.Substring(velretorSaveFileDialog1.FileName.Length - 4).ToLower() != ".msl".ToLower())
          velretorSaveFileDialog1.FileName = velretorSaveFileDialog1.FileName + ".msl";
        bool exist = new FileInfo(velretorSaveFileDialog1.FileName).Exists;
        using (BinaryWriter bw = new BinaryWriter(System.IO.File.Open(velretorSaveFileDialog1.FileName, FileMode.Create)))
          {
          SaveCurrentList("");
          string line = "";
          for (int i = 0; i < comboBox1.Items.Count; i++)
            {
            bw.Write(comboBox1.Items[i].ToString());
            ListCopy(comboBox1.Items[i].ToString(), "Current");
            for (int j = 0; j < 1000; j++)
              {
              if (PLCMessagesList.ContainsKey(j))
                {
                line = GetStringFromListItem(j, i, false);
                bw.Write(line);
                }
              }
            bw.Write("EndLanguageErrorText");
            }
          bw.Write("EndAllErrorText");
          CopyToOriginalList("");
          bw.Close();
          VELRETOREventClass.EventFileModifiedFire(velretorSaveFileDialog1.FileName, exist);
          }
        }
      }

    /// <summary>
    /// After a confirmation that defaults to No, removes every message and then loads language
    /// blocks as Open does for versions above 17. A block naming a language missing from comboBox1
    /// keeps numbers, groups and placeholders but no text.
    /// </summary>
    private void BImportAll_Click(object sender, EventArgs e)
      {
      velretorOpenFileDialog1.Filter = CommonText.TextFilesFilterMsl;
      velretorOpenFileDialog1.FileName = "";
      if (velretorOpenFileDialog1.ShowDialog() == DialogResult.OK)
        {
        if (velretorOpenFileDialog1.FileName != null)
          {
          if (VELRETORMessageBox.Show(FatherForm, CommonText.TextImportThisFile + "\r\n" + velretorOpenFileDialog1.FileName
           , MSG_Language.BImportAll, VELRETORMessageBoxButtons.YesNo, VELRETORMessageBoxIcon.Question, VELRETORMessageBoxDefaultButton.Button2) != VELRETORDialogResult.Yes)
            return;

          using (BinaryReader br = new BinaryReader(System.IO.File.Open(velretorOpenFileDialog1.FileName, FileMode.Open)))
            {
            string line = "";
            SaveCurrentList("");

            string strLanguage = "";
            PLCMessagesList.Clear();
            int index1 = -1;
            int index2 = -1;

            do
              {
              VScroll.Value = 0;
              index1 = -1;
              line = "";
              do
                {
                try
                  {
                  line = br.ReadString();
                  // A bare "\r\n" string is skipped, so it is neither taken as a language header
                  // nor parsed.
                  if (line != "\r\n")
                    {
                    if (index1 < 0)
                      {
                      strLanguage = line;
                      if (strLanguage == "en-GB")
                        strLanguage = "en-US";
                      index2 = -1;
                      for (int j = 0; j < comboBox1.Items.Count; j++)
                        {
                        if (comboBox1.Items[j].ToString() == strLanguage)
                          {
                          index2 = j;
                          break;
                          }
                        }
                      index1 = 0;
                      }
                    else
                      {
                      MessagesStruct newMsg = MessageToString(line, index2);
                      if (newMsg.Number >= 0)
                        {
                        if (PLCMessagesList.ContainsKey(newMsg.Number))
                          PLCMessagesList.Remove(newMsg.Number);
                        PLCMessagesList.Add(newMsg.Number, newMsg);
                        }
                      }
                    }
                  }
                catch (EndOfStreamException) { line = "EndAllErrorText"; }
                catch { }
                } while (line != "EndLanguageErrorText" && line != "EndAllErrorText");
              if (line == "EndLanguageErrorText")
                ListCopy("Current", strLanguage);
              }
            while (line != "EndAllErrorText");
            CopyToOriginalList("");
            VScroll_ValueChanged(VScroll, new EventArgs());
            Modified = true;
            br.Close();
            }
          }
        SaveCurrentList(comboBox1.SelectedItem.ToString());
        VScroll_ValueChanged(VScroll, new EventArgs());
        }
      }

    /// <summary>
    /// Raised each time Modified is assigned, whatever the value.
    /// </summary>
    public delegate void EventmodifyDelegate(EventArgs e);

    public event EventmodifyDelegate Eventmodify;

    private void EventmodifyFire()
      {
      if (Eventmodify != null)
        Eventmodify(new EventArgs());
      }


    /// <summary>
    /// Moves the view by exactly one row per call, down when Delta is negative, whatever Clicks or
    /// the size of Delta. It clamps to the reachable range, e.g. Maximum 989 with LargeChange 10
    /// caps the value at 980. Setting Value raises ValueChanged, which refills the rows.
    /// </summary>
    public void ScrollWheel(int Clicks, int Delta)
      {
      if (VScroll == null) return;
      int newValue = VScroll.Value;
      if (Delta < 0) newValue++;
      else newValue--;
      if (newValue > VScroll.Maximum - (VScroll.LargeChange - 1))
        newValue = VScroll.Maximum - (VScroll.LargeChange - 1);
      if (newValue < VScroll.Minimum)
        newValue = VScroll.Minimum;
      VScroll.Value = newValue;
      }
    }
  }
