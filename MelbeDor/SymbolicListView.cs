/*
 * Shows a PLC symbol table in a details list view and keeps the visible rows (base.Items) in step
 * with PlcSymbTable. Edits change the table and then either add or remove the matching row
 * directly, or rebuild all rows through SortBySym or SortByPhys, and most of them set fModified.
 * The sort methods refill the rows from the table in symbol or physical order, pass each entry
 * through the overridable SetFilter, and refocus the row that had focus before. Context-menu and
 * key commands go to the PlcForm behind PlcProgram, so PlcProgram must be set before they can
 * work; its setter also enables the menu. Binary save/load, text import/export and consistency
 * checks complete the class.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using AlnoTo;
using NCTlib;


using System.IO;


namespace MelbeDor
{
	public class SymbolicListView : SortedListView
	{
		/// <summary>
		/// Wraps base.Items and this view, and is exposed through the Items property that hides the
		/// inherited one.
		/// </summary>
		private SymbolicListViewItemCollection SymItems;
		private PlcProgram fPlcProgram;

		/// <summary>
		/// Declared with new, so these hide the inherited h1 and h2 members inside this class.
		/// </summary>
		private new ColumnHeader h1 = new ColumnHeader();
		private new ColumnHeader h2 = new ColumnHeader();
		private ColumnHeader h3 = new ColumnHeader();
		private ColumnHeader h4 = new ColumnHeader();
		private ColumnHeader h5 = new ColumnHeader();
		private ColumnHeader h6 = new ColumnHeader();
		private ColumnHeader h7 = new ColumnHeader();

		/// <summary>
		/// These record which order was applied last, so that bulk edits can re-sort the same way;
		/// each sort method sets one flag and clears the other.
		/// </summary>
		public bool SortBySymbol = true;
		public bool SortByPhysical = false;

		/// <summary>
		/// Walks the table in physical order and stops at the first symbol flagged damaged, whose
		/// name goes into the exception text; Open sets that flag when a symbol's base cannot be
		/// found.
		/// </summary>
		public void CheckDamaged()
		{
			PlcSymb.tPlcSymb ps = new PlcSymb.tPlcSymb(PlcSymbTable);
			PlcSymbTable.GetByPhysInit();
			while(PlcSymbTable.GetByPhysNext(ref ps))
			{
				if(ps.damaged)
				{
					throw new ApplicationException(ps.Name+" is damaged. Please fix it.");
				}
			}
		}

		public void Compare(SymbolicListView s) //check all Items
		{
			SymItems.Compare(s.SymItems);
		}
		#region  Compostiie Search with symbols
		public bool GetSymb(string Symb, out PlcSymb.tPlcSymb PlcSymb)
		{
			return PlcSymbTable.GetSymb(Symb, out PlcSymb);
		}
		public PlcSymb.tPlcSymb GetSymb(string Symb)
		{
			return PlcSymbTable.GetSymb(Symb);
		}
		public void GetBySymbInit()
		{
			PlcSymbTable.GetBySymbInit();
		}
		public bool GetBySymbNext(ref PlcSymb.tPlcSymb PlcSymb)
		{
			return PlcSymbTable.GetBySymbNext(ref PlcSymb);
		}
		public void GetByPhysInit()
		{
			PlcSymbTable.GetByPhysInit();
		}
		public bool GetByPhysNext(ref PlcSymb.tPlcSymb PlcSymb)
		{
			return PlcSymbTable.GetByPhysNext(ref PlcSymb);
		}
		public void LoadNCSymbols()
		{
			PlcSymbTable.LoadFromCpp();
			// The table changed but the rows did not, so re-sorting in the current order rebuilds
			// the rows from the table.
			if (SortBySymbol) SortBySym();
			if (SortByPhysical) SortByPhys();
			fModified=true;
		}
		public void DeleteAllNCSymbols()
		{
			PlcSymbTable.DeleteGroup(PlcSymb.tPlcSymb.GroupEnum.NC);
			if (SortBySymbol) SortBySym();
			if (SortByPhysical) SortByPhys();
			fModified=true;
		}
		public void DeleteAllImportedSymbols()
		{
			PlcSymbTable.DeleteGroup(PlcSymb.tPlcSymb.GroupEnum.Import);
			if (SortBySymbol) SortBySym();
			if (SortByPhysical) SortByPhys();
			fModified=true;
		}
		public SymbolicListViewItemCollection Items
		{
			get
			{
				return SymItems;
			}
		}
		/// <summary>
		/// Adds the symbol to the table in the Normal group, then looks it up by name to get its
		/// list row, so the table entry and the visible row are the same item.
		/// </summary>
		public void AddItems(string iSymbolicName, string iPhysAddr, string iRemark,
							string iBase, string iOffset, string iBit)
		{
			PlcSymbTable.AddSymb(iSymbolicName, iPhysAddr,  iRemark, iBase,
								 iOffset,  iBit, PlcSymb.tPlcSymb.GroupEnum.Normal);

			base.Items.Add(PlcSymbTable.GetSymb(iSymbolicName).ListViewItem);
			fModified=true;
		}

		public void AddItems(PlcSymb.tPlcSymb newItem)
		{
			PlcSymbTable.AddSymb(newItem);

			base.Items.Add(newItem.ListViewItem);
			fModified=true;
		}
		public void ClearItems()
		{
			base.Items.Clear();
			PlcSymbTable.Clear();
			fModified=true;
		}
		/// <summary>
		/// The name is read from column 0 before RemoveAt, because index i refers to another row
		/// after the removal, and DelSymb needs the name.
		/// </summary>
		public void RemoveAtItems(int i)
		{

			string name = base.Items[i].SubItems[0].Text;
			base.Items.RemoveAt(i);
			PlcSymbTable.DelSymb(name);
			fModified=true;
		}
		#endregion Compostiie Search with symbols


		public SymbolicListView(): base()
		{
			View = System.Windows.Forms.View.Details;

			h1.Text = PLC_Language.SymCol1;
			h2.Text = PLC_Language.SymCol2;
			h3.Text = PLC_Language.SymCol3;
			h4.Text = PLC_Language.SymCol4;
			h5.Text = PLC_Language.SymCol5;
			h6.Text = PLC_Language.SymCol6;
			h7.Text = PLC_Language.SymCol7;
			h1.Width = 86;
			h2.Width = 60;
			h3.Width = 60;
			h4.Width = 60;
			h5.Width = 60;
			h6.Width = 60;
			h7.Width = 60;

			Columns.Add(this.h1);
			Columns.Add(this.h2);
			Columns.Add(this.h3);
			Columns.Add(this.h4);
			Columns.Add(this.h5);
			Columns.Add(this.h6);
			Columns.Add(this.h7);
			Columns[0].Width = 86;
			Columns[1].Width = 60;
			// In WinForms a width of -2 sizes a column to fit its header text, so columns 2 to 6
			// replace the 60 set above.
			Columns[2].Width = -2;
			Columns[3].Width = -2;
			Columns[4].Width = -2;
			Columns[5].Width = -2;
			Columns[6].Width = -2;



			SymItems = new SymbolicListViewItemCollection(base.Items, this);

			// Enter and Delete are handled on key release here, while Ctrl+C and Ctrl+V are
			// handled in OnKeyDown.
			this.KeyUp += new KeyEventHandler(this.SymbolicListView_KeyUp);
			
			SetContextMenu();
		}

		/// <summary>
		/// Builds the menu while fPlcProgram is still null, so the items in the null branch start
		/// disabled. Copy and Paste are added last, and SetMenuEnable relies on that order.
		/// </summary>
		private void SetContextMenu()
		{
			System.Windows.Forms.ContextMenu myCM = new System.Windows.Forms.ContextMenu();

			MenuItem miFindAllRef= new MenuItem();
			MenuItem miDelete= new MenuItem();
			MenuItem miEdit= new MenuItem();
			MenuItem miAdd= new MenuItem();
			MenuItem miCheck = new MenuItem();
			MenuItem miSortBySym = new MenuItem();
			MenuItem miSortByPhys = new MenuItem();
			MenuItem miAddSimilar = new MenuItem();
			MenuItem miNewBasedOnThis = new MenuItem();
			MenuItem miLoadNC = new MenuItem();
			MenuItem menuItemDelNC = new MenuItem();
			MenuItem menuDelImported = new MenuItem();
			MenuItem menuCopy = new MenuItem();
			MenuItem menuPaste = new MenuItem();
		
		

			miFindAllRef.Click +=new EventHandler(this.miSymFindAllRef_Click);
			miDelete.Click +=new EventHandler(this.miSymDelete_Click);
			miEdit.Click +=new EventHandler(this.miSymEdit_Click);
			miAdd.Click +=new EventHandler(this.miSymAdd_Click);
			miCheck.Click +=new EventHandler(this.miSymCheck_Click);
			miSortBySym.Click +=new EventHandler(this.miSymSortBySym_Click);
			miSortByPhys.Click +=new EventHandler(this.miSymSortByPhys_Click);
			miLoadNC.Click +=new EventHandler(this.miLoadNC_Click);
			menuItemDelNC.Click +=new EventHandler(this.menuItemDelNC_Click);
			menuDelImported.Click +=new EventHandler(this.menuDelImported_Click);
			menuCopy.Click += new EventHandler(this.menuCopy_Click);
			menuPaste.Click += new EventHandler(this.menuPaste_Click);
			miAddSimilar.Click +=new EventHandler(this.miAddSimilar_Click);
			miNewBasedOnThis.Click +=new EventHandler(this.miNewBasedOnThis_Click);
			
			

			miFindAllRef.Text=PLC_Language.miSymFindAllRefText;
			miDelete.Text =PLC_Language.miSymDeleteText;
			miEdit.Text =PLC_Language.miSymEditText;
			miAdd.Text =PLC_Language.miSymAddText;
			miCheck.Text = PLC_Language.miSymCheckText;
			miSortBySym.Text = PLC_Language.miSymSortBySymText;
			miSortByPhys.Text = PLC_Language.miSymSortByPhysText;
			miLoadNC.Text = PLC_Language.miLoadNCText;
			menuItemDelNC.Text = PLC_Language.menuItemDelNCText;
			menuItemDelNC.Enabled = false;
			menuDelImported.Text = PLC_Language.menuDelImportedText;
			menuCopy.Text = PLC_Language.miCopyText + " (Ctrl+C)";
			menuPaste.Text = PLC_Language.miPasteText + " (Ctrl+V)";
			miAddSimilar.Text =PLC_Language.miAddSimilarText;
			miNewBasedOnThis.Text =PLC_Language.miNewBasedOnThisText;

			
			// Sort, copy and paste stay enabled without a program, because the sort handlers can
			// sort locally.
			if(fPlcProgram==null)
			{
				miFindAllRef.Enabled = false;
				miDelete.Enabled = false;
				miEdit.Enabled = false;
				miAdd.Enabled = false;
				miCheck.Enabled = false;
				miAddSimilar.Enabled = false;
				miNewBasedOnThis.Enabled = false;
			}

			myCM.MenuItems.Add(miFindAllRef);
			myCM.MenuItems.Add(miDelete);
			myCM.MenuItems.Add(miEdit);
			myCM.MenuItems.Add(miAdd);
			myCM.MenuItems.Add(miCheck);
			myCM.MenuItems.Add(miSortBySym);
			myCM.MenuItems.Add(miSortByPhys);
			myCM.MenuItems.Add(miAddSimilar);
			myCM.MenuItems.Add(miNewBasedOnThis);
			myCM.MenuItems.Add(menuCopy);
			myCM.MenuItems.Add(menuPaste);
			
			this.ContextMenu = myCM;
		}

		private void menuPaste_Click(object sender, EventArgs e)
		{
			((PlcForm)this.PlcProgram.ParentForm).miSymbolsPaste_Command();
		}

		private void menuCopy_Click(object sender, EventArgs e)
		{
			((PlcForm)this.PlcProgram.ParentForm).miSymbolsCopy_Command();
		}

		private void menuDelImported_Click(object sender, EventArgs e)
		{
			( (PlcForm) this.PlcProgram.ParentForm).menuDelImported_Command(((MenuItem)sender).Text);
		}

		private void menuItemDelNC_Click(object sender, EventArgs e)
		{
			( (PlcForm) this.PlcProgram.ParentForm).menuItemDelNC_Command(((MenuItem)sender).Text);
		}

		private void miLoadNC_Click(object sender, EventArgs e)
		{
			( (PlcForm) this.PlcProgram.ParentForm).miLoadNC_Command();
		}

		/// <summary>
		/// With a program set, the owning form runs the sort; without one, the view sorts itself,
		/// which avoids the exception from the PlcProgram getter.
		/// </summary>
		private void miSymSortByPhys_Click(object sender, EventArgs e)
		{
			if(fPlcProgram!=null)
			{
				((PlcForm)this.PlcProgram.ParentForm).SortByPhysical_Command();
				return;
			}
			SortByPhys();
		}
		private void miSymSortBySym_Click(object sender, EventArgs e)
		{
			if(fPlcProgram!=null)
			{
				((PlcForm)this.PlcProgram.ParentForm).SortBySymbol_Command();
				return;
			}
			SortBySym();
		}
		private void miSymCheck_Click(object sender, EventArgs e)
		{
			((PlcForm)this.PlcProgram.ParentForm).CheckSymBut_Command();
		}
		private void miSymAdd_Click(object sender, EventArgs e)
		{
			((PlcForm)this.PlcProgram.ParentForm).AddSymbolicNameBut_SubCommand("");
		}
		private void miNewBasedOnThis_Click(object sender, EventArgs e)
		{
			((PlcForm)this.PlcProgram.ParentForm).AddRefSymbolicNameBut_SubCommand();
		}
		private void miAddSimilar_Click(object sender, EventArgs e)
		{
			((PlcForm)this.PlcProgram.ParentForm).AddSameSymbolicNameBut_SubCommand();
		}

		private void miSymEdit_Click(object sender, EventArgs e)
		{
			((PlcForm)this.PlcProgram.ParentForm).EditSymbolicNameButton_Command();
		}
		private void miSymDelete_Click(object sender, EventArgs e)
		{
			((PlcForm)this.PlcProgram.ParentForm).DelItemBut_Command(((MenuItem)sender).Text);
		}
		private void miSymFindAllRef_Click(object sender, EventArgs e)
		{
			((PlcForm)this.PlcProgram.ParentForm).FindAllRefButton_Command();
		}

		/// <summary>
		/// Enter opens the editor and Delete runs the form's delete command with that form's menu
		/// text. Any exception, including the one raised when PlcProgram is unset, is swallowed.
		/// </summary>
		private void SymbolicListView_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if(e.KeyCode==Keys.Return)
					((PlcForm)this.PlcProgram.ParentForm).EditSymbolicNameButton_Command();
				if(e.KeyCode==Keys.Delete)
				{
					string menutext = ((MenuItem)((PlcForm)this.PlcProgram.ParentForm).miSymDelete).Text;
					((PlcForm)this.PlcProgram.ParentForm).DelItemBut_Command(menutext);
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Ctrl+C and Ctrl+V are recognized only when Alt is not pressed. base.OnKeyDown runs
		/// afterwards in every case, so normal list-view key handling still happens.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			try
			{
				if ((e.Control) && (!e.Alt) && e.KeyCode == Keys.C)
				{
					((PlcForm)this.PlcProgram.ParentForm).miSymbolsCopy_Command();
				}
				else if ((e.Control) && (!e.Alt) && e.KeyCode == Keys.V)
				{
					((PlcForm)this.PlcProgram.ParentForm).miSymbolsPaste_Command();				
				}
			}
			catch
			{
			}
			base.OnKeyDown(e);
		}

		/// <summary>
		/// Writes only the rows currently shown, one line each, with every cell followed by a tab,
		/// including the last one.
		/// </summary>
		public void Export(StreamWriter sw)
		{
			foreach(ListViewItem iitem in base.Items)
			{
				foreach(ListViewItem.ListViewSubItem isubitem in iitem.SubItems)
				{
					sw.Write(isubitem.Text);
					sw.Write('\t');
				}
				sw.WriteLine();
			}
		}

		/// <summary>
		/// Collects the NC-group symbols first, because their count has to be written before the
		/// records. Symbols are saved in symbol order.
		/// </summary>
		public void SaveNCSyms(BinaryWriter bw)
		{
			PlcSymb.tPlcSymb ps = new PlcSymb.tPlcSymb(PlcSymbTable);
			PlcSymbTable.GetBySymbInit();
			List<PlcSymb.tPlcSymb> ncs = new List<PlcSymb.tPlcSymb>();
			while(PlcSymbTable.GetBySymbNext(ref ps))
			{
				if (ps.Group== PlcSymb.tPlcSymb.GroupEnum.NC)
				{
					ncs.Add(ps);
				}
			}
			bw.Write(ncs.Count);
			foreach(PlcSymb.tPlcSymb i in ncs)
			{
				i.Save(bw);
			}
		}
		
		/// <summary>
		/// Warns if the row count and table count differ but still saves. The output is the table
		/// count followed by every table symbol in symbol order, whatever SetFilter hides.
		/// </summary>
		public void Save(BinaryWriter bw)
		{

			if(Items.Count != PlcSymbTable.Count)
			{
				VELRETORMessageBox.Show("Error: Items.Count != PlcSymbTable.Count");
			}

			// heveder
			bw.Write(PlcSymbTable.Count);

			//data
			PlcSymb.tPlcSymb ps = new PlcSymb.tPlcSymb(PlcSymbTable);
			PlcSymbTable.GetBySymbInit();
			while(PlcSymbTable.GetBySymbNext(ref ps))
			{
				ps.Save(bw);
			}
		}
		/// <summary>
		/// The header is read as a version and then a count. Versions below 6 are rejected after
		/// both are read. Each record is read with that version and added to both the rows and the
		/// table.
		/// </summary>
		public void OpenNcSyms(BinaryReader br)
		{
			PlcForm pf = ((PlcForm)this.PlcProgram.ParentForm);
			//heveder
			int fileVer = br.ReadInt32();
			int Count = br.ReadInt32();
			if(fileVer <6)
			{
				throw new ApplicationException("Invalid file");
			}
			
			//data
			for(int i=0;i<Count;i++)
			{
				PlcSymb.tPlcSymb ps = new PlcSymb.tPlcSymb(PlcSymbTable);
				ps.Open(br,fileVer);
					base.Items.Add(ps.ListViewItem);
					PlcSymbTable.AddSymb(ps);

			}
			
			fModified=true;
		}

		/// <summary>
		/// The getter throws instead of returning null, so every form command fails until a program
		/// is assigned. The setter enables or disables the menu to match.
		/// </summary>
		public PlcProgram PlcProgram 
		{
			get
			{
				if (fPlcProgram == null)
				{
					throw new ApplicationException("PlcProgram is null");
				}
				return fPlcProgram;
			}
			set
			{
				this.fPlcProgram = value;
				if(fPlcProgram != null)
                    SetMenuEnable(true);
                else
                    SetMenuEnable(false);
			}

		}
		
		/// <summary>
		/// Toggles every menu item except the last two, which are Copy and Paste. With the eleven
		/// items built in SetContextMenu, that is indexes 0 to 8.
		/// </summary>
		public void SetMenuEnable(bool enabled)
		{
			for(int i = 0; i < ContextMenu.MenuItems.Count - 2; i++)
			{
				this.ContextMenu.MenuItems[i].Enabled = enabled;
			}
		}

		/// <summary>
		/// Clears the rows and the table without setting fModified, unlike ClearItems.
		/// </summary>
		public void New()
		{
			base.Items.Clear();
			PlcSymbTable.Clear();
		}
		
		///<summary>Sort symbols by Symbolic name</summary>
		public override void SortBySym()
		{
			SortBySymbol = true;
			SortByPhysical = false;
			// Remembers the focused row so it can be selected again by its column-0 name after the
			// rebuild. If no row has a matching name, nothing is selected.
			ListViewItem lvi = this.FocusedItem;
			PlcSymb.tPlcSymb ps = new PlcSymb.tPlcSymb(PlcSymbTable);
			base.Items.Clear();
			PlcSymbTable.GetBySymbInit();
			while(PlcSymbTable.GetBySymbNext(ref ps))
			{
				// SetFilter decides which table entries become rows. The table itself keeps every
				// symbol.
				if(SetFilter(ref ps))
				{
					base.Items.Add(ps.ListViewItem);
				}
			}
			try
			{
				if(lvi!=null)
				{
					for(int j=0; j<base.Items.Count;j++)
					{
						ListViewItem lv1 = base.Items[j];
						if(lv1.SubItems[0].Text == lvi.SubItems[0].Text)
						{
							base.Items[j].Selected = true;
							base.Items[j].Focused = true;
							EnsureVisible(j);
							break;
						}
					}
				}
			}
			catch
			{
			}
		}
		public PlcSymb.tPlcSymb.GroupEnum GetGroup(string symName)
		{
			return ((PlcSymb.tPlcSymb.GroupEnum)this.PlcSymbTable.GetSymb(symName).Group);
		}

		///<summary>Sort symbols by Physical address</summary>
		public override void SortByPhys()
		{
			SortBySymbol = false;
			SortByPhysical = true;

			ListViewItem lvi = FocusedItem;
			PlcSymb.tPlcSymb ps = new PlcSymb.tPlcSymb(PlcSymbTable);
			base.Items.Clear();
			PlcSymbTable.GetByPhysInit();
			while(PlcSymbTable.GetByPhysNext(ref ps))
			{
				if(SetFilter(ref ps))
				{
					base.Items.Add(ps.ListViewItem);
				}
			}
			try
			{
				for(int j=0; j<base.Items.Count;j++)
				{
					ListViewItem lv1 = base.Items[j];
					if(lv1.SubItems[0].Text == lvi.SubItems[0].Text)
					{
						base.Items[j].Selected = true;
						base.Items[j].Focused = true;
						EnsureVisible(j);
						break;
					}
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Accepts every symbol by default. Subclasses can override it to hide entries from both
		/// sort rebuilds.
		/// </summary>
		public virtual bool SetFilter(ref PlcSymb.tPlcSymb PlcSymb)
		{
			return true;
		}

		/// <summary>
		/// After the table repairs its physical keys, the walk in physical order leaves equal
		/// addresses next to each other, so comparing each address with the previous one finds
		/// duplicates. For addresses A, B, B, C, B is reported once; three equal entries are
		/// reported twice.
		/// </summary>
		public void CheckIt()
		{
			this.PlcSymbTable.RepairInvalidPhysKeys();
			PlcSymb.tPlcSymb ps = new PlcSymb.tPlcSymb(PlcSymbTable);
			string lastPhys="";
			string wrongs="";
			PlcSymbTable.GetByPhysInit();
			while(PlcSymbTable.GetByPhysNext(ref ps))
			{
				string phys = ps.AddStr;
				if(lastPhys==phys)
				{
					wrongs+=phys+"\r\n";
				}
				lastPhys=phys;
			}
			if(wrongs.Length==0)
			{
				VELRETORMessageBox.Show("It's OK!");
			}
			else
			{
				VELRETORMessageBox.Show("Wrong entries: \r\n"+wrongs);
			}
		}

		/// <summary>Import symbols from .def file</summary>
		public bool AddSymDefRef(StreamReader strReader)
		{
			string tmp;
			while((tmp=strReader.ReadLine())!=null)
			{
				String[] s = tmp.Split('\t');
				String[] s1 = s[0].Split('.');
				if(s.Length!=3 || s[1]=="" || s[1]==" ")
				{
					VELRETORMessageBox.Show("Invalid line: \"" + tmp + "\"");
				}
				else
				{
					PlcSymbTable.AddSymb(s[1], "", s[2], s1[0], "0", s1.Length > 1 ? s1[1] : "", PlcSymb.tPlcSymb.GroupEnum.Import);
				}
			}
			if (SortBySymbol) SortBySym();
			if (SortByPhysical) SortByPhys();
			fModified=true;
			return true;
		}

		/// <summary>
		/// OverWrite empties the view and table first. AddAndReplace deletes any symbol with the
		/// same name before adding it again. Other modes only add.
		/// </summary>
		public bool OpenAllSym(StreamReader strReader, ImportSymbolsForm.ImportResults iRes)
		{ 
			string tmp; 
			if(iRes==ImportSymbolsForm.ImportResults.OverWrite)
			{ 
				base.Items.Clear(); 
				PlcSymbTable.Clear(); 
			}
			while((tmp=strReader.ReadLine())!=null)
			{ 
				String[] s = tmp.Split('\t'); 
				if(s.Length<2)
				{ 
					VELRETORMessageBox.Show("Invalid line: \"" + tmp + "\"");
					continue;
				}
				// A line with an empty name takes its address as the name, and a two-field line
				// gets an empty remark so it takes the three-field path below.
				if(s[0].Length==0) s[0]=s[1];
				if(s.Length==2) s = new string[] {s[0], s[1], "" };
				if(iRes==ImportSymbolsForm.ImportResults.AddAndReplace)
				{
					PlcSymbTable.DelSymb(s[0]);
				}
				// Five fields add a base and offset with no bit, and six add a bit too. Any other
				// count, such as 3, 4 or 7, keeps only the name, address and remark.
				if(s.Length==5)
					PlcSymbTable.AddSymb(s[0], s[1], s[2], s[3], s[4], "", PlcSymb.tPlcSymb.GroupEnum.Import);
				else if(s.Length==6)
					PlcSymbTable.AddSymb(s[0], s[1], s[2], s[3], s[4], s[5], PlcSymb.tPlcSymb.GroupEnum.Import);
				else
					PlcSymbTable.AddSymb(s[0], s[1], s[2], "", "", "", PlcSymb.tPlcSymb.GroupEnum.Import);

			}
			if (SortBySymbol) SortBySym();
			if (SortByPhysical) SortByPhys();
			fModified=true;
			return true; 
		}

		/// <summary>
		/// The first pass links each based symbol to its base through BasedOnMe. The second pass
		/// fills the rows, so rows are added only after every link has been checked.
		/// </summary>
		internal void Open()
		{
			base.Items.Clear();
			PlcSymb.tPlcSymb ps =null;
			PlcSymbTable.GetBySymbInit();
			while(PlcSymbTable.GetBySymbNext(ref ps))
			{
				if(ps.BaseName!= "")
				{
					PlcSymb.tPlcSymb Res = GetSymb(ps.BaseName);
					// If the base is missing, the user is told, the link and offset are reset, and
					// the symbol is marked damaged so CheckDamaged will report it later.
					if(Res==null)
					{
						VELRETORMessageBox.Show((VELRETORFormBase)null,"(44) " + PLC_Language.Err44_1
							+ ps.Name + PLC_Language.Err44_2 + ps.BaseName
							+ PLC_Language.Err44_3 + ps.Name+PLC_Language.Err44_4 );
						ps.ResetBaseName();
						ps.Offset=0;
						ps.damaged=true;
					}
					else
					{
						Res.BasedOnMe.Add(ps.Name);
					}
				}
			}
			//Фаза 2 -добавить
			PlcSymbTable.GetBySymbInit();
			while(PlcSymbTable.GetBySymbNext(ref ps))
			{
				base.Items.Add(ps.ListViewItem);				
			}
		}
	}
}
