/*
 * Stand-in for the Workbooks collection of Office's Excel COM interop assembly
 * (Microsoft.Office.Interop.Excel); not the real thing. Open reads an .xls file through NPOI (HSSF),
 * Add makes a new workbook in memory.
 */
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
	public class Workbooks
	{
		private ApplicationClass app;
		private List<Workbook> list = new List<Workbook>();

		internal Workbooks(ApplicationClass app)
		{
			this.app = app;
		}

		/// <summary>Opens an .xls (BIFF8) file; the new workbook becomes the active one.</summary>
		public Workbook Open(string Filename)
		{
			string path = Path.GetFullPath(Filename);
			HSSFWorkbook book;
			using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				book = new HSSFWorkbook(fs);
			}
			Workbook wb = new Workbook(app, book, path);
			list.Add(wb);
			return wb;
		}

		/// <summary>A new workbook with one empty sheet, "Sheet1", as Excel makes it.</summary>
		public Workbook Add()
		{
			HSSFWorkbook book = new HSSFWorkbook();
			book.CreateSheet("Sheet1");
			Workbook wb = new Workbook(app, book, null);
			list.Add(wb);
			return wb;
		}

		internal void Remove(Workbook wb)
		{
			list.Remove(wb);
		}

		internal void Clear()
		{
			list.Clear();
		}
	}
}
