/*
 * Provides an editing control that holds two sets of small picture tiles: nine in a 3x3 grid below
 * four buttons, and twenty more below and to the right of the grid. The user selects tiles with
 * the mouse and can replace, clear or export them. Each tile is an entry in parallel arrays
 * (bitmap plus Default/External flag, Graphics, on-screen rectangle) that share one index.
 * SetControlLocation, ClearAx and ClearSpec place tiles with the same formulas, shifted up by
 * vScrollBar1.Value*5. Save and Open exchange a binary stream of tile size, tile count and
 * per-tile marker plus pixels. Compile writes each External tile as its own two-panel .bmp beside
 * a .plc base name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CalraDor;
using NCTlib;

namespace RaldeRex
{
    /// <summary>
    /// Keyboard Definition
    /// </summary>
    public class VELRETORKeyboard : PlcAddins
    {
        #region Propiedades
        /// <summary>
        /// Write-only flag: any assignment, true or false, just raises Eventmodify through
        /// EventmodifyFire. The value itself is never stored.
        /// </summary>
        private bool Modified
        {
            set { EventmodifyFire(); }
        }
        /// <summary>
        /// Host-supplied query set by SetCallBack. EditDisabled calls it each time a click,
        /// double-click, Delete key, load or delete button needs to know whether editing is
        /// blocked.
        /// </summary>
        private PlcMessageView.ClassCallback CallBack;
        /// <summary>
        /// Editing counts as disabled when no callback was set or the callback returns true, so the
        /// control is read-only until SetCallBack supplies one that returns false. The setter
        /// forwards to SetEditDisabled, whose body is empty, so assigning this property does not
        /// change what the getter returns.
        /// </summary>
        public bool EditDisabled
        {
            get { return ((CallBack == null) || (CallBack())); }
            set { SetEditDisabled(value); }
        }
        #endregion

        #region Atributos
        /// <summary>
        /// Owner passed to VELRETORMessageBox.Show when a chosen bitmap is too large. It is set by
        /// SetFatherForm and dropped in OnHandleDestroyed.
        /// </summary>
        private VELRETORForm FatherForm;
        /// <summary>
        /// Two button rows plus a 10-pixel gap give the 74-pixel offset (32*2+10) from the top
        /// button's Y to the first grid row.
        /// </summary>
        private readonly int buttonHeight = 32;
        /// <summary>
        /// Width of the vertical scroll bar, docked to the right edge in OnResize. The button
        /// widths there subtract a literal 18 that matches it.
        /// </summary>
        private readonly int scrollsize = 18;
        /// <summary>
        /// Index of the selected grid tile, or -1. OnClick keeps at most one of this field and
        /// LastSpecSelected non-negative, and OnPaint outlines the tile it names.
        /// </summary>
        private int LastAxSelected = -1;
        private int LastSpecSelected = -1;
        /// <summary>
        /// Dashed 2-pixel outline, drawn 2 pixels outside the selected tile in OnPaint.
        /// </summary>
        private System.Drawing.Pen selectPen = new System.Drawing.Pen(VELRETORColors.ErrorColor, 2);
        /// <summary>
        /// Last width and height OnResize laid out for. Starting at 1x1 makes the first real resize
        /// run both the width and the height branches.
        /// </summary>
        private Size ControlSize = new Size(1, 1);
        /// <summary>
        /// Edge length of every tile in pixels. At 40, tiles start as copies of the built-in
        /// template images. Only Open can change it, and any other value makes plain back-coloured
        /// squares with a dark border.
        /// </summary>
        private int BmpSize = 40;

        /// <summary>
        /// Last pointer position in client coordinates. Click and DoubleClick receive plain
        /// EventArgs without coordinates, so the hit tests read these stored values instead.
        /// </summary>
        private int MousePositionX;
        private int MousePositionY;

        /// <summary>
        /// Nine slots (1*5+4), one per grid tile; this array, AxbitmapBuffer and AxRectangle use
        /// the same index.
        /// </summary>
        private Graphics[] AxgraphicsBuffer = new System.Drawing.Graphics[(int)1 * 5 + 4];
        /// <summary>
        /// Because the element type is a struct, code assigns .BMP and .Type directly through the
        /// array index, changing the stored element in place.
        /// </summary>
        private sVELRETORBitmap[] AxbitmapBuffer = new sVELRETORBitmap[(int)1 * 5 + 4];
        private Rectangle[] AxRectangle = new System.Drawing.Rectangle[9];

        /// <summary>
        /// Twenty slots (2*5+10). Indices 0-7 form a 4x2 block below the grid, and 8-19 form two
        /// columns of six to the right of it.
        /// </summary>
        private Graphics[] SpecgraphicsBuffer = new System.Drawing.Graphics[(int)2 * 5 + 10];
        private sVELRETORBitmap[] SpecbitmapBuffer = new sVELRETORBitmap[(int)2 * 5 + 10];
        private Rectangle[] SpecRectangle = new System.Drawing.Rectangle[20];
        #endregion


        #region Constructor
        /// <summary>
        /// Builds the designer controls, sets localized button captions and sizes the control to
        /// 3*2*40+50 by 7*40+80, i.e. 290 x 360 pixels.
        /// </summary>
        public VELRETORKeyboard()
        {
            InitializeComponent();

            this.BSavePicture.Text = MSG_Language.BSavePicture;
            this.BExport.Text = MSG_Language.BExportPicture;
            this.BLoad.Text = MSG_Language.BLoadPicture;
            this.BDel.Text = MSG_Language.BDelPicture;

            selectPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            // Pointer tracking must run continuously, since OnClick and OnDoubleClick only read
            // the stored position.
            this.MouseMove += new MouseEventHandler(VELRETORKeyboard_MouseMove);

            this.Size = new Size(3 * 2 * BmpSize + 50, 7 * BmpSize + 80);

            // The first layout pass also creates every tile bitmap. OnPaint draws nothing and the
            // hit tests match nothing useful until it has run.
            this.SetControlLocation();
        }
        #endregion

        private void VELRETORKeyboard_MouseMove(object sender, MouseEventArgs e)
        {
            MousePositionX = e.X;
            MousePositionY = e.Y;
        }

        /// <summary>
        /// Positions the four buttons and every tile for the current scroll offset, creating a tile
        /// bitmap only where the slot is still empty. The grid loop must run before the second
        /// loop, because the second set's rows are measured from the last grid tile's Y.
        /// </summary>
        private void SetControlLocation()
        {
            #region preparar
            this.SuspendLayout();
            Pen p = new Pen(SystemColors.ControlDarkDark);
            // Horizontal indent of the grid. At size 40: (160+30-120-20)/2 = 25, so the grid
            // columns start at X 35, 85 and 135.
            int x = (4 * BmpSize + 30 - 3 * BmpSize - 20) / 2;
            // Value*5 is the scroll offset in pixels. For example, Value 3 lifts the top buttons
            // from Y 3 to Y -12.
            BSavePicture.Location = new Point(3, 3 - (this.vScrollBar1.Value * 5));
            this.BExport.Location = new Point(this.BSavePicture.Width + 6, 3 - (this.vScrollBar1.Value * 5));
            BDel.Location = new Point(this.BSavePicture.Width + 6, 3 + (this.buttonHeight + 3) - (this.vScrollBar1.Value * 5));
            BLoad.Location = new Point(3, 3 + (this.buttonHeight + 3) - (this.vScrollBar1.Value * 5));
            #endregion


            for (int i = 0; i < this.AxRectangle.Length; i++)
            {
                #region preparar
                int rx = i % 3;
                int ry = i / 3;

                // Only empty slots get a new bitmap, so relayouts from scrolling or resizing keep
                // pictures that were loaded or read from a file.
                if (AxbitmapBuffer[i].BMP == null)
                {
                    this.AxRectangle[i] = new Rectangle();

                    // At size 40 the tile starts as a copy of the grid template image. Any other
                    // size gets a new BmpSize square that is painted below.
                    if (BmpSize == 40)
                        AxbitmapBuffer[i].BMP = new Bitmap(MSG_Language.BmpAxisLeer);
                    else
                        AxbitmapBuffer[i].BMP = new Bitmap(BmpSize, BmpSize);

                    AxgraphicsBuffer[i] = Graphics.FromImage(AxbitmapBuffer[i].BMP);

                    if (BmpSize != 40)
                    {
                        Brush backBrush = new SolidBrush(VELRETORColors.ActiveBackColor);
                        AxgraphicsBuffer[i].FillRectangle(backBrush, 0, 0, BmpSize, BmpSize);
                        AxgraphicsBuffer[i].DrawRectangle(p, new Rectangle(0, 0, BmpSize - 1, BmpSize - 1));
                    }
                }
                #endregion
                // Grid placement uses column i%3 and row i/3 with a BmpSize+10 pitch. At size 40
                // and no scroll, the centre tile (index 4) lands at (85, 127).
                this.AxRectangle[i].Location = new Point(x + 10 + (rx * (BmpSize + 10)), BSavePicture.Location.Y + buttonHeight * 2 + 10 + (ry * (BmpSize + 10)));
                this.AxRectangle[i].Size = new Size(BmpSize, BmpSize);
                // Invalidating the tile's own area is not enough once the buttons move, so the
                // whole control is also invalidated after both loops.
                Invalidate(AxRectangle[i]);
            }

            for (int j = 0; j < this.SpecRectangle.Length; j++)
            {
                #region preparar
                int rx = j % 4;
                int ry = j / 4;
                // Indices 8-19 are remapped to two columns of six: column (j-8)/6+4, row
                // (j-8)%6-3. For example, j=8 gives column 4, row -3, and j=19 gives column 5, row
                // 2.
                if (j > 7)
                {
                    rx = (j - 8) / 6 + 4;
                    ry = (j - 8) % 6 - 3;
                }
                if (SpecbitmapBuffer[j].BMP == null)
                {
                    this.SpecRectangle[j] = new Rectangle();

                    if (BmpSize == 40)
                        SpecbitmapBuffer[j].BMP = new Bitmap(MSG_Language.BmpSpecLeer);
                    else
                        SpecbitmapBuffer[j].BMP = new Bitmap(BmpSize, BmpSize);

                    SpecgraphicsBuffer[j] = Graphics.FromImage(SpecbitmapBuffer[j].BMP);

                    if (BmpSize != 40)
                    {
                        Brush backBrush = new SolidBrush(VELRETORColors.ActiveBackColor);
                        SpecgraphicsBuffer[j].FillRectangle(backBrush, 0, 0, BmpSize, BmpSize);
                        SpecgraphicsBuffer[j].DrawRectangle(p, new Rectangle(0, 0, BmpSize - 1, BmpSize - 1));
                    }
                }
                #endregion
                // Both placements are measured from the last grid tile, index 8. For j>7 the
                // anchor is BmpSize+10 below it, so row -3 lines up with the top grid row: at size
                // 40 with no scroll, Y = 177+50-150 = 77. Indices 0-7 start BmpSize*1.5+10 = 70
                // below it, at Y 247 and 297.
                if (j > 7)
                    this.SpecRectangle[j].Location = new Point(10 + (rx * (BmpSize + 10)),
                                                      this.AxRectangle[this.AxRectangle.Length - 1].Location.Y +
                                                      BmpSize + 10 + (ry * (BmpSize + 10)));
                else
                    this.SpecRectangle[j].Location = new Point(10 + (rx * (BmpSize + 10)),
                                                      this.AxRectangle[this.AxRectangle.Length - 1].Location.Y +
                                                       (BmpSize + (BmpSize / 2)) + 10 + (ry * (BmpSize + 10)));
                this.SpecRectangle[j].Size = new Size(BmpSize, BmpSize);
                Invalidate(SpecRectangle[j]);
            }

            
            // Resuming layout and invalidating everything repaints the moved buttons and all tiles
            // in one pass.
            this.ResumeLayout();
            this.Invalidate();
        }

        /// <summary>
        /// Releases every tile Graphics and bitmap when the window handle goes away, then the owner
        /// reference and the open-file dialog. The null checks skip slots that were never created.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            #region dispose
            for (int i = 0; i < this.AxgraphicsBuffer.Length; i++)
                if (AxgraphicsBuffer[i] != null)
                {
                    AxgraphicsBuffer[i].Dispose();
                }

            for (int i = 0; i < this.AxbitmapBuffer.Length; i++)
                if (AxbitmapBuffer[i].BMP != null)
                {
                    AxbitmapBuffer[i].BMP.Dispose();
                }

            for (int i = 0; i < this.SpecgraphicsBuffer.Length; i++)
                if (SpecgraphicsBuffer[i] != null)
                {
                    SpecgraphicsBuffer[i].Dispose();
                }

            for (int i = 0; i < this.SpecbitmapBuffer.Length; i++)
                if (SpecbitmapBuffer[i].BMP != null)
                {
                    SpecbitmapBuffer[i].BMP.Dispose();
                }
            FatherForm = null;
            if (velretorOpenFileDialog1 != null)
                velretorOpenFileDialog1.Dispose();
            velretorOpenFileDialog1 = null;
            #endregion
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Hit-tests the stored pointer position, trying the grid first, and records at most one
        /// selected tile. A click outside every tile clears both selections.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            #region click
            if (!EditDisabled )
            {
                int iAreaClickedAx;
                int iAreaClickedSpec;
                int axisClick = AskAxisAreaClick();
                if (0 <= axisClick)
                {
                    iAreaClickedAx = axisClick;
                    iAreaClickedSpec = -1;
                }
                else
                {
                    int specClick = AskSpecAreaClick();
                    if (0 <= specClick)
                    {
                        iAreaClickedAx = -1;
                        iAreaClickedSpec = specClick;
                    }
                    else
                    {
                        iAreaClickedAx = -1;
                        iAreaClickedSpec = -1;
                    }
                }

                // OnPaint draws the selection outline from these two fields, so a change must
                // trigger a repaint. An unchanged selection avoids a needless one.
                if (LastAxSelected != iAreaClickedAx || LastSpecSelected != iAreaClickedSpec)
                {
                    LastAxSelected = iAreaClickedAx;
                    LastSpecSelected = iAreaClickedSpec;
                    Invalidate();
                }
            }
            #endregion
            base.OnClick(e);
        }

        /// <summary>
        /// Opens the file picker for the tile under the pointer, found from the stored mouse
        /// position rather than from the current selection.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            #region doubleclick
            if (!EditDisabled)
            {
                int selectedAx = AskAxisAreaClick();
                if (0 <= selectedAx)
                    VELRETORKeyboard_Ax_Click(selectedAx);
                else
                {
                    int selectedSpec = AskSpecAreaClick();
                    if (0 <= selectedSpec)
                        VELRETORKeyboard_Spec_Click(selectedSpec);
                }
            }
            #endregion
            base.OnDoubleClick(e);
        }

        /// <summary>
        /// Resets the selected tile to its template. ClearAx and ClearSpec ignore -1, so only the
        /// set holding the selection changes, and the selection itself stays in place.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            #region delete
            if (e.KeyCode == Keys.Delete && !EditDisabled)
            {
                ClearAx(LastAxSelected);
                ClearSpec(LastSpecSelected);
                Invalidate();
            }
            #endregion
            base.OnKeyDown(e);
        }          
      
        #region OnResize
        /// <summary>
        /// Re-lays out only the dimension that changed since the last call, as recorded in
        /// ControlSize.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            #region resize
            // vScrollBar1 is null until InitializeComponent creates it, and everything below reads
            // or moves it.
            if (this.vScrollBar1 != null)
            {
                if (ControlSize.Width != this.Width)
                {
                    this.vScrollBar1.Location = new Point(this.ClientRectangle.Width - this.scrollsize, 0);

                    // The buttons split the width left of the scroll bar into two columns. At
                    // client width 290, each button is (290-18-9)/2 = 131 wide, and the right
                    // column starts at 3+(290-24)/2 = 136.
                    this.BSavePicture.Bounds = new Rectangle(3, 3 - (this.vScrollBar1.Value * 5),
                                                           ((this.ClientRectangle.Width - 18) - 9) / 2, buttonHeight);
                    this.BExport.Bounds = new Rectangle((3 + (this.ClientRectangle.Width - 18 - 6) / 2), 3 - (this.vScrollBar1.Value * 5),
                                                           ((this.ClientRectangle.Width - 18) - 9) / 2, buttonHeight);

                    this.BLoad.Bounds = new Rectangle(3, 3 + (this.buttonHeight + 3) - (this.vScrollBar1.Value * 5),
                                                           ((this.ClientRectangle.Width - 18) - 9) / 2, buttonHeight);

                    this.BDel.Bounds = new Rectangle((3 + (this.ClientRectangle.Width - 18 - 6) / 2),
                                                            3 + (this.buttonHeight + 3) - (this.vScrollBar1.Value * 5),
                                                           ((this.ClientRectangle.Width - 18) - 9) / 2, buttonHeight);
                    this.ControlSize.Width = this.Width;
                }

                if (ControlSize.Height != this.Height)
                {
                    this.vScrollBar1.Size = new Size(scrollsize, this.ClientRectangle.Height);

                    // i is the number of 5-pixel scroll steps needed to bring the last tile's
                    // bottom plus a 10-pixel margin into view. Adding Value*5 undoes the current
                    // scroll, because the stored rectangles already include it. Example at size
                    // 40: bottom tile at unscrolled Y 327, client height 360 gives (327+50-360)/5
                    // = 3.
                    int i = (((this.vScrollBar1.Value * 5) +
                      (SpecRectangle[SpecRectangle.Length-1].Location.Y + BmpSize + 10) - this.ClientRectangle.Height) / 5);

                    if (i > 0)
                    {
                        this.vScrollBar1.Visible = true;
                        if (!this.Controls.Contains(this.vScrollBar1))
                            this.Controls.Add(this.vScrollBar1);
                        // Value is capped at i before Maximum is set to i+9, so it stays within
                        // the new range. ScrollWheel later clamps to Maximum-(LargeChange-1).
                        if (this.vScrollBar1.Value > i)
                            this.vScrollBar1.Value = i;
                        this.vScrollBar1.Maximum = i + 9;
                    }
                    else
                    {
                        // With no overflow the bar is removed from Controls and Value returns to
                        // 0, which puts the content back at its unscrolled position.
                        this.vScrollBar1.Visible = false;
                        if (this.Controls.Contains(this.vScrollBar1))
                            this.Controls.Remove(this.vScrollBar1);
                        this.vScrollBar1.Value = 0;
                    }

                    // Re-lays out tiles and buttons for the scroll value that may have just been
                    // capped or reset.
                    SetControlLocation();

                    this.ControlSize.Height = this.Height;
                }
            }
            #endregion
            base.OnResize(e);
        }
        #endregion

        /// <summary>
        /// Draws every tile bitmap at its rectangle's position, plus the dashed outline around the
        /// selected tile. Nothing is drawn until SetControlLocation or ClearAx has created the
        /// first grid bitmap.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            #region paint
            if (this.AxbitmapBuffer[0].BMP != null)
            {
                for (int i = 0; i < this.AxbitmapBuffer.Length; i++)
                {
                    e.Graphics.DrawImage(AxbitmapBuffer[i].BMP, AxRectangle[i].Location.X, AxRectangle[i].Location.Y);

                    if (i == this.LastAxSelected)
                        e.Graphics.DrawRectangle(selectPen, AxRectangle[i].Left - 2, AxRectangle[i].Top - 2,
                                                                       AxRectangle[i].Width + 4, AxRectangle[i].Height + 4);
                }

                for (int i = 0; i < SpecbitmapBuffer.Length; i++)
                {
                    if (SpecbitmapBuffer[i].BMP != null)
                        e.Graphics.DrawImage(this.SpecbitmapBuffer[i].BMP, SpecRectangle[i].Location.X,
                                                                           SpecRectangle[i].Location.Y);

                    if (i == this.LastSpecSelected)
                        e.Graphics.DrawRectangle(selectPen, SpecRectangle[i].Left - 2, SpecRectangle[i].Top - 2,
                                                                       SpecRectangle[i].Width + 4, SpecRectangle[i].Height + 4);
                }
            }
            #endregion
            base.OnPaint(e);
        }

        /// <summary>
        /// Returns the index of the first grid tile that strictly contains the stored pointer
        /// position, or -1. Because every comparison is strict, a tile's leftmost column and
        /// topmost row of pixels count as outside.
        /// </summary>
        private int AskAxisAreaClick()
        {
            #region ponerinversogrrrrr
            int ret = -1;
            for (int i = 0; i < this.AxRectangle.Length; i++)
                if (MousePositionX < AxRectangle[i].Location.X + AxRectangle[i].Width)
                    if (AxRectangle[i].Location.X < MousePositionX)
                        if (MousePositionY < AxRectangle[i].Location.Y + AxRectangle[i].Height)
                            if (AxRectangle[i].Location.Y < MousePositionY)
                            {
                                ret = i;
                                break;
                            }

            return ret;
            #endregion
        }

        /// <summary>
        /// Same strict test for the second set. Callers use it only after the grid test has
        /// returned -1.
        /// </summary>
        private int AskSpecAreaClick()
        {
            #region waa
            int ret = -1;
            for (int i = 0; i < this.SpecRectangle.Length; i++)
                if (MousePositionX < SpecRectangle[i].Location.X + SpecRectangle[i].Width)
                    if (SpecRectangle[i].Location.X < MousePositionX)
                        if (MousePositionY < SpecRectangle[i].Location.Y + SpecRectangle[i].Height)
                            if (SpecRectangle[i].Location.Y < MousePositionY)
                            {
                                ret = i;
                                break;
                            }

            return ret;
            #endregion
        }

        /// <summary>
        /// Default marks a tile still showing its template: Save writes only the BMPDef marker for
        /// it, and Compile deletes its exported file. External marks user- or file-supplied pixels
        /// that Save and Compile write out.
        /// </summary>
        private enum enumBMP
        {
            Default,
            External
        };

        /// <summary>
        /// Pairs a tile's bitmap with its Default/External flag.
        /// </summary>
        private struct sVELRETORBitmap
        {
            public enumBMP Type;
            public Bitmap BMP;
        }

        /// <summary>
        /// Lets the user pick a bitmap for grid tile index. Files wider or taller than BmpSize are
        /// refused with a message, while smaller ones are stored as they are. A picture that
        /// CompareMemCmp reports as matching the grid template is flagged Default, so Save writes
        /// only the marker for it.
        /// </summary>
        private void VELRETORKeyboard_Ax_Click(int index)
        {
            #region eveuenr
            velretorOpenFileDialog1.Filter = CommonText.TextFilesFilterBmp;
            if (velretorOpenFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Modified raises Eventmodify as soon as the user confirms a file, before the
                    // file is loaded or its size is checked.
                    Modified = true;

                    Bitmap loadedBmp = new Bitmap(velretorOpenFileDialog1.FileName);
                    // Example at size 40: a 32x40 file is accepted and keeps its own size, while a
                    // 41x40 file is refused.
                    if (loadedBmp.Height <= this.BmpSize && loadedBmp.Width <= this.BmpSize)
                    {
                        AxbitmapBuffer[index].BMP = loadedBmp;

                        // The Default/External decision depends on comparing the loaded picture
                        // with the template image, not on where the file came from.
                        if (WinCEAPI.CompareMemCmp(loadedBmp, MSG_Language.BmpAxisLeer))
                            AxbitmapBuffer[index].Type = enumBMP.Default;
                        else
                            AxbitmapBuffer[index].Type = enumBMP.External;

                        AxgraphicsBuffer[index] = Graphics.FromImage(AxbitmapBuffer[index].BMP);
                        AxgraphicsBuffer[index].DrawImage(AxbitmapBuffer[index].BMP, new Rectangle(0, 0, AxRectangle[index].Width, AxRectangle[index].Height),
                                                          new Rectangle(0, 0, AxbitmapBuffer[index].BMP.Width, AxbitmapBuffer[index].BMP.Height), GraphicsUnit.Pixel);
                        Invalidate(AxRectangle[index]);
                    }
                    else
                    {
                        VELRETORMessageBox.Show((NCTlib.VELRETORFormBase)this.FatherForm, "Bitmap is too large");
                    }
                }
                catch { }
            }
            #endregion
        }

        /// <summary>
        /// Same procedure for the second set, compared against its own template. Here Modified is
        /// assigned before the dialog is shown, so Eventmodify is raised whether or not a file is
        /// chosen.
        /// </summary>
        private void VELRETORKeyboard_Spec_Click(int index)
        {
            #region waaaa
            Modified = true;

            velretorOpenFileDialog1.Filter = CommonText.TextFilesFilterBmp;
            if (velretorOpenFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Bitmap loadedBmp = new Bitmap(velretorOpenFileDialog1.FileName);
                    if (loadedBmp.Height <= this.BmpSize && loadedBmp.Width <= this.BmpSize)
                    {
                        SpecbitmapBuffer[index].BMP = loadedBmp;

                        if (WinCEAPI.CompareMemCmp(loadedBmp, MSG_Language.BmpSpecLeer))
                            SpecbitmapBuffer[index].Type = enumBMP.Default;
                        else
                            SpecbitmapBuffer[index].Type = enumBMP.External;

                        SpecgraphicsBuffer[index] = Graphics.FromImage(SpecbitmapBuffer[index].BMP);
                        SpecgraphicsBuffer[index].DrawImage(SpecbitmapBuffer[index].BMP, new Rectangle(0, 0, SpecRectangle[index].Width, SpecRectangle[index].Height),
                                                          new Rectangle(0, 0, SpecbitmapBuffer[index].BMP.Width, SpecbitmapBuffer[index].BMP.Height), GraphicsUnit.Pixel);
                        Invalidate(SpecRectangle[index]);
                    }
                    else
                    {
                        NCTlib.VELRETORMessageBox.Show((NCTlib.VELRETORFormBase)this.FatherForm, "Bitmap is too large");
                    }
                }
                catch { }
            }
            #endregion
        }

        #region Methods X Interface
        /// <summary>
        /// Stores the message-box owner and resets the control to its default size of 290 x 360 at
        /// BmpSize 40.
        /// </summary>
        public void SetFatherForm(VELRETORForm iFatherForm)
        {
            FatherForm = iFatherForm;
            this.Size = new Size(3 * 2 * BmpSize + 50, 7 * BmpSize + 80);
        }

        public void SetEditDisabled(bool iDisable)
        {
        }

        /// <summary>
        /// Exports every External tile as a separate .bmp next to the base name and deletes the
        /// exported file of each Default tile, advancing pBar once per tile.
        /// </summary>
        public void Compile(string fileName, ProgressBar pBar)
        {
            #region compilar
            // Strips a trailing plc extension case-insensitively, so 'keys.PLC' becomes the base
            // name 'keys'. The four removed characters include the dot, and a bare 'keys' is left
            // unchanged.
            if (fileName.Length > 4 && fileName.Substring(fileName.Length - 3, 3).ToLower() == "plc")
                fileName = fileName.Remove(fileName.Length - 4, 4);

            // The FileInfo only locates the output directory so it can be created; nothing is
            // written to the .plc file here.
            FileInfo file = new FileInfo(fileName + ".plc");

            DirectoryInfo dir = file.Directory;
            if (!dir.Exists)
                dir.Create();

            //Progress Bar
            int Sum = AxbitmapBuffer.Length + SpecbitmapBuffer.Length;
            // With 9 + 20 = 29 tiles, fewer than 98, each tile adds 98/29 = 3 to pBar.Value, i.e.
            // 87 in all. With 98 or more tiles, Sum becomes the number of tiles per 1-point step.
            // Either way the increments add to whatever value the bar already holds.
            bool ishi = (Sum < 98);

            if (ishi)
                Sum = 98 / Sum;
            else
                Sum = Sum / 98 + 1;

            for (int i = 0; i < AxbitmapBuffer.Length; i++)
            {
                // An External tile becomes a double-width bitmap: the left half is a copy with
                // every pixel matching the top-left corner colour turned white, and the right half
                // is the unchanged picture. For example, a 40x40 grid tile at index 3 is saved as
                // keys.Ax03.bmp at 80x40.
                if (AxbitmapBuffer[i].Type == enumBMP.External)
                {
                    Bitmap defMask = new Bitmap(AxbitmapBuffer[i].BMP);
                    // The top-left pixel defines which colour gets whitened in the left half.
                    Color transparentColor = defMask.GetPixel(0, 0);

                    for (int t = 0; t < defMask.Width; t++)
                        for (int u = 0; u < defMask.Height; u++)
                            if (defMask.GetPixel(t, u) == transparentColor)
                                defMask.SetPixel(t, u, Color.White);

                    Bitmap newBitmap = new Bitmap(AxbitmapBuffer[i].BMP.Width * 2, AxbitmapBuffer[i].BMP.Height);
                    Graphics g = Graphics.FromImage(newBitmap);
                    g.DrawImage(defMask, 0, 0);
                    g.DrawImage(AxbitmapBuffer[i].BMP, defMask.Width, 0);
                    newBitmap.Save(fileName + ".Ax" + i.ToString().PadLeft(2, '0') + ".bmp", System.Drawing.Imaging.ImageFormat.Bmp);

                    g.Dispose();
                    newBitmap.Dispose();
                    defMask.Dispose();
                }
                else
                {
                    // A Default tile has nothing to export, so any file left by an earlier export
                    // under that name is removed. The read-only bit is cleared first because
                    // File.Delete fails on read-only files; XOR clears it because the check has
                    // just shown it is set.
                    if (File.Exists(fileName + ".Ax" + i.ToString().PadLeft(2, '0') + ".bmp"))
                    {
                        FileInfo WinCEDelFile = new FileInfo(fileName + ".Ax" + i.ToString().PadLeft(2, '0') + ".bmp");
                        if ((WinCEDelFile.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                            WinCEDelFile.Attributes = WinCEDelFile.Attributes ^ FileAttributes.ReadOnly;
                        File.Delete(fileName + ".Ax" + i.ToString().PadLeft(2, '0') + ".bmp");
                    }
                }

                if (ishi)
                    pBar.Value += Sum;
                else
                    if (i % Sum == 0)
                        pBar.Value += 1;
            }

            // The second set is exported the same way, with names ending in .SpecNN.bmp.
            for (int i = 0; i < SpecbitmapBuffer.Length; i++)
            {
                if (SpecbitmapBuffer[i].Type == enumBMP.External)
                {
                    Bitmap defMask = new Bitmap(SpecbitmapBuffer[i].BMP);
                    Color transparentColor = defMask.GetPixel(0, 0);

                    for (int t = 0; t < defMask.Width; t++)
                        for (int u = 0; u < defMask.Height; u++)
                            if (defMask.GetPixel(t, u) == transparentColor)
                                defMask.SetPixel(t, u, Color.White);

                    Bitmap newBitmap = new Bitmap(SpecbitmapBuffer[i].BMP.Width * 2, SpecbitmapBuffer[i].BMP.Height);
                    Graphics g = Graphics.FromImage(newBitmap);
                    g.DrawImage(defMask, 0, 0);
                    g.DrawImage(SpecbitmapBuffer[i].BMP, defMask.Width, 0);
                    newBitmap.Save(fileName + ".Spec" + i.ToString().PadLeft(2, '0') + ".bmp", System.Drawing.Imaging.ImageFormat.Bmp);

                    g.Dispose();
                    newBitmap.Dispose();
                    defMask.Dispose();
                }
                else
                {
                    if (File.Exists(fileName + ".Spec" + i.ToString().PadLeft(2, '0') + ".bmp"))
                    {
                        FileInfo WinCEDelFile = new FileInfo(fileName + ".Spec" + i.ToString().PadLeft(2, '0') + ".bmp");
                        if ((WinCEDelFile.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                            WinCEDelFile.Attributes = WinCEDelFile.Attributes ^ FileAttributes.ReadOnly;
                        File.Delete(fileName + ".Spec" + i.ToString().PadLeft(2, '0') + ".bmp");
                    }
                }

                if (ishi)
                    pBar.Value += Sum;
                else
                    if (i % Sum == 0)
                        pBar.Value += 1;
            }
            #endregion
        }

        /// <summary>
        /// Writes BmpSize and the second set's length, then one record per grid tile followed by
        /// one per second-set tile. A record is the string BMPDef, or BMP followed by exactly
        /// BmpSize*BmpSize Int32 colour values (1600 at size 40). The values go column by column,
        /// since r is used as the x coordinate. Open reads this layout for file versions 32 and up.
        /// </summary>
        public void Save(BinaryWriter binWriter, string fileName)
        {
            #region waa
            binWriter.Write(BmpSize);
            binWriter.Write(SpecbitmapBuffer.Length);

            for (int i = 0; i < AxbitmapBuffer.Length; i++)
            {
                if (AxbitmapBuffer[i].Type == enumBMP.Default)
                    binWriter.Write("BMPDef");
                else
                {
                    binWriter.Write("BMP");
                    for (int r = 0; r < BmpSize; r++)
                        for (int c = 0; c < BmpSize; c++)
                        {
                            int colorValue = Convert.ToInt32(WinCEAPI.TranslatorColorToInt(VELRETORColors.ActiveBackColor));

                            // GetPixel throws for coordinates beyond a smaller loaded bitmap. The
                            // catch substitutes the back colour so every BMP record keeps its
                            // fixed length.
                            try
                            {
                                Color pixelColor = AxbitmapBuffer[i].BMP.GetPixel(r, c);
                                colorValue = Convert.ToInt32(WinCEAPI.TranslatorColorToInt(pixelColor));
                            }
                            catch
                            {
                                colorValue = Convert.ToInt32(WinCEAPI.TranslatorColorToInt(VELRETORColors.ActiveBackColor));
                            }
                            finally
                            {
                                binWriter.Write(colorValue);
                            }
                        }
                }
            }

            for (int i = 0; i < SpecbitmapBuffer.Length; i++)
            {
                if (SpecbitmapBuffer[i].Type == enumBMP.Default)
                    binWriter.Write("BMPDef");
                else
                {
                    binWriter.Write("BMP");
                    for (int r = 0; r < BmpSize; r++)
                        for (int c = 0; c < BmpSize; c++)
                        {
                            int colorValue = Convert.ToInt32(WinCEAPI.TranslatorColorToInt(VELRETORColors.ActiveBackColor));

                            try
                            {
                                Color pixelColor = SpecbitmapBuffer[i].BMP.GetPixel(r, c);
                                colorValue = Convert.ToInt32(WinCEAPI.TranslatorColorToInt(pixelColor));
                            }
                            catch
                            {
                                colorValue = Convert.ToInt32(WinCEAPI.TranslatorColorToInt(VELRETORColors.ActiveBackColor));
                            }
                            finally
                            {
                                binWriter.Write(colorValue);
                            }
                        }
                }
            }
            #endregion
        }

        /// <summary>
        /// Resets all tiles, lets the base class read its part, then reads tile data in the layout
        /// Save writes. Versions above 22 carry BmpSize and the second-set count. Versions 22 to 31
        /// store raw pixels for every tile without markers. Version 21 and older carry no tile
        /// data, so the tiles stay as Clear left them.
        /// </summary>
        public override void Open(BinaryReader br, int fileVersion)
        {
            #region open
            Clear();
            base.Open(br, fileVersion);

            // Files that store no count default to 20, the size of SpecbitmapBuffer.
            int nSpecRows = 20;
            if (fileVersion > 22)
            {
                BmpSize = br.ReadInt32();
                Clear();    // the pictures at the file's size (Clear above made them at the old one)

                nSpecRows = br.ReadInt32();
            }

            if (fileVersion > 21)
            {
                for (int i = 0; i < AxbitmapBuffer.Length; i++)
                {
                    if (32 <= fileVersion)
                    {
                        string s = br.ReadString();

                        if (s == "BMPDef")
                        {
                            // A BMPDef record restores the grid template image, which is not used
                            // when the size read from the file differs from 40.
                            AxbitmapBuffer[i].Type = enumBMP.Default;
                            AxbitmapBuffer[i].BMP = new Bitmap(MSG_Language.BmpAxisLeer);
                        }
                        else
                        {
                            AxbitmapBuffer[i].Type = enumBMP.External;
                            // Pixels are written with SetPixel into the bitmap Clear created, in
                            // Save's order (x outer, y inner). Each read shares a try with its
                            // SetPixel, so any error, including a read past the end of the stream,
                            // is swallowed and that pixel keeps its previous colour.
                            for (int r = 0; r < BmpSize; r++)
                                for (int c = 0; c < BmpSize; c++)
                                {
                                    try
                                    {
                                        int colorValue = br.ReadInt32();
                                        Color pixelColor = WinCEAPI.TranslatorIntToColor(colorValue);
                                        AxbitmapBuffer[i].BMP.SetPixel(r, c, pixelColor);
                                    }
                                    catch { }
                                }
                        }
                    }
                    else
                    {
                        // Files from versions 22 to 31 have no markers, so every grid tile is
                        // treated as External and read as BmpSize*BmpSize colour values.
                        AxbitmapBuffer[i].Type = enumBMP.External;
                        for (int r = 0; r < BmpSize; r++)
                            for (int c = 0; c < BmpSize; c++)
                            {
                                try
                                {
                                    int colorValue = br.ReadInt32();
                                    Color pixelColor = WinCEAPI.TranslatorIntToColor(colorValue);
                                    AxbitmapBuffer[i].BMP.SetPixel(r, c, pixelColor);
                                }
                                catch { }
                            }
                    }

                    Invalidate(AxRectangle[i]);
                }

                if (32 <= fileVersion)
                {
                    for (int i = 0; i < nSpecRows; i++)
                    {
                        string s = br.ReadString();

                        // When the file declares more entries than the 20 slots, loading stops on
                        // the first pass, after the first marker has been read, and the second set
                        // stays as Clear made it. With fewer entries, the remaining slots stay
                        // cleared.
                        if (nSpecRows > this.SpecbitmapBuffer.Length) return;
                        if (s == "BMPDef")
                        {
                            SpecbitmapBuffer[i].Type = enumBMP.Default;
                            SpecbitmapBuffer[i].BMP = new Bitmap(MSG_Language.BmpSpecLeer);
                        }
                        else
                        {
                            SpecbitmapBuffer[i].Type = enumBMP.External;
                            for (int r = 0; r < BmpSize; r++)
                                for (int c = 0; c < BmpSize; c++)
                                {
                                    try
                                    {
                                        int colorValue = br.ReadInt32();
                                        Color pixelColor = WinCEAPI.TranslatorIntToColor(colorValue);
                                        SpecbitmapBuffer[i].BMP.SetPixel(r, c, pixelColor);
                                    }
                                    catch { }
                                }
                        }
                        Invalidate(SpecRectangle[i]);
                    }
                }
                else
                {
                    for (int i = 0; i < nSpecRows; i++)
                    {
                        // In the marker-less layout the same count check runs before anything is
                        // read for the entry.
                        if (nSpecRows > this.SpecbitmapBuffer.Length) return;

                        SpecbitmapBuffer[i].Type = enumBMP.External;
                        for (int r = 0; r < BmpSize; r++)
                            for (int c = 0; c < BmpSize; c++)
                            {
                                try
                                {
                                    int colorValue = br.ReadInt32();
                                    Color pixelColor = WinCEAPI.TranslatorIntToColor(colorValue);
                                    SpecbitmapBuffer[i].BMP.SetPixel(r, c, pixelColor);
                                }
                                catch { }
                            }
                        Invalidate(SpecRectangle[i]);
                    } 
                }
            }
            #endregion
        }

        /// <summary>
        /// Resets every tile to its template and re-runs layout through the scroll handler. The
        /// grid must be cleared first, because ClearSpec positions the second set from the last
        /// grid tile's rectangle.
        /// </summary>
        public void Clear()
        {
            #region clear
            for (int i = 0; i < AxRectangle.Length; i++)
                ClearAx(i);
            for (int i = 0; i < SpecRectangle.Length; i++)
                ClearSpec(i);
            this.Invalidate();
            this.vScrollBar1_ValueChanged(this.vScrollBar1, new EventArgs());
            #endregion
        }

        /// <summary>
        /// Replaces one grid tile with a fresh template flagged Default and repositions it with the
        /// same formula SetControlLocation uses. Indices outside 0-8, such as -1 for no selection,
        /// are ignored. It does not repaint; callers invalidate.
        /// </summary>
        private void ClearAx(int index)
        {
            #region ¿?
            if (index > -1 && index < this.AxRectangle.Length)
            {
                Pen p = new Pen(SystemColors.ControlDarkDark);
                int x = (4 * BmpSize + 30 - 3 * BmpSize - 20) / 2;
                int rx = index % 3;
                int ry = index / 3;

                this.AxRectangle[index] = new Rectangle();
                AxbitmapBuffer[index].Type = enumBMP.Default;
                if (BmpSize == 40)
                    AxbitmapBuffer[index].BMP = new Bitmap(MSG_Language.BmpAxisLeer);
                else
                    AxbitmapBuffer[index].BMP = new Bitmap(BmpSize, BmpSize);

                AxgraphicsBuffer[index] = Graphics.FromImage(AxbitmapBuffer[index].BMP);

                if (BmpSize != 40)
                {
                    Brush backBrush = new SolidBrush(VELRETORColors.ActiveBackColor);
                    AxgraphicsBuffer[index].FillRectangle(backBrush, 0, 0, BmpSize, BmpSize);
                    AxgraphicsBuffer[index].DrawRectangle(p, new Rectangle(0, 0, BmpSize - 1, BmpSize - 1));
                }


                this.AxRectangle[index].Location = new Point(x + 10 + (rx * (BmpSize + 10)), BSavePicture.Location.Y + buttonHeight * 2 + 10 + (ry * (BmpSize + 10)));
                this.AxRectangle[index].Size = new Size(BmpSize, BmpSize);
            }
            #endregion
        }

        /// <summary>
        /// Second-set counterpart of ClearAx, for indices 0-19. It reads AxRectangle[8] for its row
        /// anchor, so the grid must already be positioned.
        /// </summary>
        private void ClearSpec(int index)
        {
            #region lacar
            if (index > -1 && index < this.SpecRectangle.Length)
            {
                Pen p = new Pen(SystemColors.ControlDarkDark);
                int x = (4 * BmpSize + 30 - 3 * BmpSize - 20) / 2;
                int rx = index % 4;
                int ry = index / 4;



                this.SpecRectangle[index] = new Rectangle();
                if (index > 7)
                {
                    rx = (index - 8) / 6 + 4;
                    ry = (index - 8) % 6 - 3;
                }

                SpecbitmapBuffer[index].Type = enumBMP.Default;
                if (BmpSize == 40)
                    SpecbitmapBuffer[index].BMP = new Bitmap(MSG_Language.BmpSpecLeer);
                else
                    SpecbitmapBuffer[index].BMP = new Bitmap(BmpSize, BmpSize);

                SpecgraphicsBuffer[index] = Graphics.FromImage(SpecbitmapBuffer[index].BMP);

                if (BmpSize != 40)
                {
                    Brush backBrush = new SolidBrush(VELRETORColors.ActiveBackColor);
                    SpecgraphicsBuffer[index].FillRectangle(backBrush, 0, 0, BmpSize, BmpSize);
                    SpecgraphicsBuffer[index].DrawRectangle(p, new Rectangle(0, 0, BmpSize - 1, BmpSize - 1));
                }

                if (index>7)
                    this.SpecRectangle[index].Location = new Point(10 + (rx * (BmpSize + 10)),
                                                      this.AxRectangle[this.AxRectangle.Length - 1].Location.Y +
                                                      BmpSize + 10 + (ry * (BmpSize + 10)));
                else
                    this.SpecRectangle[index].Location = new Point(10 + (rx * (BmpSize + 10)),
                                                      this.AxRectangle[this.AxRectangle.Length - 1].Location.Y +
                                                       (BmpSize + (BmpSize / 2)) + 10 + (ry * (BmpSize + 10)));
                this.SpecRectangle[index].Size = new Size(BmpSize, BmpSize);
            }
            #endregion
        }
        #endregion

        #region vScrollBar1_ValueChanged & OnMouseWheel & capturekeydown
        /// <summary>
        /// Any change of scroll value, whether from dragging, ScrollWheel, OnResize or Clear,
        /// re-lays out the buttons and all tiles.
        /// </summary>
        private void vScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            #region metod
            SetControlLocation();
            #endregion
        }
        #endregion

        #region Botones
        /// <summary>
        /// Renders every tile into one bitmap laid out like the screen, but without the button rows
        /// or scroll offset, copying pixel by pixel, and saves it as a .bmp file.
        /// </summary>
        private void BSavePicture_Click(object sender, EventArgs e)
        {
            CalraDor.FileDialogSaveNew onlysaveFileDialog1 = new CalraDor.FileDialogSaveNew();
            if (velretorOpenFileDialog1.InitialDirectory.Length > 3)
                onlysaveFileDialog1.InitialDirectory =
                    velretorOpenFileDialog1.InitialDirectory;

            onlysaveFileDialog1.Filter = NCTlib.CommonText.TextFilesFilterBmp;

            if (onlysaveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Point mapsize = new Point();
                // The size comes from the last second-set tile: its right edge + 10 and its bottom
                // + 10, minus the 64 pixels of button rows, plus Value*5 to undo the scroll. At
                // size 40 with no scroll this gives 260+40+10 = 310 wide and 327+40+10-64 = 313
                // high.
                mapsize.X = this.SpecRectangle[SpecRectangle.Length - 1].Location.X + this.SpecRectangle[SpecRectangle.Length - 1].Width + 10;
                mapsize.Y = this.SpecRectangle[this.SpecRectangle.Length - 1].Location.Y + this.SpecRectangle[this.SpecRectangle.Length - 1].Height + 10;

                mapsize.Y -= (buttonHeight * 2);
                mapsize.Y += this.vScrollBar1.Value * 5;

                Bitmap bmp = new Bitmap(mapsize.X, mapsize.Y);
                Graphics g = Graphics.FromImage(bmp);
                Brush backBrush = new SolidBrush(VELRETORColors.ActiveBackColor);
                g.FillRectangle(backBrush, 0, 0, mapsize.X, mapsize.Y);
                g.Dispose();

                int x = (4 * BmpSize + 30 - 3 * BmpSize - 20) / 2;
                int aRX = 0, aRY = 0;

                // Grid tiles start 10 pixels from the top instead of below the buttons, with rows
                // at Y 10, 60 and 110 at size 40, while X keeps the on-screen indent.
                for (int i = 0; i < this.AxRectangle.Length; i++)
                {
                    aRX = i % 3;
                    aRY = i / 3;
                    Point pos = new Point(x + 10 + (aRX * (BmpSize + 10)), 10 + (aRY * (BmpSize + 10)));

                    for (int j = 0; j < BmpSize; j++)
                        for (int k = 0; k < BmpSize; k++)
                            if (j < AxbitmapBuffer[i].BMP.Width && k < AxbitmapBuffer[i].BMP.Height)    // a smaller picture leaves the back colour
                                bmp.SetPixel(pos.X + j, pos.Y + k, AxbitmapBuffer[i].BMP.GetPixel(j, k));
                }
                Color ab = new Color();
                for (int i = 0; i < this.SpecRectangle.Length; i++)
                {
                    aRX = i % 4;
                    aRY = i / 4;
                    Point pos = new Point();
                    // For indices 8-19 the row is (i-8)%6 without the on-screen -3, so the two
                    // columns start at Y 10, level with the top grid row. Indices 0-7 go to
                    // 10+100+20+40+10 = 180 and 230, the same gap below the grid as on screen.
                    if (i > 7)
                    {
                        aRX = (i - 8) / 6 + 4;
                        aRY = (i - 8) % 6;
                        pos = new Point(10 + (aRX * (BmpSize + 10)), 10 + (aRY * (BmpSize + 10)));
                    }
                    else
                        pos = new Point(10 + (aRX * (BmpSize + 10)), 10 + 2 * (BmpSize + 10) + (BmpSize / 2) + BmpSize
                                                                                        + 10 + (aRY * (BmpSize + 10)));
                    for (int j = 0; j < BmpSize; j++)
                        for (int k = 0; k < BmpSize; k++)
                        {
                            ab = new Color();
                            // GetPixel beyond a smaller bitmap throws; the catch paints the back
                            // colour there instead.
                            try
                            {
                                ab = SpecbitmapBuffer[i].BMP.GetPixel(j, k);
                            }
                            catch { ab = VELRETORColors.ActiveBackColor; }
                            bmp.SetPixel(pos.X + j, pos.Y + k, ab);
                        }
                }
                // Appends .bmp unless the name already ends with it in any letter case: 'layout'
                // becomes 'layout.bmp', while 'a.BMP' is kept.
                if (onlysaveFileDialog1.FileName.Length < 5 || onlysaveFileDialog1.FileName.Substring(onlysaveFileDialog1.FileName.Length - 4).ToLower() != ".bmp")
                    onlysaveFileDialog1.FileName = onlysaveFileDialog1.FileName + ".bmp";

                bmp.Save(onlysaveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
            }
            onlysaveFileDialog1.Dispose();
        }

        /// <summary>
        /// Resets the selected tile to its template and repaints; the selection stays on the same
        /// index.
        /// </summary>
        private void BDel_Click(object sender, EventArgs e)
        {
            #region bdel
            if (!EditDisabled)
            {
                if (this.LastAxSelected > -1)
                {
                    ClearAx(LastAxSelected);
                    Invalidate();
                }

                if (this.LastSpecSelected > -1)
                {
                    ClearSpec(LastSpecSelected);
                    Invalidate();
                }
            }
            #endregion
        }

        /// <summary>
        /// Opens the picker for the selected tile. OnClick keeps at most one index set, so at most
        /// one dialog appears.
        /// </summary>
        private void BLoad_Click(object sender, EventArgs e)
        {
            #region bload
            if (!EditDisabled)
            {
                if (this.LastAxSelected > -1)
                    VELRETORKeyboard_Ax_Click(this.LastAxSelected);

                if (this.LastSpecSelected > -1)
                    VELRETORKeyboard_Spec_Click(this.LastSpecSelected);
            }
            #endregion
        }

        /// <summary>
        /// Saves the selected tile's bitmap on its own, at its stored size. Unlike load and delete,
        /// it does not check EditDisabled.
        /// </summary>
        private void BExport_Click(object sender, EventArgs e)
        {
            #region bexport
            if (LastAxSelected < 0 && LastSpecSelected < 0)
                return;

            CalraDor.FileDialogSaveNew onlysaveFileDialog1 = new CalraDor.FileDialogSaveNew();
            if (velretorOpenFileDialog1.InitialDirectory.Length > 3)
                onlysaveFileDialog1.InitialDirectory =
                    velretorOpenFileDialog1.InitialDirectory;

            onlysaveFileDialog1.Filter = NCTlib.CommonText.TextFilesFilterBmp;
            if (LastAxSelected > -1)
                onlysaveFileDialog1.FileName = "ExportAx" + LastAxSelected.ToString().PadLeft(2, '0') + ".bmp";

            if (LastSpecSelected > -1) {
                // Suggested names for indices 0-7 count backwards: index 0 suggests
                // ExportSpec07.bmp and index 7 ExportSpec00.bmp. Indices 8-19 use their own
                // number, e.g. ExportSpec12.bmp.
                if (LastSpecSelected < 8)
                    onlysaveFileDialog1.FileName = "ExportSpec" + (7 - LastSpecSelected).ToString().PadLeft(2, '0') + ".bmp";
                else
                    onlysaveFileDialog1.FileName = "ExportSpec" + LastSpecSelected.ToString().PadLeft(2, '0') + ".bmp";
            }
            if (onlysaveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Bitmap bmp = null;

                if (LastAxSelected > -1)
                    bmp = AxbitmapBuffer[LastAxSelected].BMP;

                if (LastSpecSelected > -1)
                    bmp = SpecbitmapBuffer[LastSpecSelected].BMP;

                if (onlysaveFileDialog1.FileName.Length < 5 || onlysaveFileDialog1.FileName.Substring(onlysaveFileDialog1.FileName.Length - 4).ToLower() != ".bmp")
                    onlysaveFileDialog1.FileName = onlysaveFileDialog1.FileName + ".bmp";

                bmp.Save(onlysaveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
              
            }
            onlysaveFileDialog1.Dispose();
            #endregion
        }
        #endregion
        
        #region X interface

        /// <summary>
        /// The stored callback alone decides what EditDisabled returns.
        /// </summary>
        public void SetCallBack(PlcMessageView.ClassCallback callback)
        {
            CallBack = callback;
        }


        public delegate void EventmodifyDelegate(System.EventArgs e);

        /// <summary>
        /// The event uses explicit accessors over the private _rmodify delegate. It is raised
        /// through EventmodifyFire whenever Modified is assigned.
        /// </summary>
        public event EventmodifyDelegate Eventmodify
        {
            add { _rmodify += value; }
            remove { _rmodify -= value; }
        }

        private EventmodifyDelegate _rmodify;

        /// <summary>
        /// Invokes subscribers with empty EventArgs; with none attached it does nothing.
        /// </summary>
        private void EventmodifyFire()
        {
            if (_rmodify != null)
                _rmodify(new EventArgs());
        }

        /// <summary>
        /// Moves exactly one step per call, whatever Clicks and the size of Delta are. A negative
        /// Delta raises Value, moving content up 5 pixels. Value is clamped between Minimum and
        /// Maximum-(LargeChange-1): for example, Maximum 12 with LargeChange 10 caps it at 3. A
        /// changed Value triggers ValueChanged and so the relayout.
        /// </summary>
        public void ScrollWheel(int Clicks, int Delta)
        {
            #region scroll
            if (vScrollBar1 == null) return;

            int newval = vScrollBar1.Value;
            if (Delta < 0) newval++;
            else newval--;
            if (newval > vScrollBar1.Maximum - (vScrollBar1.LargeChange - 1))
                newval = vScrollBar1.Maximum - (vScrollBar1.LargeChange - 1);
            if (newval < vScrollBar1.Minimum) newval = vScrollBar1.Minimum;
            vScrollBar1.Value = newval;
            #endregion
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RaldeRex.VELRETORKeyboard));
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.velretorOpenFileDialog1 = new CalraDor.FileDialogOpenNew(this.components);
            this.BSavePicture = new NCTlib.VELRETORButton();
            this.BExport = new NCTlib.VELRETORButton();
            this.BLoad = new NCTlib.VELRETORButton();
            this.BDel = new NCTlib.VELRETORButton();
            this.SuspendLayout();
            // 
            // vScrollBar1
            // 
            resources.ApplyResources(this.vScrollBar1, "vScrollBar1");
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
            // 
            // velretorOpenFileDialog1
            // 
            this.velretorOpenFileDialog1.FileName = "";
            this.velretorOpenFileDialog1.Filter = "";
            this.velretorOpenFileDialog1.FilterIndex = 1;
            this.velretorOpenFileDialog1.InitialDirectory = "";
            // 
            // BSavePicture
            // 
            this.BSavePicture.BorderColor = System.Drawing.SystemColors.GrayText;
            this.BSavePicture.BorderRounded = true;
            this.BSavePicture.BorderStyle = NCTlib.VELRETORButton.tBorderStyle.Single;
            this.BSavePicture.ButtonState = NCTlib.VELRETORButton.tButtonState.Normal;
            this.BSavePicture.CaptureFocus = true;
            this.BSavePicture.EnableStay = false;
            this.BSavePicture.ImageChangeClick = true;
            this.BSavePicture.ImageChecked = false;
            this.BSavePicture.ImageFromTwoBitmap = false;
            this.BSavePicture.ImageNextText = false;
            this.BSavePicture.ImageZoomFit = false;
            resources.ApplyResources(this.BSavePicture, "BSavePicture");
            this.BSavePicture.Multiline = false;
            this.BSavePicture.Name = "BSavePicture";
            this.BSavePicture.SelectedColor = System.Drawing.SystemColors.Highlight;
            this.BSavePicture.VisibleFocus = true;
            this.BSavePicture.Click += new System.EventHandler(this.BSavePicture_Click);
            // 
            // BExport
            // 
            this.BExport.BorderColor = System.Drawing.SystemColors.GrayText;
            this.BExport.BorderRounded = true;
            this.BExport.BorderStyle = NCTlib.VELRETORButton.tBorderStyle.Single;
            this.BExport.ButtonState = NCTlib.VELRETORButton.tButtonState.Normal;
            this.BExport.CaptureFocus = true;
            this.BExport.EnableStay = false;
            this.BExport.ImageChangeClick = true;
            this.BExport.ImageChecked = false;
            this.BExport.ImageFromTwoBitmap = false;
            this.BExport.ImageNextText = false;
            this.BExport.ImageZoomFit = false;
            resources.ApplyResources(this.BExport, "BExport");
            this.BExport.Multiline = false;
            this.BExport.Name = "BExport";
            this.BExport.SelectedColor = System.Drawing.SystemColors.Highlight;
            this.BExport.VisibleFocus = true;
            this.BExport.Click += new System.EventHandler(this.BExport_Click);
            // 
            // BLoad
            // 
            this.BLoad.BorderColor = System.Drawing.SystemColors.GrayText;
            this.BLoad.BorderRounded = true;
            this.BLoad.BorderStyle = NCTlib.VELRETORButton.tBorderStyle.Single;
            this.BLoad.ButtonState = NCTlib.VELRETORButton.tButtonState.Normal;
            this.BLoad.CaptureFocus = true;
            this.BLoad.EnableStay = false;
            this.BLoad.ImageChangeClick = true;
            this.BLoad.ImageChecked = false;
            this.BLoad.ImageFromTwoBitmap = false;
            this.BLoad.ImageNextText = false;
            this.BLoad.ImageZoomFit = false;
            resources.ApplyResources(this.BLoad, "BLoad");
            this.BLoad.Multiline = false;
            this.BLoad.Name = "BLoad";
            this.BLoad.SelectedColor = System.Drawing.SystemColors.Highlight;
            this.BLoad.VisibleFocus = true;
            this.BLoad.Click += new System.EventHandler(this.BLoad_Click);
            // 
            // BDel
            // 
            this.BDel.BorderColor = System.Drawing.SystemColors.GrayText;
            this.BDel.BorderRounded = true;
            this.BDel.BorderStyle = NCTlib.VELRETORButton.tBorderStyle.Single;
            this.BDel.ButtonState = NCTlib.VELRETORButton.tButtonState.Normal;
            this.BDel.CaptureFocus = true;
            this.BDel.EnableStay = false;
            this.BDel.ImageChangeClick = true;
            this.BDel.ImageChecked = false;
            this.BDel.ImageFromTwoBitmap = false;
            this.BDel.ImageNextText = false;
            this.BDel.ImageZoomFit = false;
            resources.ApplyResources(this.BDel, "BDel");
            this.BDel.Multiline = false;
            this.BDel.Name = "BDel";
            this.BDel.SelectedColor = System.Drawing.SystemColors.Highlight;
            this.BDel.VisibleFocus = true;
            this.BDel.Click += new System.EventHandler(this.BDel_Click);
            // 
            // VELRETORKeyboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.BDel);
            this.Controls.Add(this.BLoad);
            this.Controls.Add(this.BExport);
            this.Controls.Add(this.BSavePicture);
            this.Controls.Add(this.vScrollBar1);
            this.Name = "VELRETORKeyboard";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
        #endregion

        private IContainer components;
        /// <summary>
        /// The open dialog is reused by both load handlers. When its InitialDirectory is longer
        /// than 3 characters, it also seeds the save dialogs.
        /// </summary>
        private FileDialogOpenNew velretorOpenFileDialog1;
        private VELRETORButton BSavePicture;
        private VELRETORButton BExport;
        private VELRETORButton BLoad;
        private VELRETORButton BDel;
        /// <summary>
        /// OnResize adds this bar to Controls or removes it, depending on whether the tiles
        /// overflow the client height.
        /// </summary>
        private VScrollBar vScrollBar1;

        #endregion
    }
}
