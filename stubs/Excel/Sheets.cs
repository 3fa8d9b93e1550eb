/*
 * Stand-in for the Sheets collection of Office's Excel COM interop assembly
 * (Microsoft.Office.Interop.Excel); not the real thing. Indexed from 1 like Excel.
 */
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
	public class Sheets
	{
		private List<Worksheet> list;

		internal Sheets(List<Worksheet> list)
		{
			this.list = list;
		}

		public int Count
		{
			get { return list.Count; }
		}

		public object this[object Index]
		{
			get
			{
				int i = Convert.ToInt32(Index);
				if (i < 1 || i > list.Count)
					throw new ArgumentOutOfRangeException("Index", i, "Sheets are numbered 1.." + list.Count + ".");
				return list[i - 1];
			}
		}
	}
}
