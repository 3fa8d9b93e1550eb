namespace MelbeDor.Elements
{
	/// <summary>
	/// Elements that carry a remark drawn beside them.
	/// </summary>
	public interface IComment
	{
		string Comment { get; set; }
		void UndoComment();
	}
}
