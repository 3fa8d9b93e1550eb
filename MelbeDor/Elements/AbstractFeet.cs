/*
 * Builds multi-input ladder elements in layers of two to five input pins. Each layer adds one pin
 * row below the first: a tint field for that pin, a left leg drawn at that row, a tint check
 * against that row's left neighbour, and rung propagation to that neighbour. Tint walks the pins
 * from top to bottom, and the first pin whose left neighbour carries the colour claims it. Each
 * TintNthNode returns false once it has claimed the colour. SetRung chains through the layers so
 * that each lower pin's left neighbour receives the rung number.
 */
using System;
using System.Drawing;

namespace MelbeDor.Elements
{
	#region Feet2

	public abstract class AbstractFeet2 : MultiPins
	{
		/// <summary>
		/// Colour of the second pin's input. Zero means not yet tinted, and a positive value blocks
		/// a second claim.
		/// </summary>
		protected int fLeftDownTintColor = 0;

		/// <summary>
		/// Directions other than Left only record the first right colour and never claim. For Left,
		/// a colour reaching a pin that already holds one means two inputs are wired together,
		/// which throws. Example: on a 3-pin element where only the row+2 neighbour carries colour
		/// 4, the first pin and TintSecondNode pass, and TintThirdNode stores 4. If no pin matches,
		/// Err54_1 is thrown.
		/// </summary>
		public override bool Tint(int tintColor, Direction dir)
		{
			if (dir != Direction.Left)
			{
				if (fRightTintColor<=0)	fRightTintColor = tintColor;
				return false;
			}
			// The first pin's neighbour is one column left on the same row. If that cell is empty,
			// compilation stops with the row number.
			LadderElement neighbour = ParentDiagramElements[myIndex.X - 1, myIndex.Y];
			if (neighbour == null)
				throw new ApplicationException(PLC_Language.Err_Compile_CounterLeftside_empty + @" [" + myIndex.Y.ToString() + @"]");
			if (neighbour.RightTintColor == tintColor)
			{
				if (fLeftTintColor > 0)
					throw new ApplicationException(PLC_Language.Err_Compile_ConnectedDirectly_Inputs + @" [" + myIndex.Y.ToString() + @"]");
				fLeftTintColor = tintColor;
				this.Update();
				return false;
			}
			// Each node check returns true when its neighbour lacks the colour, so the walk falls
			// through to the next pin. Layers without that pin use the MultiPins default, which
			// also returns true.
			if (!TintSecondNode(tintColor, dir)) return false;
			if (!TintThirdNode(tintColor, dir)) return false;
			if (!TintFourthNode(tintColor, dir)) return false;
			if (!TintFifthNode(tintColor, dir)) return false;

			throw new ApplicationException(PLC_Language.Err54_1);
		}


		public AbstractFeet2(LadderDiagramCtrl par)
			: base(par)
		{
			NumberOfPins = 2;
		}


		protected override void DrawImage(Graphics g, Point current)
		{
			Pen mainPen = BlackPen;
			Pen legsPen = BlackPen;
			DefinePens(ref mainPen, ref legsPen);

			base.DrawImage(g, current);

			Point point = PaintLocation(current);
			int x = point.X;
			int y = point.Y;

			// Leg for the first pin row at mid height, running from the cell edge to the box's
			// left side.
			DrawLine(legsPen, x, y + ldc.mid, x + ldc.left - 1, y + ldc.mid, g, true);

		}

		public override int LeftDownTintColor
		{
			get
			{
				return fLeftDownTintColor;
			}
		}
		/// <summary>
		/// Looks one column left and one row down, and applies the same claim rule as the first
		/// pin, storing the colour in fLeftDownTintColor.
		/// </summary>
		protected override bool TintSecondNode(int tintColor, Direction dir)
		{

			LadderElement neighbour = ParentDiagramElements[myIndex.X - 1, myIndex.Y + 1];
			if (neighbour == null)
				throw new ApplicationException(PLC_Language.Err_Compile_LeftDir_NoSecondElement + @" [" + myIndex.Y.ToString() + @"]");
			if (neighbour.RightTintColor == tintColor)
			{
				if (fLeftDownTintColor > 0)
					throw new ApplicationException(PLC_Language.Err_Compile_ConnectedDirectly_Inputs + @" [" + myIndex.Y.ToString() + @"]");
				fLeftDownTintColor = tintColor;
				this.Update();
				return false;
			}
			return true;
		} 
		/// <summary>
		/// Stops early if the base refused the rung; otherwise it also passes the rung to the
		/// second pin's left neighbour.
		/// </summary>
		public override bool SetRung(int rungNumber)
		{
			if (!base.SetRung(rungNumber)) return false;
			ParentDiagramElements[myIndex.X - 1, myIndex.Y + 1].SetRung(rungNumber);
			return true;
		}
		
	}

	#endregion
	#region Feet3

	public abstract class AbstractFeet3 : AbstractFeet2
	{
		protected int fLeftDown2TintColor = 0;

		public AbstractFeet3(LadderDiagramCtrl par)
			: base(par)
		{
			NumberOfPins = 3;
		}

		protected override void DrawImage(Graphics g, Point current)
		{
			Pen mainPen = BlackPen;
			Pen legsPen = BlackPen;
			DefinePens(ref mainPen, ref legsPen);

			base.DrawImage(g, current);

			Point point = PaintLocation(current);
			int x = point.X;
			int y = point.Y;

			// The third leg sits two cell heights below the first.
			DrawLine(legsPen, x, y + 2 * ldc.bmpSize + ldc.mid, x + ldc.left - 1, y + 2 * ldc.bmpSize + ldc.mid, g, true);

		}

		public override int LeftDown2TintColor
		{
			get
			{
				return fLeftDown2TintColor;
			}
		}

		/// <summary>
		/// Third pin: its neighbour is two rows down, and the colour is stored in
		/// fLeftDown2TintColor.
		/// </summary>
		protected override bool TintThirdNode(int tintColor, Direction dir)
		{

			LadderElement neighbour = ParentDiagramElements[myIndex.X - 1, myIndex.Y + 2];
			if (neighbour == null)
				throw new ApplicationException(PLC_Language.Err_Compile_LeftDir_NoThirdElement + @" [" + myIndex.Y.ToString() + @"]");
			if (neighbour.RightTintColor == tintColor)
			{
				if (fLeftDown2TintColor > 0)
					throw new ApplicationException(PLC_Language.Err_Compile_ConnectedDirectly_Inputs + @" [" + myIndex.Y.ToString() + @"]");
				fLeftDown2TintColor = tintColor;
				this.Update();
				return false;
			}
			return true;
		}

		public override bool SetRung(int rungNumber)
		{
			if (!base.SetRung(rungNumber)) return false;
			ParentDiagramElements[myIndex.X - 1, myIndex.Y + 2].SetRung(rungNumber);
			return true;
		}

	}

	#endregion

	#region Feet4

	public abstract class AbstractFeet4 : AbstractFeet3
	{
		protected int fLeftDown3TintColor = 0;
				
		public AbstractFeet4(LadderDiagramCtrl par)
			: base(par)
		{
			NumberOfPins = 4;
		}

		protected override void DrawImage(Graphics g, Point current)
		{
			base.DrawImage(g, current);
			Pen mainPen = BlackPen;
			Pen legsPen = BlackPen;
			DefinePens(ref mainPen, ref legsPen);

			Point point = PaintLocation(current);
			int x = point.X;
			int y = point.Y;

			// The fourth leg sits three cell heights below the first.
			DrawLine(legsPen, x, y + 3 * ldc.bmpSize + ldc.mid, x + ldc.left - 1, y + 3 * ldc.bmpSize + ldc.mid, g, true);
	}

		public override int LeftDown3TintColor
		{
			get
			{
				return fLeftDown3TintColor;
			}
		}

		/// <summary>
		/// Fourth pin: its neighbour is three rows down, and the colour is stored in
		/// fLeftDown3TintColor.
		/// </summary>
		protected override bool TintFourthNode(int tintColor, Direction dir)
		{

			LadderElement neighbour = ParentDiagramElements[myIndex.X - 1, myIndex.Y + 3];
			if (neighbour == null)
				throw new ApplicationException(PLC_Language.Err_Compile_LeftDir_NoFourthElement + @" [" + myIndex.Y.ToString() + @"]");
			if (neighbour.RightTintColor == tintColor)
			{
				if (fLeftDown3TintColor > 0)
					throw new ApplicationException(PLC_Language.Err_Compile_ConnectedDirectly_Inputs + @" [" + myIndex.Y.ToString() + @"]");
				fLeftDown3TintColor = tintColor;
				this.Update();
				return false;
			}
			return true;
		}

		public override bool SetRung(int rungNumber)
		{
			if (!base.SetRung(rungNumber)) return false;
			ParentDiagramElements[myIndex.X - 1, myIndex.Y + 3].SetRung(rungNumber);
			return true;
		}

	#endregion
	}




#region Feet5

	public abstract class AbstractFeet5 : AbstractFeet4
	{
		protected int fLeftDown4TintColor = 0;

		public AbstractFeet5(LadderDiagramCtrl par)
			: base(par)
		{
			NumberOfPins = 5;
		}

		protected override void DrawImage(Graphics g, Point current)
		{
			base.DrawImage(g, current);
			Pen mainPen = BlackPen;
			Pen legsPen = BlackPen;
			DefinePens(ref mainPen, ref legsPen);

			Point point = PaintLocation(current);
			int x = point.X;
			int y = point.Y;

			DrawLine(legsPen, x, y + 4 * ldc.bmpSize + ldc.mid, x + ldc.left - 1, y + 4 * ldc.bmpSize + ldc.mid, g, true);

		}

		public override int LeftDown4TintColor
		{
			get
			{
				return fLeftDown4TintColor;
			}
		}

		/// <summary>
		/// Fifth pin: its neighbour is four rows down. This is the last node Tint tries before it
		/// throws.
		/// </summary>
		protected override bool TintFifthNode(int tintColor, Direction dir)
		{

			LadderElement neighbour = ParentDiagramElements[myIndex.X - 1, myIndex.Y + 4];
			if (neighbour == null)
				throw new ApplicationException(PLC_Language.Err_Compile_LeftDir_NoFifthElement + @" [" + myIndex.Y.ToString() + @"]");
			if (neighbour.RightTintColor == tintColor)
			{
				if (fLeftDown4TintColor > 0)
					throw new ApplicationException(PLC_Language.Err_Compile_ConnectedDirectly_Inputs + @" [" + myIndex.Y.ToString() + @"]");
				fLeftDown4TintColor = tintColor;
				this.Update();
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Through the chained overrides, the rung reaches the left neighbours of rows +1 to +4.
		/// </summary>
		public override bool SetRung(int rungNumber)
		{
			if (!base.SetRung(rungNumber)) return false;
			ParentDiagramElements[myIndex.X - 1, myIndex.Y + 4].SetRung(rungNumber);
			return true;
		}

	}
#endregion
}
