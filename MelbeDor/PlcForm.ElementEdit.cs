/*
 * Handles edits in the ladder editor form. Menu items forward to button commands, and a timer
 * polls the PLC state. Each change to an element's name, index, tail or remark is wrapped in a
 * DataBasedAction with a do delegate and an undo delegate, then handed to theUndoEngine, which
 * runs it and records it. Symbol table edits go through modal AddSymbolForm dialogs; their Closing
 * handler inserts the symbol into fSymbolicView, and their Closed handler resets the undo history.
 * Paste and line insertion first measure the bounding box of the clipboard or selection, grow or
 * check the element grid, and then also pass through the undo engine. The Modified property keeps
 * the '*' title marker and the Save and compile menu items in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;

using CalraDor;
using NCTlib;
using RaldeRex;

using MelbeDor;
using MelbeDor.Elements;
using MelbeDor.Undo;

namespace MelbeDor
{
  public partial class PlcForm : TouchForm
  {
    #region MenüPunkt Click
    /// <summary>
    /// The menu handlers only forward to the matching button command, so menu and button share one
    /// code path.
    /// </summary>
    private void miImport_Click(object sender, EventArgs e)
    {
      LoadSymbolsButton_Command();
    }

    private void miExport_Click(object sender, EventArgs e)
    {
      SaveSymbolsButton_Command();
    }

    private void miSave_Click(object sender, EventArgs e)
    {
      SaveButton_Command();
    }
    private void miOpen_Click(object sender, EventArgs e)
    {
      OpenButton_Command();
    }
    private void miNew_Click(object sender, EventArgs e)
    {
      newButton_Command();
    }
    #endregion

    /// <summary>
    /// Runs on each timer tick. Any PLC state other than Running calls stopDisplay, so an unknown
    /// state is handled the same as Stopped. Edge values of the active ladder are refreshed only
    /// while the MiGreenEn menu item is checked.
    /// </summary>
    private void PlcForm_TimerTick(object sender, System.EventArgs e)
    {
      AlnoTo.Direct.PLC.PLCStates.PlcStates state = AlnoTo.Direct.PLC.PLCStates.PlcGetStatus();
      switch (state)
      {
        case (AlnoTo.Direct.PLC.PLCStates.PlcStates.Running):
          // running
          break;
        case (AlnoTo.Direct.PLC.PLCStates.PlcStates.Stopped):
          stopDisplay();
          break;
        default:
          // something wrong
          stopDisplay();
          break;
      }
      if (MiGreenEn.Checked)
      {
        ActiveLadder.RefreshEdgeValues();
      }
    }
    #region Edit element
    /// <summary>
    /// Wraps the rename in an undo action that carries the element and the new name, labelled with
    /// the element's row dest.myIndex.Y. DoAction runs PerformSetName at once and keeps
    /// PerformUndoSetName for undo, so the name must not be assigned directly or the undo history
    /// would miss the change.
    /// </summary>
    public void SetElemName(LadderElement dest, string name)
    {
      DataBasedAction<ReadOnlyInfo<LadderElement, string>> action = new DataBasedAction<ReadOnlyInfo<LadderElement, string>>(new ReadOnlyInfo<LadderElement, string>(dest, name), "Set Item Name", dest.myIndex.Y);
      action.DataBasedEvent += new MelbeDor.Undo.DataBasedAction<ReadOnlyInfo<LadderElement, string>>.DataBasedDelegate(PerformSetName);
      action.DataBasedUndoEvent += new MelbeDor.Undo.DataBasedAction<ReadOnlyInfo<LadderElement, string>>.DataBasedDelegate(PerformUndoSetName);
      // execute and register
      theUndoEngine.DoAction(action);
    }
    /// <summary>
    /// Undo relies on the previous name the element stores itself via UndoElemName, not on data in
    /// the action. Update then repaints at once, while the forward step only invalidates.
    /// </summary>
    private void PerformUndoSetName(ReadOnlyInfo<LadderElement, string> dir)
    {
      // name is string, no undosave necessary
      dir.Data1.UndoElemName();
      dir.Data1.Update();
    }
    /// <summary>
    /// The forward step assigns Data2 to ElemName and invalidates, so the element is redrawn on the
    /// next paint.
    /// </summary>
    private void PerformSetName(ReadOnlyInfo<MelbeDor.Elements.LadderElement, string> dir)
    {
      dir.Data1.ElemName = dir.Data2;
      dir.Data1.Invalidate();
    }

    /// <summary>
    /// Asks Yes/No/Cancel with the third button as default. Only an explicit Yes resets the remarks
    /// of both ladder diagrams, and nothing happens while editing is disabled.
    /// </summary>
    private void resetRemarkItem_Click(object sender, EventArgs e)
    {
      if (!EditDisabled)
      {
        if (NCTlib.VELRETORMessageBox.Show(this, PLC_Language.RungCommentsOverwritten, PLC_Language.Attention, VELRETORMessageBoxButtons.YesNoCancel, VELRETORMessageBoxIcon.Question, VELRETORMessageBoxDefaultButton.Button3) == VELRETORDialogResult.Yes)
        {
          ladderDiagram1.ResetRemark();
          ladderDiagram2.ResetRemark();
        }
      }
    }
    /// <summary>
    /// Uses the same undo pattern as SetElemName, applied to the element's primary index, with
    /// PerFormSetIndex and PerformUndoSetIndex as the do/undo pair.
    /// </summary>
    public void SetIndex(LadderElement le, string index)
    {
      DataBasedAction<ReadOnlyInfo<LadderElement, string>> action = new DataBasedAction<ReadOnlyInfo<LadderElement, string>>(new ReadOnlyInfo<LadderElement, string>(le, index), "Set Item Index", le.myIndex.Y);
      action.DataBasedEvent += new MelbeDor.Undo.DataBasedAction<ReadOnlyInfo<LadderElement, string>>.DataBasedDelegate(PerFormSetIndex);
      action.DataBasedUndoEvent += new MelbeDor.Undo.DataBasedAction<ReadOnlyInfo<LadderElement, string>>.DataBasedDelegate(PerformUndoSetIndex);
      // execute and register
      theUndoEngine.DoAction(action);
    }
    private void PerformUndoSetIndex(ReadOnlyInfo<LadderElement, string> dir)
    {
      // name is string, no undosave necessary
      dir.Data1.UndoElemIndex();
      dir.Data1.Update();
    }
    private void PerFormSetIndex(ReadOnlyInfo<LadderElement, string> dir)
    {
      dir.Data1.ElemIndex = dir.Data2;
      dir.Data1.Invalidate();
    }
    #endregion
    #region Edit Symbols
    /// <summary>
    /// Opens the add-symbol dialog with an empty original text.
    /// </summary>
    void AddSymbolicNameBut_Command()
    {
      AddSymbolicNameBut_SubCommand("");
    }
    /// <summary>
    /// The edit-disabled check lives here. The two-argument overload has no such check and opens
    /// the dialog regardless.
    /// </summary>
    public void AddSymbolicNameBut_SubCommand(string SymbolicText)
    {
      if (!EditDisabled)
      {
        AddSymbolicNameBut_SubCommand(SymbolicText, false);
      }
    }
    /// <summary>
    /// The dialog is centred on the form and shown modally. By the time ShowDialog returns,
    /// wnd_Closing has already added the symbol on OK, so the form can be disposed right after.
    /// fromElementAdd tells wnd_Closing to also give the new name to the yellow-focused element.
    /// </summary>
    public void AddSymbolicNameBut_SubCommand(string SymbolicText, bool fromElementAdd)
    {
      AddSymbolForm frmSymb = new AddSymbolForm(fSymbolicView, Location.X + this.Width / 2, Location.Y + this.Height / 2);
      // just call the Base frmAddSymbol and give text to box
      frmSymb.OriginalTextBox.Text = SymbolicText;
      frmSymb.Closing += new CancelEventHandler(wnd_Closing);
      frmSymb.Closed += new EventHandler(wnd_Closed);

      // set if we clicked on an element
      frmSymb.FromElementAdd = fromElementAdd;

      // show the frmAddSymbol
      frmSymb.ShowDialog();
      frmSymb.Dispose();
    }
    /// <summary>
    /// Prefills a new-symbol dialog from the one selected symbol: its name, address and comment,
    /// plus base, offset and bit when it has a base name. Does nothing unless exactly one row is
    /// selected and editing is allowed.
    /// </summary>
    public void AddSameSymbolicNameBut_SubCommand()
    {
      if ((fSymbolicView.SelectedIndices.Count != 1) || EditDisabled)
      {
        return;
      }

      PlcSymb.tPlcSymb psTmp = fSymbolicView.PlcSymbTable.GetSymb(fSymbolicView.Items[fSymbolicView.SelectedIndices[0]].Text);
      AddSymbolForm frmSymb;

      // The bit is passed only when it lies in 0..31. For example, Bit -1 leaves the bit box
      // empty, while Bit 5 gives "5".
      string strBit = "";
      if ((psTmp.Bit >= 0) && (psTmp.Bit <= 31))
      {
        strBit = psTmp.Bit.ToString();
      }
      if ((psTmp.BaseName != null) && (psTmp.BaseName != ""))
      {
        frmSymb = new AddSymbolForm("", psTmp.AddStr, psTmp.Comment, psTmp.BaseName, psTmp.Offset.ToString(), strBit, fSymbolicView, Location.X + this.Width / 2, Location.Y + this.Height / 2);
      }
      else
      {
        frmSymb = new AddSymbolForm("", psTmp.AddStr, psTmp.Comment, "", "", "", fSymbolicView, Location.X + this.Width / 2, Location.Y + this.Height / 2);
      }
      frmSymb.OriginalTextBox.Text = psTmp.Name;
      frmSymb.Closing += new CancelEventHandler(wnd_Closing);
      frmSymb.Closed += new EventHandler(wnd_Closed);
      frmSymb.FromElementAdd = false;
      frmSymb.ShowDialog();
    }
    /// <summary>
    /// Opens the dialog with the selected symbol's name as the base and every other field empty, so
    /// the new symbol is defined relative to the selected one.
    /// </summary>
    public void AddRefSymbolicNameBut_SubCommand()
    {
      if ((fSymbolicView.SelectedIndices.Count != 1) || EditDisabled)
      {
        return;
      }

      PlcSymb.tPlcSymb psTmp = fSymbolicView.PlcSymbTable.GetSymb(fSymbolicView.Items[fSymbolicView.SelectedIndices[0]].Text);
      AddSymbolForm frmSymb = new AddSymbolForm("", "", "", psTmp.Name, "", "", fSymbolicView, Location.X + this.Width / 2, Location.Y + this.Height / 2);

      frmSymb.Closing += new CancelEventHandler(wnd_Closing);
      frmSymb.Closed += new EventHandler(wnd_Closed);
      frmSymb.FromElementAdd = false;
      frmSymb.ShowDialog();
    }
    /// <summary>
    /// Unhooks itself and clears the undo history. The symbol change is not recorded as an undoable
    /// action, so no earlier ladder edit can be undone after the symbol table has changed.
    /// </summary>
    private void wnd_Closed(object sender, EventArgs e)
    {
      AddSymbolForm wnd = (AddSymbolForm)sender;
      wnd.Closed -= new EventHandler(wnd_Closed);

      theUndoEngine.Reset();
    }
    /// <summary>
    /// Runs while the dialog closes, before Closed. On OK, a symbol without a base is added with
    /// its own address text and empty base fields. A based symbol is added with base, offset and
    /// bit and an empty address.
    /// </summary>
    private void wnd_Closing(object sender, CancelEventArgs e)
    {
      AddSymbolForm wnd = (AddSymbolForm)sender;
      // deactivate topmost or else will PLC kernel be hidden
      wnd.TopMost = false;
      wnd.Closing -= new CancelEventHandler(wnd_Closing);
      if (wnd.DialogResult == DialogResult.OK)
      {
        if ((wnd.Base == null) || (wnd.Base == ""))
        {
          fSymbolicView.Items.Add(wnd.SymbolicText, wnd.NewText, wnd.Remark, "", "", "");
        }
        else
        {
          fSymbolicView.Items.Add(wnd.SymbolicText, "", wnd.Remark, wnd.Base, wnd.Offset, wnd.Bit);
        }
        // focus new Symbol
        fSymbolicView.Items[fSymbolicView.Items.Count - 1].Focused = true;
        // The new item is appended last and focused before any sort runs. The two sort flags are
        // checked separately, so if both are set, the physical sort runs last.
        if (fSymbolicView.SortBySymbol)
        {
          fSymbolicView.SortBySym();
        }
        if (fSymbolicView.SortByPhysical)
        {
          fSymbolicView.SortByPhys();
        }
        // With FromElementAdd, the yellow-focused element gets the new name directly, not through
        // the undo engine; wnd_Closed clears the undo history afterwards anyway.
        if (wnd.FromElementAdd && ActiveLadder.YellowFocused != null)
        {
          ActiveLadder.YellowFocused.ElemName = wnd.SymbolicText;
          ActiveLadder.YellowFocused.Update();
        }
      }
    }
    /// <summary>
    /// Collects each LadderDiagramCtrl that is a direct child of a tab page; controls nested deeper
    /// are not found. Order follows the tab order, then the control order within each page.
    /// </summary>
    List<LadderDiagramCtrl> GetLadderDiagrams()
    {
      List<LadderDiagramCtrl> ladders = new List<LadderDiagramCtrl>();
      foreach (TabPage page in tabControl1.TabPages)
      {
        foreach (Control c in page.Controls)
        {
          if (c is LadderDiagramCtrl)
          {
            ladders.Add((LadderDiagramCtrl)c);
          }
        }
      }
      return ladders;
    }
    /// <summary>
    /// Scans every cell of every ladder grid, lower to upper bound inclusive, and skips null cells.
    /// Returns true at the first element whose IsSymbolReferenced result is non-empty.
    /// </summary>
    bool CheckReferences(string s)
    {
      List<LadderDiagramCtrl> ladders = GetLadderDiagrams();
      
      foreach (LadderDiagramCtrl ladder in ladders)
      {
        LadderElement[,] theElements = ladder.Elements;
        int nMaxX = theElements.GetUpperBound(0);
        int nMaxY = theElements.GetUpperBound(1);
        for (int x = theElements.GetLowerBound(0); x <= nMaxX; x++)
        {
          for (int y = theElements.GetLowerBound(1); y <= nMaxY; y++)
          {
            LadderElement le = theElements[x, y];
            if (le != null)
            {
              if (le.IsSymbolReferenced(s).Length > 0)
              {
                return true;
              }
            }
          }
        }
      }
      return false;
    }
    /// <summary>
    /// Deletes the selected symbols after confirmation. A symbol is removed only when no ladder
    /// element references it and no other symbol is based on it. Otherwise an error 14 message
    /// names it and it stays.
    /// </summary>
    public void DelItemBut_Command(string MainText)
    {
      if (!EditDisabled && AreYouSure(MainText))
      {
        // loop over selected items, highest index first
        List<int> selIndices = new List<int>();
        foreach (int idx in fSymbolicView.SelectedIndices)
        {
          selIndices.Add(idx);
        }
        // Removing from the highest index down keeps lower indices valid. With 2 and 5 selected,
        // removing 5 first leaves item 2 in place; removing 2 first would shift 5 to index 4.
        selIndices.Sort();
        selIndices.Reverse();
        foreach (int i in selIndices)
        {
          try
          {
            PlcSymb.tPlcSymb ps = fSymbolicView.PlcSymbTable.GetSymb(fSymbolicView.Items[i].SubItems[0].Text);
            int nCountBasedOnMe = 0;
            // A symbol not found in the table counts as having nothing based on it.
            if (ps != null)
            {
              nCountBasedOnMe = ps.BasedOnMe.Count;
            }
            if (CheckReferences(fSymbolicView.Items[i].SubItems[0].Text))
            {
              VELRETORMessageBox.Show(this, "(14) " + PLC_Language.Err14 + "\r\n\"" + fSymbolicView.Items[i].SubItems[0].Text + "\"");
            }
            else if (nCountBasedOnMe > 0)
            {
              VELRETORMessageBox.Show(this, "(14) " + PLC_Language.Err14_1 + "\r\n\"" + fSymbolicView.Items[i].SubItems[0].Text + "\"");
            }
            else
            {
              fSymbolicView.Items.RemoveAt(i);
            }
          }
          catch
          {
            // An exception for one item shows a generic error, and the loop goes on with the next
            // index.
            NCTlib.VELRETORMessageBox.Show(this, PLC_Language.symdelerr);
          }
        }
        // The undo history is cleared even when nothing was removed.
        theUndoEngine.Reset();
      }
    }
    #endregion
    #region index changes
    /// <summary>
    /// Same undo pattern for the second index; SetIndex3 and SetIndex4 repeat it for the third and
    /// fourth index, each with its own do/undo pair.
    /// </summary>
    public void SetIndex2(LadderElement le, string index2)
    {
      DataBasedAction<ReadOnlyInfo<LadderElement, string>> action = new DataBasedAction<ReadOnlyInfo<LadderElement, string>>(new ReadOnlyInfo<LadderElement, string>(le, index2), "Set 2nd index", le.myIndex.Y);
      action.DataBasedEvent += new MelbeDor.Undo.DataBasedAction<ReadOnlyInfo<LadderElement, string>>.DataBasedDelegate(PerformSetIndex2);
      action.DataBasedUndoEvent += new MelbeDor.Undo.DataBasedAction<ReadOnlyInfo<LadderElement, string>>.DataBasedDelegate(PerformUndoSetIndex2);
      // execute and register
      theUndoEngine.DoAction(action);
    }
    public void SetIndex3(LadderElement le, string index3)
    {
      DataBasedAction<ReadOnlyInfo<LadderElement, string>> action = new DataBasedAction<ReadOnlyInfo<LadderElement, string>>(new ReadOnlyInfo<LadderElement, string>(le, index3), "Set 3rd index", le.myIndex.Y);
      action.DataBasedEvent += new MelbeDor.Undo.DataBasedAction<ReadOnlyInfo<LadderElement, string>>.DataBasedDelegate(PerformSetIndex3);
      action.DataBasedUndoEvent += new MelbeDor.Undo.DataBasedAction<ReadOnlyInfo<LadderElement, string>>.DataBasedDelegate(PerformUndoSetIndex3);
      // execute and register
      theUndoEngine.DoAction(action);
    }
    public void SetIndex4(LadderElement le, string index4)
    {
      DataBasedAction<ReadOnlyInfo<LadderElement, string>> action = new DataBasedAction<ReadOnlyInfo<LadderElement, string>>(new ReadOnlyInfo<LadderElement, string>(le, index4), "Set 4th index", le.myIndex.Y);
      action.DataBasedEvent += new MelbeDor.Undo.DataBasedAction<ReadOnlyInfo<LadderElement, string>>.DataBasedDelegate(PerformSetIndex4);
      action.DataBasedUndoEvent += new MelbeDor.Undo.DataBasedAction<ReadOnlyInfo<LadderElement, string>>.DataBasedDelegate(PerformUndoSetIndex4);
      // execute and register
      theUndoEngine.DoAction(action);
    }
    /// <summary>
    /// Undo restores the value through the element's own UndoElemIndex2nd store, as the third and
    /// fourth index do with their matching methods.
    /// </summary>
    private void PerformUndoSetIndex2(ReadOnlyInfo<LadderElement, string> dir)
    {
      // name is string, no undosave necessary
      dir.Data1.UndoElemIndex2nd();
      dir.Data1.Update();
    }
    private void PerformSetIndex2(ReadOnlyInfo<LadderElement, string> dir)
    {
      dir.Data1.ElemIndex2nd = dir.Data2;
      dir.Data1.Invalidate();
    }
    private void PerformUndoSetIndex3(ReadOnlyInfo<LadderElement, string> dir)
    {
      // name is string, no undosave necessary
      dir.Data1.UndoElemIndex3rd();
      dir.Data1.Update();
    }
    private void PerformSetIndex3(ReadOnlyInfo<LadderElement, string> dir)
    {
      dir.Data1.ElemIndex3rd = dir.Data2;
      dir.Data1.Invalidate();
    }
    private void PerformUndoSetIndex4(ReadOnlyInfo<LadderElement, string> dir)
    {
      // name is string, no undosave necessary
      dir.Data1.UndoElemIndex4th();
      dir.Data1.Update();
    }
    private void PerformSetIndex4(ReadOnlyInfo<LadderElement, string> dir)
    {
      dir.Data1.ElemIndex4th = dir.Data2;
      dir.Data1.Invalidate();
    }
    #endregion
    #region Edit element
    /// <summary>
    /// Acts only on the yellow-focused element; without one it returns and records nothing. The
    /// bool goes into Tail.Value, and undo calls Tail.Undo, so Tail keeps its own previous value.
    /// </summary>
    public void SetTail(bool newTail)
    {
      if (ActiveLadder.YellowFocused == null)
      {
        return;
      }
      DataBasedAction<ReadOnlyInfo<LadderElement, bool>> action = new DataBasedAction<ReadOnlyInfo<LadderElement, bool>>(new ReadOnlyInfo<LadderElement, bool>(ActiveLadder.YellowFocused, newTail), "Set Tail", ActiveLadder.YellowFocused.myIndex.Y);
      action.DataBasedEvent += new MelbeDor.Undo.DataBasedAction<ReadOnlyInfo<LadderElement, bool>>.DataBasedDelegate(PerformSetTail);
      action.DataBasedUndoEvent += new MelbeDor.Undo.DataBasedAction<ReadOnlyInfo<LadderElement, bool>>.DataBasedDelegate(PerformUndoSetTail);
      // execute and register
      theUndoEngine.DoAction(action);
    }
    private void PerformUndoSetTail(ReadOnlyInfo<LadderElement, bool> dir)
    {
      dir.Data1.Tail.Undo();
      dir.Data1.Update();
    }
    private void PerformSetTail(ReadOnlyInfo<MelbeDor.Elements.LadderElement, bool> dir)
    {
      dir.Data1.Tail.Value = dir.Data2;
      dir.Data1.Invalidate();
    }
    /// <summary>
    /// Works like SetTail but on the element's Comment, with UndoComment restoring the previous
    /// text on undo.
    /// </summary>
    public void SetRemark(string newRemark)
    {
      if (ActiveLadder.YellowFocused == null)
      {
        return;
      }
      DataBasedAction<ReadOnlyInfo<LadderElement, string>> action = new DataBasedAction<ReadOnlyInfo<LadderElement, string>>(new ReadOnlyInfo<LadderElement, string>(ActiveLadder.YellowFocused, newRemark), "Set Remark", ActiveLadder.YellowFocused.myIndex.Y);
      action.DataBasedEvent += new MelbeDor.Undo.DataBasedAction<ReadOnlyInfo<LadderElement, string>>.DataBasedDelegate(PerformSetRemark);
      action.DataBasedUndoEvent += new MelbeDor.Undo.DataBasedAction<ReadOnlyInfo<LadderElement, string>>.DataBasedDelegate(PerformUndoSetRemark);
      // execute and register
      theUndoEngine.DoAction(action);
    }
    private void PerformUndoSetRemark(ReadOnlyInfo<LadderElement, string> dir)
    {
      dir.Data1.UndoComment();
      dir.Data1.Update();
    }
    private void PerformSetRemark(ReadOnlyInfo<LadderElement, string> dir)
    {
      dir.Data1.Comment = dir.Data2;
      dir.Data1.Invalidate();
    }
    #endregion
    #region ClipBoard Actions
    /// <summary>
    /// Copies with the same false flag that PasteButton_Command passes to getClipBoard;
    /// InsertNewLine uses true for both calls.
    /// </summary>
    private void CopyButton_Command()
    {
      ActiveLadder.Copy(false);
    }

    /// <summary>
    /// Pastes at the yellow-focused cell. It finds the clipboard's bounding box and grows the grid
    /// if the block would pass its upper bounds. It then refuses with error 15 if any target cell
    /// holds a non-empty element.
    /// </summary>
    public void PasteButton_Command()
    {
      if (ActiveLadder.getClipBoard(false) == null)
      {
        return;
      }
      if (ActiveLadder.YellowFocused == null)
      {
        return;
      }
      // All four bounds start at -1, meaning "not yet set". A clipboard holding only nulls leaves
      // them at -1, and the paste is skipped at the found-some-item check below.
      int nLeftMost = -1;
      int nTopMost = -1;
      int nRightMost = -1;
      int nBottom = -1;
      LadderElement[] leClip;
      leClip = ActiveLadder.getClipBoard(false);
      foreach (LadderElement le in leClip)
      {
        if (le != null)
        {
          if ((nLeftMost < 0) || (le.myIndex.X < nLeftMost))
          {
            nLeftMost = le.myIndex.X;
          }
          if ((nTopMost < 0) || (le.myIndex.Y < nTopMost))
          {
            nTopMost = le.myIndex.Y;
          }
          if ((nRightMost < 0) || (le.myIndex.X > nRightMost))
          {
            nRightMost = le.myIndex.X;
          }
          if ((nBottom < 0) || (le.myIndex.Y > nBottom))
          {
            nBottom = le.myIndex.Y;
          }
        }
      }
      // Width and height are index spans, not counts. Clipboard cells at X 3..5 give nWidth 2, so
      // with the focus at X 10 the rightmost target is 12.
      int nWidth = nRightMost - nLeftMost;
      int nHeight = nBottom - nTopMost;
      int nFullRight = ActiveLadder.YellowFocused.myIndex.X + nWidth;
      int nFullBottom = ActiveLadder.YellowFocused.myIndex.Y + nHeight;
      int nCurrMax_X = ActiveLadder.Elements.GetUpperBound(0);
      int nCurrMax_Y = ActiveLadder.Elements.GetUpperBound(1);
      // A bound that is exceeded gets twice the needed index, and the other dimension keeps its
      // current upper bound. For example, nFullRight 12 against upper bound 10 passes 24 and
      // nCurrMax_Y to ResizeElements.
      if ((nFullRight > nCurrMax_X) && (nFullBottom > nCurrMax_Y))
      {
        ActiveLadder.ResizeElements(nFullRight * 2, nFullBottom * 2);
      }
      else if (nFullRight > nCurrMax_X)
      {
        ActiveLadder.ResizeElements(nFullRight * 2, nCurrMax_Y);
      }
      else if (nFullBottom > nCurrMax_Y)
      {
        ActiveLadder.ResizeElements(nCurrMax_X, nFullBottom * 2);
      }
      if ((nLeftMost >= 0) && (nTopMost >= 0)) // found some item
      {
        // where would we paste ALL items?
        // test really if pasting would copy elements on top of each other
        foreach (LadderElement le in leClip)
        {
          if (le != null)
          {
            // Each element's offset from the block's top-left corner, added to the focus position,
            // gives its target cell. An element at (4,7), with top-left (3,6) and focus (10,2),
            // lands on (11,3).
            int nAfterPasteX = le.myIndex.X - nLeftMost;
            int nAfterPasteY = le.myIndex.Y - nTopMost;
            if (ActiveLadder.Elements[nAfterPasteX + ActiveLadder.YellowFocused.myIndex.X, nAfterPasteY + ActiveLadder.YellowFocused.myIndex.Y] != null)
            {
              // Null cells and EmptyElement placeholders count as free. Any other element aborts
              // the whole paste before anything changes.
              if (!(ActiveLadder.Elements[nAfterPasteX + ActiveLadder.YellowFocused.myIndex.X, nAfterPasteY + ActiveLadder.YellowFocused.myIndex.Y] is EmptyElement))
              {
                NCTlib.VELRETORMessageBox.Show(this, "(15) " + PLC_Language.Err15);
                return;
              }
            }
          }
        }
        // no problems with Symbols
        ExecutePaste(ActiveLadder.YellowFocused, ActiveLadder.YellowFocused.myIndex, false);
      }
    }
    /// <summary>
    /// PreparePaste builds the elements to place at where; a null result means there is nothing to
    /// paste and no action is recorded. Otherwise the action carries those elements and
    /// focusAfterUndo, uses the ladder's own Paste and UndoPaste as do/undo, and is labelled with
    /// the focus element's row.
    /// </summary>
    private void ExecutePaste(LadderElement focusAfterUndo, Point where, bool usePrivateClipBoard)
    {
      LadderElement[] toPaste = ActiveLadder.PreparePaste(where, usePrivateClipBoard);
      if (toPaste == null)
      {
        return;
      }
      DataBasedAction<ReadOnlyInfo<LadderElement[], LadderElement>> action = new DataBasedAction<ReadOnlyInfo<LadderElement[], LadderElement>>(new ReadOnlyInfo<LadderElement[], LadderElement>(toPaste, focusAfterUndo), "Paste", focusAfterUndo.myIndex.Y);
      action.DataBasedEvent += new MelbeDor.Undo.DataBasedAction<ReadOnlyInfo<LadderElement[], LadderElement>>.DataBasedDelegate(ActiveLadder.Paste);
      action.DataBasedUndoEvent += new MelbeDor.Undo.DataBasedAction<ReadOnlyInfo<LadderElement[], LadderElement>>.DataBasedDelegate(ActiveLadder.UndoPaste);
      // execute and register
      theUndoEngine.DoAction(action);
    }
    #endregion
    /// <summary>
    /// Plain wrapper over fCompiled.
    /// </summary>
    private bool Compiled
    {
      set
      {
        fCompiled = value;
      }
      get
      {
        return (fCompiled);
      }
    }
    /// <summary>
    /// The setter acts only on a real change. Setting true clears Compiled, enables compile, and
    /// appends '*' to the title and enables Save unless the title already ends in '*'. Setting
    /// false strips a trailing '*' and disables Save unless PCVersion is true.
    /// </summary>
    protected bool Modified
    {
      get
      {
        return (fModified);
      }
      set
      {
        // test if modified and handle title
        if (fModified != value)
        {
          fModified = value;
          if (value == true)
          {
            Compiled = false;
            miComp.Enabled = true;
          }
          // change title: set *
          if ((value == true) && (this.Text[this.Text.Length - 1] != '*'))
          {
            this.Text = this.Text + "*";
            miSave.Enabled = true;
          }
          // change title: remove *
          if ((value == false) && (this.Text[this.Text.Length - 1] == '*'))
          {
            this.Text = this.Text.Remove(this.Text.Length - 1, 1);
            if (PCVersion == false)
            {
              miSave.Enabled = false;
            }
          }
        }
      }
    }
    /// <summary>
    /// Returns whether the caller may go on. It is true when nothing is modified, when the user
    /// answers No, or when the user answers Yes and SaveImpl(false) succeeds. Cancel returns false.
    /// </summary>
    public bool AskForSave()
    {
      if (Modified)
      {
        VELRETORDialogResult result = NCTlib.VELRETORMessageBox.Show(this, PLC_Language.Err16_1, PLC_Language.Err16_2, VELRETORMessageBoxButtons.YesNoCancel, VELRETORMessageBoxIcon.Question, VELRETORMessageBoxDefaultButton.Button1);
        if (result == VELRETORDialogResult.Yes)
        {
          return (SaveImpl(false));
        }
        else if (result == VELRETORDialogResult.No)
        {
          return (true);
        }
        else
        {
          return (false);
        }
      }
      else
      {
        return (true);
      }
    }
    #region Zeile einfügen
    /// <summary>
    /// Asks for a line count in a modal Question dialog centred over the form. On OK, the NudLnNr
    /// text is converted and passed to InsertNewLine with selection moving on. A non-numeric entry
    /// throws in Convert.ToInt32, the exception is swallowed, and nothing is inserted.
    /// </summary>
    public void NewLineButton_Command()
    {
      Question frmGetInt = new Question(PLC_Language.Insert_Line_title);
      frmGetInt.Location = new Point((this.Width - frmGetInt.Width) / 2 + Location.X, (this.Height - frmGetInt.Height) / 2 + Location.Y);
      frmGetInt.ShowDialog();
      if (frmGetInt.DialogResult == DialogResult.OK)
      {
        try
        {
          int nCount = Convert.ToInt32(frmGetInt.NudLnNr.Text);
          InsertNewLine(nCount, true);
        }
        catch { /* we don't care */ }
      }
    }
    #endregion
    #region Copy & paste
    /// <summary>
    /// Inserts nrLines rows at the yellow-focused element's row through the undo engine. With
    /// MoveSelection, the selection is first copied with the true clipboard flag to find its
    /// bounding box, and after insertion the selection is shifted down by nrLines.
    /// </summary>
    public void InsertNewLine(int nrLines, bool MoveSelection)
    {
      LadderElement leUp = ActiveLadder.YellowFocused;
      LadderElement leDown = ActiveLadder.YellowFocused;
      Point ptUp = Point.Empty;
      Point ptDown = Point.Empty;

      // select all below but stay up not down
      if (MoveSelection)
      {
        ptUp = leUp.myIndex;
        ptDown = leDown.myIndex;
        ActiveLadder.Copy(true);
        LadderElement[] movedElements = ActiveLadder.getClipBoard(true);
        if ((movedElements != null) && (movedElements.Length > 0))
        {
          leUp = movedElements[0];// do reference.myIndex.X/Y in foreach loops
          leDown = movedElements[0];
          ptUp = leUp.myIndex;
          ptDown = leDown.myIndex;
          // loop over all selected elements: find the upper left and ...
          foreach (LadderElement le in movedElements)
          {
            if (le != null)
            {
              // Starting from the first clipboard element, the minimum and maximum over all
              // non-null elements give the corners. Elements at (2,5) and (4,3) give ptUp (2,3)
              // and ptDown (4,5).
              ptUp = new Point(Math.Min(ptUp.X, le.myIndex.X), Math.Min(ptUp.Y, le.myIndex.Y));
              //... the lower right element
              if (MoveSelection)
              {
                ptDown = new Point(Math.Max(ptDown.X, le.myIndex.X), Math.Max(ptDown.Y, le.myIndex.Y));
              }
            }
          }
        }
      }

      // place the target line at the position where we want the clipboard to be
      DataBasedAction<ReadOnlyInfo<int, int>> action = new DataBasedAction<ReadOnlyInfo<int, int>>(new ReadOnlyInfo<int, int>(ActiveLadder.YellowFocused.myIndex.Y, nrLines), "Insert New Line", ActiveLadder.YellowFocused.myIndex.Y);
      // The action data is the focused row and the line count. ActiveLadder.InsertNewLine and
      // UndoInsertLine do the work, so both read Data1 as the row and Data2 as the count.
      action.DataBasedEvent += new MelbeDor.Undo.DataBasedAction<ReadOnlyInfo<int, int>>.DataBasedDelegate(ActiveLadder.InsertNewLine);
      action.DataBasedUndoEvent += new MelbeDor.Undo.DataBasedAction<ReadOnlyInfo<int, int>>.DataBasedDelegate(ActiveLadder.UndoInsertLine);
      // execute and register
      theUndoEngine.DoAction(action);

      // move selection.
      if (MoveSelection)
      {
        // DownLocation is set to the shifted top-left corner, and the refresh extends the
        // selection to the shifted bottom-right. With nrLines 2, ptUp (2,3) and ptDown (4,5)
        // select (2,5) to (4,7).
        ActiveLadder.DownLocation = new Point(ptUp.X, ptUp.Y + nrLines);
        ActiveLadder.RefreshSelectionWithoutCheckingMouseDown(new Point(ptDown.X, ptDown.Y + nrLines));
      }
    }
    #endregion
  }
}
