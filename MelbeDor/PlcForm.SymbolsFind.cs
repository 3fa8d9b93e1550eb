/*
 * Handles the ladder-editor commands of the PLC form that act on lines, symbols and search. Line
 * deletion and condition inversion become DataBasedAction objects whose forward and undo handlers
 * are ActiveLadder methods, and they are passed to theUndoEngine. Symbol edits, saves and imports
 * reset that engine instead. A symbol rename goes through ModSymb, which asks IsReplaceGood
 * whether every ladder accepts the new name before DoReplaceAll rewrites the element fields. Find
 * walks ActiveLadder.Elements from the YellowFocused element and wraps around once. SwitchChannel
 * moves the enabled state, insert mode and yellow-focus handler between the ladder controls.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using AlnoTo;
using AlnoTo.Common;
using NCTlib;
using RaldeRex;
using CalraDor;
using PlcSymb;
using MelbeDor.Undo;
using MelbeDor.Elements;

namespace MelbeDor
{
	public partial class PlcForm : TouchForm
	{
		public void delLineButton_Command()
		{
			if (ActiveLadder.YellowFocused == null)
				return;
			DataBasedAction<ReadOnlyInfo<int,int>> a;
			a = new DataBasedAction<ReadOnlyInfo<int, int>>(new ReadOnlyInfo<int, int>(ActiveLadder.YellowFocused.myIndex.Y, 1), "Delete Line", ActiveLadder.YellowFocused.myIndex.Y);
			// Both handlers are bound to the ladder that is active now, so a later channel switch
			// does not retarget this action.
			a.DataBasedEvent += ActiveLadder.DeleteLine;
			a.DataBasedUndoEvent += ActiveLadder.UndoDeleteLine;

			theUndoEngine.DoAction(a);
		}

		private void newPlc()
		{
			newPlc(false);//clear everything
		}
		/// <summary>
		/// Makes ladderDiagram1 active, then empties every ladder control and clears its history.
		/// With ladderOnly true the symbol table is kept.
		/// </summary>
		private void newPlc(bool ladderOnly)
		{
			SwitchChannel(ladderDiagram1);
			// Keeps oldChannel in step with the channel just made active.
			oldChannel = ladderDiagram1;

			foreach (LadderDiagramCtrl el in LadderControls)
			{
				el.New();
				el.ResetHistory();
				el.Refresh();
			}
			if (!ladderOnly)
				fSymbolicView.New();

			// Undo entries refer to the old ladder contents, so the engine is emptied after the
			// reset.
			theUndoEngine.Reset();
		}

		private void newButton_Command()
		{
			// Does anything only when AskForSave returns true. It then clears the ladders,
			// symbols, messages, buttons, M codes, keyboard and summary, drops the file name, and
			// marks the program as neither modified nor compiled.
			if (AskForSave())
			{
				newPlc();
				tabControl1.SelectedIndex = 0;

				PlcFileName = "";

				plcMessageView1.Clear();
				plcButtons1.Clear();
				mCodesView1.Clear();
				velretorKeyboard1.Clear();
				summaryBox.Text = "";
				Modified = false;
				Compiled = false;

				// Outside the PC build, the save menu items are disabled for a program that has no
				// file name yet.
				if (!PCVersion)
				{
					miSave.Enabled = false;
					miSaveAs.Enabled = false;
				}
			}
		}

		private void ladderDiagram1_EvTranslated()
		{
			Modified = true;
		}

		private bool GetModified()
		{
			return Modified;
		}
		private void ResetModified()
		{
			Modified = false;
		}

		private void UndoButton_Command ()
		{
			// PerformUndo returns a line number, and -1 makes GoLineAfterUndo do nothing.
			int res = theUndoEngine.PerformUndo();
			GoLineAfterUndo(res);
		}
		private void GoLineAfterUndo(int line)
		{
			if (line == -1) return;
			// Scrolls only when NotOnTheScreen reports the line as hidden. The horizontal position
			// is kept, and the line number is used directly as the Y scroll coordinate.
			if (ActiveLadder.NotOnTheScreen(line))
				ActiveLadder.AutoScrollPosition = new Point(ActiveLadder.AutoScrollPosition.X,line);//scroll till line
		}
		private void RedoButton_Command ()
		{
			int res = theUndoEngine.PerformRedo();
			GoLineAfterUndo(res);
			// Update makes the form paint its invalidated areas straight away after the redo.
			Update();
		}

		private void SwitchChannel(LadderDiagramCtrl newCh)
		{
			// Disables all ladder controls first, so that only newCh ends up enabled.
			foreach (LadderDiagramCtrl el in LadderControls)
				el.Enabled = false;
			if (newCh != null && ActiveLadder != null)
			{
				// The insert selection and selection mode carry over from the old active ladder,
				// so a switch does not change the edit mode.
				newCh.SelectedForInsert = ActiveLadder.SelectedForInsert;
				newCh.SelectionMode = ActiveLadder.SelectionMode;
			}
			// Unsubscribing before the swap leaves yellowDelegate attached to one ladder only.
			if (yellowDelegate != null)
				ActiveLadder.EventYellowFocusedChanged -= yellowDelegate; //remove old one

			ActiveLadder = newCh;

			// newCh must not be null: the check above guards only the copied selection state, and
			// these lines dereference the new ActiveLadder.
			ActiveLadder.EventYellowFocusedChanged += yellowDelegate;
			ActiveLadder.Enabled = true;
		}

		public void DoChChanged(ReadOnlyInfo<LadderDiagramCtrl,LadderDiagramCtrl> oldnew)
		{
			// DoChChanged and UndoChChanged are the two sides of a channel change: Data1 holds the
			// ladder to return to on undo, and Data2 the one to switch to.
			SwitchChannel(oldnew.Data2);
		}
		public void UndoChChanged(ReadOnlyInfo<LadderDiagramCtrl, LadderDiagramCtrl> oldnew)
		{
			SwitchChannel(oldnew.Data1);
		}

		public void GeneralFindRef(string s)
		{
			// Only the text before the first comma is searched, so "X1,note" looks for "X1".
			int virg = s.IndexOf(',');
			if(virg != -1)
				s = s.Substring(0, virg);

			CrossReferenceList.Items.Clear();
			// The outer loop runs over dimension 1, which holds the line, so rows come out line by
			// line, left to right. Each row holds the line number, the element type name and the
			// text from IsSymbolReferenced.
			for (int j = 0; j <= ActiveLadder.Elements.GetUpperBound(1); j++)
				for (int i = 0; i <= ActiveLadder.Elements.GetUpperBound(0); i++)
				{
					LadderElement le = ActiveLadder.Elements[i,j];
					if (le != null)
					{
						string tmp = le.IsSymbolReferenced(s);
						// An empty result from IsSymbolReferenced means the element does not
						// reference the symbol, so no row is added.
						if (tmp.Length > 0)
							CrossReferenceList.Items.Add(new ListViewItem(new string[] {le.myIndex.Y.ToString(), le.GetType().Name , tmp}));
					}
				}
		}
		public void FindAllRefButton_Command()
		{
			// Acts only when exactly one symbol row is selected. Its first column, the symbol
			// name, is the text searched for.
			int nItemSelected = fSymbolicView.SelectedIndices.Count;
			if(nItemSelected > 1 || nItemSelected == 0)
				return;
			string s = fSymbolicView.Items[fSymbolicView.SelectedIndices[0]].SubItems[0].Text;
			GeneralFindRef(s);
		}

		public void EditSymbolFromPopup(string name)
		{
			// Opens the edit dialog for the first row whose first column equals name exactly. If
			// no row matches, nothing happens.
			for(int i=0; i<fSymbolicView.Items.Count; i++)
				if(fSymbolicView.Items[i].SubItems[0].Text == name)
				{
					ModSymb(i);
					break;
				}
		}
		public void EditSymbolicNameButton_Command(){
			// Runs only while editing is allowed and exactly one symbol row is selected.
			if (!EditDisabled)
			{
				int nItemSelected = fSymbolicView.SelectedIndices.Count;
				if(nItemSelected > 1 || nItemSelected == 0)
					return;
				int selectedIndex = fSymbolicView.SelectedIndices[0];
				ModSymb(selectedIndex);
			}
		}
		private void ModSymb(int selectedIndex)
		{
			// Edits one symbol row through AddSymbolForm, centred on this form. Rows of the NC
			// group open with their text boxes disabled.
			ListViewItem lvt = fSymbolicView.Items[selectedIndex];

			AddSymbolForm asf = new AddSymbolForm(lvt.SubItems[0].Text, lvt.SubItems[1].Text, lvt.SubItems[2].Text, lvt.SubItems[3].Text, lvt.SubItems[4].Text, lvt.SubItems[5].Text, fSymbolicView,
				Location.X + Width/2,
				Location.Y + Height/2);
			if (fSymbolicView.GetGroup(lvt.SubItems[0].Text) == PlcSymb.tPlcSymb.GroupEnum.NC)
				asf.DisableTextBoxes();

			// The six column values are kept so the row can be put back if the rename is refused.
			string old0 = lvt.SubItems[0].Text;
			string old1 = lvt.SubItems[1].Text;
			string old2 = lvt.SubItems[2].Text;
			string old3 = lvt.SubItems[3].Text;
			string old4 = lvt.SubItems[4].Text;
			string old5 = lvt.SubItems[5].Text;

			if(asf.ShowDialog() == DialogResult.OK)
			{
				fSymbolicView.ChangeItem(selectedIndex, asf.SymbolicText, asf.NewText, asf.Remark, asf.Base, asf.Offset, asf.Bit);
				// IsReplaceGood returns (-1,-1) when every element using the old name accepts the
				// new one. Only then are all ladders rewritten, with iMatchWhole and iSplit set
				// and iMatchCase off. Otherwise retVal is the refusing element's (column, line),
				// shown as line then column.
				Point retVal = IsReplaceGood(old0, asf.SymbolicText);
				if(retVal.X < 0)
				{
					DoReplaceAll(old0, asf.SymbolicText, true, false, true,true);
				}
				else
				{
					//ristoro
					fSymbolicView.ChangeItem(selectedIndex, old0, old1, old2, old3, old4, old5);
					VELRETORMessageBox.Show(this, "(17) " + PLC_Language.Err17 + retVal.Y + PLC_Language.ErrCol + retVal.X);
				}
				// The table is re-sorted by physical address whether or not the rename went
				// through.
				fSymbolicView.SortByPhys();
			}
			// The undo engine is reset even when the dialog was cancelled.
			theUndoEngine.Reset();
		}

		public void SortBySymbol_Command()
		{
			fSymbolicView.SortBySym();
		}
		public void SortByPhysical_Command()
		{
			fSymbolicView.SortByPhys();
		}

		private void SaveSymbolsButton_Command()
		{
			// Writes the symbol table to a user-chosen file and fires the file-modified event. Any
			// exception is shown as a message, and ladder histories and the undo engine are reset
			// afterwards.
			FileDialogSaveNew fileDialogSaveNew = new FileDialogSaveNew(this);
			if (fileDialogSaveNew.ShowDialog() == DialogResult.OK)
			{
				try
				{
					bool createFlag;
					FileInfo ffile = new FileInfo(fileDialogSaveNew.FileName);

					// createFlag records whether the file existed before FileMode.Create creates
					// or truncates it, and it is passed to the file-modified event.
					createFlag = ffile.Exists;
					if(!PCVersion)
					{
						// Outside the PC build, an existing file is not overwritten while
						// NCAccessProtect[0] is set.
						if(createFlag && State.NCAccessProtect[0])
						{
							//fichero existe y esta protegido
							VELRETORMessageBox.Show(this, AlnoTo.Language.AccessPlc + "\r\n" + AlnoTo.Language.AccessPlc00_DIR);
							return;
						}
					}

					using (StreamWriter streamWriter = new StreamWriter(File.Open(fileDialogSaveNew.FileName, FileMode.Create)))
						fSymbolicView.Export(streamWriter);

					VELRETOREventClass.EventFileModifiedFire(fileDialogSaveNew.FileName, createFlag);
				}
				catch(Exception ex)
				{
					VELRETORMessageBox.Show(this, ex.Message);
				}
			}
			fileDialogSaveNew.Dispose();
			//remove undo redo
			foreach (LadderDiagramCtrl el in LadderControls)
				el.ResetHistory();
			theUndoEngine.Reset();
		}
		private void PerformLoadSyms(bool byRef, string FileName, ImportSymbolsForm.ImportResults iRes)
		{
			try
			{
				using (StreamReader streamReader = new StreamReader(FileName))
				{
					if(byRef)//imports symbol reference
					{
						if(!fSymbolicView.AddSymDefRef(streamReader))
							VELRETORMessageBox.Show(this, "(18) " + PLC_Language.Err18);
					}
					else
					{
						if(!fSymbolicView.OpenAllSym(streamReader, iRes))
							VELRETORMessageBox.Show(this, "(19) " +PLC_Language.Err19);
					}
				}
			}
			catch(Exception e)
			{
				VELRETORMessageBox.Show(this, "(20) " + PLC_Language.Err20 + e.Message);
			}
		}
		private void LoadSyms(bool byRef)
		{
			// Asks for a file and for a Yes confirmation, where the default button is No.
			FileDialogOpenNew fileDialog = new FileDialogOpenNew(this);
			if (fileDialog.ShowDialog() == DialogResult.OK)
			{
				if (VELRETORMessageBox.Show(this, NCTlib.CommonText.TextImportThisFile + "\r\n" + fileDialog.FileName,"Import",VELRETORMessageBoxButtons.YesNo,VELRETORMessageBoxIcon.Question, VELRETORMessageBoxDefaultButton.Button2) != VELRETORDialogResult.Yes) return; 

				ImportSymbolsForm importSymbolsForm;
				// A by-reference import goes straight to the reader. A full import also needs
				// ImportSymbolsForm to be accepted, and its ImportResult chooses how symbols are
				// merged.
				if(byRef)
					PerformLoadSyms(byRef, fileDialog.FileName, ImportSymbolsForm.ImportResults.Cancel);
				else
				{
					importSymbolsForm = new ImportSymbolsForm();
					importSymbolsForm.softkeyForm = softkeyForm;
					importSymbolsForm.TopMost = true;
					if(importSymbolsForm.ShowDialog() == DialogResult.OK)
						PerformLoadSyms(byRef, fileDialog.FileName, importSymbolsForm.ImportResult);
				}

				//set Modified true to render physical addresses when changes between physical and alphanumeric
				List<LadderDiagramCtrl> list = GetLadderDiagrams();
				foreach (LadderDiagramCtrl w in list)
					w.Modified = true;
			}
			fileDialog.Dispose();
			// The undo engine is reset whether or not a file was chosen.
			theUndoEngine.Reset();
		}
		private void LoadSymbolsButton_Command()
		{
			LoadSyms(false);
		}

		private void CrossReferenceList_ItemActivate(object sender, System.EventArgs e)
		{
			// Jumps to a cross-reference row: the first column is parsed as a line number, the
			// first element of that line gets the yellow focus, and the view scrolls there. No
			// selection, a bad number or an out-of-range line throws, and the exception is
			// ignored.
			int i = 0;
			try
			{
				string s = CrossReferenceList.Items[CrossReferenceList.SelectedIndices[0]].SubItems[0].Text;
				i = Convert.ToInt32(s);	//convert the string in line
				ActiveLadder.YellowFocused = ActiveLadder.Elements[0 ,i];
				ActiveLadder.AutoScrollPosition = new Point(0, i);
			}
			catch{}
		}

		private Point IsReplaceGood(string what, string replaceWith)
		{
			// Checks every ladder element whose name or one of four indexes equals what exactly,
			// using that element's own validity test for replaceWith. Returns the myIndex of the
			// first element that refuses, or (-1,-1) when none does.
			List<LadderDiagramCtrl> list = GetLadderDiagrams();

			foreach (LadderDiagramCtrl w in list)
			{
				LadderElement[,] le = w.Elements;
				int arrayUpperBound0 = le.GetUpperBound(0);
				int arrayUpperBound1 = le.GetUpperBound(1);
				// The outer loop is over dimension 0, the column, so cells are scanned column by
				// column from the top.
				for(int j=le.GetLowerBound(0); j<=arrayUpperBound0; j++)
					for(int i=le.GetLowerBound(1); i<=arrayUpperBound1; i++)
					{
						LadderElement lElem = le[j,i];
						if(lElem != null)
						{
							if(lElem.ElemName == what && !lElem.IsThisElemNameGood(replaceWith))
								return lElem.myIndex;
							if(lElem.ElemIndex == what && !lElem.IsThisElemIndexOk(replaceWith))
								return lElem.myIndex;
							if(lElem.ElemIndex2nd == what && !lElem.IsThisElemIndex2Ok(replaceWith))
								return lElem.myIndex;
							if(lElem.ElemIndex3rd == what && !lElem.IsThisElemIndex3Ok(replaceWith))
								return lElem.myIndex;
							if(lElem.ElemIndex4th == what && !lElem.IsThisElemIndex4Ok(replaceWith))
								return lElem.myIndex;
						}
					}
			}
			return new Point(-1, -1);
		}
		public void DoReplace(string what,string replaceWith, bool iMatchWhole, bool iMatchCase, bool normal, bool iSearchInComments, bool iSplit)
		{
			// Replaces only in the YellowFocused element of the active ladder, then marks that
			// ladder modified and repaints it. normal chooses string.Replace over
			// Replacer.StaticReplace.
			LadderElement lElem = ActiveLadder.YellowFocused;
			DoReplaceElement(what, replaceWith, iMatchWhole, iMatchCase, lElem, normal, iSearchInComments, iSplit);
			ActiveLadder.Modified = true;
			ActiveLadder.Refresh();
		}
		private void DoReplaceElement(string what,string replaceWith, bool iMatchWhole, bool iMatchCase, LadderElement le, bool normal, bool iSearchInComments, bool iSplit)
		{
			// Each of the five text fields (name and four indexes) that Contains matches gets what
			// replaced by replaceWith. string.Replace is ordinal and case-sensitive. A null le
			// does nothing, and an exception in one field is swallowed so the remaining fields are
			// still tried.
			if (le != null)
			{
				if(LadderElement.Contains(le.ElemName, what, iMatchWhole, iMatchCase, iSplit))
				{
					try{
						if(normal)
							le.ElemName = le.ElemName.Replace(what, replaceWith);
						else
							le.ElemName = Replacer.StaticReplace(le.ElemName, what, replaceWith);
					}catch{}
				}
				if(LadderElement.Contains(le.ElemIndex, what, iMatchWhole, iMatchCase, iSplit))
				{
					try{
						if(normal)
							le.ElemIndex = le.ElemIndex.Replace(what, replaceWith);
						else
							le.ElemIndex = Replacer.StaticReplace(le.ElemIndex, what, replaceWith);
					}catch{}
				}
				if(LadderElement.Contains(le.ElemIndex2nd, what, iMatchWhole, iMatchCase, iSplit))
				{
					try{
						if(normal)
							le.ElemIndex2nd = le.ElemIndex2nd.Replace(what, replaceWith);
						else
							le.ElemIndex2nd = Replacer.StaticReplace(le.ElemIndex2nd, what, replaceWith);
					}catch{}
				}
				if(LadderElement.Contains(le.ElemIndex3rd, what, iMatchWhole, iMatchCase, iSplit))
				{
					try{
						if(normal)
							le.ElemIndex3rd = le.ElemIndex3rd.Replace(what, replaceWith);
						else
							le.ElemIndex3rd = Replacer.StaticReplace(le.ElemIndex3rd, what, replaceWith);
					}catch{}
				}
				if(LadderElement.Contains(le.ElemIndex4th, what, iMatchWhole, iMatchCase, iSplit))
				{
					try{
						if(normal)
							le.ElemIndex4th = le.ElemIndex4th.Replace(what, replaceWith);
						else
							le.ElemIndex4th = Replacer.StaticReplace(le.ElemIndex4th, what, replaceWith);
					}catch{}
				}
			}
		}
		public void DoReplaceAll(string what, string replaceWith, bool iMatchWhole, bool iMatchCase, bool iSearchInComments, bool iSplit)
		{
			// Runs DoReplaceElement with Replacer.StaticReplace on every cell of every ladder.
			// Empty cells pass through because null is skipped inside. Each ladder is then marked
			// modified and repainted.
			List<LadderDiagramCtrl> list = GetLadderDiagrams();
			foreach (LadderDiagramCtrl w in list)
			{
				LadderElement[,] le = w.Elements;
				int arrayUpperBound0 = le.GetUpperBound(0);
				int arrayUpperBound1 = le.GetUpperBound(1);
				for(int j=le.GetLowerBound(0); j<=arrayUpperBound0; j++)
					for(int i=le.GetLowerBound(1); i<=arrayUpperBound1; i++)
					{
						LadderElement lElem = le[j,i];
						DoReplaceElement(what, replaceWith, iMatchWhole, iMatchCase, lElem, false,iSearchInComments, iSplit);
					}
				w.Modified = true;
				w.Refresh();
			}
		}
		private void FindButton_Command()
		{
			// Allows at most one find-and-replace window: farfOpen is set here and cleared by
			// farf_Closed, and while it is true the command returns at once.
			if (farfOpen) return;
			farf = new FindAndReplaceForm(this);
			farf.TopMost = true;
			farf.Closed += farf_Closed;
			farfOpen = true;
			farf.ShowWindow();
		}

		private void farf_Closed(object sender, EventArgs e)
		{
            farfOpen = false;		
		}

		public void FindLadderElement(string FindWhat, bool iMatchWhole, bool iMatchCase, bool iBackWard, bool iSearchInComments, bool iSplit)
		{
			int startFromStep = 0, startFromLine = 0;
			if(ActiveLadder.YellowFocused != null)
			{
				startFromStep = ActiveLadder.YellowFocused.myIndex.X;
				startFromLine = ActiveLadder.YellowFocused.myIndex.Y;
			}
			// If the chosen direction finds nothing, a message is shown and the search restarts
			// once from the last cell (backward) or the first cell (forward). A second miss is
			// silent.
			if (iBackWard)
			{
				if (!FindLadderElementFrom(FindWhat, startFromStep, startFromLine, iMatchWhole,iMatchCase, iBackWard, iSearchInComments, iSplit))
				{
					int lastLine = ActiveLadder.GetArraySizeY() - 1;
					int lastColumn = ActiveLadder.GetArraySizeX() - 1;
					VELRETORMessageBox.Show(this, PLC_Language.Err21);
					FindLadderElementFrom(FindWhat, lastColumn, lastLine, iMatchWhole, iMatchCase, iBackWard, iSearchInComments, iSplit);
				}
			}
			else if(!FindLadderElementFrom(FindWhat, startFromStep, startFromLine, iMatchWhole, iMatchCase, iBackWard, iSearchInComments, iSplit))
			{
				VELRETORMessageBox.Show(this, PLC_Language.Err22);
				FindLadderElementFrom(FindWhat, 0, 0, iMatchWhole, iMatchCase, iBackWard, iSearchInComments, iSplit);
			}
		}

		private bool FindInLine(string FindWhat, int j, bool iMatchWhole, bool iMatchCase, int startFrom, bool iBackward, bool allLine, bool iSearchInComments, bool iSplit)
		{
			// With allLine, the whole line j is scanned from the end matching the direction.
			// Otherwise the scan starts next to column startFrom and excludes it, so the focused
			// element is not found again. For example, a forward scan from column 3 checks columns
			// 4 and up.
			if (allLine)
			{
				if (iBackward)
				{
					for(int i = ActiveLadder.GetArraySizeX() - 1; i >= 0; i--)
						if(FindInElement(i, j, FindWhat, iMatchWhole, iMatchCase, iSearchInComments, iSplit))
							return true;
				}
				else
					for(int i = 0; i < ActiveLadder.GetArraySizeX(); i++)
						if(FindInElement(i, j, FindWhat, iMatchWhole, iMatchCase, iSearchInComments, iSplit))
							return true;
			}
			else
			{
				if (iBackward)
				{
					for(int i = startFrom - 1; i >= 0; i--)
						if(FindInElement(i, j, FindWhat, iMatchWhole, iMatchCase, iSearchInComments, iSplit))
							return true;
				}
				else
					for(int i = startFrom + 1; i < ActiveLadder.GetArraySizeX(); i++)
						if(FindInElement(i, j , FindWhat, iMatchWhole, iMatchCase, iSearchInComments, iSplit))
							return true;
			}
			return false;
		}
		private bool FindInElement(int i, int j, string FindWhat, bool iMatchWhole, bool iMatchCase, bool iSearchInComments, bool iSplit)
		{
			// Matches on the name, the four indexes, the icon name, or the comment when
			// iSearchInComments is set. A hit scrolls to line j and moves the yellow focus, which
			// the next search starts from.
			LadderElement le = ActiveLadder.Elements[i,j];
			if (le != null)
			{
				if (LadderElement.Contains(le.ElemName, FindWhat, iMatchWhole, iMatchCase, iSplit) 
					|| LadderElement.Contains(le.ElemIndex, FindWhat, iMatchWhole, iMatchCase, iSplit)
					|| LadderElement.Contains(le.ElemIndex2nd, FindWhat, iMatchWhole, iMatchCase, iSplit)
					|| LadderElement.Contains(le.ElemIndex3rd, FindWhat, iMatchWhole, iMatchCase, iSplit)
					|| LadderElement.Contains(le.ElemIndex4th, FindWhat, iMatchWhole, iMatchCase, iSplit)
					|| LadderElement.Contains(le.IconName, FindWhat, iMatchWhole, iMatchCase, iSplit)
					|| (iSearchInComments && LadderElement.Contains(le.Comment, FindWhat, iMatchWhole, iMatchCase, iSplit)))
				{
					ActiveLadder.AutoScrollPosition = new Point(0, j);
					ActiveLadder.YellowFocused = le;
					return true;
				}
			}
			return false;
		}
		private bool FindLadderElementFrom(string FindWhat, int x, int y, bool iMatchWhole, bool iMatchCase, bool iBackWard,  bool iSearchInComments, bool iSplit)
		{
			if (iBackWard)
			{
				for(int j=y; j >= 0; j--)
					if(FindInLine(FindWhat, j, iMatchWhole, iMatchCase, x, iBackWard, j != y, iSearchInComments, iSplit))
						return true;
			}
			else
			{
				for(int j=y; j < ActiveLadder.GetArraySizeY(); j++)
					if(FindInLine(FindWhat, j, iMatchWhole, iMatchCase, x, iBackWard, j != y, iSearchInComments, iSplit))
						return true;
			}
			return false;
		}
		public void CheckSymBut_Command()
		{
			// Runs the symbol table check only while editing is allowed.
			if (!EditDisabled)
				fSymbolicView.CheckIt();
		}

		private void SymbolicView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// The first column header sorts by symbol and the second by physical address. Clicks
			// on other columns are ignored.
			switch(e.Column)
			{
				case 0 :
				{
					SortBySymbol_Command();
				}
					break;
				case 1 :
				{
					SortByPhysical_Command();
				}
					break;
			}
		}

		private void sizeofRhEl_ValueChanged(object sender, System.EventArgs e)
		{
		}

		private void ladderDiagram1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void ladderDiagram1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		//Undo and paste
		public void miDeleteSelectedLines_Command()
		{
			if (ActiveLadder.SelectedItems.Count == 0)
				return;
			int minLine, maxLine;
			SearchMinMaxLine(out minLine, out maxLine, ActiveLadder.SelectedItems);

			DataBasedAction<ReadOnlyInfo<int,int>> a;
			a = new DataBasedAction<ReadOnlyInfo<int, int>>(new ReadOnlyInfo<int, int>(minLine, maxLine - minLine + 1), "Delete Selected Line", minLine);
			a.DataBasedEvent += ActiveLadder.DeleteLine;
			a.DataBasedUndoEvent += ActiveLadder.UndoDeleteLine;

			theUndoEngine.DoAction(a);
		}
		/// <summary>
		/// minLine is seeded from the first non-null element so it does not stay at 0, while
		/// maxLine starts at 0 and only grows. With no non-null element, both stay 0. Each item
		/// must be a LadderElement, because the foreach casts it.
		/// </summary>
		private void SearchMinMaxLine(out int minLine, out int maxLine, ICollection<SelectionControlItem> searchInThis){
			minLine = 0;
			foreach (LadderElement li in searchInThis)
				if (li != null)
				{
					minLine = li.myIndex.Y;
					break;
				}
			maxLine = 0;
			foreach (LadderElement li in searchInThis)
				if (li != null)
				{
					if (li.myIndex.Y < minLine)
						minLine = li.myIndex.Y;
					if (li.myIndex.Y > maxLine)
						maxLine = li.myIndex.Y;
				}
		}
		public void miCreateLinesAndPaste_Command()
		{
			// Inserts as many lines as the clipboard spans at the focused element, then pastes
			// into them. The paste goes at the column the focus had before the insert and the line
			// it is on after.
			LadderElement[] tmp = ActiveLadder.getClipBoard(false);
			if (tmp == null)
				return;
			if (tmp.Length == 0)
				return;
			if (ActiveLadder.YellowFocused == null)
				return;

			int minLine, maxLine;
			SearchMinMaxLine(out minLine, out maxLine, tmp);
			int numLines = maxLine - minLine + 1;

			int beforeX = ActiveLadder.YellowFocused.myIndex.X;
			InsertNewLine(numLines, false);

			int beforeLine = ActiveLadder.YellowFocused.myIndex.Y;
			//memorize pointers of selected lines
			LadderElement[] selected = new LadderElement[numLines];
			// Collects the first cell of each new line so DeleteItems can remove them before the
			// paste fills the block.
			for (int i = 0; i < numLines; i++)
				selected[i] = ActiveLadder.Elements[0, beforeLine + i];
			//search a good line
			LadderElement pointer = null;
			// The anchor for DeleteItems and ExecutePaste is the first cell of the line just above
			// the block, or else just below it. If neither exists, the command stops after the
			// insert, and beforeLine > 0 keeps the index above valid.
			if (beforeLine > 0 && ActiveLadder.Elements[0, beforeLine - 1] != null)
				pointer = ActiveLadder.Elements[0, beforeLine - 1];
			else if (ActiveLadder.Elements[0, beforeLine + numLines] != null)
				pointer = ActiveLadder.Elements[0, beforeLine + numLines];
			else//no suitable line found
				return;

			//now the selected are moved of numLines
			DeleteItems(selected, pointer);
			ExecutePaste(pointer, new Point(beforeX, beforeLine), false);
		}
		public void miInvertCondition_Command()
		{
			if (ActiveLadder.YellowFocused == null)
				return;

			int x = ActiveLadder.YellowFocused.myIndex.X;
			int y = ActiveLadder.YellowFocused.myIndex.Y;
			DataBasedAction<ReadOnlyInfo<int, int>> a;
			// The same DoInvertCondition handler serves for do and undo, so undo applies the
			// inversion again to the same (x, y) cell.
			a = new DataBasedAction<ReadOnlyInfo<int,int>>(new ReadOnlyInfo<int, int>(x, y), "Invert condition", y);
			a.DataBasedEvent += ActiveLadder.DoInvertCondition;
			a.DataBasedUndoEvent += ActiveLadder.DoInvertCondition;
			theUndoEngine.DoAction(a);
		}
		public void miInsertColumn_Command()
		{
			InsertColumn();
		}
		private void InsertColumn()
		{
			// Moves the selection sideways by a user-given number of columns. The selection is
			// copied, deleted without confirmation, pasted further along, and the selection
			// rectangle is redrawn at the new place. A non-numeric amount or any other exception
			// ends the command silently.
			Question quest = new Question(PLC_Language.Insert_Column_title);
			quest.Location = new Point((Width - quest.Width)/2 + Location.X, (Height - quest.Height)/2 + Location.Y);
			quest.ShowDialog();
			if(quest.DialogResult == DialogResult.OK)
			{
				try{
					//find amount
					int amt = Convert.ToInt32(quest.NudLnNr.Text);

					//find first and last element of selection
					ActiveLadder.Copy(true);//don't cut this time
					LadderElement[] tmp = ActiveLadder.getClipBoard(true);
					if (tmp == null)
						return;
					if (tmp.Length == 0)
						return;
					LadderElement first = tmp[0];
					LadderElement last = tmp[0];
					// An element becomes first when it lies left of or above first, and becomes
					// last when it lies right of or below last.
					foreach (LadderElement el in tmp)
					{
						if (el != null)
						{
							if (el.myIndex.X < first.myIndex.X || el.myIndex.Y < first.myIndex.Y)
								first = el;
							if (el.myIndex.X > last.myIndex.X || el.myIndex.Y > last.myIndex.Y)
								last = el;
						}
					}
				
					//find x destination
					Point destination = new Point(first.myIndex.X + amt, first.myIndex.Y);

					//delete and paste
					const bool cnfrm = false;
					ExecuteDelete(cnfrm, true);
					// The paste is anchored on YellowFocused as it stands after the delete.
					ExecutePaste(ActiveLadder.YellowFocused, destination, true);

					//restore selection, but moved
					ActiveLadder.DownLocation = new Point(first.myIndex.X + amt, first.myIndex.Y);
					ActiveLadder.RefreshSelectionWithoutCheckingMouseDown(new Point(last.myIndex.X + amt, last.myIndex.Y));
				}
				catch{}
			}
		}

		#region Printing (F9) Events
		public delegate void PrintDelegate();
		/// <summary>
		/// Subscriptions are added to and removed from the aq delegate field rather than to a field
		/// of the event's own.
		/// </summary>
		public event PrintDelegate PrintEvent
		{
			add { aq += value; }
			remove { aq -= value; }
		}
		#endregion

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			menuItem3_Command();
		}

		private void miLoadNC_Click(object sender, System.EventArgs e)
		{
			miLoadNC_Command();
		}

		private bool AreYouSure(string MainText)
		{
			// Shows the text followed by the Err23 text, with Yes as the default button, and
			// returns true only for Yes.
			return VELRETORMessageBox.Show(this, MainText + "\r\n" + PLC_Language.Err23, null, VELRETORMessageBoxButtons.YesNo, VELRETORMessageBoxIcon.Question, VELRETORMessageBoxDefaultButton.Button1)==VELRETORDialogResult.Yes;
		}
		private void menuItemDelNC_Click(object sender, System.EventArgs e)
		{
			// The clicked item's caption is passed on. The sender must be a VelretorMenuItem,
			// otherwise the as cast gives null and reading Text throws.
			menuItemDelNC_Command((sender as VelretorMenuItem).Text);
		}

		private void menuDelImported_Click(object sender, System.EventArgs e)
		{
			// Passes the clicked VelretorMenuItem's caption on in the same way as
			// menuItemDelNC_Click.
			menuDelImported_Command((sender as VelretorMenuItem).Text);
		}

		private void importNCSymbols_Click(object sender, System.EventArgs e)
		{
			importNCSymbols_Command();
		}

		private void exportNCSymbols_Click(object sender, System.EventArgs e)
		{
			exportNCSymbols_Command();
		}
	}
}
