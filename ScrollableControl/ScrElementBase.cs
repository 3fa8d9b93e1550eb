using System.Drawing;

namespace ScrollableControl
{
	/// <summary> 
	/// Summary description for ScrElementBase.
	/// </summary>
	/// 
	public class ScrElementBase 
	{
		/// <summary>
		/// MyScrollableControl
		/// </summary>
		private MyScrollableControl fParentDiagram;
		protected MyScrollableControl ParentDiagram
		{ 
			get {return fParentDiagram;} 
			set {fParentDiagram=value;} 
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="par"></param>
		public ScrElementBase(MyScrollableControl par)
		{
			ParentDiagram = par;
		}

		/// <summary>
		/// virtual Paint.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="current"></param>
		public virtual void Paint(Graphics g, Point current)
		{

		}

		/// <summary>
		/// virtual PaintBubble.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="current"></param>
		public virtual void PaintBubble(Graphics g, Point current)
		{
			
		}
	}
}
