/*
 * Base class for ladder elements that can join the cell above or below on their left edge
 * (UpLink/DownLink) as well as carry the left-to-right path. The link flags feed NeighBourEnabled,
 * which in turn drives edge-value propagation, tint diffusion and the loose-end test in
 * CheckErrors. A click on the top or bottom edge, with a Vertical picked for insertion, toggles a
 * link through an undoable action. That action also adds or deletes a Vertical in the neighbouring
 * cell so both sides of the join agree. The link flags and the right-hand difu flag are drawn,
 * cloned and serialized with the element, and helper methods read integer or double values from
 * PLC memory to print beside the symbol.
 */
namespace MelbeDor.Elements
{
    using System;
    using NCTlib;

    using MelbeDor.PlcInterpreter;
    using MelbeDor.Undo;
    using System.Collections.Generic;
    using MelbeDor.Commands;
    using AlnoTo;
    using System.IO;
    using System.Drawing;

    using Action = MelbeDor.Undo.Action;

    public abstract class ActiveElements : LadderElementNamed
   {
        /// <summary>
        /// When set, the element joins the cell above at its left edge: NeighBourEnabled enables
        /// Up, edge values and tint pass upward, and DrawImage draws the upper half of the left
        /// vertical line.
        /// </summary>
        protected bool UpLink; // If true the Vertical on top of the page must show also at my disposal
        /// <summary>
        /// Mirror of UpLink for the cell below: enables Down in NeighBourEnabled and draws the
        /// lower half of the left vertical line.
        /// </summary>
        protected bool DownLink; // If true it must show also his vertical must show
        /// <summary>
        /// Backing store for RightHandDifu. CloneImpl copies it, and Save/Open persist it.
        /// </summary>
        protected bool fRightHandDifu;

        #region UpLink/DownLink management

        /// <summary>
        /// Pushes live state into linked cells: an UpLink calls SetEdgeValues(Down) on the element
        /// above, a DownLink calls SetEdgeValues(Up) on the one below, and only then does the base
        /// refresh run. RelayRefreshEdgeValues calls this only after it has found a live input.
        /// </summary>
        protected void UpLinkRefreshEdgeValues()
        {
            if (this.UpLink)
            {
                LadderElement up = this.GetNeighbour(LadderElement.Direction.Up);
                if (up != null)
                {
                    up.SetEdgeValues((int)LadderElement.Direction.Down);
                }
            }

            if (this.DownLink)
            {
                LadderElement down = this.GetNeighbour(LadderElement.Direction.Down);
                if (down != null)
                {
                    down.SetEdgeValues((int)LadderElement.Direction.Up);
                }
            }
            base.RefreshEdgeValues();
        }

        /// <summary>
        /// Starts from the base array and forces Up and Down to match the link flags. Left becomes
        /// true when the left neighbour enables its Right side. If that neighbour is absent or does
        /// not enable Right, Left is cleared only when a vertical link exists, because the feed
        /// then comes through the vertical. With no links, the base Left value is kept. Example:
        /// UpLink true, no left neighbour → Up=true, Down=false, Left=false.
        /// </summary>
        public override bool[] NeighBourEnabled
        {
            get
            {
                bool[] ret = base.NeighBourEnabled;
                if (this.UpLink)
                {
                    ret[(int)LadderElement.Direction.Up] = true;
                }
                else
                {
                    ret[(int)LadderElement.Direction.Up] = false;
                }
                if (this.DownLink)
                {
                    ret[(int)LadderElement.Direction.Down] = true;
                }
                else
                {
                    ret[(int)LadderElement.Direction.Down] = false;
                }

                LadderElement prev = this.GetNeighbourUnsafe(LadderElement.Direction.Left);
                if (prev != null)
                {
                    if (prev.NeighBourEnabled[(int)LadderElement.Direction.Right])
                    {
                        ret[(int)LadderElement.Direction.Left] = true;
                    }
                    else
                    {
                        if (this.UpLink || this.DownLink)
                        {
                            ret[(int)LadderElement.Direction.Left] = false;
                        }
                    }
                }
                else
                {
                    if (this.UpLink || this.DownLink)
                    {
                        ret[(int)LadderElement.Direction.Left] = false;
                    }
                }
                return ret;
            }

            set
            {
                base.NeighBourEnabled = value;
            }
        }

        /// <summary>
        /// Spreads a tint colour to each linked vertical neighbour, passing the opposite side from
        /// the across table as the entry direction. When any link exists, it also tints every
        /// enabled side except Right, so onward propagation to the right stays with the caller.
        /// </summary>
        protected void DiffuseTint(int tintColor)
        {
            if (this.UpLink)
            {
                LadderElement le = this.GetNeighbour(Direction.Up);
                if (le != null)
                {
                    le.Tint(tintColor, this.across[(int)Direction.Up]);
                }
            }
            if (this.DownLink)
            {
                LadderElement le = this.GetNeighbour(Direction.Down);
                if (le != null)
                {
                    le.Tint(tintColor, this.across[(int)Direction.Down]);
                }
            }
            // Transfer also the right one if it does not remain you here as a follower and do not go back to stir up the frenzied mob
            // Trasferisco anche il destro se non mi resta lo farà te da seguace e non ritorni a scatenare gli animi della folla invelenita
            if (this.UpLink || this.DownLink)
            {
                // Up and Down can be tinted a second time here. For an ActiveElements neighbour,
                // that second call returns at once because its left colour is already positive,
                // which also ends the walk when it comes back to this element.
                for (int i = 0; i < 4; i++)
                {
                    if (this.NeighBourEnabled[i] && i != (int)Direction.Right)
                    {
                        LadderElement le = this.GetNeighbour((Direction)i);
                        if (le != null)
                        {
                            le.Tint(tintColor, this.across[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        ///          Interrupters that go around the tinteggiatura
        ///          Interrutori che rigiran la tinteggiatura
        /// </summary>
        /// <returns>
        ///          Returns False if follows the tint
        ///          Ritorna False se segue la tinteggiatura
        /// </returns>
        public override bool Tint(int tintColor, Direction dir)
        {
            // Entry from Left, Up or Down all count as the left side. The first call stores the
            // colour and spreads it; any later call returns early because fLeftTintColor is
            // already positive.
            if (dir == Direction.Left || dir == Direction.Up || dir == Direction.Down)
            {
                if (this.fLeftTintColor > 0) { return false; }
                this.fLeftTintColor = tintColor;
                this.DiffuseTint(tintColor);
            }
            else
            {
                if (dir == Direction.Right)
                {
                    if (this.fRightTintColor > 0) { return false; }
                    this.fRightTintColor = tintColor;
                    // Relay subclasses keep the right-side colour without spreading it. Other
                    // active elements spread it through their linked and enabled sides.
                    if (!(this is Relay))
                    {
                        this.DiffuseTint(tintColor);
                    }
                }
                else
                {
                    // Only the four directions are valid; anything else aborts the tint with the
                    // element's row in the message.
                    throw new ApplicationException("Invalid direction in Tint(...) (" + this.myIndex.Y.ToString() + ")");
                }
            }
            // I'm not on the diffuse!
            this.Update();
            // Returns false on every path that does not throw, including after a successful tint.
            return false;
        }

        /// <summary>
        /// Toggles UpLink and keeps the cell above in step. If an element is above, its DownLink is
        /// set to the new UpLink value. When that leaves it with no links and the element found
        /// across Left then Up (ux) exists, the element above is deleted. If the cell above is
        /// empty, ux exists and is not a Vertical, and the link is being turned on, a new Vertical
        /// with DownLink set is added above. The same method serves as both do and undo, so a
        /// second call restores the earlier state.
        /// </summary>
        public void PerformInvertUpLink()
        {
            this.PerformDoInvertUpLink(!this.UpLink);
            LadderElement ue = this.GetNeighbourUnsafe(Direction.Up);
            LadderElement ux = this.GetAcrossNeighbourUnsafe(Direction.Left, Direction.Up);
            if (ue != null)
            {
                ue.PerformDoInvertDownLink(this.UpLink);
                if ((ux != null) && ue.GetLinks() == 0)
                {
                    ue.DeleteElement();
                }
            }
            else
            {
                if (ux != null)
                {
                    if (!(ux is Vertical))
                    {
                        if (this.UpLink)
                        {
                            Vertical v = new Vertical(this.ParentDiagram);
                            v.PerformDoInvertDownLink(this.UpLink);
                            // Row 0 has no row above, so no Vertical is created for it.
                            if (0 < this.myIndex.Y)
                            {
                                this.ParentDiagramElements[this.myIndex.X, this.myIndex.Y].AddNewElem(Direction.Up, v);
                            }
                        }
                    }
                }
            }
            this.ParentDiagram.YellowFocused = this;
        }

        /// <summary>
        /// Sets the flag directly, marks the diagram modified and repaints. PerformInvertDownLink
        /// calls this on the element below so both ends of the join agree.
        /// </summary>
        public override void PerformDoInvertUpLink(bool newValue)
        {
            this.UpLink = newValue;
            this.ParentDiagram.Modified = true;
            this.ParentDiagram.Refresh();
        }

        /// <summary>
        /// A top-edge click toggles UpLink through the undo engine only when editing is enabled,
        /// Vertical is the item selected for insertion, selection mode is off and the column index
        /// is above 1. The action's do and undo are both PerformInvertUpLink, because toggling
        /// twice returns to the start. The base handler runs in every case.
        /// </summary>
        public override void OnClickTop()
        {
            if (ldc.LadderEnabled)
            {
                if (ldc.SelectedForInsert != null)
                {
                    if (ldc.SelectedForInsert.Elem == typeof(Vertical))
                    {
                        if (!ldc.SelectionMode)
                        {
                            if (1 < this.myIndex.X)
                            {
                                Action InvertUpLinkAction = new Action("Invert UpLink", this.myIndex.Y);
                                InvertUpLinkAction.DoAction += this.PerformInvertUpLink;
                                InvertUpLinkAction.UndoAction += this.PerformInvertUpLink;
                                ((PlcForm)this.ldc.PlcProgram.ParentForm).theUndoEngine.DoAction(InvertUpLinkAction);
                            }
                        }
                    }
                }
            }
            base.OnClickTop();
        }

        /// <summary>
        /// Mirror of PerformInvertUpLink for the cell below. It syncs the lower element's UpLink,
        /// deletes that element if this leaves it linkless while the element across Left then Down
        /// exists, or adds a Vertical with UpLink set below when turning the link on next to a
        /// non-Vertical.
        /// </summary>
        public void PerformInvertDownLink()
        {
            this.PerformDoInvertDownLink(!this.DownLink);
            LadderElement de = this.GetNeighbourUnsafe(Direction.Down);
            LadderElement ud = this.GetAcrossNeighbourUnsafe(Direction.Left, Direction.Down);
            if (de != null)
            {
                de.PerformDoInvertUpLink(this.DownLink);
                if (ud != null && de.GetLinks() == 0)
                {
                    de.DeleteElement();
                }
            }
            else
            {
                if (ud != null)
                {
                    if (!(ud is Vertical))
                    {
                        if (this.DownLink)
                        {
                            Vertical v = new Vertical(this.ParentDiagram);
                            v.PerformDoInvertUpLink(this.DownLink);
                            this.ParentDiagramElements[this.myIndex.X, this.myIndex.Y].AddNewElem(Direction.Down, v);
                        }
                    }
                }
            }
            this.ParentDiagram.YellowFocused = this;
        }

        /// <summary>
        /// Sets DownLink directly, marks the diagram modified and repaints. PerformInvertUpLink
        /// uses it on the element above.
        /// </summary>
        public override void PerformDoInvertDownLink(bool newValue)
        {
            this.DownLink = newValue;
            this.ParentDiagram.Modified = true;
            this.ParentDiagram.Refresh();
        }

        /// <summary>
        /// Bottom-edge counterpart of OnClickTop, with the same conditions, the same column limit
        /// (index above 1) and the same self-inverse undo action.
        /// </summary>
        public override void OnClickBottom()
        {
            if (ldc.LadderEnabled)
            {
                if (ldc.SelectedForInsert != null)
                {
                    if (ldc.SelectedForInsert.Elem == typeof(Vertical))
                    {
                        if (!ldc.SelectionMode)
                        {
                            if (1 < this.myIndex.X)
                            {
                                Action InvertDownLinkAction = new Action("Invert DownLink", this.myIndex.Y);
                                InvertDownLinkAction.DoAction += this.PerformInvertDownLink;
                                InvertDownLinkAction.UndoAction += this.PerformInvertDownLink;
                                ((PlcForm)this.ldc.PlcProgram.ParentForm).theUndoEngine.DoAction(InvertDownLinkAction);
                            }
                        }
                    }
                }
            }
            base.OnClickBottom();
        }

        /// <summary>
        /// Draws the link halves of the left vertical line on top of the base image: the UpLink
        /// half from the top to the middle, and the DownLink half from the middle to the bottom.
        /// Example with bmpSize 75: the up line spans y..y+37 and the down line y+37..y+74.
        /// </summary>
        protected override void DrawImage(Graphics g, Point current)
        {
            base.DrawImage(g, current);

            Point now = PaintLocation(current);
            int x = now.X;
            int y = now.Y;

            Pen PicturePen = LadderElement.BlackPen;

            // Any green or semi-green image draws the link lines in green, so a vertical fed from
            // above or below shows as live even when the element itself is not active.
            if (this.CurrentImage == LadderElement.CurrentImageEnum.GreenImage ||
                this.CurrentImage == LadderElement.CurrentImageEnum.GreenYellowImage ||
                this.CurrentImage == LadderElement.CurrentImageEnum.SemiGreenImage ||
                this.CurrentImage == LadderElement.CurrentImageEnum.SemiGreenYellowImage)
            {
                PicturePen = LadderElement.GreenPen;
            }

            // si, fondamentale altrimenti restano connessioni aperte, che invece dovrebbero essere chiuse,
            // giusto tenerlo davanti alle bobine x il cortocircuito di fondo x il parallelo delle bobine
            // magnifica priorità di visioni
            if (this.UpLink)
            {
                this.DrawLine(PicturePen, x, y, x, y + this.ldc.bmpSize / 2, g, true);
            }
            if (this.DownLink)
            {
                this.DrawLine(PicturePen, x, y + this.ldc.bmpSize / 2, x, y + this.ldc.bmpSize - 1, g, true);
            }
        }

        /** Controls that there are no discrepancies in the type of link used. If there are things not consistent crea Eccezione ritornando un messaggio */
        public override void CheckErrors()
        {
            // Visits each direction from Up to Left in enum order. Every enabled side must have a
            // neighbour whose opposite side (across[dir]) is also enabled; otherwise a loose-ends
            // error naming the row is thrown.
            for (LadderElement.Direction dir = LadderElement.Direction.Up; dir <= LadderElement.Direction.Left; ++dir)
            {
                if (NeighBourEnabled[(int)dir])
                {
                    LadderElement adiacente = GetNeighbour(dir);
                    if (adiacente == null)
                    {
                        // A missing left neighbour is tolerated only when a vertical link supplies
                        // the feed. Every other enabled side without a neighbour is an error.
                        if (dir !=LadderElement.Direction.Left || (dir == LadderElement.Direction.Left && !UpLink && !DownLink)) 
                        {
                            throw new ApplicationException(PLC_Language.Err_Compile_LoosedEnds + " " + PLC_Language.Err_line + " [" + myIndex.Y.ToString() + "]");
                        }
                    }
                    else
                    {
                        if (!adiacente.NeighBourEnabled[(int)across[(int)dir]])
                        {
                            throw new ApplicationException(PLC_Language.Err_Compile_LoosedEnds + " " + PLC_Language.Err_line + " [" + myIndex.Y.ToString() + "]");
                        }
                    }
                }
            }
        }

        public override bool RightHandDifu
        {
            get
            {
                return this.fRightHandDifu;
            }
            set
            {
                this.fRightHandDifu = value;
            }
        }

        /// <summary>
        /// The base copies its fields first, then the link flags and the difu flag are copied. The
        /// clone must be an ActiveElements, or the cast throws.
        /// </summary>
        protected override object CloneImpl(object clone)
        {
            if (clone == null)
            {
                throw new System.ApplicationException("clone == null");
            }

            base.CloneImpl(clone);

            ((ActiveElements)clone).UpLink = this.UpLink;
            ((ActiveElements)clone).DownLink = this.DownLink;
            ((ActiveElements)clone).fRightHandDifu = this.fRightHandDifu;

            return clone;
        }

        /// <summary>
        /// Fields are read in the order Save writes them, after the base data. Files with
        /// FileVersion below 15 leave fRightHandDifu false, and below 29 leave both links off.
        /// </summary>
        public override void Open(BinaryReader br)
        {
            base.Open(br);
            if (this.FileVersion >= 15)
            {
                this.fRightHandDifu = br.ReadBoolean();
            }
            if (this.FileVersion >= 29)
            {
                this.UpLink = br.ReadBoolean();
                this.DownLink = br.ReadBoolean();
            }
        }

        /// <summary>
        /// Writes all three flags unconditionally after the base data, in the order Open reads
        /// them.
        /// </summary>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            bw.Write(this.fRightHandDifu);
            bw.Write(this.UpLink);
            bw.Write(this.DownLink);
        }

        #endregion

        #region Object Values
        //**********************
        //* Object Value
        //**********************
        /// <summary>
        ///          Writes an integer under an Object
        ///          Scrive un valore intero sotto un Object
        /// </summary>
        protected void DrawIntegerValue(Graphics g, Point current)
        {
            // Only a positive address is read. For zero or negative addresses, Value keeps its
            // previous text but is still drawn.
            int BinCAO = fName.BinaryCodedAddressPlusOffset;
            if (BinCAO > 0)
            {
                this.Value = AlnoTo.PLC.PLCStates.PlcMemory[BinCAO].ToString();
            }
            PerformDrawValue(g, current);
        }
        /// <summary>
        ///          Writes a double float value under an Object
        ///          Scrive un valore double float sotto un Object
        /// </summary>
        protected void DrawDoubleValue(Graphics g, Point current)
        {
            // FltValue throws InvalidFloatValueException when the address is not positive.
            // Catching it here skips drawing and leaves Value unchanged.
            try
            {
                Value = FltValue.ToString();
                PerformDrawValue(g, current);
            }
            catch (InvalidFloatValueException) { }
        }

        /// <summary>
        ///          Do not draw if you have a register input
        ///          I register delle entrate non mostrano
        /// </summary>
        protected virtual void PerformDrawValue(Graphics g, Point current)
        {
            // Text is drawn only for Register arguments whose GetBinaryCodedAddress(false) is
            // non-negative. It sits to the right of the cell, slightly below centre: with bmpSize
            // 75 the offset is x+74 and y+37+10=y+47.
            if ((fName.PlcArgType == PlcArg.PlcArgTypeEnum.Register) && (fName.GetBinaryCodedAddress(false) >= 0))
            {
                Point now = this.PaintLocation(current);
                g.DrawString(this.Value, this.ldc.LittleFont, LadderElement.RedBrush, this.ldc.bmpSize + now.X - 1, this.ldc.bmpSize / 2 + 10 * this.ldc.bmpSize / 75 + now.Y);
            }
        }
        /// <summary>
        ///          Reads the address in double format from memory
        /// </summary>
        protected double FltValue
        {
            get
            {
                // A non-positive address has no value, so the getter throws rather than returning
                // a number.
                int BinCAO = fName.BinaryCodedAddressPlusOffset;
                if (BinCAO > 0)
                {
                    double val = PhysNameToDoubleValue(BinCAO);
                    return val;
                }
                throw new InvalidFloatValueException();
            }
        }
        /** Reads the value of 2 cells indicated by BCA (BinaryCodedAddressPlusOffset) form memory  PlcMemory */
        protected double PhysNameToDoubleValue(int bca)
        {
            // The double is built from cells bca and bca+1, so bca+1 must also be inside
            // PlcMemory.
            FloatConverter fc = new FloatConverter(AlnoTo.PLC.PLCStates.PlcMemory[bca], AlnoTo.PLC.PLCStates.PlcMemory[bca + 1]);
            double val = fc.dVal;
            return val;
        }
        #endregion

        #region Edge values
        /// <summary>
        /// Removes this element from BludChanged, then tests for a live input: the left edge, or an
        /// Up/Down edge whose link is set. With live input, linked verticals are powered, and if
        /// Active is true the Right edge is set and the right neighbour receives
        /// SetEdgeValues(Left). Without live input nothing is set, so the Right edge keeps its
        /// current value.
        /// </summary>
        public void RelayRefreshEdgeValues()
        {
            this.ParentDiagram.BludChanged.Remove(this);
            if (fEdgeValues[(int)LadderElement.Direction.Left] || ((fEdgeValues[(int)LadderElement.Direction.Up] && UpLink) || (fEdgeValues[(int)LadderElement.Direction.Down] && DownLink)))
            {
                UpLinkRefreshEdgeValues();
                if (Active)
                {
                    fEdgeValues[(int)LadderElement.Direction.Right] = true;
                    LadderElement next = GetNeighbour(LadderElement.Direction.Right);
                    if (next != null)
                    {
                        next.SetEdgeValues((int)LadderElement.Direction.Left);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Text printed beside the element by PerformDrawValue. It starts empty and is updated by
        /// DrawIntegerValue and DrawDoubleValue.
        /// </summary>
        protected string Value = "";

        public ActiveElements(LadderDiagramCtrl par)
        : base(par)
        {
            ldc = par;
        }

        /// <summary>
        /// A new Edge is built on every read from CommandList, both tint colours and the original
        /// row.
        /// </summary>
        protected override Edge MyEdge
        {
            get
            {
                return new Edge(this.CommandList, this.fLeftTintColor, this.fRightTintColor, this.originalIndex.Y);
            }
        }

    }
}
