/*
 * Stand-in for Office's Excel application as its COM interop assembly (Microsoft.Office.Interop.Excel)
 * shows it; it is not the real thing. There is no Excel process and no window: the application is an
 * in-process object that keeps its open workbooks in memory and reads and writes real .xls files
 * through NPOI (HSSF). Only the types and members that QuareLin calls are here.
 */
using System;

namespace Microsoft.Office.Interop.Excel
{
	public delegate void AppEvents_SheetActivateEventHandler(object Sh);
	public delegate void AppEvents_SheetChangeEventHandler(object Sh, Range Target);

	/// <summary>The Excel application as the callers see it; created through ApplicationClass.</summary>
	public interface Application
	{
		bool Visible { get; set; }
		XlWindowState WindowState { get; set; }
		Workbooks Workbooks { get; }
		void Quit();
		event AppEvents_SheetActivateEventHandler SheetActivate;
		event AppEvents_SheetChangeEventHandler SheetChange;
	}

	public class ApplicationClass : Application
	{
		private Workbooks workbooks;
		private bool visible;
		private XlWindowState windowState = XlWindowState.xlNormal;

		public event AppEvents_SheetActivateEventHandler SheetActivate;
		public event AppEvents_SheetChangeEventHandler SheetChange;

		public ApplicationClass()
		{
			workbooks = new Workbooks(this);
		}

		/// <summary>
		/// Excel starts hidden when created through automation. The stand-in has no window, so the
		/// flag is only kept for the callers that read it back.
		/// </summary>
		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		public XlWindowState WindowState
		{
			get { return windowState; }
			set { windowState = value; }
		}

		public Workbooks Workbooks
		{
			get { return workbooks; }
		}

		/// <summary>
		/// Ends the application: its open workbooks are dropped without saving (Excel would ask the
		/// user about unsaved changes; the stand-in has no user to ask).
		/// </summary>
		public void Quit()
		{
			workbooks.Clear();
			visible = false;
		}

		internal void OnSheetActivate(Worksheet sh)
		{
			if (SheetActivate != null)
				SheetActivate(sh);
		}

		internal void OnSheetChange(Worksheet sh, Range target)
		{
			if (SheetChange != null)
				SheetChange(sh, target);
		}
	}
}
