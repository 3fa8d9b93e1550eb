using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using PlcSymb;
using CalraDor;
using NCTlib;
using MelbeDor;
using ScrollableControl;
using Excel=Microsoft.Office.Interop.Excel;

namespace QuareLin
{
	public class PCForm: PlcForm
	{
		#region InitializeComponent

		private const int linesPerPage = 15;
		private const int columnPerPage = 10;

		private System.ComponentModel.IContainer components;

		private Excel.Application App;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PCForm));
			this.SuspendLayout();
			//
			// fSymbolicView
			//
			this.fSymbolicView.Size = new System.Drawing.Size(100, 205);
			//
			// myStatusBar
			//
			this.myStatusBar.Location = new System.Drawing.Point(0, 450);
			//
			// Form1
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(995, 474);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "Form1";
			this.Text = "Example PLC Editor";
			this.ResumeLayout(false);
		}

		protected override void WaitCursorOn()
		{
			this.Cursor = Cursors.WaitCursor;
		}

		protected override void WaitCursorOff()
		{
			this.Cursor = Cursors.Default;
		}

		#endregion InitializeComponent

		#region Constructors


		// TouchForm-Plc

		public PCForm():base(true)
		{
			PCForm_Init();
		}

		public PCForm(string[] args):base(true)
		{
			string fileName = "";
			SaveRegistry = true;
			bool doClearReg = false;
			for (int i = 0; i < args.Length; ++i)
			{
				// an absolute Unix path to a .plc file is the file to open, not a switch
				if (args[i].StartsWith("/") && !args[i].EndsWith(".plc", StringComparison.OrdinalIgnoreCase))
				{
					if (args[i].Equals("/clrreg") && !doClearReg)
					{
						// delete old keys
						try
						{
							RegistryKey rkPLC = Config.RkeyMain.CreateSubKey(Config.RegistryPathName);
							rkPLC.DeleteSubKeyTree("PLCEditor");
							rkPLC.Close();
						}
						catch
						{}
						doClearReg = true;
					}
					else if(args[i].Equals("/noreg"))
						SaveRegistry = false;
				}
				else if(args[i].EndsWith(".plc", StringComparison.OrdinalIgnoreCase)) fileName = args[i];
			}
			PCForm_Init();

			if (fileName != "")
				OpenPlcFile(fileName, true);
		}

		public void PCForm_Init()
		{
			Config.SetFullPathName(false);			// defaults:  Config.PlcFullPathName = true for Windows;  false for the control

			InitializeComponent();

			QuareLin_Language.Culture = Language.Culture;

			SuspendLayout();

			ControlBox = true;
			Controls.Remove(captionBar);
			ClientPanel.Dock = DockStyle.Fill;

			FormBorderStyle = FormBorderStyle.Sizable;
			Menu = mainMenu1;
			mainMenu1.MenuItems.Add(miLang);

			PlcForm.PCVersion = true;
			Config.EnableButttonClick = 0;			// NCTlib (no Audio for Windows)
			OffsetSoftkeyHeight = -4;
			OffsetStatusHeight = -4;

			MaximizeBox = true;
			MinimizeBox = true;

			XPLocationExamine = false;

			// It is not clear why PC does not accept window minimization and min/max location 
			// but this is the temporary workaround:
			CloseReally = true;
			this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);

			base.PrintEvent+=new PlcForm.PrintDelegate(Form1_PrintEvent);
			fSymbolicView.DoubleClick += new EventHandler(fSymbolicView_DoubleClick);

			MenuItemEnabled();

			OffsetLeftWidth = -4;
			OffsetRightWidth = -4;

			int x = -4;
			int y = -4;
			int width  = DisplayScreen.ScreenSize.Width  + 8;
			int height = DisplayScreen.ScreenSize.Height + 8;
			
			DisplayScreen.ClientRectangle = new Rectangle(x, y, width, height);

			if (PlcForm.PCVersion)
				GetSavedLocation();
			
			AllowDrop = true;
			DragEnter += new DragEventHandler(PCForm_DragEnter);
			DragDrop += new DragEventHandler(PCForm_DragDrop);
			ResumeLayout(false);
		}

		private void PCForm_DragDrop(Object sender, DragEventArgs e)
		{
			string[] fileName = e.Data.GetData(DataFormats.FileDrop, false) as String[];
			if (fileName != null && 0 < fileName.Length)
			{
				FileInfo fi = new FileInfo(fileName[0]);
				if (fi.Exists && fi.Extension.ToLower() == ".plc")
					OpenFile(fi.FullName);
				else
					VELRETORMessageBox.Show(this, CommonText.TextIncorrectData);
			}
		}
		
		private void PCForm_DragEnter(Object sender, DragEventArgs e)
		{
			if(e.Data.GetDataPresent(DataFormats.FileDrop))
				e.Effect = DragDropEffects.Copy;
			else
				e.Effect = DragDropEffects.None;
		}
		#endregion Constructors

		protected override void OnHandleCreated(EventArgs e)
		{
			this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
			base.OnHandleCreated (e);
		}

		public override void LocationCheck()
		{
		}
		#region Event Handler

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
		}

		private void fSymbolicView_DoubleClick (object sender, System.EventArgs e)
		{
			EditSymbolicNameButton_Command();
		}

		private void Form1_PrintEvent()
		{
			try
			{
				PrintDocument pd = new PrintDocument();
				pd.PrintPage += new PrintPageEventHandler (this.pd_PrintPage);
				maxX = ActiveLadder.Elements.GetUpperBound(0)+1;
				maxY = ActiveLadder.Elements.GetUpperBound(1)+1;
				currentLine = 0;
				hasSecondPage = false;
				pd.Print();
			}
			catch(Exception extxt)
			{
				MessageBox.Show("Print err "+extxt.Message);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			SetEnable(true);
		}

		private int currentLine;
		private int maxX, maxY;
		private bool hasSecondPage;

		private void pd_PrintPage(object sender, PrintPageEventArgs ev)
		{
			LadderDiagramCtrl ladder = ActiveLadder;

			int startX = 0;
			int startY = currentLine;
			int linesOnPage = linesPerPage;
			int columnsOnPage = columnPerPage;

			int upperLine = currentLine + linesOnPage;
			bool wasSecondPage = hasSecondPage;
			for (int lineIndex = startY; lineIndex < upperLine && lineIndex < maxY; lineIndex++)
			{
				if (wasSecondPage)
				{
					for(int columnIndex = columnsOnPage; columnIndex < maxX; columnIndex++)
					{
						if (ladder.Elements[columnIndex, lineIndex] !=  null)
						{
							Point location = new Point(columnsOnPage, startY);
							ladder.Elements[columnIndex, lineIndex].Paint(ev.Graphics, location);
						}
					}
				}
				else
				{
					for(int columnIndex = 0; columnIndex < maxX; columnIndex++)
					{
						if (ladder.Elements[columnIndex, lineIndex] != null)
						{
							if(columnIndex > columnsOnPage)
							{
								hasSecondPage = true;
							}
							else
							{
								Point location = new Point(0, startY);
								ladder.Elements[columnIndex, lineIndex].Paint(ev.Graphics, location);
							}
						}
					}
				}
			}

			if(!hasSecondPage || wasSecondPage)
				currentLine += linesOnPage;
			
			if(wasSecondPage)
				hasSecondPage = false;
			

			if (currentLine < maxY)
				ev.HasMorePages = true;
			else
				ev.HasMorePages = false;
		}

		#endregion

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing (e);
			// kill embedded Excel
			try
			{
				if (App != null)
				{
					App.Quit();
					Marshal.ReleaseComObject(App);
				}
			}
			catch
			{}
			App = null;
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			SetMouseWheelValue(e, e.Clicks, e.Delta);
			base.OnMouseWheel(e);
		}

		protected override void ShowVersionInfo(string VerLang)
		{
			Assembly a = Assembly.GetExecutingAssembly();
			FileInfo fi = new FileInfo(a.ManifestModule.FullyQualifiedName);
			String sInfo = fi.Name;
			sInfo += "\r\n" + fi.LastWriteTime.ToString(Language.GetDateTimeFormat);
			sInfo += "\r\nPLC editor version: " + 33.ToString();
			sInfo += "\r\nPLC file version: " + base.PlcProgram.FileVersion.ToString();
			VELRETORMessageBox.Show( this, sInfo, VerLang,  VELRETORMessageBoxButtons.OK, VELRETORMessageBoxIcon.Information );
		}

		protected override void MenuItemEnabled()
		{
			base.MenuItemEnabled ();
		}

		// PC
		public override void miImport_xls_Command()
		{
			FileDialogOpenNew fDlg = new FileDialogOpenNew(this);
			fDlg.Filter = QuareLin_Language.xls_Opendoc + "|*.xls";
			ImportSymbolxls symb_xls = null;
			if (DialogResult.OK == fDlg.ShowDialog())
			{
				if (VELRETORMessageBox.Show(this, CommonText.TextImportThisFile + "\r\n" + fDlg.FileName, QuareLin_Language.do_importing, VELRETORMessageBoxButtons.YesNo, VELRETORMessageBoxIcon.Question, VELRETORMessageBoxDefaultButton.Button2) != VELRETORDialogResult.Yes)
				{
					return;			// Escape
				}
	
				if (App == null)
					App = new Excel.ApplicationClass();

				try
				{
					symb_xls = new ImportSymbolxls(fDlg.FileName, App, fSymbolicView, Location.X + this.Width / 2, Location.Y + this.Height / 2);
					symb_xls.do_ImportEvent += new ImportSymbolxls.Import_SymbolEvent(One_Symbol_Import);
					if (symb_xls != null)
						symb_xls.ShowDialog();
					symb_xls.do_ImportEvent -= new ImportSymbolxls.Import_SymbolEvent(One_Symbol_Import);
				}
				catch (Exception exp)
				{
					if(exp.Message.StartsWith(QuareLin_Language.Handled_string))
					{
						string exp_msg = exp.Message.Replace(QuareLin_Language.Handled_string, "");
						VELRETORMessageBox.Show(this, exp_msg);	
					}
					else
					{
						VELRETORMessageBox.Show(this, QuareLin_Language.unhandled_exception + ": " + exp.Message);	// unhandled generally!
					}
				}
				ActiveLadder.Refresh ();
				ActiveLadder.Invalidate();
			}
			fDlg.Dispose();
		}

		// PC
		public override void miExport_xls_Command()
		{
			FileDialogSaveNew fDlg = new FileDialogSaveNew(this);
			fDlg.Filter = QuareLin_Language.xls_Opendoc + "|*.xls";
			ExportSymbolxls symb_xls;
			try
			{
				symb_xls = null;
				if (DialogResult.OK == fDlg.ShowDialog())
				{
					if (App == null)
						App = new Excel.ApplicationClass();
				symb_xls = new ExportSymbolxls(fDlg.FileName, App, fSymbolicView, Location.X + this.Width / 2, Location.Y + this.Height / 2);
				symb_xls.ShowDialog();
				}
				fDlg.Dispose();
			}
			catch (Exception exp)
			{
				if(exp.Message.StartsWith(QuareLin_Language.Handled_string))
				{
					string exp_msg = exp.Message.Replace(QuareLin_Language.Handled_string, "");
					VELRETORMessageBox.Show(this, exp_msg);	
				}
				else
				{
					VELRETORMessageBox.Show(this, QuareLin_Language.unhandled_exception + ": " + exp.Message);			// unhandled generally!
				}
			}
		}

		// PC
		public override void miSymbolsCopy_Command()
		{
			try
			{
				string outText = "";
				int symbsCount = 0;
				for (int i=0; i<fSymbolicView.SelectedItems.Count; i++)
				{
					PlcSymb.tPlcSymb symb = fSymbolicView.PlcSymbTable.GetSymb(fSymbolicView.SelectedItems[i].SubItems[0].Text);
					outText += symb.Name + "\t";
					outText += symb.AddressRefStr + "\t";
					outText += symb.Comment + "\t";
					outText += symb.Group;
					outText += "\r\n";
					symbsCount++;
				}

				if (outText != "")
				{
					Clipboard.SetText(outText);
					myStatusBar.Text = QuareLin_Language.do_copied_symbols + ": " + symbsCount;
				}
			}
			catch (Exception exp)
			{
				VELRETORMessageBox.Show(this, exp.Message);
			}
		}
		
		// PC
		public override void miSymbolsPaste_Command()
		{
			if (EditDisabled)
				return;

			try
			{
				string[] rows = Clipboard.GetText().Split(new string[]{"\r\n"}, StringSplitOptions.RemoveEmptyEntries);

				eAskUsr AskUser = eAskUsr.AllEnable;
				bool Overwrite = false;
				int symbsCount = 0;
				for (int i=0; i<rows.Length; i++)
				{
					string[] Nws = rows[i].Split(new Char[]{'\t'});
					if (One_Symbol_Import(Nws, ref Overwrite, ref AskUser))
						symbsCount++;
				}

				if (fSymbolicView.SortByPhysical)
					fSymbolicView.SortByPhys();
				else if (fSymbolicView.SortBySymbol)
					fSymbolicView.SortBySym();

				myStatusBar.Text = QuareLin_Language.do_inserted_symbols + ": " + symbsCount;
			}
			catch (Exception exp)
			{
				VELRETORMessageBox.Show(this, exp.Message);
			}
			ActiveLadder.Refresh ();
			ActiveLadder.Invalidate();
		}

		private bool One_Symbol_Import(string[] sNewSymb, ref bool Overwrite, ref eAskUsr AskUser)
		{
			return One_Symbol_Import(sNewSymb, ref Overwrite, ref AskUser, false, true);
		}

		public bool One_Symbol_Import(string[] sNewSymb, ref bool Overwrite, ref eAskUsr AskUser, bool VELRETOR_6_format, bool ReadGroup)
		{
			bool isInserted = false;

			if (sNewSymb.Length < 3)
				return false;

			string[] symbData = {"", "", ""};
			if (VELRETOR_6_format)
			{
				if (sNewSymb.Length < 6)
					return false;
				symbData[0] = sNewSymb[3];
				symbData[1] = sNewSymb[4];
				symbData[2] = sNewSymb[5];
			}

			PlcSymb.tPlcSymb symb = new PlcSymb.tPlcSymb(base.PlcProgram.SymbolicView.PlcSymbTable);
			tPlcSymb.GroupEnum Group = tPlcSymb.GroupEnum.Normal;
            if (ReadGroup && 3 < sNewSymb.Length)
			{
				if		(sNewSymb[3] == tPlcSymb.GroupEnum.Normal.ToString()) Group = tPlcSymb.GroupEnum.Normal;
				else if (sNewSymb[3] == tPlcSymb.GroupEnum.Import.ToString()) Group = tPlcSymb.GroupEnum.Import;
				else if (sNewSymb[3] == tPlcSymb.GroupEnum.NC .ToString()) 
				{
					if ((AskUser & eAskUsr.Show_NCSymbPasteErr) == 0)
						return false;
					if (!AskShowErrorAgain(this, QuareLin_Language.nc_symbol_paste_err + "! \""  + sNewSymb[0] + "\"", "")) AskUser &= ~eAskUsr.Show_NCSymbPasteErr;
					return false;
				}
				else if (sNewSymb[3] == null || sNewSymb[3] == "")
					Group = tPlcSymb.GroupEnum.Normal;
				else
					return false;
			}
			// dont change order of operation
			if (0 > symb.GetReferenceData(sNewSymb[1], ref symbData) && !AddSymbolForm.CheckNewTextStatic(sNewSymb[1]))
			{
				if ((AskUser & eAskUsr.Show_InvalidAddress) == 0)
					return false;
				if (!AskShowErrorAgain(this, QuareLin_Language.invalid_address + ": \""  + sNewSymb[1] + "\"", "")) AskUser &= ~eAskUsr.Show_InvalidAddress;
				return false;
			}
			
			if (0 < sNewSymb[0].Length)
			{
				if (symbData[0] != "")
				{
					PlcSymb.tPlcSymb findSymb = base.PlcProgram.SymbolicView.PlcSymbTable.GetSymb(symbData[0]);
					if (findSymb == null)
					{
						if ((AskUser & eAskUsr.Show_InvalidBase) == 0)
							return false;
						if (!AskShowErrorAgain(this, QuareLin_Language.invalid_base + ": \""  + symbData[0] + "\"", "")) AskUser &= ~eAskUsr.Show_InvalidBase;
						return false;
					}
					sNewSymb[1] = "";
					bool badRefOffs = false;
					try
					{
						foreach (char c in symbData[1])
							if (c < '0' || '9' < c) badRefOffs = true;

						if (!badRefOffs)
							if (Config.NumberPlcMemSize <= Convert.ToInt32(symbData[1]) + findSymb.Index) badRefOffs = true;
					}
					catch
					{
						badRefOffs = true;
					}

					if (badRefOffs)
					{
						if ((AskUser & eAskUsr.Show_InvalidRefOffs) == 0)
							return false;
						if (!AskShowErrorAgain(this, QuareLin_Language.invalid_refoffs + ": \""  + symbData[1] + "\"", "")) AskUser &= ~eAskUsr.Show_InvalidRefOffs;
						return false;
					}
					
					// Calculated ref+bit, if it goes over a byte type, then an exception will be thrown
					bool IsInvalidBitRef = false;
					try
					{
						if (symbData[2] != null && symbData[2] != "")
						{
							if (symbData[2] == "-1")
							{
								symbData[2] = "";
							}
							else
							{
								int Bit = Convert.ToInt32(symbData[2]);
								int Type = Convert.ToInt32(findSymb.Type);
								int calcBit = Bit;
								if (0 <= Type) calcBit = Bit + Type;

								if(Bit <0 || 31 < Bit || calcBit < 0 || 31 < calcBit)
									IsInvalidBitRef = true;
							}
						}
					}
					catch
					{
						IsInvalidBitRef = true;
					}
					
					if (IsInvalidBitRef)
					{
						if ((AskUser & eAskUsr.Show_InvalidRefBit) == 0)
							return false;
						if (!AskShowErrorAgain(this, QuareLin_Language.invalid_refbit + ": \""  + symbData[2] + "\"", "")) AskUser &= ~eAskUsr.Show_InvalidRefBit;
						return false;
					}
				}
			}
			else
			{
				if ((AskUser & eAskUsr.Show_InvalidSymbName) == 0)
					return false;
				if (!AskShowErrorAgain(this, QuareLin_Language.invalid_symbolic_name + ": \"" + sNewSymb[0] + "\"", "")) AskUser &= ~eAskUsr.Show_InvalidSymbName;
				return false;
			}
			if (AddSymbolForm.AllNum(sNewSymb[0][0].ToString()))
			{
				if ((AskUser & eAskUsr.Show_InvalidSymbName) == 0)
					return false;
				if (!AskShowErrorAgain(this, QuareLin_Language.invalid_symbolic_name + ": \"" + sNewSymb[0] + "\"", "")) AskUser &= ~eAskUsr.Show_InvalidSymbName;
				return false;
			}
			foreach (char c in sNewSymb[0])
			{
				if (!AddSymbolForm.IsSymbolicCharacter(c))
				{
					if ((AskUser & eAskUsr.Show_InvalidSymbName) == 0)
						return false;
					if (!AskShowErrorAgain(this, QuareLin_Language.invalid_symbolic_name + ": \"" + sNewSymb[0] + "\"", "")) AskUser &= ~eAskUsr.Show_InvalidSymbName;
					return false;
				}
			}

			if (Overwrite)
			{
				tPlcSymb oldSymb = null;
				if (base.PlcProgram.SymbolicView.PlcSymbTable.GetSymb(sNewSymb[0], out oldSymb))
				{
					if (!base.PlcProgram.SymbolicView.PlcSymbTable.DelSymb(sNewSymb[0]))
					{
						if ((AskUser & eAskUsr.Show_OverwriteErr) == 0)
							return false;
						if (!AskShowErrorAgain(this, QuareLin_Language.invalid_overwriteerr + ": \""  + sNewSymb[0] + "\"", "")) AskUser &= ~eAskUsr.Show_OverwriteErr;
						return false;
					}
				}
			}

			isInserted = base.PlcProgram.SymbolicView.PlcSymbTable.AddSymb(sNewSymb[0], sNewSymb[1], sNewSymb[2], symbData[0], symbData[1], symbData[2], Group);
			
			if (0 < ((int)AskUser & 1))
			{	// Ask the user it should change
				if (!isInserted)
				{
					tPlcSymb newSymb = base.PlcProgram.SymbolicView.PlcSymbTable.GetSymb(sNewSymb[0]);
					if (newSymb.Group == tPlcSymb.GroupEnum.NC)
					{
						if ((AskUser & eAskUsr.Show_NCSymbOwrErr) == 0)
							return false;
						if (!AskShowErrorAgain(this, QuareLin_Language.nc_symbol_overwrite_err + "! \""  + sNewSymb[0] + "\"", "")) AskUser &= ~eAskUsr.Show_NCSymbOwrErr;
						return false;
					}
					string sNewMsg = QuareLin_Language.plcsymb_exist_overwrite_1 + " \"" + newSymb.Name + "\" " + QuareLin_Language.plcsymb_exist_overwrite_2 + "\r\n" + QuareLin_Language.plcsymb_exist_overwrite_3 + ": ";
					if(newSymb.BaseName == "" || newSymb.BaseName == null)
						sNewMsg += newSymb.AddStr;
					else
					{
						sNewMsg += newSymb.BaseName + " | " + newSymb.Offset;
						if (0 <= newSymb.Bit) sNewMsg += " | " + newSymb.Bit;
					}
					sNewMsg += "\r\n" + QuareLin_Language.plcsymb_exist_overwrite_4 + ": ";
					if(symbData[0] == "")
						sNewMsg += sNewSymb[1];
					else
					{
						sNewMsg += symbData[0] + " | " + symbData[1];
						if (symbData[2] != "-1" && symbData[2] != "") sNewMsg += " | " + symbData[2];
					}

					VELRETORDialogResult result = VELRETORMessageBox.Show(this, sNewMsg, QuareLin_Language.Symbol_overwrite, VELRETORMessageBoxButtons.YesNoAll, VELRETORMessageBoxIcon.Question, VELRETORMessageBoxDefaultButton.Button2);
					switch (result)
					{
						case VELRETORDialogResult.YesToAll:
							Overwrite = true;
							if (base.PlcProgram.SymbolicView.PlcSymbTable.DelSymb(sNewSymb[0]))
								isInserted = base.PlcProgram.SymbolicView.PlcSymbTable.AddSymb(sNewSymb[0], sNewSymb[1], sNewSymb[2], symbData[0], symbData[1], symbData[2], Group);
							else
							{
								if ((AskUser & eAskUsr.Show_OverwriteErr) == 0)
									return false;
								if (!AskShowErrorAgain(this, QuareLin_Language.invalid_overwriteerr + ": \""  + sNewSymb[0] + "\"", "")) AskUser &= ~eAskUsr.Show_OverwriteErr;
								return false;
							}
							break;

						case VELRETORDialogResult.Yes:
							if (base.PlcProgram.SymbolicView.PlcSymbTable.DelSymb(sNewSymb[0]))
								isInserted = base.PlcProgram.SymbolicView.PlcSymbTable.AddSymb(sNewSymb[0], sNewSymb[1], sNewSymb[2], symbData[0], symbData[1], symbData[2], Group);
							else
							{
								if ((AskUser & eAskUsr.Show_OverwriteErr) == 0)
									return false;
								if (!AskShowErrorAgain(this, QuareLin_Language.invalid_overwriteerr + ": \""  + sNewSymb[0] + "\"", "")) AskUser &= ~eAskUsr.Show_OverwriteErr;
								return false;
							}
							break;

						case VELRETORDialogResult.NoToAll:
							AskUser &= ~eAskUsr.SymbExistOverwriteAsk;
							break;
					}
				}	
			}
			if (!Modified)
				if(isInserted)
					Modified = true;

			return isInserted;
		}

		private bool AskShowErrorAgain(NCTlib.VELRETORFormBase fatherForm, string Msg, string Caption)
		{
			Rectangle father = new Rectangle();
			if (fatherForm != null)
				father = new Rectangle(fatherForm.Location, fatherForm.Size);
			if (DialogResult.Ignore == new MessageCheckBox(father, Msg, Caption).ShowDialog())
				return false;
			return true;
		}	
	}
}
