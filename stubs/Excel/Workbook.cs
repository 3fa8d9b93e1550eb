/*
 * Stand-in for a workbook of Office's Excel COM interop assembly (Microsoft.Office.Interop.Excel); not
 * the real thing. It wraps an NPOI HSSFWorkbook (an .xls file in memory), keeps one Worksheet object a
 * sheet so that Sheets[i] and ActiveSheet give the same object for the same sheet, and saves as .xls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
	public delegate void WorkbookEvents_NewSheetEventHandler(object Sh);
	public delegate void WorkbookEvents_BeforeCloseEventHandler(ref bool Cancel);

	public class Workbook
	{
		private ApplicationClass app;
		private HSSFWorkbook book;
		private string fullName;
		private List<Worksheet> sheetList = new List<Worksheet>();
		private Sheets sheets;
		private Worksheet activeSheet;

		/// <summary>Raised when a sheet is added to the workbook (nothing in the stand-in adds one).</summary>
		public event WorkbookEvents_NewSheetEventHandler NewSheet;
		/// <summary>Raised by Close; a handler that sets Cancel keeps the workbook open.</summary>
		public event WorkbookEvents_BeforeCloseEventHandler BeforeClose;

		internal Workbook(ApplicationClass app, HSSFWorkbook book, string fullName)
		{
			this.app = app;
			this.book = book;
			this.fullName = fullName;
			for (int i = 0; i < book.NumberOfSheets; i++)
				sheetList.Add(new Worksheet(this, book.GetSheetAt(i)));
			sheets = new Sheets(sheetList);
			if (sheetList.Count > 0)
				activeSheet = sheetList[Math.Min(Math.Max(book.ActiveSheetIndex, 0), sheetList.Count - 1)];
		}

		internal ApplicationClass Application
		{
			get { return app; }
		}

		internal int IndexOf(Worksheet ws)
		{
			return sheetList.IndexOf(ws);
		}

		public Sheets Sheets
		{
			get { return sheets; }
		}

		public object ActiveSheet
		{
			get { return activeSheet; }
		}

		/// <summary>Makes ws the active sheet; true when it was not active before.</summary>
		internal bool Activate(Worksheet ws)
		{
			if (activeSheet == ws)
				return false;
			activeSheet = ws;
			return true;
		}

		/// <summary>Writes the workbook to Filename as an Excel 97-2003 (.xls) file.</summary>
		public void SaveAs(object Filename, XlFileFormat FileFormat)
		{
			string path = Path.GetFullPath(Filename.ToString());
			int active = sheetList.IndexOf(activeSheet);
			if (active >= 0)
			{
				book.SetActiveSheet(active);
				book.SetSelectedTab(active);
			}
			using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
			{
				book.Write(fs);
			}
			fullName = path;
		}

		/// <summary>
		/// Closes the workbook unless a BeforeClose handler cancels. With SaveChanges true it is first
		/// written back to its file.
		/// </summary>
		public void Close(object SaveChanges)
		{
			bool cancel = false;
			if (BeforeClose != null)
				BeforeClose(ref cancel);
			if (cancel)
				return;
			if (Convert.ToBoolean(SaveChanges))
			{
				if (fullName == null)
					throw new InvalidOperationException("The workbook has no file name; use SaveAs.");
				SaveAs(fullName, XlFileFormat.xlExcel8);
			}
			app.Workbooks.Remove(this);
		}
	}
}
