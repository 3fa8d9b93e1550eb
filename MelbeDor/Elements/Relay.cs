/*
 * Relay is the contact-style element. CurrentImage is green when an input is live and Active is
 * true, semi-green when only the input is live, and plain otherwise. SetEdgeValues accepts Up and
 * Down only while the matching link is set, and refreshes go through RelayRefreshEdgeValues. The
 * constructor allows bit and register argument types with difu, difd and direct modifiers.
 * DrawImage picks pens from the current image and hands them to PerformDrawImage.
 */
namespace MelbeDor.Elements
{
   using NCTlib;

   using MelbeDor.PlcInterpreter;
   using MelbeDor.Commands;
    using System.Drawing;

    public abstract class Relay : ActiveElements
    {

        #region Relay Stuff
        protected override CurrentImageEnum CurrentImage
        {
            get
            {
                // This is the same live-input test RelayRefreshEdgeValues uses, so the drawn
                // colour follows the propagated state.
                if (this.fEdgeValues[(int)LadderElement.Direction.Left] || ((this.fEdgeValues[(int)LadderElement.Direction.Up] && this.UpLink) || (this.fEdgeValues[(int)LadderElement.Direction.Down] && this.DownLink)))
                {                   
                     if (this.Active)
                     {
                          return LadderElement.CurrentImageEnum.GreenImage;
                     }
                     return LadderElement.CurrentImageEnum.SemiGreenImage;
                }
                return LadderElement.CurrentImageEnum.Image;
            }
        }

        public override void RefreshEdgeValues()
        {
            this.RelayRefreshEdgeValues();
        }

        /// <summary>
        /// Left is always accepted. Up and Down are accepted only with the matching link, and any
        /// other index is ignored. Example: SetEdgeValues(Up) with UpLink false leaves the edge
        /// unset.
        /// </summary>
        public override void SetEdgeValues(int index)
        {
            if (index == (int)LadderElement.Direction.Left)
            {
                base.SetEdgeValues(index);
                return;
            }
            if ((index == (int)LadderElement.Direction.Up && this.UpLink) || (index == (int)LadderElement.Direction.Down && this.DownLink))
            {
                base.SetEdgeValues(index);
            }
        }

    #endregion

        public Relay(LadderDiagramCtrl par)
        : base(par)
        {

            fName.TypeEnable.Bit = true;
            fName.TypeEnable.Register = true;
            fName.TypeEnable.BitAndOffset = true;
            fName.TypeEnable.RegisterAndOffset = true;
            fName.ModifierEnable.Difu = true;
            fName.ModifierEnable.Difd = true;
            fName.ModifierEnable.Direct = true;
            // Goes through the base setter. ActiveElements' getter then overrides the Up and Down
            // entries from the link flags.
            this.NeighBourEnabled = new bool[4] { false, true, false, true };
        }

        protected override void DrawImage(Graphics g, Point current)
        {
           base.DrawImage(g, current);

            Pen mainPen = LadderElement.BlackPen;
            Pen semiPen = LadderElement.BlackPen;

            this.DefinePens(ref mainPen, ref semiPen);
            this.PerformDrawImage(g, mainPen, semiPen, current);
        }

        /// <summary>
        /// Green images colour both pens, semi-green images colour only semiPen, and any other
        /// image leaves the pens as the caller passed them.
        /// </summary>
        protected void DefinePens(ref Pen mainPen, ref Pen semiPen)
        {
            if (this.CurrentImage == LadderElement.CurrentImageEnum.GreenImage || this.CurrentImage == LadderElement.CurrentImageEnum.GreenYellowImage)
            {
                mainPen = LadderElement.GreenPen;
                semiPen = LadderElement.GreenPen;

            }
            if (this.CurrentImage == LadderElement.CurrentImageEnum.SemiGreenImage || this.CurrentImage == LadderElement.CurrentImageEnum.SemiGreenYellowImage)
            {
                semiPen = LadderElement.GreenPen;
            }
        }

        /** Draws the contact symbol with its connections */
        protected virtual void PerformDrawImage(Graphics g, Pen mainPen, Pen semiPen, Point current)
        {
            // Geometry is in thirds of bmpSize. With 75: a left stub from x to x+25 at y+37 in
            // semiPen, a right stub from x+50 to x+74 only when Tail.Value is set, and bars at
            // x+25 (semiPen) and x+50 (mainPen) spanning y+25..y+50.
            Point now = PaintLocation(current);
            int x = now.X;
            int y = now.Y;
           
            // Attacco sinistro
            this.DrawLine(semiPen, x, y + this.ldc.bmpSize / 2, x + this.ldc.bmpSize / 3, y + this.ldc.bmpSize / 2, g, true);

            // Attacco destro
            if (this.Tail.Value)
            {
                this.DrawLine(mainPen, x + 2 * this.ldc.bmpSize / 3, y + this.ldc.bmpSize / 2, x + this.ldc.bmpSize - 1, y + this.ldc.bmpSize / 2, g, true);
            }

            // Contenuto
            this.DrawLine(mainPen, x + 2 * this.ldc.bmpSize / 3, y + this.ldc.bmpSize / 3,
               x + 2 * this.ldc.bmpSize / 3, y + 2 * this.ldc.bmpSize / 3, g,false);
            this.DrawLine(semiPen, x + 1 * this.ldc.bmpSize / 3, y + this.ldc.bmpSize / 3,
               x + 1 * this.ldc.bmpSize / 3, y + 2 * this.ldc.bmpSize / 3, g, false);
                   
        }
    }
}
