/*
 * A ladder-diagram counter element with two left inputs, DI and RST, and two arguments, the
 * counter address and the set value. It produces a single DctCmd built from its tail value, name,
 * set value and row. It paints a box two cells tall, labelled with that command's mnemonic, and
 * splits its symbolic name across two text lines. Edge values are refreshed through the relay
 * logic, and only edge index 3 is handed to the base class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using MelbeDor.PlcInterpreter;
using MelbeDor.Commands;
using NCTlib;

namespace MelbeDor.Elements
{
	public class Dct : CounterBase
	{
		public override void RefreshEdgeValues()
		{
			RelayRefreshEdgeValues();
		}
		public override void SetEdgeValues(int index)
		{
			// Indices other than 3 are ignored here; edge 3 is also what turns the pens green in
			// DrawImage.
			if (index==3)
				base.SetEdgeValues(index);
			
		}

		public Dct( LadderDiagramCtrl par ): base(par) 
		{
			// Of the four neighbour flags, only positions 1 and 3 are enabled.
			NeighBourEnabled = new bool[4]{false,true,false,true};
			NumberOfPins = 2;
			this.LeftFootName.Clear();
			this.LeftFootName.Add("DI");
			this.LeftFootName.Add("RST");
			ArgumentNames.Clear();
			ArgumentNames.Add("Address of Counter");
			ArgumentNames.Add("Set Value");
		}
		protected override  object CloneImpl(object clone)
		{
			if (clone==null)
				clone = new Dct(ParentDiagram);
			return base.CloneImpl(clone);
		}
		public override List<MelbeDor.Commands.PlcCommand> CommandList
		{
			get
			{
				List<MelbeDor.Commands.PlcCommand> pl = new List<MelbeDor.Commands.PlcCommand>();
				// A fresh list and command are built on every read, and DrawImage reads this on
				// every paint to get the mnemonic.
				pl.Add(new  MelbeDor.Commands.DctCmd(Tail.Value,fName,SV,myIndex.Y));
				return pl;
			}
		}
		/// <summary>
		/// Draws the background of the <c>Dct</c>. Longish rectangle.
		/// </summary>
		/// <param name="g"><see cref="System.Drawing.Graphics"/> object, to draw into.</param>
		/// <param name="current">Location.</param>
		protected override void DrawBackground(Graphics g, Point current)
		{
			Point bmpLoc = PaintLocation(current);
			int x=bmpLoc.X;
			int y=bmpLoc.Y;
			SolidBrush brush = LocalBackBrush;
			if (GetIsSelected())
				brush = YellowBrush;
			// The fill is two cells high so that it also covers the second input row.
			g.FillRectangle(brush,new Rectangle(x,y,ldc.bmpSize,2*ldc.bmpSize));
			base.DrawBackground(g, current);
		}

		/// <summary>
		/// Draws the symbol of the <c>Dct</c>. Rectangle containing "DCT" inside.
		/// </summary>
		/// <param name="g"><see cref="System.Drawing.Graphics"/> object, to draw into.</param>
		/// <param name="current">Location.</param>
		protected override void DrawImage(Graphics g, Point current)
		{
			Point bmpLoc = PaintLocation(current);
			int x=bmpLoc.X;
			int y=bmpLoc.Y;
			
			Pen p=BlackPen;
			Pen ctrPen=BlackPen;
			if (fEdgeValues[3])
				ctrPen=GreenPen;
			// The box pen turns green whenever edge 3 is set; the foot-name pen turns green only
			// when the element is also Active.
			if (fEdgeValues[3] && Active)
				p=GreenPen;
			int top = y+ldc.top;
			int mid = y+ldc.mid;
			// This is the centre of the second cell; with a bmpSize of 40 it is y+61.
			int lowerMid = y+3*ldc.bmpSize/2+1;
			int bottom = y+ldc.bottom;
			int left = x+ldc.left;
			int right = x+ldc.bottom;
			g.DrawLine(ctrPen,x,mid, left,mid);
			g.DrawLine(ctrPen,right,mid, x+ldc.bmpSize,mid);
			g.DrawLine(ctrPen,x,lowerMid, left,lowerMid);
			g.DrawRectangle(ctrPen,left,top, right-left ,bottom-top );
			RectangleF sf = new RectangleF(x+ldc.bmpSize/4 +2, y+ldc.bmpSize/4 +2, 50f, 15f);
			g.DrawString(CommandList[0].MnemonicCommandName,ldc.BigFont,LadderElement.BlackBrush,sf);
			DrawLeftFootName(g,current,p);
		}

		/// <summary>
		/// Draws the name of the <c>Dct</c>.
		/// </summary>
		/// <param name="g"><see cref="System.Drawing.Graphics"/> object, to draw into.</param>
		/// <param name="current">Location.</param>
		protected override void DrawName(Graphics g , Point current)
		{
			Point bmpLoc = PaintLocation(current);
			int x=bmpLoc.X;
			int y=bmpLoc.Y;
			SolidBrush brush = TextBrush;
			string s="";
			string s2="";
			string s0 = fName.SymbolicName;
			// A colon takes precedence over a comma; "C1:a:b" gives s "C1" and s2 ":a:b", so s2
			// keeps its leading separator.
			string[] split = s0.Split(new char[]{':'});
			if (split.Length>1)
			{
				s = split[0];
				for (int i=1;i<split.Length;i++)
					s2=s2+":"+split[i];
			}
			else
			{
				split = fName.SymbolicName.Split(new char[]{','});
				if (split.Length>1)
				{
					s = split[0];
					for (int i=1;i<split.Length;i++)
						s2=s2+","+split[i];
				}
				else
					s=fName.SymbolicName;
			}
			if (s!="")
			{
				// Characters are removed from the end until the text fits the cell width minus the
				// first text offset.
				while (g.MeasureString(s,ldc.LittleFont).Width >ldc.bmpSize-ldc.StringPoint[0].X)
					s=s.Substring(0,s.Length-1);
				g.DrawString(s,ldc.LittleFont,brush,x+ldc.StringPoint[0].X, y+ldc.StringPoint[0].Y);
			}
			if (s2!="")
			{
				while (g.MeasureString(s2,ldc.LittleFont).Width >ldc.bmpSize-ldc.StringPoint[0].X)
					s2=s2.Substring(0,s2.Length-1);
				g.DrawString(s2,ldc.LittleFont,brush,x+ldc.StringPoint[1].X, y+ldc.StringPoint[1].Y);
			}

			PreviousTextBrush = brush;
		}

		protected override void  DrawComment(Graphics g, Point current)
		{
		}

		protected override void  DrawValue(Graphics g, Point current)
		{
		}

		/// <summary>
		/// Draws the index (set value) of the <c>Dct</c>.
		/// </summary>
		/// <param name="g"><see cref="System.Drawing.Graphics"/> object, to draw into.</param>
		/// <param name="current">Location.</param>
		public override void DrawIndex(Graphics g, Point current)
		{
			Point bmpLoc = PaintLocation(current);
			SolidBrush brush = TextBrush;
			// The set value's symbolic name is drawn at a fixed offset inside the box.
			g.DrawString( SV.SymbolicName, ldc.LittleFont, brush ,ldc.bmpSize/4-6+bmpLoc.X,ldc.bmpSize/4+20+bmpLoc.Y);
			PreviousTextBrush = brush;

		}

	}

	
}
