/*
 * Base for ladder elements that are one column wide and NumberOfPins rows tall. Such an element
 * occupies that many cells in the diagram matrix, draws one tall box with a leg per input row, and
 * checks and clears all of its cells together. MyEdge and Save keep counters so that successive
 * calls return the edge or record for each row in turn, resetting after the last. The element is
 * live when its tail flag is set and DirectActive holds; without a tail, it is live when its PLC
 * memory byte is zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeDor.Commands;
using System.IO;
using System.Drawing;

namespace MelbeDor.Elements
{
	public abstract class MultiPins : OptionalTailRelay
	{
		/// <summary>
		/// Number of placeholder edges MyEdge has returned in the current cycle. It resets to 0
		/// when the final edge is built.
		/// </summary>
		int edgecreated = 0;
		/// <summary>
		/// Position in the save cycle. It is 1 right after the element's own record has been
		/// written, which the operand layers test.
		/// </summary>
		protected int saved = 0;

		protected override void DrawSymbolComment(Graphics g, Point current)
		{
			Point point = PaintLocation(current);
			string s = fName.PhysicalName;
			if (s != null)
			{
				string t = s;
				// Drops one trailing character at a time until the name fits the cell width less
				// the comment's left margin. The name is drawn under the last pin row.
				while (g.MeasureString(t, ldc.LittleFont).Width > (ldc.bmpSize - ldc.StringPoint[5].X))
					t = t.Substring(0, t.Length - 1);
				g.DrawString(t, ldc.LittleFont, CommentBrush, point.X + ldc.StringPoint[5].X, point.Y + (NumberOfPins - 1) * ldc.bmpSize + ldc.StringPoint[5].Y);
			}
		}



		public override bool Active
		{
			get
			{
				// With a tail, the state comes from DirectActive. Without one, the element is
				// active when its memory byte at address plus offset is zero.
				if (Tail.Value)
					return DirectActive;
				int cadd = fName.BinaryCodedAddressPlusOffset;
				return (AlnoTo.PLC.PLCStates.PlcMemory[cadd] == 0);
			}
		}


		/// <summary>
		/// Leaves the changed list first, so the element is removed from it even when inactive.
		/// When active, it marks its output and pushes the value into the right neighbour's left
		/// side.
		/// </summary>
		public override void RefreshEdgeValues()
		{
			ParentDiagram.BludChanged.Remove(this);
			if (!Active) return;

			fEdgeValues[1] = true;
			LadderElement le = GetNeighbour(Direction.Right);
			if (le != null)
			{
				le.SetEdgeValues((int)Direction.Left);
			}
		}



		protected override void DrawValue(Graphics g, Point current)
		{
			DrawIntegerValue(g, current);
		}

		protected override void PerformDrawValue(Graphics g, Point current)
		{
			if (fName.PlcArgType == PlcInterpreter.PlcArg.PlcArgTypeEnum.Register)
			{
				// Only registers with a non-negative address show a live value.
				if (fName.GetBinaryCodedAddress(false) >= 0)
				{
					Point point = PaintLocation(current);
					g.DrawString(Value, ldc.LittleFont, RedBrush, 7 + point.X, ldc.bmpSize + ldc.bmpSize / 2 + 7 * ldc.bmpSize / 75 + point.Y);
				}
			}
		}


		protected override void DrawImage(Graphics g, Point current)
		{
			PerformDrawing(g, current, BlackPen, LocalBackBrush);
		}

		protected override void DrawBackground(Graphics g, Point current)
		{
			Pen mainPen = BlackPen;
			Pen legsPen = BlackPen;
			Brush localBackBrush = LocalBackBrush;
			Point point = PaintLocation(current);

			DefinePens(ref mainPen, ref legsPen);
			if (GetIsSelected())
				localBackBrush = YellowBrush;

			// The background covers all pin rows and turns yellow when the element is selected.
			g.FillRectangle(localBackBrush, new Rectangle(point.X, point.Y, ldc.bmpSize, NumberOfPins * ldc.bmpSize));
			base.DrawBackground(g, current);
		}

		protected override void PerformDrawing(Graphics g, Point current, Pen mainPen, Brush backBrush)
		{
			// The mainPen argument is overwritten with the pens that DefinePens chooses.
			mainPen = BlackPen;
			Pen legsPen = BlackPen;
			DefinePens(ref mainPen, ref legsPen);

			Point point = PaintLocation(current);
			int x = point.X;
			int y = point.Y;


			// Box height spans every pin: one cell's inner height plus a full cell per extra pin.
			// Example: 3 pins add 2*bmpSize.
			DrawRectangle(mainPen, x + ldc.left, y + ldc.top, ldc.right - ldc.left, ldc.bottom - ldc.top + (NumberOfPins - 1) * ldc.bmpSize, g, true, false);
			DrawLine(legsPen, x, y + ldc.mid, x + ldc.left - 1, y + ldc.mid, g, true);
			// The output line is drawn only when the tail is set.
			if (Tail.Value)
				DrawLine(mainPen, x + ldc.right + 1, y + ldc.mid, x + ldc.bmpSize - 1, y + ldc.mid, g, true);

			// Legs for rows 0 and 1 are always drawn, and row 2 only for exactly three pins. The
			// deeper legs come from the layer DrawImage overrides.
			DrawLine(legsPen, x, y + ldc.mid + ldc.bmpSize, x + ldc.left - 1, y + ldc.mid + ldc.bmpSize, g, true);
			if (NumberOfPins==3)
			DrawLine(legsPen, x, y + ldc.mid + 2*ldc.bmpSize, x + ldc.left - 1, y + ldc.mid + 2*ldc.bmpSize, g, true);

			string s = IconName;
			Brush textBrush = BlackBrush;
			g.DrawString(s, ldc.BigFont, textBrush, x + ldc.StringPoint[4].X, y + 54 * ldc.bmpSize / 75);
			DrawLeftFootName(g, current, mainPen);
			return;
		}



		/// <summary>
		/// The label is the mnemonic of the first generated command, so CommandList must not be
		/// empty.
		/// </summary>
		public override string IconName
		{
			get { return CommandList[0].MnemonicCommandName ; }
		}



		/// <summary>
		/// Default for a pin this element lacks: returning true lets the tint search move on.
		/// Layers that have the pin override this.
		/// </summary>
		protected virtual bool TintSecondNode(int tintColor, Direction dir)
		{ return true; }
		protected virtual bool TintThirdNode(int tintColor, Direction dir)
		{ return true; }
		protected virtual bool TintFourthNode(int tintColor, Direction dir)
		{ return true; }
		protected virtual bool TintFifthNode(int tintColor, Direction dir)
		{ return true; }

		protected void DrawLeftFootName(Graphics g, Point current, Pen mainPen)
		{
			Point point = PaintLocation(current);
			int x = point.X;
			int y = point.Y;

			Brush textBrush = BlackBrush;
			// Draws at most NumberOfPins labels and skips rows beyond the list's count.
			for (int i = 0; i < NumberOfPins; i++)
				if (i < LeftFootName.Count)
			g.DrawString(LeftFootName[i], ldc.BigFont, textBrush, x + 7, y + 30 * ldc.bmpSize / 75 + ldc.bmpSize * i);
		}

		protected List<string> LeftFootName = new List<string>();

		#region Constructor
		public MultiPins(LadderDiagramCtrl par)
			: base(par)
		{
			NeighBourEnabled = new bool[4] { false, true, false, true };
			fIsFlowSource = true;
		}
		#endregion

		#region CloneImpl
		protected override object CloneImpl(object clone)
		{
			if (clone == null) throw new ApplicationException(@"clone == null");
			base.CloneImpl(clone);
			((MultiPins)clone).NumberOfPins = NumberOfPins;
			return clone;
		}
		#endregion

		#region Save/Open/Compare

		/// <summary>
		/// Successive reads yield one edge per pin. The first NumberOfPins-1 reads return a
		/// placeholder KamuCmd edge from pin k's input colour to the output colour, at the original
		/// row. The next read returns the real command edge from the last pin's colour at the
		/// current row and resets the counter. Example: 3 pins give fLeftTintColor, then
		/// LeftDownTintColor, then CommandList with LeftDown2TintColor.
		/// </summary>
		protected override PlcInterpreter.Edge MyEdge
		{
			get
			{
				List<PlcCommand> comList;
				if (NumberOfPins > 5)
					throw new ApplicationException(PLC_Language.Err_Compile_Too_many_pin + @": [" + myIndex.Y.ToString() + @"]");
				if (edgecreated < NumberOfPins - 1)
				{
					edgecreated++;
					comList = new List<PlcCommand>();
					comList.Add(new KamuCmd(LineNumber));
					switch (edgecreated)
					{
						case 1:
							return new PlcInterpreter.Edge(comList, fLeftTintColor, RightTintColor, originalIndex.Y);
						case 2:
							return new PlcInterpreter.Edge(comList, LeftDownTintColor, RightTintColor, originalIndex.Y);
						case 3:
							return new PlcInterpreter.Edge(comList, LeftDown2TintColor, RightTintColor, originalIndex.Y);
						case 4:
							return new PlcInterpreter.Edge(comList, LeftDown3TintColor, RightTintColor, originalIndex.Y);
						default:
							break;
					}


				}
				if (edgecreated == NumberOfPins -1)
				{
					edgecreated = 0;
					switch (NumberOfPins)
					{
						case 2:
							return new PlcInterpreter.Edge(CommandList, LeftDownTintColor, RightTintColor, myIndex.Y);
						case 3:
							return new PlcInterpreter.Edge(CommandList, LeftDown2TintColor, RightTintColor, myIndex.Y);
						case 4:
							return new PlcInterpreter.Edge(CommandList, LeftDown3TintColor, RightTintColor, myIndex.Y);
						case 5:
							return new PlcInterpreter.Edge(CommandList, LeftDown4TintColor, RightTintColor, myIndex.Y);
						default:
							break;
					}
				}
				// Also reached when NumberOfPins is below 2. With 1 pin, for example, the counter
				// check 0 == 0 passes and resets, but no case matches.
				throw new ApplicationException(PLC_Language.Err_Compile_Too_many_pin + @": [" + myIndex.Y.ToString() + @"]");
			}
			
		}



		/// <summary>
		/// Successive calls cycle through the rows: the first writes the element, each later call
		/// writes a NOP string, and the cycle resets after NumberOfPins-1 NOPs. Example: 3 pins
		/// write the element, NOP, NOP.
		/// </summary>
		public override void Save(BinaryWriter bw)
		{
			if (saved==0)
			{
				base.Save(bw);
				saved++;
				return;
			}
			bw.Write("NOP");
			if (saved==NumberOfPins-1)
			{
				saved = 0;
				return;
			}
			saved++;
		}
		#endregion

		/// <summary>
		/// A null argument leaves everything in place. Otherwise focus moves to that element and
		/// every cell this element spans is cleared.
		/// </summary>
		public override void DeleteElement(LadderElement last)
		{
			if (last==null)
			{
			return;
			}
			
			ParentDiagram.YellowFocused = last;
			for (int i = 0; i < NumberOfPins; i++)
				ParentDiagramElements[myIndex.X, myIndex.Y + i] = null;
			Invalidate();
		}



		public override bool CheckNeighbours
		{
			get
			{
				// Any exception while reading the neighbours yields false.
				try
				{
					bool ok = true;
					for (int i = 0; i < NumberOfPins; i++)
						ok = ok && CheckLeft(ParentDiagramElements[myIndex.X - 1, myIndex.Y + i]);
						return ok;
				}
				catch { return false; }
			}
		}

		public override bool AddToTheMatrix()
		{
			// Refuses placement when the last pin row would fall past the matrix. Example: with
			// upper bound 9, Y=8 and 3 pins, 8+2=10 > 9, so error 41 is shown.
			if (myIndex.Y + NumberOfPins - 1 > ParentDiagramElements.GetUpperBound(1))
			{
				NCTlib.VELRETORMessageBox.Show((PlcForm)ParentDiagram.PlcProgram.ParentForm, @"(41) " + PLC_Language.Err41);
				return false;
			}
			// Every spanned cell refers to this same element.
			for (int i = 0; i < NumberOfPins; i++)
				ParentDiagramElements[myIndex.X, myIndex.Y + i] = this;
			return true;
		}




		protected bool CheckLeft(LadderElement otherElem)
		{
			// An empty left cell is accepted. An occupied one must offer a right connection
			// exactly when this element offers a left one.
			if (otherElem== null)
				return true;
			if (NeighBourEnabled[(int)Direction.Left] != otherElem.NeighBourEnabled[(int)Direction.Right])
				return false;
			return true;
		}

		protected override CurrentImageEnum CurrentImage
		{
			get
			{
				if (Active) return CurrentImageEnum.GreenImage;
				return CurrentImageEnum.Image;
			}
		}
	}
}
