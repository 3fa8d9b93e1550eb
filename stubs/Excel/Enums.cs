/*
 * Stand-in for enumerations of Office's Excel COM interop assembly (Microsoft.Office.Interop.Excel);
 * not the real thing. Only the values the callers use, with Excel's numbers.
 */
namespace Microsoft.Office.Interop.Excel
{
	public enum XlWindowState
	{
		xlNormal = -4143
	}

	public enum XlRangeValueDataType
	{
		xlRangeValueDefault = 10
	}

	public enum XlFileFormat
	{
		/// <summary>Excel 97-2003 workbook (.xls, BIFF8).</summary>
		xlExcel8 = 56
	}
}
