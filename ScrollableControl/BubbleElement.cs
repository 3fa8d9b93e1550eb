/*
 * Shows a hover bubble for a diagram element: PaintBubble runs only when both the element and the
 * client area have IsBubble set, sizes a box from the line count of CalcBubbleText, keeps it
 * inside the top and right edges, and passes the split lines to FillBubbletext, which paints only
 * its background and border.
 */
using System;
using System.Drawing;

namespace ScrollableControl
{
	public class BubbleElement : ScrElement
	{
		public bool IsBubble = false;
		public Point CurrentMousePosition = new Point(0,0);
		private MyScrollableControl msc;

		//конструктор
		public BubbleElement(MyScrollableControl par):base(par)
		{
			msc = par;
		}
		
		public virtual void OnBubbleUp() 
		{

		}
 
		/// <summary>
		/// On bubble down.
		/// </summary>
		public virtual void OnBubbleDown()
		{

		}

		/// <summary>
		/// Calc bubble text.
		/// </summary>
		/// <returns></returns>
		public virtual string CalcBubbleText() 
		{
			return null;
		}
	
		public virtual void FillBubbletext(Graphics g, Rectangle BubbleRectangle, string[] ArrayBubbleText)
		{
			// A null text from CalcBubbleText becomes one empty line here, so nothing is drawn.
			if (ArrayBubbleText.Length > 0 && ArrayBubbleText[0].Length > 0) 
			{
				Brush brBackground = new SolidBrush(Color.LightYellow);
				g.FillRectangle(brBackground, BubbleRectangle);
				using (Pen penBorder = new Pen(Color.Black))
				{
					g.DrawRectangle(penBorder, BubbleRectangle);
				}
				brBackground.Dispose();
			}
		}

		/// <summary>
		/// Overriden Paint for BubbleElements.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="current"></param>
		public override void PaintBubble(Graphics g, Point current)
		{
			if (IsBubble && ((BubbleClientArea)ParentDiagram.ClientArea).IsBubble)
			{
				string strMessage = CalcBubbleText() ?? string.Empty;
				int bubbleLines = strMessage.Split('\n').Length;
				// Three lines at font size 10 give 3*(int)16 = 48 pixels.
				int bubbleHeight = bubbleLines*(int)(msc.LittleFont.Size*1.6);
				int bmpsz = ParentDiagram.bmpSize;
				Rectangle BubbleRectangle = new Rectangle(CurrentMousePosition.X+5, CurrentMousePosition.Y-bubbleHeight-5, 3*bmpsz, bubbleHeight);
				// If the box would cross the top, it moves to 25 pixels below the cursor instead
				// (Y - h - 5 + 30 + h).
				if (CurrentMousePosition.Y-bubbleHeight-5 < 1) 
				{
					BubbleRectangle = new Rectangle(BubbleRectangle.X, BubbleRectangle.Y+30+bubbleHeight, BubbleRectangle.Width, BubbleRectangle.Height);
				}
				// If the box would pass the right edge, it ends 10 pixels left of the cursor
				// instead.
				if (CurrentMousePosition.X+6+3*bmpsz > ParentDiagram.ClientArea.Width) 
				{
					BubbleRectangle = new Rectangle(BubbleRectangle.X-15-3*bmpsz, BubbleRectangle.Y, BubbleRectangle.Width, BubbleRectangle.Height);
				}
				FillBubbletext(g, BubbleRectangle, strMessage.Split('\n'));
			}
		}
	}
}
