using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScrollableControl
{
	/// <summary>
	/// Grid element of a scrollable diagram.
	/// Setting myIndex scrolls the parent diagram to the element's row.
	/// NumberOfPins and realSize give the size of the invalidation rectangle.
	/// </summary>
	public class ScrElement:ScrElementBase
	{
		private MyScrollableControl msc;
		private Point fmyIndex = new Point(0,0);
		protected int NumberOfPins = 1;
		public int realSize = 1;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="par"></param>
		public ScrElement(MyScrollableControl par):base(par)
		{
			msc = par;
		}

		/// <summary>
		/// myIndex - current Graphical Chip Index.
		/// </summary>
		public Point myIndex
		{
			get	{return fmyIndex;} 
			set
			{
				fmyIndex = value; 
				ParentDiagram.SetScroll(value.Y);
			} 
		}

		/// <summary>
		/// On right mouse down.
		/// </summary>
		public virtual void OnMouseRightDown()
		{}

		/// <summary>
		/// On mouse down.
		/// </summary>
		public virtual void OnMouseDown()
		{}

		/// <summary>
		/// On click.
		/// </summary>
		public virtual void OnClick()
		{}

		/// <summary>
		/// On click top.
		/// </summary>
		public virtual void OnClickTop()
		{}
		
		/// <summary>
		/// On click bottom.
		/// </summary>
		public virtual void OnClickBottom()
		{}

		/// <summary>
		/// On double click.
		/// </summary>
		public virtual void OnDoubleClick()
		{}
		
		/// <summary>
		/// On mouse up.
		/// </summary>
		public virtual void OnMouseUp()
		{}	
										  
		/// <summary>
		/// On mouse move.
		/// </summary>
		public virtual void OnMouseMove()
		{}

		/// <summary>
		/// DispPaintLocation.
		/// </summary>
		public Point DispPaintLocation
		{
			get
			{
				return PaintLocation(new Point(-1, 0));
			}
		}

		/// <summary>
		/// PaintLocation point into real point position.
		/// </summary>
		public Point PaintLocation(Point current)
		{
			if (current.X < 0)
			{
				return new Point((myIndex.X - ParentDiagram.AutoScrollPosition.X)*msc.bmpSize, (myIndex.Y - ParentDiagram.AutoScrollPosition.Y)*msc.bmpSize);
			}
			else
			{
				return new Point((myIndex.X - current.X)*msc.bmpSize, (myIndex.Y - current.Y)*msc.bmpSize);
			}
		}

		/// <summary>
		/// Visual Invalidation Rectangle
		/// </summary>
		protected Rectangle InvalidateRectangle
		{
			get
			{
				Point p = DispPaintLocation;
				return new Rectangle(p.X,DispPaintLocation.Y,msc.bmpSize*realSize,msc.bmpSize*NumberOfPins);
			}
		}

		/// <summary>
		/// IsInsideClientArea for INVALIDATION METHODS.
		/// </summary>
		protected bool IsInsideClientArea
		{
			get
			{
				Rectangle r = InvalidateRectangle;
				return r.IntersectsWith(new Rectangle(0, 0, ParentDiagram.ClientArea.Width, ParentDiagram.ClientArea.Height));
			}
		}

		/// <summary>
		/// Invalidate visual area.
		/// </summary>
		/// <returns></returns>
		public bool Invalidate()
		{
			ParentDiagram.ClientArea.Invalidate(InvalidateRectangle);
			return true;
		}

		/// <summary>
		/// Update visual area.
		/// </summary>
		public void Update()
		{
			if(ParentDiagram==null)
			{
				return;
			}
			Invalidate();
			ParentDiagram.ClientArea.Update();
		}

		/// <summary>
		/// Retruns the number of wires that can be connected to a specific instance
		/// </summary>
		/// <returns></returns>
		public int GetNumberOfPins()
		{
			return NumberOfPins;
		}
	}
}
