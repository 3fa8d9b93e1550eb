/*
 * Stand-in for a cell range of Office's Excel COM interop assembly (Microsoft.Office.Interop.Excel); not
 * the real thing. A rectangle of cells of an NPOI sheet: get_Value reads it as Excel does (one cell
 * gives its value, more give a 1-based object[,]); setting Cells[row, column] writes one cell. Text is
 * stored as text: Excel would also turn number-like text into a number, the stand-in does not.
 */
using System;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
	public class Range
	{
		private Worksheet worksheet;
		private int row0;		// first row, 0-based as in NPOI
		private int col0;		// first column, 0-based
		private int rows;
		private int cols;

		internal Range(Worksheet worksheet, int row0, int col0, int rows, int cols)
		{
			this.worksheet = worksheet;
			this.row0 = row0;
			this.col0 = col0;
			this.rows = rows;
			this.cols = cols;
		}

		/// <summary>
		/// Values as Excel gives them: double for numbers, DateTime for date-formatted numbers, string,
		/// bool, an Int32 error code (CVErr) for errors and null for empty cells; formulas give their
		/// last calculated value. A range of one cell gives the value itself, a larger one an object[,]
		/// indexed from [1, 1].
		/// </summary>
		public object get_Value(XlRangeValueDataType RangeValueDataType)
		{
			if (rows == 1 && cols == 1)
				return GetCell(row0, col0);
			object[,] values = (object[,])Array.CreateInstance(typeof(object), new int[] {rows, cols}, new int[] {1, 1});
			for (int r = 0; r < rows; r++)
				for (int c = 0; c < cols; c++)
					values[r + 1, c + 1] = GetCell(row0 + r, col0 + c);
			return values;
		}

		/// <summary>
		/// The cell at RowIndex, ColumnIndex (from 1) of this range. Setting it writes the cell:
		/// null or "" empties it, a string is stored as text (a leading apostrophe is Excel's text
		/// prefix and is not stored), a bool as a boolean, any other value as a number. Each write
		/// raises Application.SheetChange.
		/// </summary>
		public object this[object RowIndex, object ColumnIndex]
		{
			get
			{
				return new Range(worksheet, row0 + Convert.ToInt32(RowIndex) - 1, col0 + Convert.ToInt32(ColumnIndex) - 1, 1, 1);
			}
			set
			{
				int r = row0 + Convert.ToInt32(RowIndex) - 1;
				int c = col0 + Convert.ToInt32(ColumnIndex) - 1;
				SetCell(r, c, value);
				worksheet.Parent.Application.OnSheetChange(worksheet, new Range(worksheet, r, c, 1, 1));
			}
		}

		private object GetCell(int r, int c)
		{
			IRow row = worksheet.Sheet.GetRow(r);
			if (row == null)
				return null;
			ICell cell = row.GetCell(c);
			if (cell == null)
				return null;
			CellType type = cell.CellType;
			if (type == CellType.Formula)
				type = cell.CachedFormulaResultType;
			switch (type)
			{
				case CellType.Numeric:
					if (DateUtil.IsCellDateFormatted(cell))
						return cell.DateCellValue;
					return cell.NumericCellValue;
				case CellType.String:
					return cell.StringCellValue;
				case CellType.Boolean:
					return cell.BooleanCellValue;
				case CellType.Error:
					// CVErr: 0x800A0000 + 2000 + the BIFF error code (#DIV/0! = 7 gives -2146826281).
					return unchecked((int)0x800A07D0) + cell.ErrorCellValue;
				default:
					return null;
			}
		}

		private void SetCell(int r, int c, object value)
		{
			ISheet sheet = worksheet.Sheet;
			IRow row = sheet.GetRow(r);
			string s = value as string;
			if (value == null || (s != null && s.Length == 0))
			{
				if (row != null)
				{
					ICell old = row.GetCell(c);
					if (old != null)
						row.RemoveCell(old);
				}
				return;
			}
			if (row == null)
				row = sheet.CreateRow(r);
			ICell cell = row.GetCell(c);
			if (cell == null)
				cell = row.CreateCell(c);
			if (s != null)
			{
				if (s[0] == '\'')
					s = s.Substring(1);
				cell.SetCellValue(s);
			}
			else if (value is bool)
				cell.SetCellValue((bool)value);
			else
				cell.SetCellValue(Convert.ToDouble(value));
		}
	}
}
