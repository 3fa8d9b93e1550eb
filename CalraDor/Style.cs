/*
 * Holds a palette of named interface colours and button images and, when placed on a form, paints
 * a preview sheet of them. Each colour or image property reads and writes one slot of ColorValues
 * or BitmapValues, using its Colors or Bitmaps enum value as the index, and repaints only when the
 * stored value changes. OnPaint renders Draw into an off-screen bitmap. Draw walks ColorNames and
 * BitmapNames in step with those arrays until the empty-string entry, laying swatches out in
 * columns. OnResize keeps the control at least its original size and scales the font with the
 * width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalraDor {
    /// <summary>
    /// Draw and DrawFrame are virtual, so a subclass can replace the preview while keeping the same
    /// colour and image storage.
    /// </summary>
    public class Style : System.Windows.Forms.Control
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer container and the drawing objects are released here; stored bitmaps
            // are not disposed by this class.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
                fBorderPen.Dispose();
                fTextBrush.Dispose();
                TextAlignment.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// Each member's numeric value is its slot in ColorValues and ColorNames, from 0
        /// (ColorActiveBorder) to 30 (ColorGraphZ). The order must match ColorNames entry for
        /// entry, because Draw pairs a name with the colour at the same index.
        /// </summary>
        public enum Colors {
            ColorActiveBorder,
            ColorInactiveBorder,
            ColorActiveFormBorder,
            ColorActiveCaption,
            ColorInactiveCaption,
            ColorActiveCaptionText,
            ColorInactiveCaptionText,
            ColorActiveForm,
            ColorMenuSelect,
            ColorHeaderText,
            ColorHeaderBack,
            ColorHeaderBorder,
            ColorAltHeaderBack,
            ColorSelectedText,
            ColorSelectedBack,
            ColorActiveText,
            ColorAlternateBack,
            ColorActiveBack,
            ColorInactiveText,
            ColorInactiveBack,
            ColorEditText,
            ColorEditBack,
            ColorComment,
            ColorCommentSelect,
            ColorGraphNorm,
            ColorGraphRapid,
            ColorGraphThread,
            ColorGraphBack,
            ColorGraphX,
            ColorGraphY,
            ColorGraphZ
        };

        /// <summary>
        /// Fixed at 64 slots, so the enum may grow to 64 members. Slots with no enum member stay
        /// white and are never previewed. The array belongs to each instance, so two Style controls
        /// hold separate palettes.
        /// </summary>
        protected Color[] ColorValues = new Color[64];
        /// <summary>
        /// Display labels in enum order, closed by empty strings. Draw stops at the first empty
        /// entry, so a new name must go before them, and at least one empty entry must remain or
        /// the loop would index past the end of the array.
        /// </summary>
        protected static string[] ColorNames = new string[] {
            "ActiveBorder",
            "InactiveBorder",
            "ActiveFormBorder",
            "ActiveCaption",
            "InactiveCaption",
            "ActiveCaptionText",
            "InactiveCaptionText",
            "ActiveForm",
            "MenuSelect",
            "HeaderText",
            "HeaderBack",
            "HeaderBorder",
            "AltHeaderBack",
            "SelectedText",
            "SelectedBack",
            "ActiveText",
            "AlternateBack",
            "ActiveBack",
            "InactiveText",
            "InactiveBack",
            "EditText",
            "EditBack",
            "Comment",
            "CommentSelect",
            "GraphNorm",
            "GraphRapid",
            "GraphThread",
            "GraphBack",
            "GraphX",
            "GraphY",
            "GraphZ",
            "",
            "",
            "",
            ""
        };

        /// <summary>
        /// Indexes BitmapValues and BitmapNames the same way Colors indexes the colour arrays, from
        /// 0 (BmpCaption) to 19 (BmpKeyDownButton).
        /// </summary>
        public enum Bitmaps {
            BmpCaption,
            BmpButtonEnDis,
            BmpButtonOnOff,
            BmpButtonOnOffDis,
            BmpButtonEn,
            BmpButtonDis,
            BmpButtonClose,
            BmpButtonSize,
            BmpButtonEnter,
            BmpButtonEnterH,
            BmpButtonBack,
            BmpButtonForward,
            BmpButtonEsc,
            BmpKeyBackSpButton,
            BmpKeyEnterButton,
            BmpKeyShiftButton,
            BmpKeyLeftButton,
            BmpKeyRightButton,
            BmpKeyUpButton,
            BmpKeyDownButton
        };

        /// <summary>
        /// Holds the assigned image objects by reference. Null means no image, which Draw shows as
        /// a blank white square.
        /// </summary>
        protected Bitmap[] BitmapValues = new Bitmap[64];
        /// <summary>
        /// Twenty labels followed by empty-string terminators, read by the second loop in Draw
        /// under the same rules as ColorNames.
        /// </summary>
        protected static string[] BitmapNames = new string[] {
            "Caption",
            "ButtonEnDis",
            "ButtonOnOff",
            "ButtonOnOffDis",
            "ButtonEn",
            "ButtonDis",
            "ButtonClose",
            "ButtonSize",
            "ButtonEnter",
            "ButtonEnterH",
            "ButtonBack",
            "ButtonForward",
            "ButtonEsc",
            "KeyBackSpButton",
            "KeyEnterButton",
            "KeyShiftButton",
            "KeyLeftButton",
            "KeyRightButton",
            "KeyUpButton",
            "KeyDownButton",
            "",
            ""
        };

        /// <summary>
        /// Every colour slot starts as Color.White and every image slot as null, so an unassigned
        /// entry previews as a plain white swatch.
        /// </summary>
        public Style()
            : base()
        {
            InitializeComponent();
            // Covers all 64 slots, not only the enum members, so no slot keeps the struct default
            // Color.Empty.
            for (int i = 0; i < 64; i++) {
                ColorValues[i] = Color.White;
                BitmapValues[i] = null;
            }
            // TextAlignment comes from a field initializer, so it already exists here. Near and
            // Center left-align each label and centre it vertically in its row.
            TextAlignment.Alignment = StringAlignment.Near;
            TextAlignment.LineAlignment = StringAlignment.Center;
        }

        /// <summary>
        /// Like every colour property below, the getter reads the slot chosen by the enum value and
        /// the setter writes it. The setter calls Invalidate only when the value differs, so
        /// assigning the same colour causes no repaint.
        /// </summary>
        public Color ColorActiveBorder {
            get {
                return ColorValues[(int)Colors.ColorActiveBorder];
            }
            set {
                // Color equality compares the stored name as well as ARGB, so Color.Red and
                // Color.FromArgb(255, 0, 0) count as different and still trigger a repaint.
                if (ColorValues[(int)Colors.ColorActiveBorder] != value) {
                    ColorValues[(int)Colors.ColorActiveBorder] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorInactiveBorder {
            get {
                return ColorValues[(int)Colors.ColorInactiveBorder];
            }
            set {
                if (ColorValues[(int)Colors.ColorInactiveBorder] != value) {
                    ColorValues[(int)Colors.ColorInactiveBorder] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorActiveFormBorder {
            get {
                return ColorValues[(int)Colors.ColorActiveFormBorder];
            }
            set {
                if (ColorValues[(int)Colors.ColorActiveFormBorder] != value) {
                    ColorValues[(int)Colors.ColorActiveFormBorder] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorActiveCaption {
            get {
                return ColorValues[(int)Colors.ColorActiveCaption];
            }
            set {
                if (ColorValues[(int)Colors.ColorActiveCaption] != value) {
                    ColorValues[(int)Colors.ColorActiveCaption] = value;
                    Invalidate();
                }
            }
        }
        public Color ColorInactiveCaption {
            get {
                return ColorValues[(int)Colors.ColorInactiveCaption];
            }
            set {
                if (ColorValues[(int)Colors.ColorInactiveCaption] != value) {
                    ColorValues[(int)Colors.ColorInactiveCaption] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorActiveCaptionText {
            get {
                return ColorValues[(int)Colors.ColorActiveCaptionText];
            }
            set {
                if (ColorValues[(int)Colors.ColorActiveCaptionText] != value) {
                    ColorValues[(int)Colors.ColorActiveCaptionText] = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Properties are declared in a different order from the enum, but each index comes from
        /// its enum value, so their order in the class has no effect on storage or preview.
        /// </summary>
        public Color ColorActiveForm {
            get {
                return ColorValues[(int)Colors.ColorActiveForm];
            }
            set {
                if (ColorValues[(int)Colors.ColorActiveForm] != value) {
                    ColorValues[(int)Colors.ColorActiveForm] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorInactiveCaptionText {
            get {
                return ColorValues[(int)Colors.ColorInactiveCaptionText];
            }
            set {
                if (ColorValues[(int)Colors.ColorInactiveCaptionText] != value) {
                    ColorValues[(int)Colors.ColorInactiveCaptionText] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorHeaderText {
            get {
                return ColorValues[(int)Colors.ColorHeaderText];
            }
            set {
                if (ColorValues[(int)Colors.ColorHeaderText] != value) {
                    ColorValues[(int)Colors.ColorHeaderText] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorHeaderBack {
            get {
                return ColorValues[(int)Colors.ColorHeaderBack];
            }
            set {
                if (ColorValues[(int)Colors.ColorHeaderBack] != value) {
                    ColorValues[(int)Colors.ColorHeaderBack] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorHeaderBorder {
            get {
                return ColorValues[(int)Colors.ColorHeaderBorder];
            }
            set {
                if (ColorValues[(int)Colors.ColorHeaderBorder] != value) {
                    ColorValues[(int)Colors.ColorHeaderBorder] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorAltHeaderBack
        {
            get
            {
                return ColorValues[(int)Colors.ColorAltHeaderBack];
            }
            set
            {
                if (ColorValues[(int)Colors.ColorAltHeaderBack] != value)
                {
                    ColorValues[(int)Colors.ColorAltHeaderBack] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorSelectedText {
            get {
                return ColorValues[(int)Colors.ColorSelectedText];
            }
            set {
                if (ColorValues[(int)Colors.ColorSelectedText] != value) {
                    ColorValues[(int)Colors.ColorSelectedText] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorSelectedBack {
            get {
                return ColorValues[(int)Colors.ColorSelectedBack];
            }
            set {
                if (ColorValues[(int)Colors.ColorSelectedBack] != value) {
                    ColorValues[(int)Colors.ColorSelectedBack] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorActiveText {
            get {
                return ColorValues[(int)Colors.ColorActiveText];
            }
            set {
                if (ColorValues[(int)Colors.ColorActiveText] != value) {
                    ColorValues[(int)Colors.ColorActiveText] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorAlternateBack {
            get {
                return ColorValues[(int)Colors.ColorAlternateBack];
            }
            set {
                if (ColorValues[(int)Colors.ColorAlternateBack] != value) {
                    ColorValues[(int)Colors.ColorAlternateBack] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorActiveBack {
            get {
                return ColorValues[(int)Colors.ColorActiveBack];
            }
            set {
                if (ColorValues[(int)Colors.ColorActiveBack] != value) {
                    ColorValues[(int)Colors.ColorActiveBack] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorInactiveText {
            get {
                return ColorValues[(int)Colors.ColorInactiveText];
            }
            set {
                if (ColorValues[(int)Colors.ColorInactiveText] != value) {
                    ColorValues[(int)Colors.ColorInactiveText] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorInactiveBack {
            get {
                return ColorValues[(int)Colors.ColorInactiveBack];
            }
            set {
                if (ColorValues[(int)Colors.ColorInactiveBack] != value) {
                    ColorValues[(int)Colors.ColorInactiveBack] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorEditText {
            get {
                return ColorValues[(int)Colors.ColorEditText];
            }
            set {
                if (ColorValues[(int)Colors.ColorEditText] != value) {
                    ColorValues[(int)Colors.ColorEditText] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorEditBack {
            get {
                return ColorValues[(int)Colors.ColorEditBack];
            }
            set {
                if (ColorValues[(int)Colors.ColorEditBack] != value) {
                    ColorValues[(int)Colors.ColorEditBack] = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// ColorGood through ColorStop are fixed, read-only values that never touch ColorValues, so
        /// they cannot be changed at run time and do not appear in the preview.
        /// </summary>
        public Color ColorGood {
            get {
                return Color.Green;
            }
        }

        public Color ColorWarning {
            get {
                return Color.Yellow;
            }
        }

        public Color ColorError {
            get {
                return Color.Red;
            }
        }

        public Color ColorStart {
            get {
                return Color.Green;
            }
        }

        public Color ColorStop {
            get {
                return Color.Red;
            }
        }

        public Color ColorComment {
            get {
                return ColorValues[(int)Colors.ColorComment];
            }
            set {
                if (ColorValues[(int)Colors.ColorComment] != value) {
                    ColorValues[(int)Colors.ColorComment] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorCommentSelect {
            get {
                return ColorValues[(int)Colors.ColorCommentSelect];
            }
            set {
                if (ColorValues[(int)Colors.ColorCommentSelect] != value) {
                    ColorValues[(int)Colors.ColorCommentSelect] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorGraphNorm {
            get {
                return ColorValues[(int)Colors.ColorGraphNorm];
            }
            set {
                if (ColorValues[(int)Colors.ColorGraphNorm] != value) {
                    ColorValues[(int)Colors.ColorGraphNorm] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorGraphRapid {
            get {
                return ColorValues[(int)Colors.ColorGraphRapid];
            }
            set {
                if (ColorValues[(int)Colors.ColorGraphRapid] != value) {
                    ColorValues[(int)Colors.ColorGraphRapid] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorGraphThread {
            get {
                return ColorValues[(int)Colors.ColorGraphThread];
            }
            set {
                if (ColorValues[(int)Colors.ColorGraphThread] != value) {
                    ColorValues[(int)Colors.ColorGraphThread] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorGraphBack {
            get {
                return ColorValues[(int)Colors.ColorGraphBack];
            }
            set {
                if (ColorValues[(int)Colors.ColorGraphBack] != value) {
                    ColorValues[(int)Colors.ColorGraphBack] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorGraphX {
            get {
                return ColorValues[(int)Colors.ColorGraphX];
            }
            set {
                if (ColorValues[(int)Colors.ColorGraphX] != value) {
                    ColorValues[(int)Colors.ColorGraphX] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorGraphY {
            get {
                return ColorValues[(int)Colors.ColorGraphY];
            }
            set {
                if (ColorValues[(int)Colors.ColorGraphY] != value) {
                    ColorValues[(int)Colors.ColorGraphY] = value;
                    Invalidate();
                }
            }
        }

        public Color ColorGraphZ {
            get {
                return ColorValues[(int)Colors.ColorGraphZ];
            }
            set {
                if (ColorValues[(int)Colors.ColorGraphZ] != value) {
                    ColorValues[(int)Colors.ColorGraphZ] = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// ColorMenuSelect is declared last but uses slot 8, so in the preview it appears ninth in
        /// the first column.
        /// </summary>
        public Color ColorMenuSelect {
            get {
                return ColorValues[(int)Colors.ColorMenuSelect];
            }
            set {
                if (ColorValues[(int)Colors.ColorMenuSelect] != value) {
                    ColorValues[(int)Colors.ColorMenuSelect] = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Image properties follow the colour pattern over BitmapValues. The Bitmap is stored as
        /// given and never disposed here, so the caller keeps ownership and must keep the object
        /// alive while it may be painted.
        /// </summary>
        public Bitmap BmpCaption {
            get {
                return BitmapValues[(int)Bitmaps.BmpCaption];
            }
            set {
                // Bitmap has no equality operator, so this test compares references: a different
                // Bitmap with identical pixels still repaints, and reassigning the same object
                // does not.
                if (BitmapValues[(int)Bitmaps.BmpCaption] != value) {
                    BitmapValues[(int)Bitmaps.BmpCaption] = value;
                    Invalidate();
                }
            }
        }

        public Bitmap BmpButtonEnDis {
            get {
                return BitmapValues[(int)Bitmaps.BmpButtonEnDis];
            }
            set {
                if (BitmapValues[(int)Bitmaps.BmpButtonEnDis] != value) {
                    BitmapValues[(int)Bitmaps.BmpButtonEnDis] = value;
                    Invalidate();
                }
            }
        }

        public Bitmap BmpButtonOnOff {
            get {
                return BitmapValues[(int)Bitmaps.BmpButtonOnOff];
            }
            set {
                if (BitmapValues[(int)Bitmaps.BmpButtonOnOff] != value) {
                    BitmapValues[(int)Bitmaps.BmpButtonOnOff] = value;
                    Invalidate();
                }
            }
        }

        public Bitmap BmpButtonOnOffDis {
            get {
                return BitmapValues[(int)Bitmaps.BmpButtonOnOffDis];
            }
            set {
                if (BitmapValues[(int)Bitmaps.BmpButtonOnOffDis] != value) {
                    BitmapValues[(int)Bitmaps.BmpButtonOnOffDis] = value;
                    Invalidate();
                }
            }
        }

        public Bitmap BmpButtonEn {
            get {
                return BitmapValues[(int)Bitmaps.BmpButtonEn];
            }
            set {
                if (BitmapValues[(int)Bitmaps.BmpButtonEn] != value) {
                    BitmapValues[(int)Bitmaps.BmpButtonEn] = value;
                    Invalidate();
                }
            }
        }

        public Bitmap BmpButtonDis {
            get {
                return BitmapValues[(int)Bitmaps.BmpButtonDis];
            }
            set {
                if (BitmapValues[(int)Bitmaps.BmpButtonDis] != value) {
                    BitmapValues[(int)Bitmaps.BmpButtonDis] = value;
                    Invalidate();
                }
            }
        }

        public Bitmap BmpButtonClose {
            get {
                return BitmapValues[(int)Bitmaps.BmpButtonClose];
            }
            set {
                if (BitmapValues[(int)Bitmaps.BmpButtonClose] != value) {
                    BitmapValues[(int)Bitmaps.BmpButtonClose] = value;
                    Invalidate();
                }
            }
        }

        public Bitmap BmpButtonSize {
            get {
                return BitmapValues[(int)Bitmaps.BmpButtonSize];
            }
            set {
                if (BitmapValues[(int)Bitmaps.BmpButtonSize] != value) {
                    BitmapValues[(int)Bitmaps.BmpButtonSize] = value;
                    Invalidate();
                }
            }
        }

        public Bitmap BmpButtonEnter {
            get {
                return BitmapValues[(int)Bitmaps.BmpButtonEnter];
            }
            set {
                if (BitmapValues[(int)Bitmaps.BmpButtonEnter] != value) {
                    BitmapValues[(int)Bitmaps.BmpButtonEnter] = value;
                    Invalidate();
                }
            }
        }

        public Bitmap BmpButtonEnterH {
            get {
                return BitmapValues[(int)Bitmaps.BmpButtonEnterH];
            }
            set {
                if (BitmapValues[(int)Bitmaps.BmpButtonEnterH] != value) {
                    BitmapValues[(int)Bitmaps.BmpButtonEnterH] = value;
                    Invalidate();
                }
            }
        }

        public Bitmap BmpButtonBack {
            get {
                return BitmapValues[(int)Bitmaps.BmpButtonBack];
            }
            set {
                if (BitmapValues[(int)Bitmaps.BmpButtonBack] != value) {
                    BitmapValues[(int)Bitmaps.BmpButtonBack] = value;
                    Invalidate();
                }
            }
        }

        public Bitmap BmpButtonForward {
            get {
                return BitmapValues[(int)Bitmaps.BmpButtonForward];
            }
            set {
                if (BitmapValues[(int)Bitmaps.BmpButtonForward] != value) {
                    BitmapValues[(int)Bitmaps.BmpButtonForward] = value;
                    Invalidate();
                }
            }
        }

        public Bitmap BmpButtonEsc {
            get {
                return BitmapValues[(int)Bitmaps.BmpButtonEsc];
            }
            set {
                if (BitmapValues[(int)Bitmaps.BmpButtonEsc] != value) {
                    BitmapValues[(int)Bitmaps.BmpButtonEsc] = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The key-image properties drop the Bmp prefix that their enum members carry, so code that
        /// sets them by name must use KeyBackSpButton and the rest as written.
        /// </summary>
        public Bitmap KeyBackSpButton {
            get {
                return BitmapValues[(int)Bitmaps.BmpKeyBackSpButton];
            }
            set {
                if (BitmapValues[(int)Bitmaps.BmpKeyBackSpButton] != value) {
                    BitmapValues[(int)Bitmaps.BmpKeyBackSpButton] = value;
                    Invalidate();
                }
            }
        }

        public Bitmap KeyEnterButton {
            get {
                return BitmapValues[(int)Bitmaps.BmpKeyEnterButton];
            }
            set {
                if (BitmapValues[(int)Bitmaps.BmpKeyEnterButton] != value) {
                    BitmapValues[(int)Bitmaps.BmpKeyEnterButton] = value;
                    Invalidate();
                }
            }
        }

        public Bitmap KeyShiftButton {
            get {
                return BitmapValues[(int)Bitmaps.BmpKeyShiftButton];
            }
            set {
                if (BitmapValues[(int)Bitmaps.BmpKeyShiftButton] != value) {
                    BitmapValues[(int)Bitmaps.BmpKeyShiftButton] = value;
                    Invalidate();
                }
            }
        }

        public Bitmap KeyLeftButton {
            get {
                return BitmapValues[(int)Bitmaps.BmpKeyLeftButton];
            }
            set {
                if (BitmapValues[(int)Bitmaps.BmpKeyLeftButton] != value) {
                    BitmapValues[(int)Bitmaps.BmpKeyLeftButton] = value;
                    Invalidate();
                }
            }
        }

        public Bitmap KeyRightButton {
            get {
                return BitmapValues[(int)Bitmaps.BmpKeyRightButton];
            }
            set {
                if (BitmapValues[(int)Bitmaps.BmpKeyRightButton] != value) {
                    BitmapValues[(int)Bitmaps.BmpKeyRightButton] = value;
                    Invalidate();
                }
            }
        }

        public Bitmap KeyUpButton {
            get {
                return BitmapValues[(int)Bitmaps.BmpKeyUpButton];
            }
            set {
                if (BitmapValues[(int)Bitmaps.BmpKeyUpButton] != value) {
                    BitmapValues[(int)Bitmaps.BmpKeyUpButton] = value;
                    Invalidate();
                }
            }
        }

        public Bitmap KeyDownButton {
            get {
                return BitmapValues[(int)Bitmaps.BmpKeyDownButton];
            }
            set {
                if (BitmapValues[(int)Bitmaps.BmpKeyDownButton] != value) {
                    BitmapValues[(int)Bitmaps.BmpKeyDownButton] = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Paints in two stages. Draw renders the whole preview into an off-screen bitmap the size
        /// of the control, and that bitmap is then copied to the screen in one DrawImage call, so
        /// half-drawn states are never shown.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // A fresh buffer is allocated on every paint, sized to the control as it is now.
            Bitmap drawbuffer = new Bitmap(Width, Height);
            Graphics graphicsBuffer = Graphics.FromImage(drawbuffer);
            Draw(graphicsBuffer);
            // The copy is made at 0,0 without scaling. base.OnPaint afterwards raises the Paint
            // event, so any Paint handlers draw on top of the preview.
            e.Graphics.DrawImage(drawbuffer, 0, 0);
            base.OnPaint(e);
            // Both GDI+ objects are released on every paint, and the buffer can only be disposed
            // after DrawImage has used it.
            graphicsBuffer.Dispose();
            drawbuffer.Dispose();
        }

        /// <summary>
        /// Draws a bevelled frame, then the colours as swatch-and-label rows in the first two of
        /// four equal columns, then the images as larger square cells from the third column on. At
        /// the minimum 508 by 308, columns are 125 wide. Colour rows 15 high give 20 per column, so
        /// 31 colours fill column one and 11 rows of column two. Image rows 30 high give 10 per
        /// column, so 20 images fill columns three and four exactly.
        /// </summary>
        protected virtual void Draw(Graphics gr)
        {
            // The frame shades come from this fixed Silver, not from BackColor. Silver's channels
            // are 192, so the 7/8 shade is 168 and the 5/8 shade is 120.
            Color backcolor = Color.Silver;
            // One brush serves every swatch by changing its Color. It is disposed at the end of
            // Draw.
            SolidBrush labelBackground = new SolidBrush(Color.Red);
            // These starting sizes are overwritten before any drawing; only the positions and
            // sizes set in the loops matter.
            Rectangle imagerect = new Rectangle(0, 0, 20, 13);
            Rectangle sampleImagerect = new Rectangle(0, 0, 20, 13);
            Rectangle textRect = new Rectangle(0, 0, 78, 13);
            gr.Clear(BackColor);
            // The outer top and left edges get 168, the inner top and left 120, the inner bottom
            // and right 168 and the outer bottom and right 192. The darker top and left edges give
            // the two-pixel frame a sunken look.
            DrawFrame(gr, Color.FromArgb((backcolor.R * 7) / 8, (backcolor.G * 7) / 8, (backcolor.B * 7) / 8),
                          Color.FromArgb((backcolor.R * 5) / 8, (backcolor.G * 5) / 8, (backcolor.B * 5) / 8),
                          Color.FromArgb((backcolor.R * 7) / 8, (backcolor.G * 7) / 8, (backcolor.B * 7) / 8),
                          backcolor);
            // i indexes names and values together. x and y are the current cell's top-left corner,
            // starting inside a 4-pixel margin that clears the two-pixel frame.
            int i = 0;
            int x = 4;
            int y = 4;
            // w is a quarter of the width inside the margins, and h fits 20 colour rows in the
            // height. Integer division drops remainders: (508 - 8) / 4 = 125 and (308 - 8) / 20 =
            // 15.
            int w = (Width - 8) / 4;
            int h = (Height - 8) / 20;
            // Each swatch is 2 pixels shorter than its row to leave a gap. Its width is a fifth of
            // the column less one pixel, and the label takes four fifths: with w = 125, the swatch
            // is 24 wide and the label 100.
            sampleImagerect.Height = h - 2;
            sampleImagerect.Width = w * 2 / 10 - 1;
            textRect.Height = sampleImagerect.Height;
            textRect.Width = w * 8 / 10;
            // Each swatch sits one pixel below its row top. Its label starts one pixel right of it
            // and shares its height.
            while (ColorNames[i] != "") {
                labelBackground.Color = ColorValues[i];
                sampleImagerect.X = x;
                sampleImagerect.Y = y + 1;
                gr.FillRectangle(labelBackground, sampleImagerect);
                textRect.X = sampleImagerect.X + sampleImagerect.Width + 1;
                textRect.Y = sampleImagerect.Y;
                gr.DrawString(ColorNames[i], Font, fTextBrush, textRect, TextAlignment);
                i++;
                y += h;
                // Moves to the next column once another swatch would cross the bottom margin. At
                // height 308 the limit is 308 - 4 - 13 = 291, so after 20 rows (y from 4 to 289) y
                // reaches 304 and x moves right by w.
                if (y > Height - 4 - sampleImagerect.Height) {
                    x += w;
                    y = 4;
                }
            }
            i = 0;
            // The image list always starts in the third column, whatever the colour list used, so
            // the colours must fit in two columns or the lists would overlap.
            x = 4 + w + w;
            y = 4;
            // Image rows are twice as tall, ten per column, and each cell is a square of side h -
            // 2. At height 308, h = 30, the square is 28 by 28 and the label is 125 - 28 - 2 = 95
            // wide.
            h = (Height - 8) / 10;
            sampleImagerect.Height = h - 2;
            sampleImagerect.Width = h - 2;
            textRect.Height = sampleImagerect.Height;
            textRect.Width = w - sampleImagerect.Width - 2;
            while (BitmapNames[i] != "") {
                // Each cell is filled white first, so an unassigned slot shows as an empty white
                // square and transparent parts of an image show white.
                labelBackground.Color = Color.White;
                sampleImagerect.X = x;
                sampleImagerect.Y = y + 1;
                gr.FillRectangle(labelBackground, sampleImagerect);
                textRect.X = sampleImagerect.X + sampleImagerect.Width + 1;
                textRect.Y = sampleImagerect.Y;
                gr.DrawString(BitmapNames[i], Font, fTextBrush, textRect, TextAlignment);
                // Unless a branch below shrinks it, imagerect covers the whole square, so an image
                // that already fits is stretched to fill the cell.
                if (BitmapValues[i] != null) {
                    imagerect.Height = sampleImagerect.Height;
                    imagerect.Width = sampleImagerect.Height;
                    imagerect.X = sampleImagerect.X;
                    imagerect.Y = sampleImagerect.Y;
                    Bitmap image = BitmapValues[i];
                    // Portrait images are checked against the cell height, and all others, squares
                    // included, against the width. A reduction keeps the aspect ratio and centres
                    // the image along the other axis.
                    if (image.Height > image.Width) {
                        // for portrait format
                        if (image.Height > sampleImagerect.Height) {
                            // scale down
                            imagerect.Height = sampleImagerect.Height;
                            // For a 28-pixel cell, a 20 by 40 image becomes 14 wide (20 * 28 / 40)
                            // and is shifted (28 - 14) / 2 = 7 pixels right. Multiplying before
                            // dividing keeps integer precision.
                            imagerect.Width = image.Width * sampleImagerect.Height / image.Height;
                            imagerect.X = sampleImagerect.X + (sampleImagerect.Width - imagerect.Width) / 2;
                            imagerect.Y = sampleImagerect.Y;
                        }
                    }
                    else {
                        // for landscape format
                        if (image.Width > sampleImagerect.Width) {
                            // scale down
                            imagerect.Width = sampleImagerect.Width;
                            // For a 28-pixel cell, a 60 by 30 image becomes 14 high (30 * 28 / 60)
                            // and is shifted 7 pixels down.
                            imagerect.Height = image.Height * sampleImagerect.Width / image.Width;
                            imagerect.X = sampleImagerect.X;
                            imagerect.Y = sampleImagerect.Y + (sampleImagerect.Height - imagerect.Height) / 2;
                        }
                    }
                    // The whole source image is mapped onto imagerect in pixel units, so GDI+ does
                    // the actual scaling.
                    gr.DrawImage(image, imagerect, new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
                }
                i++;
                y += h;
                // The same column-wrap rule, with limit 308 - 4 - 28 = 276 at minimum height. y
                // runs 4, 34 and on to 274, then 304 moves drawing to the fourth column.
                if (y > Height - 4 - sampleImagerect.Height) {
                    x += w;
                    y = 4;
                }
            }
            labelBackground.Dispose();
        }

        /// <summary>
        /// Draws two nested one-pixel rectangles edge by edge: c1 for the outer top and left, c4
        /// for the outer bottom and right, c2 for the inner top and left, c3 for the inner bottom
        /// and right. It changes the shared fBorderPen, which keeps the last width, dash style and
        /// colour after the call.
        /// </summary>
        protected virtual void DrawFrame(Graphics graphicsBuffer, Color c1, Color c2, Color c3, Color c4)
        {
            fBorderPen.Width = 1.0F;
            fBorderPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            fBorderPen.Color = c1;
            // The outer edges run along row 0 and column 0, and along Height - 1 and Width - 1,
            // the last visible pixel on each side.
            graphicsBuffer.DrawLine(fBorderPen, 0, 0, Width - 1, 0);
            graphicsBuffer.DrawLine(fBorderPen, 0, 0, 0, Height - 1);
            fBorderPen.Color = c4;
            graphicsBuffer.DrawLine(fBorderPen, 1, Height - 1, Width - 1, Height - 1);
            graphicsBuffer.DrawLine(fBorderPen, Width - 1, Height - 1, Width - 1, 1);
            fBorderPen.Color = c2;
            // The inner ring is inset by one pixel, so its edges sit at 1 and at Width - 2 or
            // Height - 2.
            graphicsBuffer.DrawLine(fBorderPen, 1, 1, Width - 2, 1);
            graphicsBuffer.DrawLine(fBorderPen, 1, 1, 1, Height - 2);
            fBorderPen.Color = c3;
            graphicsBuffer.DrawLine(fBorderPen, 2, Height - 2, Width - 2, Height - 2);
            graphicsBuffer.DrawLine(fBorderPen, Width - 2, Height - 2, Width - 2, 2);
        }


        /// <summary>
        /// Clamps the control to its original 508 by 308 minimum and scales the font by width
        /// alone. At width 762, s = 1.5 and the font becomes 8 * 1.5 = 12 points; height changes
        /// never change the font size.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // Resize events that leave the size unchanged skip the font rebuild. oldWidth and
            // oldHeight start at 0, so the first real resize is always handled. Setting Width or
            // Height below raises a nested resize before the old sizes are updated, so one clamp
            // can run this block twice.
            if ((oldWidth != Width) || (oldHeight != Height))
            {
                if (Width < origWidth)
                {
                    Width = origWidth;
                }
                if (Height < origHeight)
                {
                    Height = origHeight;
                }
                // The float casts keep the fraction; integer division would give 1 for every width
                // from 508 to 1015.
                float s = (float)Width / (float)origWidth;
                // The size is always derived from origFontSize, not from the current font, so
                // repeated resizes do not compound. The name and style carry over from the current
                // font.
                Font = new Font(Font.Name, origFontSize * s, Font.Style);
                oldWidth = Width; oldHeight = Height;
                // The Resize event is raised only for sizes that passed the check above.
                base.OnResize(e);
                Invalidate();
            }
        }
        /// <summary>
        /// A single pen shared by all DrawFrame calls, which change its settings.
        /// </summary>
        protected Pen fBorderPen = new Pen(Color.Gray);
        /// <summary>
        /// The black brush used for every label in both preview lists.
        /// </summary>
        protected SolidBrush fTextBrush = new SolidBrush(Color.Black);
        protected StringFormat TextAlignment = new StringFormat();

        protected int oldWidth;
        protected int oldHeight;
        /// <summary>
        /// The minimum size and the reference size for font scaling; the worked layouts in Draw use
        /// these dimensions.
        /// </summary>
        protected int origWidth = 508;
        protected int origHeight = 308;
        /// <summary>
        /// The point size used at exactly origWidth; other widths scale it in proportion.
        /// </summary>
        protected float origFontSize = 8.0F;
    }
}
