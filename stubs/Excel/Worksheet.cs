/*
 * Stand-in for a worksheet of Office's Excel COM interop assembly (Microsoft.Office.Interop.Excel); not
 * the real thing. It wraps an NPOI sheet of the workbook's .xls data.
 */
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
	public class Worksheet
	{
		private Workbook workbook;
		private ISheet sheet;

		internal Worksheet(Workbook workbook, ISheet sheet)
		{
			this.workbook = workbook;
			this.sheet = sheet;
		}

		internal Workbook Parent
		{
			get { return workbook; }
		}

		internal ISheet Sheet
		{
			get { return sheet; }
		}

		/// <summary>Position of the sheet in its workbook, from 1.</summary>
		public int Index
		{
			get { return workbook.IndexOf(this) + 1; }
		}

		public string Name
		{
			get { return sheet.SheetName; }
		}

		/// <summary>Makes this the active sheet; Application.SheetActivate is raised when it changes.</summary>
		public void Activate()
		{
			if (workbook.Activate(this))
				workbook.Application.OnSheetActivate(this);
		}

		/// <summary>
		/// The smallest rectangle holding every cell stored in the sheet (blank formatted cells
		/// included, as in Excel); A1 on an empty sheet.
		/// </summary>
		public Range UsedRange
		{
			get
			{
				int rowFirst = -1, rowLast = -1, colFirst = -1, colLast = -1;
				for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
				{
					IRow row = sheet.GetRow(r);
					if (row == null || row.FirstCellNum < 0)
						continue;
					if (rowFirst < 0)
						rowFirst = r;
					rowLast = r;
					if (colFirst < 0 || row.FirstCellNum < colFirst)
						colFirst = row.FirstCellNum;
					if (row.LastCellNum - 1 > colLast)
						colLast = row.LastCellNum - 1;
				}
				if (rowFirst < 0)
					return new Range(this, 0, 0, 1, 1);
				return new Range(this, rowFirst, colFirst, rowLast - rowFirst + 1, colLast - colFirst + 1);
			}
		}

		/// <summary>All cells of the sheet; Cells[row, column] (from 1) is one cell.</summary>
		public Range Cells
		{
			get { return new Range(this, 0, 0, 65536, 256); }
		}
	}
}
