/*
 * Vertical connector cell in a ladder diagram, whose links value decides its shape. When links is
 * 0 the cell draws one full-height line through its middle; otherwise the up and down flags draw
 * half-height segments on the cell's left edge. While a Vertical is selected for insert, clicks on
 * the top or bottom of the cell toggle the matching flag through an undo action. The toggle is
 * mirrored onto the cell above or below, and neighbouring Verticals are created or deleted as
 * needed. Clicking with a named element selected replaces a linked Vertical with that element and
 * carries the links over. The links value is saved as one byte and read back according to
 * FileVersion.
 */
using System;
using System.IO;
using System.Drawing;
using MelbeDor.Undo;

namespace MelbeDor.Elements
{
    public sealed class Vertical : PassiveElement
    {
        /// <summary>
        /// Flag set of up and down links. A value of 0 is the plain full-height form, and the code
        /// tests for it as (int)links == 0 throughout.
        /// </summary>
        private VerticalLinks links;
        /// <summary>
        /// UpLink and DownLink hold the value last passed to PerformDoInvertUpLink or
        /// PerformDoInvertDownLink, and the Invert methods read them right after that call.
        /// </summary>
        protected bool UpLink;
        protected bool DownLink;

        public Vertical(LadderDiagramCtrl par)
            : base(par)
        {
            NeighBourEnabled = new bool[] { true, false, true, false };
        }

        public override bool[] NeighBourEnabled
        {
            get
            {
                // The slots are 0 up, 1 right, 2 down and 3 left; the getter changes the array
                // that base returns and then returns it.
                bool[] neigh = base.NeighBourEnabled;
                // The plain form always connects up and down and never sideways.
                if ((int)links == 0)
                {
                    neigh[0] = true;//up
                    neigh[2] = true;//down
                    neigh[3] = false;//left
                    neigh[1] = false;//rigth
                }
                else
                {
                    if ((links & VerticalLinks.UpLink) != 0)
                    {
                        neigh[0] = true;
                    }
                    else
                    {
                        neigh[0] = false;
                    }

                    if ((links & VerticalLinks.DownLink) != 0)
                    {
                        neigh[2] = true;
                    }
                    else
                    {
                        neigh[2] = false;
                    }
                    // With links set, the left slot follows whether the left neighbour opens on
                    // its right side (slot 1), and it is false when there is no left neighbour.
                    LadderElement left = GetNeighbourUnsafe(LadderElement.Direction.Left);
                    if (left != null)
                    {
                        if (left.NeighBourEnabled[1])
                        {
                            neigh[3] = true;
                        }
                        else
                        {
                            neigh[3] = false;
                        }
                    }
                    else
                    {
                        neigh[3] = false;
                    }
                }

                return neigh;
            }
            set
            {
                base.NeighBourEnabled = value;
            }
        }


        /// <summary>
        /// Cycles links by incrementing; once both Up and Down are set it wraps to Large instead of
        /// going further.
        /// </summary>
        public void PerformInvertSmall()
        {
            if (links == (VerticalLinks.UpLink | VerticalLinks.DownLink))
            {
                links = VerticalLinks.Large;
            }
            else
            {
                links++;
            }
            ParentDiagram.Modified = true;
            ParentDiagram.Refresh();
        }

        public override void OnClickTop()
        {
            if (ldc.LadderEnabled && ldc.SelectedForInsert != null && ldc.SelectedForInsert.Elem == typeof(Vertical) && !ldc.SelectionMode)
            {
                // Only cells with X greater than 1 can toggle links.
                if (1 < myIndex.X)
                {
                    // A top link is allowed only when the cell above is a Vertical, a named
                    // element or a SimpleLine, or when something sits to the left.
                    if(GetNeighbourUnsafe(LadderElement.Direction.Up) is Vertical || GetNeighbourUnsafe(LadderElement.Direction.Up) is LadderElementNamed || GetNeighbourUnsafe(LadderElement.Direction.Up) is SimpleLine
                        || GetNeighbourUnsafe(LadderElement.Direction.Left) != null)
                    {
                        Undo.Action action = new Undo.Action("Invert Small", myIndex.Y);
                        // The same method serves as both do and undo, because a second inversion
                        // flips the flag back.
                        action.DoAction += new Undo.Action.ActionDelegate(PerformInvertUpLink);
                        action.UndoAction += new Undo.Action.ActionDelegate(PerformInvertUpLink);
                        ((PlcForm)ldc.PlcProgram.ParentForm).theUndoEngine.DoAction(action);
                    }

                }
            }
            base.OnClickTop();
        }


        public void PerformInvertUpLink()
        {
            // Flips the up flag, then mirrors the new value onto the cell above as its down flag.
            PerformDoInvertUpLink((links & VerticalLinks.UpLink) == 0);
            LadderElement neigh = GetNeighbourUnsafe(LadderElement.Direction.Up);
            LadderElement accross = GetAcrossNeighbourUnsafe(LadderElement.Direction.Left, LadderElement.Direction.Up);
            if (neigh != null)
            {
                neigh.PerformDoInvertDownLink(UpLink);
                // If the up-left diagonal is also occupied and the cell above is left with no
                // links, the cell above is deleted.
                if (accross != null)
                {
                    if (0 == neigh.GetLinks())
                        neigh.DeleteElement();
                }
            }
            else if (accross != null)
            {
                // With no cell above but a non-Vertical on the up-left diagonal, a new Vertical
                // with its down link set is added above when the up link is now on, and only when
                // this cell is not in row 0.
                if (!(accross is Vertical))
                {
                    if (UpLink)
                    {
                        Vertical newElem = new Vertical(ParentDiagram);
                        newElem.PerformDoInvertDownLink(UpLink);
                        if (0 < myIndex.Y)
                        {
                            ParentDiagramElements[myIndex.X, myIndex.Y].AddNewElem(Direction.Up, newElem);
                        }
                    }
                }
            }
            // Focus returns to this cell after any neighbour was added or removed.
            ParentDiagram.YellowFocused = this;
        }

        /// <summary>
        /// Sets or clears only the up flag and keeps the down flag; for example, links with both
        /// flags and newValue false leaves only DownLink.
        /// </summary>
        public override void PerformDoInvertUpLink(bool newValue)
        {
            if (newValue)
            {
                links |= VerticalLinks.UpLink;
            }
            else
            {
                links &= ~VerticalLinks.UpLink;
            }
            UpLink = newValue;
            ParentDiagram.Modified = true;
            ParentDiagram.Refresh();
        }

        public override void OnClickBottom()
        {
            if (ldc.LadderEnabled && ldc.SelectedForInsert != null && ldc.SelectedForInsert.Elem == typeof(Vertical) && !ldc.SelectionMode)
            {
                if (1 < myIndex.X)
                {
                    // Same rules as OnClickTop, except that a SimpleLine below does not qualify.
                    if (GetNeighbourUnsafe(LadderElement.Direction.Down) is Vertical || GetNeighbourUnsafe(LadderElement.Direction.Down) is LadderElementNamed 
                        || GetNeighbourUnsafe(LadderElement.Direction.Left) != null)
                    {
                        Undo.Action action = new Undo.Action("Invert Small", myIndex.Y);
                        action.DoAction += new Undo.Action.ActionDelegate(PerformInvertDownLink);
                        action.UndoAction += new Undo.Action.ActionDelegate(PerformInvertDownLink);
                        ((PlcForm)ldc.PlcProgram.ParentForm).theUndoEngine.DoAction(action);
                    }

                }
            }
            base.OnClickBottom();
        }

        


        /// <summary>
        /// Down counterpart of PerformInvertUpLink, working on the cell below and the down-left
        /// diagonal.
        /// </summary>
        public void PerformInvertDownLink()
        {
            PerformDoInvertDownLink((links & VerticalLinks.DownLink) == 0);
            LadderElement neigh = GetNeighbourUnsafe(LadderElement.Direction.Down);
            LadderElement accross = GetAcrossNeighbourUnsafe(LadderElement.Direction.Left, LadderElement.Direction.Down);
            if (neigh != null)
            {
                neigh.PerformDoInvertUpLink(DownLink);
                if (accross != null)
                {
                    if (0 == neigh.GetLinks())
                        neigh.DeleteElement();
                }
            }
            else if (accross != null)
            {
                if (!(accross is Vertical))
                {
                    if (DownLink)
                    {
                        Vertical newElem = new Vertical(ParentDiagram);
                        newElem.PerformDoInvertUpLink(DownLink);
                        ParentDiagramElements[myIndex.X, myIndex.Y].AddNewElem(Direction.Down, newElem);
                    }
                }
            }
            ParentDiagram.YellowFocused = this;
        }

         public override void PerformDoInvertDownLink(bool newValue)
        {
            if (newValue)
            {
                links |= VerticalLinks.DownLink;
            }
            else
            {
                links &= ~VerticalLinks.DownLink;
            }
            DownLink = newValue;
            ParentDiagram.Modified = true;
            ParentDiagram.Refresh();
        }

        /// <summary>
        /// Returns the raw flag value, so 0 means the plain form; the Invert methods use a
        /// neighbour's 0 to decide whether to delete it.
        /// </summary>
        public override int GetLinks()
        {
            return (int)links;
        }

        public override void OnClick()
        {
            if (ldc.LadderEnabled && ldc.SelectedForInsert != null && ldc.SelectedForInsert.Elem.IsSubclassOf(typeof(LadderElementNamed)) && !ldc.SelectionMode)
            {
                // Only linked Verticals are replaced; a plain one ignores a named-element insert
                // click, and base.OnClick runs either way.
                if ((int)links != 0)
                {
                    PerformDoChangeVertical();
                }
            }
            base.OnClick();
        }

        public void PerformDoChangeVertical()
        {
            // Bit 0x01 is read as up and bit 0x02 as down.
            bool up = !(((int)links & 0x01) == 0);
            bool down = !(((int)links & 0x02) == 0);
            LadderElement newElement = ParentDiagram.CreateLadderElement(ldc.SelectedForInsert.Elem);
            if (down)
                newElement.PerformDoInvertDownLink(down);
            if (up)
                newElement.PerformDoInvertUpLink(up);

            // The new element takes this cell's index and is added through AddMe with
            // Direction.Left.
            newElement.myIndex = new Point(myIndex.X, myIndex.Y);
            newElement.AddMe(Direction.Left);
        }

        public void PerformUndoChangeVertical()
        {
           
        }

        public override void Open(BinaryReader br)
        {
            base.Open(br);
            // The format depends on FileVersion. Version 31 and later store the flags as a byte.
            // Versions 29 and 30 store a bool, where true means UpLink only and false means Large.
            // Older files store nothing, and links keeps its default.
            if(FileVersion >= 31)
            {
                links = (VerticalLinks)br.ReadByte();
            }
            else if(FileVersion >= 29)
            {
                if(br.ReadBoolean() == true)
                {
                    links = VerticalLinks.UpLink;
                }
                else
                {
                    links = VerticalLinks.Large;
                }
            }
        }
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            // Always writes the byte form, which Open reads back only when FileVersion is at least
            // 31.
            bw.Write((byte)links);
        }

        public override void RefreshEdgeValues()
        {
            // A linked Vertical sets edge value 1 on its left neighbour before the base refresh.
            if ((int)links != 0)
            {
                LadderElement left = GetNeighbour(Direction.Left);

                if (left != null)
                {
                    left.SetEdgeValues(1);
                }
            }
            base.RefreshEdgeValues();
        }

        protected override object CloneImpl(object clone)
        {
            if (clone != null)
                throw new ApplicationException("clone != null");

            clone = new Vertical(ParentDiagram);
            ((Vertical)clone).links = this.links;
            return base.CloneImpl(clone);
        }

        protected override void DrawLineNumber(Graphics g, Point current)
        {
            ExecuteDrawLineNumber(g, current);
        }

        protected override void PerformDrawImage(Graphics g, Pen mainPen, Point current)
        {
            Point drawLocation = PaintLocation(current);
            int x = drawLocation.X;
            int y = drawLocation.Y;
            // Example with bmpSize 36: the plain form draws at x+18 from y to y+35; with flags, up
            // runs from y to y+18 and down from y+18 to y+35, both at x.
            if((int)links == 0)
            {
                DrawLine(mainPen, x + ldc.bmpSize / 2, y,
                        x + ldc.bmpSize / 2, y + ldc.bmpSize - 1, g, true);
            }
            else
            {
                if ((links & VerticalLinks.UpLink) != 0)
                {
                    DrawLine(mainPen, x, y, x, y + ldc.bmpSize / 2, g, true);
                }
                if ((links & VerticalLinks.DownLink) != 0)
                {
                    DrawLine(mainPen, x, y + ldc.bmpSize / 2, x, y + ldc.bmpSize - 1, g, true);
                }
            }
        }
    }
}
