/*
 * Exports the editor's symbol list to an Excel workbook through COM interop, in one of the three
 * column layouts that ImportSymbolxls reads, one symbol a row from row 1 in the order of the list.
 * The workbook is made with Workbooks.Add, saved as .xls under the name PCForm asked for, and closed.
 * Every cell is written with Excel's text prefix (a leading apostrophe), so addresses such as
 * "0100.10" stay text and empty fields stay in the sheet, which keeps the layout's full width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;

namespace QuareLin
{
	public class ExportSymbolxls : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label FullPath;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label Statuslabel;
		private System.Windows.Forms.Button button1;

		private Excel.Application App;
		private Excel.Workbook WorkBook;
		private Excel.Worksheet WorkSheet;

		private eFormat Format;
		private MelbeDor.SymbolicListView SymbList;

		private Point newLocation;

		/// <summary>
		/// FileName is the .xls file to write; x, y is the point the dialog is centred on (PCForm
		/// passes its own centre).
		/// </summary>
		public ExportSymbolxls(string FileName, Excel.Application App, MelbeDor.SymbolicListView SymbList, int x, int y)
		{
			InitializeComponent();

			this.App = App;
			this.SymbList = SymbList;
			FullPath.Text = FileName;
			newLocation = new Point(x - Width / 2, y - Height / 2);

			// Default layout: EPLAN, as in ImportSymbolxls.
			radioButton1.Checked = true;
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
			this.FullPath = new System.Windows.Forms.Label();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.Statuslabel = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// FullPath
			// 
			this.FullPath.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.FullPath.Location = new System.Drawing.Point(20, 20);
			this.FullPath.Name = "FullPath";
			this.FullPath.Size = new System.Drawing.Size(600, 21);
			this.FullPath.TabIndex = 0;
			// 
			// radioButton1
			// 
			this.radioButton1.Location = new System.Drawing.Point(20, 50);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(352, 30);
			this.radioButton1.TabIndex = 1;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "EPLAN format\r\n[Physical name, Symbolic Name,  Comment]";
			this.radioButton1.UseVisualStyleBackColor = true;
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// radioButton2
			// 
			this.radioButton2.Location = new System.Drawing.Point(20, 86);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(339, 30);
			this.radioButton2.TabIndex = 2;
			this.radioButton2.TabStop = true;
			this.radioButton2.Text = "PLC SymbolList Style \r\n[Symbolic Name, Physical name, Comment]";
			this.radioButton2.UseVisualStyleBackColor = true;
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
			// 
			// radioButton3
			// 
			this.radioButton3.Location = new System.Drawing.Point(20, 122);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(352, 32);
			this.radioButton3.TabIndex = 3;
			this.radioButton3.TabStop = true;
			this.radioButton3.Text = "PLC SymbolList Style \r\n[Symbolic Name, Physical name, Comment, Base, Offset, Bit o" +
				"ffset]";
			this.radioButton3.UseVisualStyleBackColor = true;
			this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
			// 
			// Statuslabel
			// 
			this.Statuslabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.Statuslabel.Location = new System.Drawing.Point(19, 170);
			this.Statuslabel.Name = "Statuslabel";
			this.Statuslabel.Size = new System.Drawing.Size(505, 23);
			this.Statuslabel.TabIndex = 0;
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(20, 196);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(504, 23);
			this.progressBar1.TabIndex = 0;
			// 
			// button1
			// 
			this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.button1.Location = new System.Drawing.Point(530, 170);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(90, 50);
			this.button1.TabIndex = 4;
			this.button1.Text = "Export";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// ExportSymbolxls
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(640, 240);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.Statuslabel);
			this.Controls.Add(this.radioButton3);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.FullPath);
			this.DoubleBuffered = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExportSymbolxls";
			this.Text = "ExportSymbolxls";
			this.ResumeLayout(false);

		}
		#endregion

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// Moves the form to newLocation once the window handle exists.
			this.Location = newLocation;
		}

		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			// EPLAN format
			Format = eFormat.EPLAN_3;
		}

		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			// PLC Style
			Format = eFormat.VELRETOR_3;
		}

		private void radioButton3_CheckedChanged(object sender, System.EventArgs e)
		{
			// PLC Style
			Format = eFormat.VELRETOR_6;
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			try
			{
				do_ExportSymbol();
			}
			catch (System.Exception ex)
			{
				NCTlib.VELRETORMessageBox.Show(new Rectangle(Location, Size), ex.Message);
			}
		}

		/// <summary>
		/// Writes one row a symbol: EPLAN_3 [physical, symbolic, comment], VELRETOR_3 [symbolic,
		/// physical, comment], both with the physical name as the clipboard copy gives it
		/// (AddressRefStr: "0100.02", or "Base.bit,#offset" for a based symbol), and VELRETOR_6 the
		/// first six columns of the symbol list [symbolic, physical, comment, base, offset, bit].
		/// </summary>
		private void do_ExportSymbol()
		{
			progressBar1.Value = 0;
			WorkBook = App.Workbooks.Add();
			WorkSheet = (Excel.Worksheet)WorkBook.ActiveSheet;

			int nTotalRows = SymbList.Items.Count;
			for (int i = 0; i < nTotalRows; i++)
			{
				PlcSymb.tPlcSymb symb = SymbList.GetSymb(SymbList.Items[i].SubItems[0].Text);
				string[] sRow;
				if (Format == eFormat.EPLAN_3)
				{
					sRow = new string[] {symb.AddressRefStr, symb.Name, symb.Comment};
				}
				else if (Format == eFormat.VELRETOR_3)
				{
					sRow = new string[] {symb.Name, symb.AddressRefStr, symb.Comment};
				}
				else
				{
					ListViewItem item = symb.ListViewItem;
					sRow = new string[6];
					for (int j = 0; j < sRow.Length; j++)
					{
						sRow[j] = item.SubItems[j].Text;
					}
				}

				Statuslabel.Text = symb.Name;
				Statuslabel.Refresh();
				for (int j = 0; j < sRow.Length; j++)
				{
					WorkSheet.Cells[i + 1, j + 1] = "'" + sRow[j];
				}
				progressBar1.Value = (i + 1) * 100 / nTotalRows;
			}

			WorkBook.SaveAs(FullPath.Text, Excel.XlFileFormat.xlExcel8);
			WorkBook.Close(false);
			FreeObject(WorkSheet);
			FreeObject(WorkBook);

			progressBar1.Value = 100;
			Statuslabel.Text = QuareLin_Language.do_Ready;
			NCTlib.VELRETORMessageBox.Show(new Rectangle(Location, Size), "Exported symbols: " + nTotalRows.ToString(), "", NCTlib.VELRETORMessageBoxButtons.OK, NCTlib.VELRETORMessageBoxIcon.Information, NCTlib.VELRETORMessageBoxDefaultButton.Button1);
			this.Close();
		}

		/// <summary>
		/// Releases a COM reference; any exception (also for an object that is not a COM object, as
		/// with the Excel stand-in) is swallowed.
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
		}
	}
}
