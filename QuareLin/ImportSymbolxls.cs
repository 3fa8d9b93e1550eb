/*
 * Imports PLC symbol rows from an open Excel workbook through COM interop. Every read takes the
 * selected worksheet's UsedRange into DataArray. GetRange then fills the row and column boxes from
 * the array bounds and trims the column span to the chosen layout. Preview copies the chosen cells
 * into listView1, and Import passes each row as six strings to do_ImportEvent, counting the rows
 * the handler accepts. Range and DataArray are reloaded before each read, so edits made in Excel
 * are picked up. The handlers use App, WorkBook and WorkSheet directly, so these must be assigned
 * before the form is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;

namespace QuareLin
{
	/// <summary>Column layouts of the sheet, chosen by the radio buttons.</summary>
	public enum eFormat { EPLAN_3, VELRETOR_3, VELRETOR_6 }

	public class ImportSymbolxls : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label FullPath;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label Statuslabel;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.TextBox ColumnStart;
		private System.Windows.Forms.TextBox RowStart;
		private System.Windows.Forms.TextBox RowEnd;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox ColumnEnd;
		private System.Windows.Forms.ListView listView1;

		/// <summary>
		/// COM references to Excel; each is released through FreeObject before it is replaced.
		/// </summary>
		private Excel.Application App;
		private Excel.Workbook WorkBook;
		private Excel.Worksheet WorkSheet;
		private Excel.Range Range;
		/// <summary>
		/// Values of the used range as returned by Excel, indexed from the range's top-left cell,
		/// so row 1 and column 1 are the first used cell, not necessarily A1; null when the used
		/// range is a single cell.
		/// </summary>
		private object[,] DataArray;

		/// <summary>
		/// Column layout chosen by the radio buttons; it decides the column span (2 or 5 beyond the
		/// start) and whether the first two cells are swapped.
		/// </summary>
		private eFormat Format;
		private MelbeDor.SymbolicListView SymbList;

		/// <summary>
		/// The handler receives the fields symbol-name first and returns true when the row counts
		/// as imported; Overwrite and AskUser are passed by ref so a choice stored on one row
		/// carries to the following rows of the same import.
		/// </summary>
		public delegate bool Import_SymbolEvent(string[] sNewSymb, ref bool Overwrite, ref eAskUsr AskUser, bool VELRETOR_6_format, bool ReadGroup);
		public event Import_SymbolEvent do_ImportEvent;

		private bool Overwrite;
		private eAskUsr AskUser;

		/// <summary>
		/// Bounds of DataArray from the last GetRange; they are the limits the range text boxes are
		/// validated against.
		/// </summary>
		private int nColStart;
		private int nColEnd;
		private int nRowStart;
		private int nRowEnd;

		private Point newLocation;

		/// <summary>
		/// Opens FileName in App, lists its sheets in comboBox1 and selects the active one, which
		/// reads its used range. x, y is the point the dialog is centred on (PCForm passes its own
		/// centre); SymbList is re-sorted after an import.
		/// </summary>
		public ImportSymbolxls(string FileName, Excel.Application App, MelbeDor.SymbolicListView SymbList, int x, int y)
		{
			InitializeComponent();

			this.App = App;
			this.SymbList = SymbList;
			FullPath.Text = FileName;
			newLocation = new Point(x - Width / 2, y - Height / 2);

			WorkBook = App.Workbooks.Open(FileName);
			WorkBook.NewSheet += new Excel.WorkbookEvents_NewSheetEventHandler(WorkBook_NewSheet);
			WorkBook.BeforeClose += new Excel.WorkbookEvents_BeforeCloseEventHandler(WorkBook_BeforeClose);
			App.SheetActivate += new Excel.AppEvents_SheetActivateEventHandler(App_SheetActivate);
			App.SheetChange += new Excel.AppEvents_SheetChangeEventHandler(App_SheetChange);

			// Default layout: EPLAN; its CheckedChanged sets Format and the preview columns.
			radioButton1.Checked = true;

			for (int i = 0; i < WorkBook.Sheets.Count; i++)
			{
				comboBox1.Items.Add(((Excel.Worksheet)WorkBook.Sheets[i + 1]).Name);
			}
			// Selecting the active sheet runs comboBox1_SelectedIndexChanged, which sets WorkSheet
			// and reads its used range.
			comboBox1.SelectedIndex = ((Excel.Worksheet)WorkBook.ActiveSheet).Index - 1;
		}

		/// <summary>
		/// Unhooks the Excel events, so that they no longer reach this form once it is closed, and
		/// closes the workbook the constructor opened, unsaved.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			App.SheetActivate -= new Excel.AppEvents_SheetActivateEventHandler(App_SheetActivate);
			App.SheetChange -= new Excel.AppEvents_SheetChangeEventHandler(App_SheetChange);
			WorkBook.NewSheet -= new Excel.WorkbookEvents_NewSheetEventHandler(WorkBook_NewSheet);
			WorkBook.BeforeClose -= new Excel.WorkbookEvents_BeforeCloseEventHandler(WorkBook_BeforeClose);
			WorkBook.Close(false);
			FreeObject(Range);
			FreeObject(WorkSheet);
			FreeObject(WorkBook);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.FullPath = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.Statuslabel = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.ColumnStart = new System.Windows.Forms.TextBox();
			this.RowStart = new System.Windows.Forms.TextBox();
			this.RowEnd = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.ColumnEnd = new System.Windows.Forms.TextBox();
			this.listView1 = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// comboBox1
			// 
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new System.Drawing.Point(125, 50);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(200, 21);
			this.comboBox1.TabIndex = 1;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// FullPath
			// 
			this.FullPath.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.FullPath.Location = new System.Drawing.Point(20, 20);
			this.FullPath.Name = "FullPath";
			this.FullPath.Size = new System.Drawing.Size(600, 21);
			this.FullPath.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(20, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(99, 18);
			this.label2.TabIndex = 0;
			this.label2.Text = "WorkSheet";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button1
			// 
			this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.button1.Location = new System.Drawing.Point(530, 449);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(90, 50);
			this.button1.TabIndex = 9;
			this.button1.Text = "Import";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(454, 52);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(85, 17);
			this.checkBox1.TabIndex = 0;
			this.checkBox1.Text = "Excel Visible";
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// radioButton1
			// 
			this.radioButton1.Location = new System.Drawing.Point(20, 84);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(352, 30);
			this.radioButton1.TabIndex = 2;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "EPLAN format\r\n[Physical name, Symbolic Name,  Comment]";
			this.radioButton1.UseVisualStyleBackColor = true;
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// radioButton2
			// 
			this.radioButton2.Location = new System.Drawing.Point(20, 120);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(339, 30);
			this.radioButton2.TabIndex = 3;
			this.radioButton2.TabStop = true;
			this.radioButton2.Text = "PLC SymbolList Style \r\n[Symbolic Name, Physical name, Comment]";
			this.radioButton2.UseVisualStyleBackColor = true;
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
			// 
			// radioButton3
			// 
			this.radioButton3.Location = new System.Drawing.Point(20, 156);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(352, 32);
			this.radioButton3.TabIndex = 4;
			this.radioButton3.TabStop = true;
			this.radioButton3.Text = "PLC SymbolList Style \r\n[Symbolic Name, Physical name, Comment, Base, Offset, Bit o" +
				"ffset]";
			this.radioButton3.UseVisualStyleBackColor = true;
			this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(20, 475);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(504, 23);
			this.progressBar1.TabIndex = 0;
			// 
			// Statuslabel
			// 
			this.Statuslabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.Statuslabel.Location = new System.Drawing.Point(19, 449);
			this.Statuslabel.Name = "Statuslabel";
			this.Statuslabel.Size = new System.Drawing.Size(505, 23);
			this.Statuslabel.TabIndex = 0;
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(545, 161);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 8;
			this.button2.Text = "Preview";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// ColumnStart
			// 
			this.ColumnStart.HideSelection = false;
			this.ColumnStart.Location = new System.Drawing.Point(454, 100);
			this.ColumnStart.MaxLength = 9;
			this.ColumnStart.Name = "ColumnStart";
			this.ColumnStart.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ColumnStart.Size = new System.Drawing.Size(80, 20);
			this.ColumnStart.TabIndex = 5;
			this.ColumnStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ColumnStart.WordWrap = false;
			this.ColumnStart.Validating += new System.ComponentModel.CancelEventHandler(this.ColumnStart_Validating);
			// 
			// RowStart
			// 
			this.RowStart.HideSelection = false;
			this.RowStart.Location = new System.Drawing.Point(540, 100);
			this.RowStart.MaxLength = 9;
			this.RowStart.Name = "RowStart";
			this.RowStart.Size = new System.Drawing.Size(80, 20);
			this.RowStart.TabIndex = 16;
			this.RowStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.RowStart.WordWrap = false;
			this.RowStart.Validating += new System.ComponentModel.CancelEventHandler(this.RowStart_Validating);
			// 
			// RowEnd
			// 
			this.RowEnd.HideSelection = false;
			this.RowEnd.Location = new System.Drawing.Point(540, 126);
			this.RowEnd.MaxLength = 9;
			this.RowEnd.Name = "RowEnd";
			this.RowEnd.Size = new System.Drawing.Size(80, 20);
			this.RowEnd.TabIndex = 7;
			this.RowEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.RowEnd.WordWrap = false;
			this.RowEnd.Validating += new System.ComponentModel.CancelEventHandler(this.RowEnd_Validating);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(454, 81);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 16);
			this.label7.TabIndex = 0;
			this.label7.Text = "Column";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(540, 81);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(80, 16);
			this.label8.TabIndex = 0;
			this.label8.Text = "Row";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(378, 100);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(70, 16);
			this.label9.TabIndex = 0;
			this.label9.Text = "Start";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(378, 127);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(70, 16);
			this.label10.TabIndex = 0;
			this.label10.Text = "End";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ColumnEnd
			// 
			this.ColumnEnd.HideSelection = false;
			this.ColumnEnd.Location = new System.Drawing.Point(454, 126);
			this.ColumnEnd.MaxLength = 9;
			this.ColumnEnd.Name = "ColumnEnd";
			this.ColumnEnd.ReadOnly = true;
			this.ColumnEnd.Size = new System.Drawing.Size(80, 20);
			this.ColumnEnd.TabIndex = 0;
			this.ColumnEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ColumnEnd.WordWrap = false;
			// 
			// listView1
			// 
			this.listView1.Location = new System.Drawing.Point(20, 193);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(600, 243);
			this.listView1.TabIndex = 0;
			this.listView1.UseCompatibleStateImageBehavior = false;
			// 
			// ImportSymbolxls
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(640, 515);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.RowEnd);
			this.Controls.Add(this.ColumnEnd);
			this.Controls.Add(this.RowStart);
			this.Controls.Add(this.ColumnStart);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.Statuslabel);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.radioButton3);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.FullPath);
			this.Controls.Add(this.comboBox1);
			this.DoubleBuffered = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportSymbolxls";
			this.Text = "ImportSymbolxls";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// Moves the form to newLocation once the window handle exists.
			this.Location = newLocation;
		}

		private void WorkBook_NewSheet(object Sh)
		{
			Excel.Worksheet ws = (Excel.Worksheet)Sh;
			comboBox1.Items.Add(ws.Name);
		}

		/// <summary>
		/// Keeps the combo box on the sheet activated in Excel; Worksheet.Index is 1-based and
		/// combo indices are 0-based, so the sheet with index 3 selects entry 2.
		/// </summary>
		private void App_SheetActivate(object Sh)
		{
			Excel.Worksheet ws = (Excel.Worksheet)Sh;
			int i = ws.Index - 1;
			comboBox1.SelectedIndex = i;
			comboBox1_SelectedIndexChanged_Command();
		}

		private void App_SheetChange(object Sh, Excel.Range Target)
		{
		}

		private void WorkBook_BeforeClose(ref bool Cancel)
		{
			// Cancelling the close and hiding Excel keeps the workbook open, so the dialog can go
			// on reading it.
			Cancel = true;
			App.Visible = false;
		}

		private void SetWorkSheet(int i)
		{
			FreeObject(WorkSheet);
			// Sheets is 1-based, so combo index 0 maps to Sheets[1].
			WorkSheet = (Excel.Worksheet)WorkBook.Sheets[i + 1];
			if (WorkSheet != WorkBook.ActiveSheet)
			{
				WorkSheet.Activate();
			}
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			// When returning to the dialog with Excel hidden while the box is still checked, the
			// sheet may have been edited, so the range is reloaded. Changing CheckState then fires
			// checkBox1_CheckedChanged, which sets App.Visible to the same value.
			if ((!App.Visible) && (checkBox1.CheckState == CheckState.Checked))
			{
				GetRange();
			}
			if (App.Visible)
			{
				checkBox1.CheckState = CheckState.Checked;
			}
			else
			{
				checkBox1.CheckState = CheckState.Unchecked;
			}
		}

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			comboBox1_SelectedIndexChanged_Command();
		}

		private void comboBox1_SelectedIndexChanged_Command()
		{
			if (WorkSheet != null)
			{
				int n = WorkSheet.Index;
			}
			SetWorkSheet(comboBox1.SelectedIndex);
			GetRange();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			try
			{
				do_ImportSymbol();
			}
			catch (System.Exception ex)
			{
				// Any COM or conversion failure during import is reported here instead of escaping
				// the click handler.
				NCTlib.VELRETORMessageBox.Show(new Rectangle(Location, Size), ex.Message);
			}
		}

		private bool GetRange()
		{
			FreeObject(Range);
			Range = WorkSheet.UsedRange;
			FreeObject(DataArray);
			DataArray = Range.get_Value(Excel.XlRangeValueDataType.xlRangeValueDefault) as object[,];
			bool rez = true;

			if (DataArray != null)
			{
				nRowStart = DataArray.GetLowerBound(0);
				nRowEnd = DataArray.GetUpperBound(0);
				nColStart = DataArray.GetLowerBound(1);
				nColEnd = DataArray.GetUpperBound(1);

				// The column end is fixed to start + 2 or start + 5 for the layouts, and falls
				// back to the last used column when the sheet is narrower. For example, columns
				// 1..8 with VELRETOR_6 give an end of 6.
				if ((Format == eFormat.EPLAN_3) || (Format == eFormat.VELRETOR_3))
				{
					if (nColStart + 2 <= nColEnd)
					{
						ColumnEnd.Text = (nColStart + 2).ToString();
					} else {
						ColumnEnd.Text = nColEnd.ToString();
					}
				} else if (Format == eFormat.VELRETOR_6) {
					if (nColStart + 5 <= nColEnd)
					{
						ColumnEnd.Text = (nColStart + 5).ToString();
					} else {
						ColumnEnd.Text = nColEnd.ToString();
					}
				} else {
					ColumnEnd.Text = nColEnd.ToString();
				}
			}
			else
			{
				// With no data, or a lone cell that Excel gives as a value and not as an array (no
				// layout fits in it), every bound is 0 and the result is false.
				nRowStart = 0;
				nRowEnd = 0;
				nColStart = 0;
				nColEnd = 0;
				ColumnEnd.Text = nColStart.ToString();

				rez = false;
			}

			ColumnStart.Text = nColStart.ToString();
			RowStart.Text = nRowStart.ToString();
			RowEnd.Text = nRowEnd.ToString();

			// The six-column layout is enabled only when nColEnd - nColStart is at least 5 (six
			// columns, as ColumnStart_Validating checks); otherwise the first layout is selected.
			if ((nColEnd - nColStart) < 5)
			{
				radioButton3.Enabled = false;
				radioButton1.Select();
			}
			else
			{
				radioButton3.Enabled = true;
			}
			ColumnStart.Refresh();
			ColumnEnd.Refresh();
			RowStart.Refresh();
			RowEnd.Refresh();

			return rez;
		}

		private bool DataRead()
		{
			// Transfert les données du DataArray dans ListView

			FreeObject(Range);
			Range = WorkSheet.UsedRange;
			FreeObject(DataArray);
			DataArray = Range.get_Value(Excel.XlRangeValueDataType.xlRangeValueDefault) as object[,];
			// Rows or columns deleted in Excel since the bounds were read would leave the boxes past
			// the reloaded array, so the bounds and boxes are read again, as hiding Excel does.
			if ((DataArray == null) || (nRowEnd > DataArray.GetUpperBound(0)) || (nColEnd > DataArray.GetUpperBound(1)))
				GetRange();
			int nrowStart = 0;
			int nrowEnd = 0;
			int ncolStart = 0;
			int ncolEnd = 0;
			int nColTotal;

			// Checking parameters
			try
			{
				nrowStart = Convert.ToInt32(RowStart.Text);
				nrowEnd = Convert.ToInt32(RowEnd.Text);
				ncolStart = Convert.ToInt32(ColumnStart.Text);
				ncolEnd = Convert.ToInt32(ColumnEnd.Text);
				// Preview only needs at least the layout's span, while do_ImportSymbol requires
				// exactly that span.
				nColTotal = ncolEnd - ncolStart;

				if ((Format == eFormat.EPLAN_3) || (Format == eFormat.VELRETOR_3))
				{
					if (nColTotal < 2)
					{
						return false;
					}
				}
				if (Format == eFormat.VELRETOR_6)
				{
					if (nColTotal < 5)
					{
						return false;
					}
				}
			}
			catch
			{
				return false;
			}

			// Refresh ListView header
			ListViewRefreshColumns();

			// Table de lecture
			for (int i = nrowStart; i <= nrowEnd; i++)
			{
				// The row number given to Add is overwritten by the cell mapped to sub-item 0, and
				// each inner pass appends one empty sub-item, so the row ends with one spare
				// column.
				listView1.Items.Add(i.ToString());				//Adding a new row

				for (int j = ncolStart; j <= ncolEnd; j++)
				{
					listView1.Items[i - nrowStart].SubItems.Add("");	//Adding the columns

					int k = j - ncolStart;
					// For the radioButton1 layout, the first two cells swap places (k 0 becomes 1
					// and 1 becomes 0), so the preview shows the symbolic name first, as the
					// column headers expect.
					if ((Format == eFormat.EPLAN_3) && (j - ncolStart < 2))
					{
						if (k == 0)
						{
							k = 1;
						} else if (k == 1) {
							k = 0;
						}	
					}
			
					if (DataArray[i, j] != null)
					{
						listView1.Items[i - nrowStart].SubItems[k].Text = DataArray[i, j].ToString();
					}
					else
					{
						listView1.Items[i - nrowStart].SubItems[k].Text = "";
					}
				}
			}
			return true;
		}
		
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			App.Visible = checkBox1.Checked;
			App.WindowState = Excel.XlWindowState.xlNormal;
			if ((!App.Visible))
			{
				// Hiding Excel reloads the range so that edits made while it was visible are used.
				GetRange();
			}
		}

		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			// EPLAN format
			Format = eFormat.EPLAN_3;
			ListViewRefreshColumns();
		}

		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			// PLC Style
			Format = eFormat.VELRETOR_3;
			ListViewRefreshColumns();
		}

		private void radioButton3_CheckedChanged(object sender, System.EventArgs e)
		{
			// PLC Style
			Format = eFormat.VELRETOR_6;
			ListViewRefreshColumns();
		}

		private bool do_ImportSymbol()
		{
			progressBar1.Value = 0;
			FreeObject(Range);
			Range = WorkSheet.UsedRange;

			// ---- Variables
			int nbCounter = 0;
			// Reset on each import so the overwrite choice of an earlier import does not carry
			// over.
			Overwrite = false;
			AskUser = eAskUsr.AllEnable;
			FreeObject(DataArray);
			DataArray = Range.get_Value(Excel.XlRangeValueDataType.xlRangeValueDefault) as object[,];

			if (DataArray != null)
			{
				int nrowStart = 0;
				int nrowEnd = 0;
				int ncolStart = 0;
				int ncolEnd = 0;
				int nColTotal = 0;

				// Checking parameters
				try
				{
					nrowStart = Convert.ToInt32(RowStart.Text);
					nrowEnd = Convert.ToInt32(RowEnd.Text);
					ncolStart = Convert.ToInt32(ColumnStart.Text);
					ncolEnd = Convert.ToInt32(ColumnEnd.Text);
					nColTotal = ncolEnd - ncolStart;

					if ((Format == eFormat.EPLAN_3) || (Format == eFormat.VELRETOR_3))
					{
						// Import requires the exact span of the layout; otherwise it returns with
						// the dialog still open and no message.
						if (nColTotal != 2)
						{
							return false;
						}
					}
					if (Format == eFormat.VELRETOR_6)
					{
						if (nColTotal != 5)
						{
							return false;
						}
					}
				}
				catch
				{
					return false;
				}

				// Rows or columns deleted in Excel since the boxes were filled: the bounds are read
				// again and shown, and nothing is imported until the next click.
				if ((nrowEnd > DataArray.GetUpperBound(0)) || (ncolEnd > DataArray.GetUpperBound(1)))
				{
					GetRange();
					return false;
				}

				// Progress is scaled to 0..100. Under 100 rows, each row adds 100 / rows, so 20
				// rows add 5 each. Otherwise the bar steps by 1 whenever i is a multiple of rows /
				// 100 + 1, so 250 rows step every 3rd row. The bar is set to 100 after the loop to
				// cover rounding.
				int nTotalRows = nrowEnd - nrowStart + 1;
				bool LowRowCount = (nTotalRows < 100);
				int indbRows;
				if (LowRowCount)
				{
					indbRows = 100 / nTotalRows;
				}
				else
				{
					indbRows = nTotalRows / 100 + 1;
				}

				// ---- Main Loop ----
				for (int i = nrowStart; i <= nrowEnd; i++)
				{
					//Adding the columns
					string[] sNewSymb = new string[6];

					int j = 0;
					while ((j + ncolStart <= ncolEnd) && (j < sNewSymb.Length))
					{
						if (DataArray[i, j + ncolStart] != null)
						{
							sNewSymb[j] = DataArray[i, j + ncolStart].ToString();
						}
						else
						{
							sNewSymb[j] = "";
						}
						j++;
					}
					// Shows the first two cells as read, before ProcessSymbol reorders them.
					Statuslabel.Text = QuareLin_Language.do_importing + ": \"" + sNewSymb[0] + " | " + sNewSymb[1] + "\"";
					Statuslabel.Refresh();
					if (ProcessSymbol(sNewSymb, Format))
					{
						nbCounter++;
					}

					// Progress bar increment
					if (LowRowCount)
					{
						progressBar1.Value = progressBar1.Value + indbRows;
					}
					else
					{
						if (i % indbRows == 0)
						{
							progressBar1.Value = progressBar1.Value + 1;
						}
					}
				}
				progressBar1.Value = 100;
				Statuslabel.Text = QuareLin_Language.do_Ready;
			}
			else
			{
				Statuslabel.Text = QuareLin_Language.WorkSheet_empty;
			}
			// Re-sorts the editor's symbol list in its current sort mode after new symbols were
			// added.
			if (SymbList.SortByPhysical)
				SymbList.SortByPhys();
			else if (SymbList.SortBySymbol)
				SymbList.SortBySym();
			NCTlib.VELRETORMessageBox.Show(new Rectangle(Location, Size), QuareLin_Language.do_imported_symbols + ": " + nbCounter.ToString(), "", NCTlib.VELRETORMessageBoxButtons.OK, NCTlib.VELRETORMessageBoxIcon.Information, NCTlib.VELRETORMessageBoxDefaultButton.Button1);
			this.Close();
			return false;
		}

		private bool ProcessSymbol(string[] input, eFormat iFormat)
		{
			// EPLAN symbol format [Physical name, Symbolic Name,  Comment]
			// PLC symbol format [Symbolic Name, Physical name, Comment]
			//                   [Symbolic Name, Physical name, Comment, Base, Offset, Bit offset]
			if (input.Length == 2)
			{
				// A two-field row is padded with an empty comment so that indices 0..2 always
				// exist.
				string[] s = {input[0], input[1], ""};
				input = s;
			}

			// The radioButton1 layout stores the physical name first; swapping the first two
			// fields gives the handler the symbolic name first in every layout. The array is
			// changed in place.
			if (iFormat == eFormat.EPLAN_3)
			{
				string temp = input[0];
				input[0] = input[1];
				input[1] = temp;
			}
			if (do_ImportEvent != null)
				return do_ImportEvent(input, ref Overwrite, ref AskUser, (iFormat == eFormat.VELRETOR_6), false);

			// With no subscriber, nothing is imported and the row is not counted.
			return false;
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			Statuslabel.Text = QuareLin_Language.do_Refresh;
			DataRead();
			Statuslabel.Text = QuareLin_Language.do_Ready;
		}

		private void ColumnStart_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				if (MelbeDor.AddSymbolForm.AllNum(ColumnStart.Text))
				{
					int v = Convert.ToInt32(ColumnStart.Text);
					int deltaCol = 2;
					if (Format == eFormat.VELRETOR_6)
						deltaCol = 5;
					// The start must leave room for the whole layout. For example, columns 1..8
					// with deltaCol 5 accept 1..3, and a start of 3 sets the end to 8.
					if ((v < nColStart) || (v > (nColEnd - deltaCol)))
					{
						NCTlib.VELRETORMessageBox.Show(new Rectangle(Location, Size), "Value out of range");
						e.Cancel = true;
					}
					else
					{
						ColumnEnd.Text = (Convert.ToInt32(ColumnStart.Text) + deltaCol).ToString();
						if ((nColEnd - v ) < 5)
						{
							radioButton3.Enabled = false;
						} else {
							radioButton3.Enabled = true;
						}
					}
				}
				else
				{
					NCTlib.VELRETORMessageBox.Show(new Rectangle(Location, Size), "Value is not a number");
					e.Cancel = true;
				}
			}
			catch (System.Exception ex)
			{
				NCTlib.VELRETORMessageBox.Show(new Rectangle(Location, Size), ex.Message);
				e.Cancel = true;
			}
		}

		private void RowStart_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				if (MelbeDor.AddSymbolForm.AllNum(RowStart.Text))
				{
					int v = Convert.ToInt32(RowStart.Text);
					if ((v < nRowStart) || (v > nRowEnd))
					{
						NCTlib.VELRETORMessageBox.Show(new Rectangle(Location, Size), "Value out of range");
						e.Cancel = true;
					}
				}
				else
				{
					NCTlib.VELRETORMessageBox.Show(new Rectangle(Location, Size), "Value is not a number");
					e.Cancel = true;
				}
			}
			catch (System.Exception ex)
			{
				NCTlib.VELRETORMessageBox.Show(new Rectangle(Location, Size), ex.Message);
				e.Cancel = true;
			}
		}

		private void RowEnd_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// Is a number
				if (MelbeDor.AddSymbolForm.AllNum(RowEnd.Text))
				{
					int v1 = Convert.ToInt32(RowStart.Text);
					int v = Convert.ToInt32(RowEnd.Text);

					// Is out of range
					if ((v < 0) || (v > nRowEnd) || (v < v1))
					{
						NCTlib.VELRETORMessageBox.Show(new Rectangle(Location, Size), "Value out of range");
						e.Cancel = true;
					}
				}
				else
				{
					NCTlib.VELRETORMessageBox.Show(new Rectangle(Location, Size), "Value is not a number");
					e.Cancel = true;
				}
			}
			catch (System.Exception ex)
			{
				NCTlib.VELRETORMessageBox.Show(new Rectangle(Location, Size), ex.Message);
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Parses an address such as "LB63.2,#4" into oBase[0] "LB63", oBase[1] "4" (base after
		/// '#') and oBase[2] "2" (bit, 0..31). A base alone gives bit "-1", a bit alone gives base
		/// "0", and a bare "LB63" gives ["LB63","0","-1"]. It returns 0 on success and -1 on
		/// failure, on an all-digit name, or on any conversion exception. oBase must hold at least
		/// three entries.
		/// </summary>
		private int GetReferenceData(string input, ref string[] oBase)
		// "LB63.2, #0"
		// "LB63, #0"
		// "LB63.2"
		{
			try
			{
				// Split "LB63.2, #0" in [0]"LB63.2" & [1]"#0"
				string[] rb = input.Split(',');
				// split [0]"LB63.2" in [0]"LB63" & [1]"2"
				string[] rc = rb[0].Split('.');

				// input is only symbolic name
				if (MelbeDor.AddSymbolForm.AllNum(rc[0]))
					return -1;

				// we have "LB63.2" -> ["LB63"][.][2]
				string symb = rc[0];

				Boolean ok1 = false;
				Boolean ok2 = false;

				// Base address
				if (rb.Length == 2)
				{
					if (rb[1][0] == '#')
					{
						int i = Convert.ToInt32(rb[1].Substring(1));
						if (i >= 0)
						{
							oBase[1] = i.ToString();
							oBase[2] = "-1";
							ok1 = true;
						}
					}
				}

				// bit address
				if (rc.Length == 2)
				{
					if (rc.Length == 2)
					{
						int i = Convert.ToInt32(rc[1]);
						if ((i >= 0) && (i < 32))
						{
							if (!ok1)
								oBase[1] = "0";
							oBase[2] = i.ToString();
							ok2 = true;
						}
					}
				}

				if (ok1 || ok2)
				{
					oBase[0] = symb;
					return 0;
				}
				else
				{
					if ((rc.Length == 1) &&
						(rb.Length == 1) &&
						(input == rc[0]) &&
						(input == rb[0]))
					{
						oBase[0] = symb;
						oBase[1] = "0";
						oBase[2] = "-1";
						return 0;
					}
				}
			}
			catch
			{
			}
			return -1;
		}

		private void ListViewRefreshColumns()
		{
			// Current column widths are kept across a rebuild, and the defaults are used for
			// columns that do not exist yet.
			int[] colWidth = new int[] {80, 80, 200, 80, 80, 80};

			for (int i = 0; i < listView1.Columns.Count; i++)
			{
				colWidth[i] = listView1.Columns[i].Width; 
			}

			// Clear removes items as well as columns, so each preview starts from an empty list.
			listView1.Clear();
			listView1.View = View.Details;
			int delta = 2;

			if ((Format == eFormat.VELRETOR_3) || (Format == eFormat.EPLAN_3))
			{
				listView1.Columns.Add(QuareLin_Language.SymCol1);
				listView1.Columns.Add(QuareLin_Language.SymCol2);
				listView1.Columns.Add(QuareLin_Language.SymCol3);
				for (int i = 0; i < 3; i++)
				{
					listView1.Columns[i].Width = colWidth[i]; 
				}
			}
			else if (Format == eFormat.VELRETOR_6)
			{
				listView1.Columns.Add(QuareLin_Language.SymCol1);
				listView1.Columns.Add(QuareLin_Language.SymCol2);
				listView1.Columns.Add(QuareLin_Language.SymCol3);
				listView1.Columns.Add(QuareLin_Language.SymCol4);
				listView1.Columns.Add(QuareLin_Language.SymCol5);
				listView1.Columns.Add(QuareLin_Language.SymCol6);
				for (int i = 0; i < 6; i++)
				{
					listView1.Columns[i].Width = colWidth[i]; 
				}
				delta = 5;
			}

			//ColumnStart
			if ((MelbeDor.AddSymbolForm.AllNum(ColumnStart.Text)) && (0 < ColumnStart.Text.Length))
			{
				int v = Convert.ToInt32(ColumnStart.Text);
				if ((v >= nColStart) && (v <= (nColEnd - delta)))
				{
					ColumnEnd.Text = (Convert.ToInt32(ColumnStart.Text) + delta).ToString();
				}
			}
		}

		/// <summary>
		/// Releases a COM reference held by the caller. Any exception, such as for null or for the
		/// plain object[,] stored in DataArray, is swallowed, so callers can pass fields without
		/// checking them first.
		/// </summary>
		private void FreeObject(object o)
		{
			try
			{
				Marshal.ReleaseComObject(o);
			}
			catch
			{
			}
			finally
			{
				o = null;
			}
		}

	}
}
