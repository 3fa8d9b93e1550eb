/*
 * Defines the abstract base for one cell of a ladder diagram. Each cell sits in a two-dimensional
 * element matrix at myIndex, column X and row Y. Per-side enable flags decide which of the four
 * adjacent cells it links to. Rung numbers, tint colours and live-current edge values spread
 * across those links: each element marks itself, then hands the facing side to its neighbours, and
 * a mark that is already set stops the spread. Painting runs a fixed chain of virtual draw steps
 * over shared static brushes and pens. Remaining members cover saving, cloning, symbol search and
 * the hover bubble text.
 */
using System;
using System.IO;
using System.Drawing;

using CalraDor;
using RaldeRex;
using NCTlib;

using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Elements
{
	/// <summary>
	/// Most virtual members do nothing or return null, false or 0 here; subclasses override them.
	/// The non-virtual helpers rely on myIndex and NeighBourEnabled being set up first.
	/// </summary>
	public abstract class LadderElement : SelectionControlItem, ICloneable
	{
		/// <summary>
		/// -1 means the number is unknown. It is filled by reading CommandNumber or by Open, and
		/// written as is by Save.
		/// </summary>
		private int fCommandNumber = -1;
		/// <summary>
		/// When set, OnClick asks the diagram to synchronise to this element before the base click
		/// handling runs.
		/// </summary>
		public LadderElement Pair = null;
		/// <summary>
		/// Only its Y is read, through LineNumber.
		/// </summary>
		public System.Drawing.Point originalIndex = new System.Drawing.Point(0, 0);
		/// <summary>
		/// GetEdge sets it to the first command of the element's edge, and the Command setter
		/// forwards it to CloneParent.
		/// </summary>
		private PlcCommand fCommand = null;
		/// <summary>
		/// Stays -1 until SetRung assigns a rung; ResetBeforeCompile puts it back to -1 so the next
		/// compile can assign again.
		/// </summary>
		private int fRung = -1;
		protected bool fIsFlowSource = false;
		/// <summary>
		/// Indexed by Direction (Up=0, Right=1, Down=2, Left=3). A true entry marks current
		/// reaching that side; any true entry selects the green image in DoPassiveCurrentImage.
		/// </summary>
		protected bool[] fEdgeValues = new bool[4];
		/// <summary>
		/// Snapshot taken by SaveEdgeValues. Until the first snapshot it is all false, so
		/// EdgeValueChanged reports any live side.
		/// </summary>
		private bool[] oldEdgeValues = new bool[4];
		private AlwaysTail fTail = new AlwaysTail();
		/// <summary>
		/// Points to the first element of a clone chain, so a command assigned to a clone also
		/// reaches the element it was copied from.
		/// </summary>
		public LadderElement CloneParent = null;
		/// <summary>
		/// When null, ParentDiagramElements falls back to the diagram's own matrix.
		/// </summary>
		LadderElement[,] fParentDiagramElements = null;

		/// <summary>
		/// Palette for tint indices. DoPassiveTint treats a left tint of 0 as "not tinted yet", so
		/// index 0 works as the untinted state.
		/// </summary>
		protected Color[] TintColors = new Color[]{Color.White,
					Color.Red,
					Color.Blue,
					Color.Green,
					Color.Brown,
					Color.Yellow,
					Color.Orange,
					Color.Pink,
					Color.Magenta,
					Color.Violet};

		/// <summary>
		/// Not allocated in this class. CloneImpl and every neighbour loop index entries 0 to 3, so
		/// an array of four must be in place before any of them run.
		/// </summary>
		bool[] fNeighBourEnabled;
		protected int fLeftTintColor = 0;
		protected int fRightTintColor = 0;
		protected bool fHasDifferentiatedForm = false;

		/// <summary>
		/// DrawImage only distinguishes GreenImage from everything else; the other values matter
		/// only to overriding code.
		/// </summary>
		public enum CurrentImageEnum
		{
			Image,
			GreenImage,
			YellowImage,
			GreenYellowImage,
			SemiGreenImage,
			SemiGreenYellowImage
		}

		/// <summary>
		/// Same object as ParentDiagram at construction. The drawing code reads bmpSize and
		/// LittleFont from it, and GetValueFromPhysicalName reads port values through it.
		/// </summary>
		public LadderDiagramCtrl ldc;


		/// <summary>
		/// Maps a side of this element to the facing side of the neighbour on that side. For
		/// example, across[Right] is Left, because the right neighbour is touched on its left side.
		/// It is used whenever a neighbour is told which of its own sides is involved.
		/// </summary>
		protected LadderElement.Direction[] across = new LadderElement.Direction[] {Direction.Down,
 			Direction.Left,
			Direction.Up,
			Direction.Right};

		/// <summary>
		/// The first four values double as indexes into the four-entry side arrays. Middle is
		/// outside them, and ConvertNeighBourIndexToAbs throws for it.
		/// </summary>
		public enum Direction
		{
			Up = 0,
			Right = 1,
			Down = 2,
			Left = 3,
			Middle = 4
		}

		public LadderElement(LadderDiagramCtrl par) : base(par)
		{
			ldc = par;
		}

		#region Compiling related

		public PlcCommand Command
		{
			get
			{
				return fCommand;
			}
			set
			{
				fCommand = value;
				if (CloneParent != null)
				{
					CloneParent.Command = value;
				}
			}
		}

		/// <summary>
		/// Also true for a command compiled just now, since the number is then still only on
		/// Command and not yet cached in fCommandNumber.
		/// </summary>
		protected bool CommandNumberOK()
		{
			// also a command compiled now (fCommandNumber is only set by reading CommandNumber or the file)
			return(fCommandNumber != -1 || (Command != null && Command.CommandNumber != -1));
		}
		/// <summary>
		/// Prefers the compiled Command and caches its number for Save. Without a command it falls
		/// back to the cached or loaded value, and throws ApplicationException when neither is
		/// known.
		/// </summary>
		protected int CommandNumber
		{
			get
			{
				if (Command == null)
				{
					if (fCommandNumber == -1)
					{
						throw new ApplicationException();
					}
					else
					{
						return fCommandNumber;
					}
				}
				else
				{
					fCommandNumber = Command.CommandNumber;
					return Command.CommandNumber;
				}
			}
		}

		public bool IsFlowSource
		{
			get{return fIsFlowSource;}
		}

		#region Compare
		/// <summary>
		/// Base equality is by exact runtime type only; le must not be null.
		/// </summary>
		virtual public bool Compare(LadderElement le)
		{
			return GetType() == le.GetType();
		}
		#endregion Compare

		public override void SetIsSelected(bool value	)		{
			base.SetIsSelected(value);
		}
		/// <summary>
		/// On selection, clears the program form's status bar text. Any failure, such as the parent
		/// form not being a PlcForm, is swallowed so that selecting never fails.
		/// </summary>
		public override void SetIsSelected(bool value, bool shouldUpdate)
		{
			base.SetIsSelected(value, shouldUpdate);
			if(ParentDiagram.PlcProgram!=null)
			{
				try
				{
					PlcForm frm=(PlcForm)ParentDiagram.PlcProgram.ParentForm;
					if(value && frm!=null)
					{
						frm.myStatusBar.Text="";
						frm.myStatusBar.Refresh();
					}
				} catch{}
			}
		}

		virtual public bool InvalidateValue()
		{
			return false;
		} 
		

		override public void OnClick()
		{
			if (Pair != null)
			{
				this.ParentDiagram.Synchro(Pair);
			}
			base.OnClick();
		}
		
		override public void OnMouseDown()
		{
			base.OnMouseDown();
		}
		
		public virtual TemporaryRelayArg TempRelayArg
		{
			get{return null;}
		}

		/// <summary>
		/// Scans all four sides and stops at the first live one.
		/// </summary>
		private bool IsAnyEdgeValueTrue()
		{
			for (int i = 0; i < 4; i++)
			{
				if (fEdgeValues[i] == true)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Flood-fill step for tints. An element whose left tint is already non-zero returns false
		/// at once, which ends the recursion on cycles. Otherwise it colours both sides, asks each
		/// enabled neighbour to tint itself from the facing side, and repaints. For example,
		/// tinting A with 2 calls its right neighbour's Tint(2, Left).
		/// </summary>
		protected bool DoPassiveTint(int tintColor)
		{
			if (fLeftTintColor != 0)
			{
				return false;
			}
			fLeftTintColor = tintColor;
			fRightTintColor = tintColor;
			for (int i = 0; i < 4; i++)
			{
				if (NeighBourEnabled[i])
				{
					LadderElement le = GetNeighbour((Direction)i);
					if (le != null)
					{
						le.Tint(tintColor, across[i]);
					}
				}
			}
			Update();
			return true;
		}

		/// <summary>
		/// Green when any side carries current, plain otherwise. Any failure is turned into
		/// ApplicationException, which Paint turns into a red cross.
		/// </summary>
		protected CurrentImageEnum DoPassiveCurrentImage
		{
			get
			{
				try
				{
					foreach (bool en in fEdgeValues)
					{
						if (en == true)
						{
							return CurrentImageEnum.GreenImage;
						}
					}
					return CurrentImageEnum.Image;
				}
				catch
				{
					throw new ApplicationException();
				}
			}
		}

		/// <summary>
		/// Current on any side fills the whole element, so all four sides become live. Each enabled
		/// neighbour then gets SetEdgeValues on its facing side. That call only queues the
		/// neighbour in BludChanged instead of recursing, and it does nothing for a side that is
		/// already live.
		/// </summary>
		protected void DoPassiveRefreshEdgeValues()
		{
			if (IsAnyEdgeValueTrue() == true)
			{
				for (int i = 0; i < 4; i++)
				{
					fEdgeValues[i] = true;
					if (NeighBourEnabled[i])
					{
						LadderElement le = GetNeighbour((Direction)i);
						if (le != null)
						{
							le.SetEdgeValues((int)across[i]);
						}
					}
				}
			}
		}

		virtual public bool IsRightHand
		{
			get{return false;}
		}

		#endregion Compiling related

		#region class init / dispose

		/// <summary>
		/// Disposes the shared brushes and pens and nulls them. StaticInit must run again before
		/// anything draws.
		/// </summary>
		public static void StaticDispose()
		{
			CommentBrush.Dispose();		CommentBrush = null;
			YellowBrush.Dispose();		YellowBrush = null;
			BlackBrush.Dispose();			BlackBrush = null;
			RedBrush.Dispose();				RedBrush = null;
			GreenBrush.Dispose();			GreenBrush = null;
			WhiteBrush.Dispose();			WhiteBrush = null;
			PinkBrush.Dispose();			PinkBrush = null;
			GreenYellowBrush.Dispose(); GreenYellowBrush = null;
			GreenPen.Dispose();				GreenPen = null;
			BlackPen.Dispose();				BlackPen = null;
		}
	
		/// <summary>
		/// CommentBrush stands for the whole brush set, and GreenPen for both pens. GreenPen and
		/// GreenBrush start transparent, and the drawing helpers skip their green pass while
		/// GreenPen's colour is Transparent.
		/// </summary>
		public static void StaticInit()
		{
			if (CommentBrush == null)
			{
				CommentBrush =				new SolidBrush(Color.Green);
				YellowBrush =					new SolidBrush(Color.Yellow);
				BlackBrush =					new SolidBrush(Color.Black);
				RedBrush =						new SolidBrush(Color.Black);
				GreenBrush =					new SolidBrush(Color.Transparent);
				WhiteBrush =					new SolidBrush(Color.White);
				PinkBrush =						new SolidBrush(Color.Pink);
				GreenYellowBrush =		new SolidBrush(Color.GreenYellow);
			}
			if (GreenPen == null)
			{
				GreenPen =						new Pen(Color.Transparent);
				BlackPen =						new Pen(Color.Black);
			}
		}
		#endregion

		#region Adding and Deleting
		/// <summary>
		/// Assigns a rung only once; a second call returns false, which stops the recursion when
		/// the wiring loops back. Column 0 takes the number but does not pass it on. Every other
		/// element forwards it to each enabled neighbour. For example, with rung 2 reaching an
		/// element at (3,5), its linked neighbours get 2, and any already numbered neighbour
		/// ignores it.
		/// </summary>
		virtual public bool SetRung(int rungNumber)
		{
			if (fRung < 0)
			{
				fRung = rungNumber;
				if (myIndex.X == 0)
				{
					return true;
				}
				for (int i = 0; i < 4; i++)
				{
					LadderElement le = GetNeighbour( (Direction)i);
					if (le != null)
					{
						le.SetRung(rungNumber);
					}
				}
				return true;
			}
			else
			{
				return false;
			}
		}
		public void ResetBeforeCompile()
		{
			fRung = -1;
		}

		public int Rung
		{
			get
			{
				return fRung;
			}
		}

		/// <summary>
		/// Every enabled side must lead to an element whose facing side is enabled too. Two open
		/// ends are allowed: Down in column 0, and Up at (0,0). Any other open or one-sided link
		/// throws a loose-ends error that carries the row number.
		/// </summary>
		virtual public void CheckErrors()
		{
			for (int i = 0; i < 4; i++)
			{
				if (NeighBourEnabled[i])
				{
					LadderElement le = GetNeighbour((Direction)i);
					if (le == null)
					{
						if ((myIndex.X != 0) ||
							(i != (int)Direction.Down))
						{
							if ((myIndex.X != 0) ||
								(myIndex.Y != 0) ||
								(i != (int)Direction.Up))
							{
								throw new ApplicationException(PLC_Language.Err_Compile_LoosedEnds + ' ' + PLC_Language.Err_line + " [" + myIndex.Y.ToString() + "]");
							}
						}
					}
					else
					{
						if (le.NeighBourEnabled[(int)across[i]] == false)
						{
							throw new ApplicationException(PLC_Language.Err_Compile_LoosedEnds + ' ' + PLC_Language.Err_line + " [" + myIndex.Y.ToString() + "]");
						}
					}
				}
			}
		}

		protected int LineNumber
		{
			get
			{
				return originalIndex.Y;
			}
		}
		#endregion

		#region Cloning
		/// <summary>
		/// CloneImpl throws when given null, so this works only for types that override CloneImpl
		/// to create the copy and then pass it to the base.
		/// </summary>
		public object Clone()
		{
			return CloneImpl(null);
		}
		
		/// <summary>
		/// Copies the four link flags into the clone's existing array. It then points the clone's
		/// CloneParent at the root of the chain: cloning B, itself a clone of A, gives a copy whose
		/// CloneParent is A.
		/// </summary>
		virtual protected object CloneImpl(Object clone)
		{
			if (clone == null)
			{
				throw new ApplicationException("clone == null");
			}
			for (int i = 0; i < 4; i++)
			{
				((LadderElement)clone).fNeighBourEnabled[i] = this.fNeighBourEnabled[i];
			}
			if (CloneParent == null)
			{
				((LadderElement)clone).CloneParent = this;
			}
			else
			{
				((LadderElement)clone).CloneParent = this.CloneParent;
			}
			return clone;
		}
		#endregion

		#region UpDown

		/// <summary>
		/// Write-only hooks that do nothing here; ResetEdgeValues clears both of them through these
		/// setters.
		/// </summary>
		public virtual bool UpDown
		{
			set
			{
			}
		}

		public virtual bool AbortRefreshEdgevalues
		{
			set
			{
			}
		}

		#endregion

		#region DeleteParentDiagram

		public void DeleteParentDiagram()
		{
			ParentDiagram = null;
		}

		#endregion

		#region Invert links

		virtual public void PerformDoInvertUpLink(bool newValue)
		{
		}
		virtual public void PerformDoInvertDownLink(bool newValue)
		{
		}

		#region Elements

		/// <summary>
		/// Lets an element work against a matrix other than the diagram's. Every neighbour lookup,
		/// insert and delete goes through this property.
		/// </summary>
		public LadderElement[,] ParentDiagramElements
		{
			get
			{
				if (fParentDiagramElements == null)
				{
					return ParentDiagram.Elements;
				}
				else
				{
					return fParentDiagramElements;
				}
			}
			set
			{
				fParentDiagramElements = value;
			}
		}
		#endregion Elements

		public virtual bool[] NeighBourEnabled
		{
			get
			{
				return fNeighBourEnabled;
			}
			set
			{
				fNeighBourEnabled = value;
			}
		}
		#endregion Invert links
		/// <summary>
		/// Saves edge values. Used in CheckElementChanges
		/// </summary>
		public void SaveEdgeValues()
		{
			// Array Clone makes a separate copy, so later writes to fEdgeValues leave the snapshot
			// unchanged.
			oldEdgeValues = (bool[]) fEdgeValues.Clone();
		}
		public bool EdgeValueChanged
		{
			get
			{
				for (int i = 0; i < 4; i++)
				{
					if (oldEdgeValues[i] != fEdgeValues[i])
					{
						return true;
					}
				}
				return false;
			}
		}


		#region SaveOpen
		/// <summary>
		/// Writes the type name, then the cached command number unless the element is at (0,0).
		/// Open reads the same layout back. The number written is -1 unless CommandNumber was read
		/// or the element was loaded earlier.
		/// </summary>
		virtual public void Save(System.IO.BinaryWriter bw)
		{
			bw.Write(GetType().ToString());
			if ((myIndex.X != 0) ||
				(myIndex.Y != 0))
			{
				bw.Write(fCommandNumber);
			}
		}
		#endregion SaveOpen


		#region Compiling
		/// <summary>
		/// When the element has an edge, binds Command to its first command, so the edge's
		/// CommandList must not be empty.
		/// </summary>
		public Edge GetEdge()
		{
			Edge e = this.MyEdge;
			if (e != null)
			{
				Command = e.CommandList[0];
			}
			return e;
		}

		virtual protected Edge MyEdge
		{
			get
			{
				return null;
			}

		}
		#endregion

		#region Tint
		public int LeftTintcolor
		{
			get
			{
				return fLeftTintColor;
			}
		}
		public int RightTintColor
		{
			get
			{
				return fRightTintColor;
			}
		}

		/// <summary>
		/// Extra tint slots a subclass may report; 0 means none.
		/// </summary>
		virtual public int LeftDownTintColor
		{
			get {return 0;}
		}
		virtual public int LeftDown2TintColor
		{
			get {return 0;}
		}
		virtual public int LeftDown3TintColor
		{
			get {return 0;}
		}
		virtual public int LeftDown4TintColor
		{
			get {return 0;}
		}

		/// <summary>
		/// The entry direction is ignored here and only the colour is passed on.
		/// </summary>
		virtual public bool Tint(int tintColor, Direction dir)
		{
			return Tint(tintColor);
		}

		virtual public bool Tint(int tintColor)
		{
			return false;
		}

		virtual public bool TintRest(int col)
		{
			return false;
		}

		#endregion Tint

		#region BackColor

		private Color fBackColor = Color.White;
		/// <summary>
		/// Starts as the shared white brush that exists when the instance is created.
		/// </summary>
		protected SolidBrush LocalBackBrush = WhiteBrush;

		public Color BackColor
		{
			get
			{
				return fBackColor;
			}
			// Pink, GreenYellow and Cyan rows are first recorded in a diff list. A throw there
			// skips the rest, because the catch swallows it and fBackColor stays unchanged. Pink,
			// GreenYellow and Yellow reuse shared brushes; any other non-white colour gets its own
			// brush. A replaced own brush is disposed, shared ones never are. For example, Cyan
			// gets a new private SolidBrush.
			set
			{
				try
				{
					if ((value == Color.Pink) || (value == Color.GreenYellow) || (value == Color.Cyan))
					{
						FillDiffBox();
					}
					fBackColor = value;
					SolidBrush previous = LocalBackBrush;
					if (value == Color.Pink)
					{
						LocalBackBrush = PinkBrush;
					}
					else if (value == Color.GreenYellow)
					{
						LocalBackBrush = GreenYellowBrush;
					}
					else if (value == Color.Yellow)
					{
						LocalBackBrush = YellowBrush;
					}
					else
					{
						LocalBackBrush = WhiteBrush;
					}
					if ((value != Color.White) && (LocalBackBrush == WhiteBrush))
					{
						LocalBackBrush = new SolidBrush(fBackColor);
					}
					if ((previous != null) && (previous != LocalBackBrush) && (previous != WhiteBrush) && (previous != PinkBrush)
						&& (previous != GreenYellowBrush) && (previous != YellowBrush))
					{
						previous.Dispose();
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Adds this row number to the left list when the diagram is one of the form's left ladder
		/// controls, otherwise to the right list.
		/// </summary>
		private void FillDiffBox()
		{
			LadderComp lc = (LadderComp) ParentDiagram.PlcProgram.ParentForm;
			foreach (LadderDiagramCtrl ldc in lc.LadderControlsLeft)
			{
				if (ParentDiagram == ldc)
				{
					lc.DiffBoxLeft.Items.Add(myIndex.Y.ToString());
					return;
				}
			}
			lc.DiffBoxRight.Items.Add(myIndex.Y.ToString());
		}
		#endregion

		#region Graphic support

		/// <summary>
		/// Always draws the black 1-pixel line. The pen passed in only decides whether a green halo
		/// is added: only for a non-black pen, with DrawGreen set and GreenPen not transparent. A
		/// horizontal line gets green lines one pixel above and below, a vertical one gets them
		/// left and right, and a diagonal gets a 3-wide green stroke. The width of the shared
		/// GreenPen is reset to 1 afterwards.
		/// </summary>
		protected void DrawLine(Pen pen,
			int x1, int y1, 
			int x2, int y2,
			Graphics g,
			bool DrawGreen)
		{
			if(pen.Color!=Color.Black)
			{
				if(DrawGreen)
				{
					if(LadderElement.GreenPen.Color!=Color.Transparent)
					{
						if(y1==y2)
						{
							g.DrawLine(GreenPen, x1, y1-1, x2, y2-1);
							g.DrawLine(GreenPen, x1, y1+1, x2, y2+1);
						}
						else if(x1==x2)
						{
							g.DrawLine(GreenPen, x1-1, y1, x2-1, y2);
							g.DrawLine(GreenPen, x1+1, y1, x2+1, y2);
						}
						else
						{
							GreenPen.Width = 3;
							g.DrawLine(GreenPen, x1-1, y1-1, x2+1, y2+1);
							GreenPen.Width = 1;
						}
					}
				}
			}
			g.DrawLine(BlackPen, x1, y1, x2, y2);			
		}

		/// <summary>
		/// Same rule as DrawLine: the green frame and the GreenBrush fill, inset by one pixel,
		/// appear only for a non-black pen while GreenPen is not transparent; the black outline is
		/// always drawn.
		/// </summary>
		protected void DrawRectangle(
                    Pen pen,
                    int x1, 
                    int y1,
                    int width,
                    int height,
                    Graphics g,
                    bool DrawGreen,
                    bool DrawFilled
        )
		{
			if((GreenPen.Color!=Color.Transparent)&&(pen.Color!=Color.Black))
			{
				if(DrawGreen)
				{
					GreenPen.Width = 3;
					g.DrawRectangle(GreenPen, x1, y1, width, height);
					GreenPen.Width = 1;
				}
				if(DrawFilled)
				{
					g.FillRectangle(LadderElement.GreenBrush, x1+1, y1+1, width-1, height-1);
				}
			}
			g.DrawRectangle(BlackPen, x1, y1, width, height);
		}

		/// <summary>
		/// Only the outline gets the green pass, under the same pen and GreenPen checks as
		/// DrawLine.
		/// </summary>
		protected void DrawEllipse(Pen pen,
			Rectangle rect,
			Graphics g,
			bool DrawGreen)
		{
			if(pen.Color!=Color.Black)
			{
				if(DrawGreen)
				{
					if(LadderElement.GreenPen.Color!=Color.Transparent)
					{
						g.DrawEllipse(GreenPen, rect);
					}
				}
			}
				g.DrawEllipse(BlackPen, rect);
		}

		#endregion Graphic support

		public virtual void Open(BinaryReader br)
		{
			// as Save: the element at (0, 0) has no command number (the clipboard reads it too)
			if(FileVersion>=14 && ((myIndex.X != 0) || (myIndex.Y != 0)))
			{
				fCommandNumber = br.ReadInt32();
			}
		}

		/// <summary>
		/// True when the row lies above the diagram's StartLine or below the last row that fits,
		/// that last row being AutoScrollPosition.Y plus the height in whole cells. For example, a
		/// height of 400 with bmpSize 40 gives 10 cells. SetEdgeValues uses this to skip off-screen
		/// elements.
		/// </summary>
		protected bool BreakRefresh()
		{
			LadderDiagramCtrl ld = ParentDiagram;
			if ((myIndex.Y < ld.StartLine)
				||
				(myIndex.Y > ld.AutoScrollPosition.Y + ld.Size.Height / ld.bmpSize))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Off-screen or already-live sides are ignored, which bounds the spreading. A newly live
		/// side is marked and its element queued in BludChanged for later processing.
		/// </summary>
		public virtual void SetEdgeValues(int index)
		{
			if (BreakRefresh())
			{
				return;
			}
			if (fEdgeValues[index])
			{
				return;
			}
			fEdgeValues[index] = true;
			ParentDiagram.BludChanged.Add(this);
		}

		/// <summary>
		/// Clears all four sides and resets the subclass hooks through their setters.
		/// </summary>
		public virtual void ResetEdgeValues()
		{
			for (int i = 0; i < 4; i++)
			{
				fEdgeValues[i] = false;
			}
			this.UpDown = false;
			this.AbortRefreshEdgevalues = false;
		}

		public bool HasDifferentiatedForm
		{
			get{return fHasDifferentiatedForm;}
		}

		//Background currents: propagations within an element
		virtual public void RefreshEdgeValues()
		{
		}

		#region Symbol operations
		/// <summary>
		/// Defaults to whole-token, case-sensitive matching with splitting enabled.
		/// </summary>
		public static bool Contains(string container, string contained)
		{
			return Contains(container, contained, true, true, true);
		}
        /// <summary>
        /// Both strings are split on space and the characters @ % ! $ # , :. With iSplit, any token
        /// of contained that equals a non-empty container token matches, or in partial mode any
        /// non-empty token found inside one. The whole strings are then compared the same way. Case
        /// is ignored only when iMatchCase is false. For example, "a b" matches "b c" in whole mode
        /// through the shared token b. Null on either side gives false.
        /// </summary>
        public static bool Contains(
            string container, 
            string contained, 
            bool iMatchWhole, 
            bool iMatchCase,
            bool iSplit )
		{
		    if (container == null || contained == null)
		    {
			    return false;
		    }
            char[] delimiter = { ' ', '@', '%', '!', '$', '#', ',', ':'  };
            String[] sContaineds = contained.Split( delimiter );
            String[] sContainers = container.Split( delimiter );
            if ( iSplit )
            {
                foreach ( String s1 in sContaineds )
                {
                    foreach ( String s2 in sContainers )
                    {
                        if ( s2.Length > 0 )
                        {
                            if ( iMatchWhole )
                            {
                                if ( s2 == s1 || 
                                    ( ! iMatchCase && s2.ToUpper() == s1.ToUpper() )
                                   )
                                {   
                                    return true;
                                }
                            }
                            else
                            {
                                if ( ( s2.IndexOf( s1 ) > -1 && s1 != String.Empty ) ||
                                    ( ! iMatchCase && s2.ToUpper().IndexOf( s1.ToUpper() ) > -1 
                                    && s1 != String.Empty )
                                    )
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            if ( iMatchWhole )
            {
                if (container == contained || ( ! iMatchCase &&
                                                container.ToUpper() == contained.ToUpper() ) )
                {
                    return true;
                }
            }
            else
            {
                if ((container.IndexOf(contained) > -1 && contained != String.Empty) ||
                    (
                        !iMatchCase &&
                        container.ToUpper().IndexOf(contained.ToUpper()) > -1
                        && contained != String.Empty)
                    )
                {
                    return true;
                }
            }

            return false;
        }


		/// <summary>
		/// Returns the first of the name and the four index texts that contains s as a whole token,
		/// in that order, or "" when none does; null fields are skipped.
		/// </summary>
		public string IsSymbolReferenced(String s)
		{
			if ((ElemName != null) && (Contains(ElemName, s)))
			{
				return ElemName;
			}
            if ((ElemIndex != null) && Contains(ElemIndex, s))
			{
				return ElemIndex;
			}
            if ((ElemIndex2nd != null) && Contains(ElemIndex2nd, s ))
            {
                return ElemIndex2nd;
            }
            if ((ElemIndex3rd != null) && Contains(ElemIndex3rd, s))
            {
                return ElemIndex3rd;
            }
            if ((ElemIndex4th != null) && Contains(ElemIndex4th, s))
            {
                return ElemIndex4th;
            }
            return "";
		}
        public virtual bool IsThisElemNameGood( string s )
        {
            return true;
        }
        virtual public PlcArg.BubbleTextStruct[] BubbleText
        {
            get { return null; }
        }
        virtual public PlcArg NameArg
		{
			get{return null;}
		}
		virtual public string ElemName
		{
			get
			{
				return null;
			}
			set
			{}
		}
		virtual public void UndoElemName()
		{}
		virtual public void UndoElemIndex()
		{}
        virtual public bool IsThisElemIndexOk( string s )
        {
            return true;
        }
        virtual public PlcArg IndexArg
		{
			get{return null;}
		}
		virtual public string ElemIndex
		{
			get
			{
				return null;
			}
			set
			{}
		}
		virtual public string Comment
		{
			get
			{
				return null;
			}
			set
			{}
		}
		virtual public bool RightHandDifu
		{
			get
			{
				return false;
			}
			set
			{}
		}
		virtual public TailBase Tail
		{
			get{return fTail;}
		}
		virtual public void UndoComment()
		{}
        virtual public bool IsThisElemIndex2Ok(String s) { return true; }
        virtual public bool IsThisElemIndex3Ok(String s) { return true; }
        virtual public bool IsThisElemIndex4Ok(String s) { return true; }
        virtual public PlcArg IndexArg2nd { get { return null; } }
        virtual public PlcArg IndexArg3rd { get { return null; } }
        virtual public PlcArg IndexArg4th { get { return null; } }
        virtual public String ElemIndex2nd { get { return null; } set {} }
        virtual public String ElemIndex3rd { get { return null; } set {} }
        virtual public String ElemIndex4th { get { return null; } set {} }
        virtual public void UndoElemIndex2nd() 
        {
        }
        virtual public void UndoElemIndex3rd()
        {
        }
        virtual public void UndoElemIndex4th()
        {
        }
		#endregion Symbol opertations


        #region Draw local elements

		/// <summary>
		/// Shared by every element and created when the type loads. StaticInit only recreates them
		/// after StaticDispose has nulled them.
		/// </summary>
		static protected SolidBrush CommentBrush = new SolidBrush(Color.Green);
		public static Color InactiveColor = Color.FromArgb(236, 233, 216);
		public static SolidBrush WhiteBrush = new SolidBrush(Color.White);
		protected static SolidBrush YellowBrush = new SolidBrush(Color.Yellow);
		protected static SolidBrush PinkBrush = new SolidBrush(Color.Pink);
		protected static SolidBrush GreenYellowBrush = new SolidBrush(Color.GreenYellow);
		protected static SolidBrush BlackBrush = new SolidBrush(Color.Black);

		public static SolidBrush RedBrush = new SolidBrush(Color.Black);
		public static SolidBrush GreenBrush = new SolidBrush(Color.Transparent);
		public static Pen GreenPen = new Pen(Color.Transparent);
		protected static Pen BlackPen = new Pen(Color.Black);

		virtual public SolidBrush TextBrush
		{
			get
			{
				return BlackBrush;
			}
		}

		virtual public SolidBrush PreviousTextBrush
		{
			get
			{
				return BlackBrush;
			}
			set
			{
			}
		}

		virtual protected void DrawName(Graphics g, Point current)
		{
		}

		virtual public void DrawIndex(Graphics g, Point current)
		{
		}

		virtual protected void DrawComment(Graphics g, Point current)
		{
		}
		virtual protected void DrawSymbolComment(Graphics g, Point current)
		{
		}

		virtual protected void DrawValue(Graphics g, Point current)
		{
		}
		virtual protected void DrawLineNumber(Graphics g, Point current)
		{
		}

		/// <summary>
		/// Only column 0 shows the row number, drawn 3 pixels in from the cell's left edge and half
		/// a cell down.
		/// </summary>
		protected void ExecuteDrawLineNumber(Graphics g, Point current)
		{
			Point newPoint = PaintLocation(current);
			if (myIndex.X == 0)
			{
				g.DrawString(
					myIndex.Y.ToString(),
					ldc.LittleFont,
					CommentBrush,
					3 + newPoint.X,
					ldc.bmpSize / 2 + newPoint.Y);
			}
		}
		#endregion Draw local elements

		virtual protected CurrentImageEnum CurrentImage
		{
			get
			{
				return CurrentImageEnum.Image;
			}
		}
		virtual protected void FindRef ()
		{
		}

		virtual public string IconName
		{
			get
			{
				return "";
			}
		}

        /// <summary>
        /// Selection overrides the element's own background with yellow.
        /// </summary>
        virtual protected void DrawBackground(Graphics g, Point current)
        {
            Point newPoint = PaintLocation(current);
            Brush back = LocalBackBrush;
            if (GetIsSelected())
            {
                back = YellowBrush;
            }
            g.FillRectangle(back
                , new Rectangle(newPoint.X, newPoint.Y, ldc.bmpSize, ldc.bmpSize));
        }

		virtual protected void DrawActiveState(Graphics g, Point current)
		{
		}

		/// <summary>
		/// Picks the background from selection and the pen from CurrentImage. Handing GreenPen
		/// instead of BlackPen is what makes DrawLine and its siblings add the green pass, since
		/// they only do so for a non-black pen.
		/// </summary>
		virtual protected void DrawImage(Graphics g, Point current)
		{
			if (GetIsSelected() )
			{
				if (CurrentImage == CurrentImageEnum.GreenImage)
				{
					PerformDrawing(g,
						current,
						LadderElement.GreenPen,
						LadderElement.YellowBrush);
				}
				else
				{
					PerformDrawing(g,
						current,
						LadderElement.BlackPen,
						LadderElement.YellowBrush);
				}
			}
			else
			{
				if (CurrentImage == CurrentImageEnum.GreenImage)
				{
					PerformDrawing(g,
						current,
						LadderElement.GreenPen,
						LocalBackBrush);
				}
				else
				{
					PerformDrawing(g,
						current,
						LadderElement.BlackPen,
						LocalBackBrush);
				}
			}
		}

		virtual protected void PerformDrawing(Graphics g, Point current, Pen mainPen, Brush backBrush)
		{
		}

		#region Paint
		/// <summary>
		/// Draws the layers in a fixed order, each drawn over the one before it. An
		/// ApplicationException from any step skips the remaining steps and draws a red 2-pixel
		/// cross over the cell; other exception types are not caught. base.Paint runs in both
		/// cases.
		/// </summary>
		public override void Paint(Graphics g, Point current)
		{
			try
			{
				PaintLocation(current);
				DrawBackground(g, current);
				DrawActiveState(g, current);
				DrawImage(g, current);
				DrawName(g, current);
				DrawIndex(g, current);
				DrawComment(g, current);
				DrawLineNumber(g, current);
				DrawSymbolComment(g, current);
				DrawValue(g, current);
			}
			catch (ApplicationException)
			{
				Pen errorPen = new Pen(Color.Red, 2);
				try
				{
					Point newPoint = PaintLocation(current);
					g.DrawLine(errorPen, newPoint.X, newPoint.Y, newPoint.X + ldc.bmpSize, newPoint.Y + ldc.bmpSize);
					g.DrawLine(errorPen, newPoint.X, newPoint.Y + ldc.bmpSize, newPoint.X + ldc.bmpSize, newPoint.Y);
				}
				catch
				{
				}
				errorPen.Dispose();
			}
			base.Paint(g, current);
		}
		#endregion Paint

		#region Neighbours
		/// <summary>
		/// Returns (-1,-1) when the adjacent cell would fall outside the matrix. For example, Left
		/// from (0,3) gives (-1,-1), and Up from it gives (0,2). Middle or any other value throws.
		/// </summary>
		protected Point ConvertNeighBourIndexToAbs(Direction neighBourIndex)
		{
			switch (neighBourIndex)
			{
				case Direction.Up:
					if (myIndex.Y == 0)
					{
						return new Point(-1, -1);
					}
					return new Point(myIndex.X, myIndex.Y - 1);
				case Direction.Right:
					if (myIndex.X == ParentDiagramElements.GetUpperBound(0))
					{
						return new Point(-1, -1);
					}
					return new Point(myIndex.X + 1, myIndex.Y);
				case Direction.Down:
					if (myIndex.Y == ParentDiagramElements.GetUpperBound(1))
					{
						return new Point(-1, -1);
					}
					return new Point(myIndex.X, myIndex.Y + 1);
				case Direction.Left:
					if (myIndex.X == 0)
					{
						return new Point(-1, -1);
					}
					return new Point(myIndex.X - 1, myIndex.Y);
				default:
					throw new ApplicationException(PLC_Language.Err_invalid_NeighbourIndex + " [" + myIndex.Y.ToString() + "]");
			}
		}

		/// <summary>
		/// Diagonal counterpart that accepts only the four pairs with Left or Right first and Up or
		/// Down second; any other pair throws.
		/// </summary>
		protected Point ConvertAcrossNeighBourIndexToAbs(Direction neighBourIndex1, Direction neighBourIndex2)
		{
			if ((neighBourIndex1 == Direction.Left) && (neighBourIndex2 == Direction.Up))
			{
				if ((myIndex.X == 0) || (myIndex.Y == 0))
				{
					return new Point(-1, -1);
				}
				return new Point(myIndex.X - 1, myIndex.Y - 1);
			}
			if ((neighBourIndex1 == Direction.Right) && (neighBourIndex2 == Direction.Up))
			{
				if ((myIndex.X == ParentDiagramElements.GetUpperBound(0)) || (myIndex.Y == 0))
				{
					return new Point(-1, -1);
				}
				return new Point(myIndex.X + 1, myIndex.Y - 1);
			}
			if ((neighBourIndex1 == Direction.Right) && (neighBourIndex2 == Direction.Down))
			{
				if ((myIndex.Y == ParentDiagramElements.GetUpperBound(1)) || (myIndex.X == ParentDiagramElements.GetUpperBound(0)))
				{
					return new Point(-1, -1);
				}
				return new Point(myIndex.X + 1, myIndex.Y + 1);
			}
			if ((neighBourIndex1 == Direction.Left) && (neighBourIndex2 == Direction.Down))
			{
				if ((myIndex.X == 0) || (myIndex.Y == ParentDiagramElements.GetUpperBound(1)))
				{
					return new Point(-1, -1);
				}
				return new Point(myIndex.X - 1, myIndex.Y + 1);
			}
			throw new ApplicationException(PLC_Language.Err_invalid_NeighbourIndex + " [" + myIndex.Y.ToString() + "]");
		}

		/// <summary>
		/// A disabled side yields null even when the adjacent cell is occupied.
		/// </summary>
		public LadderElement GetNeighbour(Direction index)
		{
			if (NeighBourEnabled[(int)index])
			{
				return GetNeighbourUnsafe(index);
			}
			return null;
		}

		/// <summary>
		/// Ignores the link flags and returns whatever occupies the adjacent cell, or null at the
		/// matrix edge.
		/// </summary>
		public LadderElement GetNeighbourUnsafe(Direction index)
		{
			Point abs = ConvertNeighBourIndexToAbs(index);
			if (abs.X < 0)
			{
				return null;
			}
			return ParentDiagramElements[abs.X, abs.Y];
		}

		public LadderElement GetAcrossNeighbourUnsafe(Direction index1, Direction index2)
		{
			Point abs = ConvertAcrossNeighBourIndexToAbs(index1, index2);
			if ((abs.X < 0) || (abs.Y < 0))
			{
				return null;
			}
			return ParentDiagramElements[abs.X, abs.Y];
		}

		/// <summary>
		/// Checks every occupied adjacent cell, linked or not: this element's flag for that side
		/// must equal the neighbour's flag for the facing side. Any exception, for example from a
		/// missing flag array, also reports false.
		/// </summary>
		public virtual bool CheckNeighbours
		{
			get
			{
				try
				{
					for (int i = 0; i < 4; i++)
					{
						Point abs = ConvertNeighBourIndexToAbs((Direction)i);
						if (abs.X >= 0)
						{
							LadderElement le = ParentDiagramElements[abs.X, abs.Y];
							if ((le != null) && (NeighBourEnabled[i] != le.NeighBourEnabled[(int)across[i]]))
							{
								return false;
							}
						}
					}
					return true;
				}
				catch
				{
					return false;
				}
			}
		}
		#endregion Neighbours


		#region Parent
		public LadderDiagramCtrl ParentDiagram
		{
			get{return (LadderDiagramCtrl) (base.ParentDiagram);}
            set { base.ParentDiagram = value; }
		}
		#endregion Parent

		public int FileVersion
		{
			get
			{
				return ParentDiagram.PlcProgram.FileVersion;
			}
		}

		/// <summary>
		/// Grows the matrix to 1.5 times the out-of-range index before storing this element. For
		/// example, X = 10 with an upper bound of 7 asks for 15 columns and keeps the row count.
		/// </summary>
		virtual public bool AddToTheMatrix()
		{
			LadderElement[,] temp = ParentDiagramElements;
			if (myIndex.X > ParentDiagramElements.GetUpperBound(0))
			{
				temp = ParentDiagram.ResizeElements(myIndex.X * 3 / 2, ParentDiagramElements.GetUpperBound(1) + 1);
			}
			if (myIndex.Y > ParentDiagramElements.GetUpperBound(1))
			{
				temp = ParentDiagram.ResizeElements(ParentDiagramElements.GetUpperBound(0) + 1, myIndex.Y * 3 / 2);
			}
			temp[myIndex.X, myIndex.Y] = this;
			return true;
		}

		#region AddMe
		/// <summary>
		/// Errors during placement are shown as message 32 and reported as false.
		/// </summary>
		virtual public bool AddMe(Direction dir)
		{
            try
            {
                if (!AddToTheMatrix())
                {
                    return false;
                }
                Update();
                return true;
            }
            catch (ApplicationException e)
            {
                VELRETORMessageBox.Show((VELRETORFormBase)(PlcForm)ParentDiagram.PlcProgram.ParentForm,
                    "(32) " + PLC_Language.Err32 + e.Message);
                return false;
            }
		}
		
		/// <summary>
		/// Places newElem in the adjacent cell on side dir. The side must be enabled, the cell
		/// empty and something selected for insert; otherwise it shows message 33 with the reason.
		/// </summary>
		public void AddNewElem(Direction dir, LadderElement newElem)
		{
			try
			{
				if (NeighBourEnabled[(int)dir] == false)
				{
					throw new ApplicationException (PLC_Language.Err_msg_element_put_err + " [" + myIndex.Y.ToString() + "]");
				}
				if (GetNeighbour(dir) != null)
				{
					throw new ApplicationException (PLC_Language.Err_msg_place_not_empty + " [" + myIndex.Y.ToString() + "]");
				}
				if (this.ParentDiagram.SelectedForInsert == null)
				{
					throw new ApplicationException(PLC_Language.Err_msg_no_selection + " [" + myIndex.Y.ToString() + "]");
				}
			    newElem.myIndex = ConvertNeighBourIndexToAbs(dir);
				newElem.AddMe(dir);
			}
			catch (ApplicationException e)
			{
				VELRETORMessageBox.Show((VELRETORFormBase)(PlcForm)ParentDiagram.PlcProgram.ParentForm,
					"(33) " + PLC_Language.Err33 + e.Message);
			}
		}
		#endregion AddMe

		#region DeleteElement
		/// <summary>
		/// The last linked neighbour in the order Up, Right, Down, Left, or null when none exists.
		/// </summary>
		protected LadderElement Last
		{
			get
			{
				LadderElement last = null;
				for (int i = 0; i < 4; i++)
				{
					LadderElement le = GetNeighbour((Direction)i);
					if (le != null)
					{
						last = le;
					}
				}
				return last;
			}
		}

		/// <summary>
		/// After deleting, focus moves to that neighbour.
		/// </summary>
		public void DeleteElement()
		{
			DeleteElement(Last);
			Update();
		}

		public virtual int GetLinks()
		{
			return -1;
		}

		/// <summary>
		/// Clears this element's cell in the matrix and repaints it.
		/// </summary>
		virtual public void DeleteElement(LadderElement last)
		{
			ParentDiagram.YellowFocused = last;
			ParentDiagramElements[myIndex.X, myIndex.Y] = null;
			Invalidate();
		}
		#endregion

		#region PhysicalName
		/// <summary>
		/// These getters require a subclass that returns a non-null argument object; the base ones
		/// return null.
		/// </summary>
		public string PhysicalName
		{
			get
			{
				return NameArg.PhysicalName;
			}
		}

		public string PhysicalIndex
		{
			get
			{
				return IndexArg.PhysicalName;
			}
		}

        public string PhysicalIndex2
        {
            get
            {
                return IndexArg2nd.PhysicalName;
            }
        }
        public string PhysicalIndex3
        {
            get
            {
                return IndexArg3rd.PhysicalName;
            }
        }
        public string PhysicalIndex4
        {
            get
            {
                return IndexArg4th.PhysicalName;
            }
        }
		#endregion PhysicalName

		#region Mouse handling
		/// <summary>
		/// Concatenates the expanded main bubble text, the bubble text of each non-empty index
		/// argument in order, and finally the comment.
		/// </summary>
		public override string CalcBubbleText()
		{
            string temp = BubbleTextExpansion(BubbleText);
			if (ElemIndex != null && ElemIndex != "")
			{
                temp += BubbleTextExpansion(IndexArg.BubbleText);
			}
            if ( ElemIndex2nd != null && ElemIndex2nd != "" )
            {
                temp += BubbleTextExpansion(IndexArg2nd.BubbleText);
            }
            if ( ElemIndex3rd != null && ElemIndex3rd != "" )
            {
                temp += BubbleTextExpansion(IndexArg3rd.BubbleText);
            }
            if ( ElemIndex4th != null && ElemIndex4th != "" )
            {
                temp += BubbleTextExpansion(IndexArg4th.BubbleText);
            }
			if (Comment != null && Comment != "")
			{
				temp += Comment;
			}
            return temp;
		}

        /// <summary>
        /// Only the part before the first dot is used as a port, and only when it is all digits.
        /// With a numeric bit after the dot, that single bit of the port value is shown. For
        /// example, "12.3" with port value 10 gives 10 &amp; 8 = 8, so "12.3 = 1". Without a dot
        /// the whole value is appended. Failures are swallowed, and non-numeric names come back
        /// unchanged.
        /// </summary>
        protected virtual string GetValueFromPhysicalName(string fPhysicalName, Boolean Float)
        {
            if (fPhysicalName != null)
            {
                String s = fPhysicalName.Split(new char[] { '.' })[0];
                int val;
                String subS;
                int subInt;
                try
                {
                    if (AddSymbolForm.AllNum(s))
                    {
                        val = ldc.GetIoPorts(Convert.ToInt32(s));
                        if (fPhysicalName.Split(new char[] { '.' }).Length > 1)
                        {
                            subS = fPhysicalName.Split(new char[] { '.' })[1];
                            if (AddSymbolForm.AllNum(subS))
                            {
                                subInt = Convert.ToInt32(subS);
                                val = val & (1 << subInt);
                                if (val != 0)
                                {
                                    fPhysicalName += " = 1";
                                }
                                else
                                {
                                    fPhysicalName += " = 0";
                                }

                            }
                        }
                        else
                        {
                            fPhysicalName += (" = " + val.ToString());
                        }

                    }
                }
                catch
                {
                }
            }
            return fPhysicalName;
        }


        /// <summary>
        /// Expands each non-empty entry. An expansion is appended only when it differs from the
        /// whole text gathered so far, and the result is then made to end with a newline.
        /// </summary>
        private String BubbleTextExpansion(PlcArg.BubbleTextStruct[] fBubbleText)
        {
            String temp = String.Empty;
            if (fBubbleText != null)
            {
                for (int i = 0; i < fBubbleText.Length; i++)
                {
                    if ( fBubbleText[i].BubbleText != "")
                    {
                        if (temp != GetValueFromPhysicalName(fBubbleText[i].BubbleText, fBubbleText[i].FloatPossible))
                        {
                            temp += GetValueFromPhysicalName(fBubbleText[i].BubbleText, fBubbleText[i].FloatPossible);
                        }
                        if (temp[temp.Length - 1] != '\n')
                        {
                            temp += ("\r\n");
                        }
                    }
                }
            }
            return temp;
        }
		/// <summary>
		/// Shortens each line one character at a time until it fits the bubble width, changing the
		/// caller's array, then draws it 1.5 font sizes below the previous line. For example, font
		/// size 8 gives 12 pixels between lines.
		/// </summary>
		public override void FillBubbletext(Graphics g,
			Rectangle BubbleRectangle,
			string[] ArrayBubbleText)
		{
			base.FillBubbletext(g, BubbleRectangle, ArrayBubbleText);
		    if (BubbleText != null)
		    {
		        for (int i = 0; i < ArrayBubbleText.Length; i++)
		        {
		            while (g.MeasureString(ArrayBubbleText[i], ldc.LittleFont).Width >
		                   BubbleRectangle.Width)
		            {
		                ArrayBubbleText[i] = ArrayBubbleText[i].Substring
		                    (0, ArrayBubbleText[i].Length - 1);
		            }
		            g.DrawString(ArrayBubbleText[i],
		                         ldc.LittleFont,
		                         BlackBrush,
		                         BubbleRectangle.X,
		                         BubbleRectangle.Y + (int)(i*ldc.LittleFont.Size*1.5)
		                );
		        }
		    }
		}

		/// <summary>
		/// Right-clicking an element outside the current selection focuses it, while an element
		/// that is already selected keeps the selection as it is for the base handling.
		/// </summary>
		public override void OnMouseRightDown()
		{
			bool ok = false;
			foreach (SelectionControlItem mem in ParentDiagram.SelectedItems)
			{
				if (mem == this)
				{
					ok=true;
					break;
				}
			}
			if (! ok)
			{
				ParentDiagram.YellowFocused = this;
			}

			base.OnMouseRightDown();
		}
		#endregion Mouse handling
	}
}
