/*
 * Base for elements that draw fixed connector shapes. Tinting, image selection and edge refresh
 * are routed to the DoPassive helpers. Drawing runs in two steps: DrawBackground fills the cell
 * and DrawImage chooses a pen, green when the current image is green or green-yellow and black
 * otherwise, and then calls PerformDrawImage, which subclasses such as Down override to draw their
 * lines.
 */
using System.Drawing;
using System;
using System.Collections.Generic;
using RaldeRex;
using Machine;
using MelbeDor.Elements;

namespace MelbeDor.Elements
{
    public abstract class PassiveElement : LadderElement
    {

        #region LadderElement Overrides

        public override bool Tint(int tintColor)
        {
            return DoPassiveTint(tintColor);
        }

        protected override LadderElement.CurrentImageEnum CurrentImage
        {
            get
            {
                return DoPassiveCurrentImage;
            }
        }
        public override void RefreshEdgeValues()
        {
            // Drops this element from the diagram's BludChanged collection before its edge values
            // are recomputed.
            ParentDiagram.BludChanged.Remove(this);
            DoPassiveRefreshEdgeValues();
        }

        #endregion

        #region Constructor

        public PassiveElement(LadderDiagramCtrl par)
            : base(par)
        {
        }

        #endregion

        #region Draw

        protected override void DrawBackground(System.Drawing.Graphics g, System.Drawing.Point current)
        {
            Point paint = PaintLocation(current);
            SolidBrush backBrush = LocalBackBrush;

            // Selection overrides the element's own back colour with yellow.
            if (GetIsSelected())
                backBrush = LadderElement.YellowBrush;

            // Fills one square cell of bmpSize pixels at the paint location before the base
            // background is drawn.
            g.FillRectangle(backBrush,
                new Rectangle(paint.X, paint.Y, ldc.bmpSize, ldc.bmpSize));
            base.DrawBackground(g, current);
        }

        protected override void DrawImage(System.Drawing.Graphics g, System.Drawing.Point current)
        {
            Point paint = PaintLocation(current);
            Pen mainPen = LadderElement.BlackPen;
            if ((CurrentImage == LadderElement.CurrentImageEnum.GreenImage)
               || (CurrentImage == LadderElement.CurrentImageEnum.GreenYellowImage))
                mainPen = LadderElement.GreenPen;
            PerformDrawImage(g, mainPen, current);
        }

        /// <summary>
        /// Empty by default, so a subclass that does not override it shows only its background.
        /// </summary>
        virtual protected void PerformDrawImage(System.Drawing.Graphics g, Pen mainPen, System.Drawing.Point current)
        {
        }

        #endregion
    }

    public sealed class Down : PassiveElement
    {
        #region Constructor

        public Down(LadderDiagramCtrl par)
            : base(par)
        {
            NeighBourEnabled = new bool[] { false, true, true, true };
        }

        #endregion

        #region Clone

        protected override object CloneImpl(object clone)
        {
            if (clone != null)
                throw new System.ApplicationException("clone != null");
            clone = new Down(ParentDiagram);

            return base.CloneImpl(clone);
        }


        #endregion

        #region LadderElement Overrides

        /// <summary>
        /// Worked example with bmpSize 32: the horizontal line runs from (x, y+16) to (x+31, y+16),
        /// and the vertical line runs from (x+16, y+17) down to (x+16, y+31), joining the middle of
        /// the cell to its bottom edge.
        /// </summary>
        protected override void PerformDrawImage(System.Drawing.Graphics g, Pen mainPen, System.Drawing.Point current)
        {
            Point paint = PaintLocation(current);
            int x = paint.X;
            int y = paint.Y;

            DrawLine(mainPen, x, y + ldc.bmpSize / 2, x + ldc.bmpSize - 1, y + ldc.bmpSize / 2, g, true);
            DrawLine(mainPen, x + ldc.bmpSize / 2, y + ldc.bmpSize / 2 + 1, x + ldc.bmpSize / 2, y + ldc.bmpSize - 1, g, true);
        }
        #endregion
    }
}
