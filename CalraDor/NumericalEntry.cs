/*
 * Declares an axis-selection record holding a name, an index and a selected flag, plus the
 * callback signature for numeric entry.
 */
namespace CalraDor
{
	#region Structures

	/// <summary>
	/// AxisNameSelect structure.
	/// </summary>
	public struct AxisNameSelect
	{
		public string AxisName;
		public int AxisIndex;
		public bool Select;
	}

	#endregion

	#region Delegates

	/// <summary>
	/// Numeral entry delegate
	/// </summary>
	public delegate void NumEntryDelegate(bool valid, double val, bool inc);

	#endregion
}
