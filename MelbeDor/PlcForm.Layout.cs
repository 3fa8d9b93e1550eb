/*
 * Builds and wires up the PLC ladder editor form. PlcFormInit scales the toolbar icon size to the
 * screen DPI once, builds the language and recent-file menus from configuration and the registry,
 * and gives the child views one shared callback and one modification handler. It also creates the
 * PlcProgram shared by both ladder diagrams and the symbolic view, picks the starting PLC
 * directory and file name, and fills the toolbar icon groups. The Load handler later arranges the
 * Run menu for PC or control builds and restores the saved zoom index. The resize handlers keep
 * client-relative positions of the right-hand tabs and the active ladder up to date.
 */
using System.Collections.Generic;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using Microsoft.Win32;
using System.IO;
using RaldeRex;
using NCTlib;
using MelbeDor.Elements;
using MelbeDor.Icons;
using MelbeDor.PlcInterpreter;
using MelbeDor.Undo;
using CalraDor;
using AlnoTo;





namespace MelbeDor
{
	public partial class PlcForm : TouchForm 
	{
		/// <summary>
		/// Static, so the DPI scaling of the static ToolBarIconBase.xySize happens only for the
		/// first form created; a second form would otherwise scale the already scaled size again.
		/// </summary>
		private static bool toolBarIconScaled = false;

		/// <summary>
		/// When WithName is false on a control build, the directory is still resolved but the file
		/// name is cleared, so the form opens with no program name.
		/// </summary>
		public void PlcFormInit(bool WithName)
		{
			PLC_Language.Culture = NCTlib.Language.Culture;
			using(Graphics gx = CreateGraphics())
			{
				// Rounds to the nearest pixel: a size of 16 at 144 DPI gives (int)(16 * 1.5 + .5)
				// = 24, and at 96 DPI it stays 16.
				if(!toolBarIconScaled)
					Icons.ToolBarIconBase.xySize = (int)(Icons.ToolBarIconBase.xySize * gx.DpiX / 96f + .5);
				toolBarIconScaled = true;
			}

			Config.SetFullPathName(!PCVersion);
			//
			// Required for Windows Form Designer support
			//
			// before the ladders are made: Mono paints them while they are built
			MelbeDor.Elements.LadderElement.StaticInit();
			ScrollableControl.ScrClientArea.StaticInit();
			InitializeComponent();
			ServiceWindow = true;
			// Paired with the ResumeLayout at the end of this method, so the many menu and control
			// changes below lay out only once.
			this.SuspendLayout();

			comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
			PLC_Language.Culture = NCTlib.Language.Culture;
			MenuVisible = true;
			isTouchForm = false;
			captionBar.MoveBtnVisible = true;
            this.mainMenu1.MenuItems.Remove(this.miLang);

			// Each radio item's ItemIndex is its index into Config.LanguageStrings, which
			// miLangSub_Click uses to find the language code; the saved language's item starts
			// checked.
			int myLang = GetLanguage();
			for(int i = 0; i < Config.LanguageStrings.Length; i++)
			{
				VelretorMenuItem Item = new VelretorMenuItem();
				Item.Type = VelretorMenuItem.tItemMode.ItemRadioBtn;
				if(myLang == i)
					Item.Checked = true;
				Item.Command += new VelretorMenuItem.tCommand(miLangSub_Command);
				Item.Click += new EventHandler(this.miLangSub_Click);
				Item.ItemIndex= i;
				Item.Text = Config.LanguageStringsName[i];
				this.miLang.MenuItems.Add(Item);
			}

			openFileDialogPlc.SetParentForm(this);
			openFileDialogPlc.Filter = CommonText.TextFilesFilterPlc +"|"+ CommonText.TextFilesFilterAll;
			saveFileDialogPlc.SetParentForm(this);
			saveFileDialogPlc.Filter = CommonText.TextFilesFilterPlc;
			CallBack = new PlcMessageView.ClassCallback(getEditDisable);
			strFileArray = new List<string>();
			RegistryKey rkr = null;
			// If the main key is not HKEY_CURRENT_USER, its MRU list is read first; when that list
			// holds no values, the list under HKEY_CURRENT_USER is used instead.
			if(fSaveRegistry)
				try
				{
					rkr = null;
					int cnt = 0;
					if(Config.RkeyMain != Registry.CurrentUser)
					{
						rkr = Config.RkeyMain.CreateSubKey(Config.RegistryPathName);
						Config.CloseKey(rkr.OpenSubKey(Config.RegistryPathName,true));
						rkr = Config.ReplaceKey(rkr, rkr.CreateSubKey("PLCEditor"));
						Config.CloseKey(rkr.OpenSubKey("PLCEditor",true));
						rkr = Config.ReplaceKey(rkr, rkr.CreateSubKey("MRUFileList"));
						Config.CloseKey(rkr.OpenSubKey("MRUFileList",true));
						cnt = rkr.ValueCount;
						if(cnt == 0)
						{
							rkr = Config.ReplaceKey(rkr, Registry.CurrentUser.CreateSubKey(Config.RegistryPathName));
							Config.CloseKey(rkr.OpenSubKey(Config.RegistryPathName,true));
							rkr = Config.ReplaceKey(rkr, rkr.CreateSubKey("PLCEditor"));
							Config.CloseKey(rkr.OpenSubKey("PLCEditor",true));
							rkr = Config.ReplaceKey(rkr, rkr.CreateSubKey("MRUFileList"));
							Config.CloseKey(rkr.OpenSubKey("MRUFileList",true));
							cnt = rkr.ValueCount;
						}
					}
					else
					{
						rkr = Config.RkeyMain.CreateSubKey(Config.RegistryPathName);
						Config.CloseKey(rkr.OpenSubKey(Config.RegistryPathName,true));
						rkr = Config.ReplaceKey(rkr, rkr.CreateSubKey("PLCEditor"));
						Config.CloseKey(rkr.OpenSubKey("PLCEditor",true));
						rkr = Config.ReplaceKey(rkr, rkr.CreateSubKey("MRUFileList"));
						Config.CloseKey(rkr.OpenSubKey("MRUFileList",true));
						cnt = rkr.ValueCount;
					}

					// The Recent item becomes a submenu only when the registry holds at least one
					// entry.
					if(cnt > 0)
						miRecent.Type = VelretorMenuItem.tItemMode.ItemSubMenu;
					string[] tempString = rkr.GetValueNames();
					// At most ten entries are loaded (i from 0 to 9), and strFileArray[i] lines up
					// with the menu item whose ItemIndex is i; miItem_Click depends on that
					// pairing. Labels read like "1 path".
					for(int i = 0; i < cnt; i++)
					{
						if(i > 9)
							break;
						strFileArray.Add(rkr.GetValue(tempString[i]).ToString());
						VelretorMenuItem Item = new VelretorMenuItem();
						Item.ItemIndex = i;
						Item.Click += new System.EventHandler(this.miItem_Click);
						Item.Text = (i+1).ToString()+" "+strFileArray[i];
						this.miRecent.MenuItems.Add(Item);
					}
					rkr.Close();
				}
				catch
				{
				}
				finally
				{
					Config.CloseKey(rkr);
				}

			mCodesView1.SetLanguageListItems(Config.LanguageStrings);
			plcMessageView1.SetLanguageListItems(Config.LanguageStrings);
			plcButtons1.SetLanguageListItems(Config.LanguageStrings);
			mCodesView1.SetFatherForm(this);
			plcMessageView1.SetFatherForm(this);
			plcButtons1.SetFatherForm(this);
			velretorKeyboard1.SetFatherForm(this);
			// All four child views report edits through Eventmodify, which sets Modified, and they
			// share the getEditDisable callback.
			mCodesView1.Eventmodify += new MCodesView.EventmodifyDelegate(this.Eventmodify);
			plcMessageView1.Eventmodify += new PlcMessageView.EventmodifyDelegate(this.Eventmodify);
			plcButtons1.Eventmodify += new PlcButtons.EventmodifyDelegate(this.Eventmodify);
			velretorKeyboard1.Eventmodify += new VELRETORKeyboard.EventmodifyDelegate(this.Eventmodify);
			mCodesView1.SetCallBack(CallBack);
			plcMessageView1.SetCallBack(CallBack);
			plcButtons1.SetCallBack(CallBack);
			velretorKeyboard1.SetCallBack(CallBack);
			mCodesView1.Font = this.Font;
			plcMessageView1.Font = this.Font;
			plcButtons1.Font = this.Font;
			Load += new EventHandler(PlcForm_Load);
			// LadderControls is handed to the program here, and the two ladder diagrams are added
			// to it further down.
			fPlcProgram = new PlcProgram(LadderControls, summaryBox, fSymbolicView, plcMessageView1, plcButtons1, mCodesView1, velretorKeyboard1, this);

			ladderDiagram1.PlcProgram = fPlcProgram;
			ladderDiagram2.PlcProgram = fPlcProgram;
			fSymbolicView.PlcProgram = fPlcProgram;

			fPlcFileName = "";
			fPlcFileExt = ".plc";
			// On a control build, the name stored in the registry is used first. If both parts are
			// empty, the config file supplies the directory on its first line and the file name on
			// its second. If that file is absent, the default PLC folder under the config path is
			// used with no file.
			if(!PCVersion)
				try
				{
					PlcNameFromRegistry(out fPlcDirName, out fPlcFileName);
			
					if(fPlcDirName == "" && fPlcFileName == "")
					{
						if(new System.IO.FileInfo(Config.PathNameConfig+PcFileNameConfig).Exists)
						{
							using(System.IO.StreamReader sr = new System.IO.StreamReader(Config.PathNameConfig+PcFileNameConfig, Encoding.Default, true, 512))
							{
								fPlcDirName = sr.ReadLine();
								fPlcFileName = sr.ReadLine();
							}
						}
						else
						{
							fPlcDirNameDefault = Config.PathNameConfig+"PLC\\";
							fPlcDirName = fPlcDirNameDefault; 
							fPlcFileName = "";
						}
					}
			
					if(!WithName)
						fPlcFileName = "";
				}
				catch
				{
					// Any failure while resolving the name falls back to the default PLC folder
					// with no file name.
					fPlcDirNameDefault = Config.PathNameConfig+"PLC\\";
					fPlcDirName = fPlcDirNameDefault; 
					fPlcFileName = "";
				}

			TimerTick += new TimerEvent(PlcForm_TimerTick);

			// Each call fills one toolbar group's icon list; the two groups shown below also set
			// their first icon as the group's current icon.
			CreateLineGroup();
			CreateOutsGroup();
			CreateTimGroup();
			CreateFixCompGroup();
			CreateFloatCompGroup();
			CreateMsgGroup();
			CreateMovGroup();
			CreateAdbGroup();
			CreateFloatGroup();
			CreateConvertGroup();
			CreateToolGroup();
			CreateSbsGroup();

			// The first diagram edits the main channel and the second edits interrupt channel 0;
			// each tab caption is set to its diagram's name.
			ladderDiagram1.Channel = ConvertMnemonicToBin.PlcChannel.Main;
			ladderDiagram1.Text = PLC_Language.LD_1_Name;
			LadderControls.Add(ladderDiagram1);
			tabControl1.Text = PLC_Language.LD_1_Name;

			ladderDiagram2.Channel = ConvertMnemonicToBin.PlcChannel.Interrupt0;
			ladderDiagram2.Text = PLC_Language.LD_2_Name;
			LadderControls.Add(ladderDiagram2);
			tabControl2.Text = PLC_Language.LD_2_Name;

			// Starts on the main ladder and records it in oldChannel.
			SwitchChannel(ladderDiagram1);
			oldChannel = ladderDiagram1;

			// Only the main-channel diagram is connected to GeneralFindRef, while both diagrams
			// get the compile-error and wait-cursor handlers below.
			ladderDiagram1.FindRefEvent +=  new LadderDiagramCtrl.FindRefType(this.GeneralFindRef);

			theUndoEngine.ShowUndoMessage += new UndoStackWithEvents<MelbeDor.Undo.Action>.ShowMessageDelegate(theUndoEngine_ShowUndoMessage);
			theUndoEngine.ShowRedoMessage += new UndoStackWithEvents<MelbeDor.Undo.Action>.ShowMessageDelegate(theUndoEngine_ShowRedoMessage);
			foreach(LadderDiagramCtrl ldc in LadderControls)
			{
				ldc.CompileError += new LadderDiagramCtrl.ErrorDelegate(ldc_CompileError);
				ldc.WaitCursorOn += new LadderDiagramCtrl.WaitCursorDelegate(ldc_WaitCursorOn);
				ldc.WaitCursorOff += new LadderDiagramCtrl.WaitCursorDelegate(ldc_WaitCursorOff);
			}

			// Three columns: Line at the default width, Type at 100 and Expression at 150. Details
			// view is set so the headers and columns appear.
			ColumnHeader NewCol;
			NewCol = new ColumnHeader();
			NewCol.Text = "Line";
			CrossReferenceList.Columns.Add(NewCol);
			NewCol = new ColumnHeader();
			NewCol.Text = "Type";
			NewCol.Width = 100;
			CrossReferenceList.Columns.Add(NewCol);
			NewCol = new ColumnHeader();
			NewCol.Text = "Expression";
			NewCol.Width = 150;
			CrossReferenceList.Columns.Add(NewCol);
			CrossReferenceList.View = View.Details;



			fLoadPlcDelegate = new PerformLoadPlcDelegate(PerformLoadPlc);

			// Both splitters share one handler, so resizing either one recomputes the tab
			// positions.
			ActiveLadder.Resize += new EventHandler(ActiveLadder_Resize);
            splitter1.Resize += new EventHandler(this.splitter1_Resize);
            splitterInPanelRight.Resize += new EventHandler(this.splitter1_Resize);

            panel1.SelectGroupIcon(this.selectionModeIcon1);
            // Text += appends, so running PlcFormInit twice on one form would add the shortcut
            // hints twice.
            miEditCut.Text += "  (Ctrl+X)"; miCopy.Text += "  (Ctrl+C)"; miPaste.Text += "  (Ctrl+V)";  miCreateLinesAndPaste.Text += "  (Ctrl+Shift+V)";
            miUndo.Text += "  (Ctrl+Z)"; miRedo.Text += "  (Ctrl+Y)"; miFind.Text += "  (Ctrl+F)"; miDelete.Text += "  (Del)";
            miNew.Text += "  (Ctrl+N)"; miSave.Text += "  (Ctrl+S)"; miOpen.Text += "  (Ctrl+O)"; itemGo.Text += "  (Ctrl+G)"; miDeleteSelectedLines.Text +="  (Shift+Del)";

			this.ResumeLayout();
			// Colors are applied after layout resumes.
			SetMyFormStyle();
			EnableCaptionTextCutoff = true;
		}

		/// <summary>
		/// The override does nothing, so the controls keep their own layout when the base class
		/// calls it.
		/// </summary>
		public override void DoResizeControls()
		{
			//Don't rezize
		}

		public override void StoreOriginalSizes()
		{
		}




		/// <summary>
		/// The form's own colors are applied after the base style, so they take precedence over it.
		/// </summary>
		public override void  SetFormStyle()
		{
			base.SetFormStyle();
			SetMyFormStyle();
		}

		private void SetMyFormStyle()
		{
			this.SuspendLayout();
			splitterInPanelRight.BackColor = SystemColors.ActiveCaption;
			splitter1.BackColor = SystemColors.ActiveCaption;
			splitter2.BackColor = SystemColors.ActiveCaption;
			for(int i = 0; i < tabControl1.TabPages.Count; i++)
				tabControl1.TabPages[i].BackColor = VELRETORColors.ActiveBackColor;
			for(int i = 0; i < tabControl2.TabPages.Count; i++)
				tabControl2.TabPages[i].BackColor = VELRETORColors.ActiveBackColor;
			tabControl1.BackColor = VELRETORColors.ActiveBackColor;
			tabControl2.BackColor = VELRETORColors.ActiveBackColor;
			comboBox1.BackColor = VELRETORColors.EditBackColor;
			this.ResumeLayout();
		}

		void miLangSub_Command()
		{
		}
		
		/// <summary>
		/// The chosen item's ItemIndex is mapped to a language code. An index past the list, or a
		/// sender that is not a VelretorMenuItem, falls back to "en-US". The code is stored, and a
		/// restart request is shown instead of retranslating the open form.
		/// </summary>
		private void miLangSub_Click(object sender, EventArgs e)
		{
			string mylang = "en-US";
			try
			{
				if(Config.LanguageStrings.Length > ((VelretorMenuItem)sender).ItemIndex)
					mylang = Config.LanguageStrings[((VelretorMenuItem)sender).ItemIndex];
			}
			catch
			{
				mylang = "en-US";
			}

			SetLanguage(mylang);
			VELRETORMessageBox.Show(this, PLC_Language.Msg_RestartRequest);
		}
		
		/// <summary>
		/// Writes the Language value on the key returned by CreateSubKey(Config.RegistryPathName).
		/// Returns true also when fSaveRegistry is off, and false on any exception.
		/// </summary>
		private bool SetLanguage(string lang)
		{
			try
			{
				if(fSaveRegistry)
				{
					RegistryKey rkr = Config.RkeyMain.CreateSubKey(Config.RegistryPathName);
					rkr.OpenSubKey("VELRETOR200",true);
					rkr.SetValue("Language", lang); 
					rkr.Close();
				}
				return true;
			}
			catch { return false; }
		}
		
		/// <summary>
		/// Returns the index of the stored language code in Config.LanguageStrings; a missing or
		/// empty value counts as "en-US". With the list {"en-US", "de-DE"}, a stored "de-DE" gives
		/// 1 and an unknown "fr-FR" gives 0. It also returns 0 when fSaveRegistry is off.
		/// </summary>
		private int GetLanguage()
		{
			int ret = 0;
			if(fSaveRegistry)
			{
				RegistryKey rkr = Config.RkeyMain.CreateSubKey(Config.RegistryPathName);
				Config.CloseKey(rkr.OpenSubKey("VELRETOR200",true));
				string mylang = (string)rkr.GetValue("Language", "en-US");
				if(rkr != null)
					rkr.Close();
				if(mylang == "") mylang = "en-US";
				for(int i=0; i<Config.LanguageStrings.Length; i++)
				{
					if(Config.LanguageStrings[i] == mylang)
					{
						ret = i;
						break;
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Reads the Scale value under PLCEditor and selects it when it is a valid comboBox1 index.
		/// Otherwise, or when the registry read fails, index 9 is selected. The using block
		/// disposes the key both when a match returns early and when the loop ends.
		/// </summary>
		private void SetSavedScale()
		{
			try
			{
				if(fSaveRegistry)
				{
					RegistryKey rkr = Config.RkeyMain.CreateSubKey(Config.RegistryPathName);
					Config.CloseKey(rkr.OpenSubKey(Config.RegistryPathName,true));
					rkr = Config.ReplaceKey(rkr, rkr.CreateSubKey("PLCEditor"));
					Config.CloseKey(rkr.OpenSubKey("PLCEditor",true));
					string[] values = rkr.GetValueNames();
					using(rkr)
					for(int i = 0; i < values.Length; i++)
						if(values[i] == "Scale")
						{
							int sc = Convert.ToInt32(rkr.GetValue(values[i]));
							if(0 <= sc && sc < this.comboBox1.Items.Count)
							{
								this.comboBox1.SelectedIndex = sc;
								return;
							}
						}
				}
				this.comboBox1.SelectedIndex = 9;
			}
			catch
			{
				this.comboBox1.SelectedIndex = 9;
			}
		}
		
		protected void GetSavedLocation()
		{
			try
			{
				if(fSaveRegistry)
				{
				}
			}
			catch
			{
			}
		}

		private void Eventmodify(EventArgs e)
		{
			Modified = true;
		}

		/// <summary>
		/// Turns the screen position of rightBottomTabs into a position relative to the form's
		/// client area. The form's X and Y are subtracted from it, and on Y also the non-client
		/// height (Height minus ClientSize.Height). With the form at (100, 50), Height 600, client
		/// height 570 and the tabs at screen (400, 380), the result is (300, 300).
		/// </summary>
		private void splitter1_Resize(object sender, EventArgs e)
		{
			BottomTabPageLocation = CMath.AbsoluteLocation(rightBottomTabs);
			BottomTabPageLocation = new Point(BottomTabPageLocation.X - this.Location.X, BottomTabPageLocation.Y - (this.Location.Y + this.Height - this.ClientSize.Height));
			TopTabPageLocation = CMath.AbsoluteLocation(rightBottomTabs);
			TopTabPageLocation = new Point(TopTabPageLocation.X - this.Location.X, TopTabPageLocation.Y - (this.Location.Y + this.Height - this.ClientSize.Height));
		}

		private void ActiveLadder_Resize(object sender, EventArgs e)
		{
			ActiveLadderLocation = CMath.AbsoluteLocation(ActiveLadder);
			ActiveLadderLocation = new Point(ActiveLadderLocation.X - this.Location.X, ActiveLadderLocation.Y - (this.Location.Y + this.Height - this.ClientSize.Height));
		}

		/// <summary>
		/// All three cached positions are refreshed before the base handler runs.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			TopTabPageLocation = CMath.AbsoluteLocation(rightBottomTabs);
			TopTabPageLocation = new Point(TopTabPageLocation.X - this.Location.X, TopTabPageLocation.Y - (this.Location.Y + this.Height - this.ClientSize.Height));
			BottomTabPageLocation = CMath.AbsoluteLocation(rightBottomTabs);
			BottomTabPageLocation = new Point(BottomTabPageLocation.X - this.Location.X, BottomTabPageLocation.Y - (this.Location.Y + this.Height - this.ClientSize.Height));
			ActiveLadderLocation = CMath.AbsoluteLocation(ActiveLadder);
			ActiveLadderLocation = new Point(ActiveLadderLocation.X - this.Location.X, ActiveLadderLocation.Y - (this.Location.Y + this.Height - this.ClientSize.Height));
			base.OnResize (e);
		}

		/// <summary>
		/// Opens a recent file after AskForSave allows it; on control builds, access-protect flag
		/// 11 blocks this with a message. A missing file loses its menu item and list entry. An
		/// existing file moves to the front of the list. The labels are then renumbered so each
		/// ItemIndex again matches strFileArray. Clicking the third of [a, b, c] gives [c, a, b],
		/// labelled "1 c", "2 a", "3 b". Clicking the first item leaves the order and the labels
		/// unchanged.
		/// </summary>
		private void miItem_Click(object sender, EventArgs e)
		{
			if(AskForSave())
			{
				if(!PCVersion && AlnoTo.Common.State.NCAccessProtect[11])
				{
					VELRETORMessageBox.Show(this, AlnoTo.Language.AccessPlc+"\r\n"+AlnoTo.Language.AccessPlc11_PLC);
					return;
				}
				VelretorMenuItem miItem = (VelretorMenuItem)sender;
				string fPlcFileName;
				int i = miItem.ItemIndex;
				fPlcFileName = strFileArray[i];
				FileInfo fi = new FileInfo(fPlcFileName);
				bool Positionsverschieben = true;
				if(!fi.Exists)
				{
					miRecent.MenuItems.Remove(miItem);
					miItem.Click -= new System.EventHandler(this.miItem_Click);
					strFileArray.RemoveAt(i);
				}
				else
				{
					if(i != 0)
					{
						strFileArray.RemoveAt(i);
						strFileArray.Insert(0, fi.FullName);
					}
					else
						Positionsverschieben = false;
					string openedFile = fi.FullName;
					// Control builds open the copy returned by CopyFileToPlcPlace, not the
					// selected file itself.
					if(!PCVersion)
						openedFile = CopyFileToPlcPlace(openedFile);
					OpenPlcFile(openedFile, false); 
				}
				if(Positionsverschieben)
				{
					for(i = 0; i < strFileArray.Count; i++)
					{
						if(this.miRecent.MenuItems.Count < i)
						{
							VelretorMenuItem Item = new VelretorMenuItem();
							Item.Click += new System.EventHandler(this.miItem_Click);
							this.miRecent.MenuItems.Add(Item);
						}
						this.miRecent.MenuItems[i].Text = (i+1).ToString()+" "+strFileArray[i];
						((VelretorMenuItem)this.miRecent.MenuItems[i]).ItemIndex = i;
					}
				}
			}
		}

		/// <summary>
		/// PC builds get Compile (F7) and the code box in the Run menu, with window-colored lists.
		/// Control builds get start, stop, the code box and the green-enable item. They also lose
		/// the spreadsheet import and export and start with saving disabled. SetSavedScale runs
		/// here, once the form has loaded.
		/// </summary>
		private void PlcForm_Load(object sender, EventArgs e)
		{
			if(PCVersion)
			{
				miComp.Text += "  (F7)";
				miRun.MenuItems.Add(miComp);
				miRun.MenuItems.Add(this.miCodeBox);
				miComp.Enabled = true;
				this.comboBox1.BackColor = SystemColors.Window;
				this.CrossReferenceList.BackColor = SystemColors.Window;
				this.reviewBox.BackColor = SystemColors.Window;
				this.summaryBox.BackColor = SystemColors.Window;
				this.fSymbolicView.BackColor = SystemColors.Window;
			}
			else
			{
				this.miRun.MenuItems.Add(this.miStart);
				this.miRun.MenuItems.Add(this.miStop);
				this.miRun.MenuItems.Add(this.miCodeBox);
				this.miRun.MenuItems.Add(this.MiGreenEn);
				miFile.MenuItems.Remove(miImport_xls);
				miFile.MenuItems.Remove(miExport_xls);
				this.miStart.Enabled = false;
				this.miStop.Enabled = true;
				this.miSave.Enabled = false;
				this.miSaveAs.Enabled = false;
				this.ApplyFormColors();
			}
			SetSavedScale();
			splitterInPanelRight.BackColor = SystemColors.ActiveCaption;
			splitter1.BackColor = SystemColors.ActiveCaption;
			splitter2.BackColor = SystemColors.ActiveCaption;
			for(int i = 0; i < tabControl1.TabPages.Count; i++)
				tabControl1.TabPages[i].BackColor = VELRETORColors.ActiveBackColor;
			for(int i = 0; i < tabControl2.TabPages.Count; i++)
				tabControl2.TabPages[i].BackColor = VELRETORColors.ActiveBackColor;
			tabControl1.BackColor = VELRETORColors.ActiveBackColor;
			tabControl2.BackColor = VELRETORColors.ActiveBackColor;
			comboBox1.BackColor = VELRETORColors.EditBackColor;
			fSymbolicView.Eventmodify += new SortedListView.EventmodifyDelegate(this.fSymbolicView_Eventmodify);
		}


		/// <summary>
		/// Selecting a symbol immediately lists all its references.
		/// </summary>
		private void SymbolicView_SelectedIndexChanged(object sender, EventArgs e)
		{
			miSymFindAllRef_Click(sender, e);
		}

		private void fSymbolicView_Eventmodify(EventArgs e)
		{
			Modified = true;
		}

		/// <summary>
		/// Marks the selected item ControlDark while the list is unfocused, so the selection stays
		/// visible.
		/// </summary>
		private void fSymbolicView_LostFocus(object sender, EventArgs e)
		{
			if(fSymbolicView.SelectedIndices.Count > 0)
				fSymbolicView.Items[fSymbolicView.SelectedIndices[0]].BackColor = SystemColors.ControlDark;
		}

		/// <summary>
		/// Restores the background only if the item still has the ControlDark mark, leaving any
		/// other item color alone.
		/// </summary>
		private void fSymbolicView_GotFocus(object sender, EventArgs e)
		{
			if(fSymbolicView.SelectedIndices.Count > 0 
				&& fSymbolicView.Items[fSymbolicView.SelectedIndices[0]].BackColor == SystemColors.ControlDark)
				fSymbolicView.Items[fSymbolicView.SelectedIndices[0]].BackColor = fSymbolicView.BackColor;
		}

		/// <summary>
		/// Each icon pairs an image with the element type it places and a cursor type number. The
		/// first icon, Right, becomes the group's current icon.
		/// </summary>
		private void CreateLineGroup()
		{
			ToolBarIcon AIcon = new ToolBarIcon();
			AIcon.MyImage = LadderImages.ABMPIcon;
			AIcon.Elem = typeof(Right);
			AIcon.Cursor_type = 6;
			lineGroup.iconList.Add(AIcon);
			lineGroup.Icon = AIcon;

			
			ToolBarIcon TIcon = new ToolBarIcon();
			TIcon.MyImage = LadderImages.TBMPIcon;
			TIcon.Elem = typeof(Down);
			TIcon.Cursor_type = 5;
			lineGroup.iconList.Add(TIcon);

			ToolBarIcon BIcon = new ToolBarIcon();
			BIcon.MyImage = LadderImages.BBMPIcon;
			BIcon.Elem = typeof(Left);
			BIcon.Cursor_type = 4;
			lineGroup.iconList.Add(BIcon);
			
			ToolBarIcon UpsideDnTBMPIcon = new ToolBarIcon();
			UpsideDnTBMPIcon.MyImage = LadderImages.UpsideDnTBMPIcon;
			UpsideDnTBMPIcon.Elem = typeof(Up);
			UpsideDnTBMPIcon.Cursor_type = 12;
			lineGroup.iconList.Add(UpsideDnTBMPIcon);
			
			ToolBarIcon VerticalIcon = new ToolBarIcon();
			VerticalIcon.MyImage = LadderImages.VerticalIcon;
			VerticalIcon.Elem = typeof(Vertical);
			VerticalIcon.Cursor_type = 9;
			lineGroup.iconList.Add(VerticalIcon);
			
			ToolBarIcon SimpleLineIcon = new ToolBarIcon();
			SimpleLineIcon.MyImage = LadderImages.SimpleLineIcon;
			SimpleLineIcon.Elem = typeof(SimpleLine);
			SimpleLineIcon.Cursor_type = 10;
			lineGroup.iconList.Add(SimpleLineIcon);

			ToolBarIcon NormalLIcon = new ToolBarIcon();
			NormalLIcon.MyImage = LadderImages.NormalLIcon;
			NormalLIcon.Elem = typeof(NormalL);
			NormalLIcon.Cursor_type = 7;
			lineGroup.iconList.Add(NormalLIcon);

			ToolBarIcon LBMPIcon = new ToolBarIcon();
			LBMPIcon.MyImage = LadderImages.LBMPIcon;
			LBMPIcon.Elem = typeof(LForm);
			LBMPIcon.Cursor_type = 8;
			lineGroup.iconList.Add(LBMPIcon);

			ToolBarIcon ClosedBMPIcon = new ToolBarIcon();
			ClosedBMPIcon.MyImage = LadderImages.ClosedBMPIcon;
			ClosedBMPIcon.Elem = typeof(Closed);
			ClosedBMPIcon.Cursor_type = 1;
			lineGroup.iconList.Add(ClosedBMPIcon);
			
			ToolBarIcon OpenedBMPIcon = new ToolBarIcon();
			OpenedBMPIcon.MyImage = LadderImages.OpenedBMPIcon;
			OpenedBMPIcon.Elem = typeof(Opened);
			OpenedBMPIcon.Cursor_type = 0;
			lineGroup.iconList.Add(OpenedBMPIcon);
		}

		/// <summary>
		/// Out becomes the group's current icon. Set, Reset, Difu, Difd and Section all share
		/// cursor type 11.
		/// </summary>
		private void CreateOutsGroup()
		{
			ToolBarIcon BMPIcon = new ToolBarIcon();
			BMPIcon.MyImage = LadderImages.OutBmpIcon;
			BMPIcon.Elem = typeof(Out);
			BMPIcon.Cursor_type = 2;
			outsGroup.iconList.Add(BMPIcon);		//Store it to the list
			outsGroup.Icon = BMPIcon;				//Store it as current ToolBarIcon

			//Next create a Not Icon
			ToolBarIcon NotIcon = new ToolBarIcon();
			NotIcon.MyImage = LadderImages.OutNotIcon;
			NotIcon.Elem = typeof(OutNot);
			NotIcon.Cursor_type = 3;
			outsGroup.iconList.Add(NotIcon);

			//Set icon
			ToolBarIcon SetIcon = new ToolBarIcon();
			SetIcon.MyImage = LadderImages.SetIcon;
			SetIcon.Elem = typeof(MelbeDor.Elements.Set);
			SetIcon.Cursor_type = 11;
			outsGroup.iconList.Add(SetIcon);

			//Reset icon
			ToolBarIcon ResetIcon = new ToolBarIcon();
			ResetIcon.MyImage =LadderImages.ResetIcon;
			ResetIcon.Elem = typeof(Reset);
			ResetIcon.Cursor_type = 11;
			outsGroup.iconList.Add(ResetIcon);

			//Difu icon
			ToolBarIcon DifuIcon = new ToolBarIcon();
			DifuIcon.MyImage =LadderImages.DifuIcon;
			DifuIcon.Elem = typeof(Difu);
			DifuIcon.Cursor_type = 11;
			outsGroup.iconList.Add(DifuIcon);

			//Difd icon
			ToolBarIcon DifdIcon = new ToolBarIcon();
			DifdIcon.MyImage =LadderImages.DifdIcon;
			DifdIcon.Elem = typeof(Difd);
			DifdIcon.Cursor_type = 11;
			outsGroup.iconList.Add(DifdIcon);

			//Section icon
			ToolBarIcon SectionIcon = new ToolBarIcon();
			SectionIcon.MyImage =LadderImages.SectionIcon;
			SectionIcon.Elem = typeof(Section);
			SectionIcon.Cursor_type = 11;
			outsGroup.iconList.Add(SectionIcon);

		}

	};
}
