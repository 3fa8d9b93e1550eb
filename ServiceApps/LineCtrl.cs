/*
 * A Windows Forms control that shows one 32-bit register: a four-digit register number, then 32
 * bit labels in groups of four, most significant bit first. OnMouseDown stores the pointer
 * position, and click or double-click map it to a bit index and report it to the parent
 * IOTestCtrl; double-click also toggles that bit through Cursor and SetBit. SetBit reports bit
 * changes through PlcSetBit, HexaSet sends whole-register writes to PlcSetReg, and RegisterValue
 * redraws the labels from a value set from outside. On resize, the font is scaled to the width and
 * the labels are laid out again; the control with Index 0 measures the register label width, and
 * the others copy it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using NCTlib;
using CalraDor;

namespace ServiceApps
{
    public class LineCtrl : Control
    {
        private System.ComponentModel.IContainer components;
        private Color OriginalBackColor;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Size = new System.Drawing.Size(50, 50);
            this.ResumeLayout(false);
        }


        /// <summary>
        /// The bit labels and the register label are disposed whether or not disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            foreach (BitLabel bl in bits)
            {
                if (bl != null)
                    bl.Dispose();
            }
            if (RegisterLab != null)
                RegisterLab.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// RegisterValue's loop and the 0x80000000 &gt;&gt; index masks work on 32 bits, so
        /// NumberOfBits is expected to stay 32.
        /// </summary>
        public static int NumberOfBits = 32;
        public static int BitsInGroup = 4;
        public static int RegDigits = 4;
        /// <summary>
        /// Setting Index also picks the idle background. When CMath.CheckEvenOrOdd returns true,
        /// Display.ColorActiveBack is used as is. Otherwise the integer from
        /// WinCEAPI.TranslatorColorToInt is shifted by +10, or by -20+10 = -10 when the color is
        /// pure white.
        /// </summary>
        public int Index 
        {
            get
            {
                return fIndex;
            }
            set
            {
                fIndex = value;
                if (CMath.CheckEvenOrOdd(fIndex))
                    OriginalBackColor = Display.ColorActiveBack;
                else
                {
                    int new_Color = WinCEAPI.TranslatorColorToInt(Display.ColorActiveBack);
                    Color orig = Display.ColorActiveBack;
                    if (orig.R == 255 &&
                        orig.G == 255 &&
                        orig.B == 255)
                        new_Color -= 20;

                    OriginalBackColor = WinCEAPI.TranslatorIntToColor(new_Color + 10);
                }
            }
        }
        private int fIndex;
        int BitSizeX = 10;
        int BitSizeY = 20;
        BitLabel[] bits = new BitLabel[NumberOfBits];
        BitLabel RegisterLab = new BitLabel();
        /// <summary>
        /// The cursor starts at index 31, which is the least significant bit under the 0x80000000
        /// &gt;&gt; index mask.
        /// </summary>
        int fCursor = NumberOfBits - 1;
        public LineCtrl()
        {
            RegisterLab.Parent = this;
            RegisterLab.Text = "0000";
            RegisterLab.Size = new Size(RegDigits * BitSizeX, BitSizeY);
            RegisterLab.BackColor = Color.Black;
            RegisterLab.ForeColor = Color.White;
            RegisterLab.Location = new Point(0, 0);

            for (int i = 0; i < bits.Length; i++)
            {
                bits[i] = new BitLabel();
                bits[i].Parent = this;
                bits[i].Index = i;
                bits[i].Text = "0";
                bits[i].Size = new Size(BitSizeX, BitSizeY);
                // The initial layout is in cells of BitSizeX: four register cells, one gap cell,
                // then each bit, plus one extra cell after every group of four. For example, bit 5
                // sits at (4+1+5+1)*10 = 110 pixels.
                bits[i].Location = new Point((RegDigits + 1 + i + (i / BitsInGroup)) * BitSizeX, 0);

            }







            // The total width is 4+32+8 = 44 cells, which is 440 pixels at the initial 10-pixel
            // cell, and the height is 20.
            Size = new Size((RegDigits + NumberOfBits + (NumberOfBits / BitsInGroup)) * BitSizeX, BitSizeY);
            OriginalBackColor = Display.ColorActiveBack;
        }
        private bool bHandleCreated;




        /// <summary>
        /// Width seen at the last resize. It starts at 1, so any other first width triggers a
        /// layout.
        /// </summary>
        private Size LastSize = new Size(1, 1);

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            bHandleCreated = true;

        }


        protected override void OnHandleDestroyed(System.EventArgs e)
        {
            if (bHandleCreated)
            {
                bHandleCreated = false;
            }
            base.OnHandleDestroyed(e);
        }

        private int RegisterLabSizeWidth;
        /// <summary>
        /// The cell height is 1.5 times the font size and the cell width is 3 less; negative values
        /// are clamped to 0.
        /// </summary>
        private void SetBitsLocations()
        {
            BitSizeY = (int)(Font.Size * 1.5);
            BitSizeX = BitSizeY - 3;
            if (BitSizeX < 0)
                BitSizeX = 0;
            if (BitSizeY < 0)
                BitSizeY = 0;

            RegisterLab.Size = new Size(RegisterLabSizeWidth, BitSizeY);
            RegisterLab.Invalidate();

            // spacing shares the width left after the register label and all bit cells among the 8
            // groups. w starts after the label, one spacing and the division remainder, so the
            // last bit ends at the right edge. Example: width 500, label 40, cells 10 gives
            // spacing (500-40-320)/8 = 17 and w = 40+17+4 = 61. After 8 groups of 57 pixels each,
            // the last bit ends at 500.
            int spacing = (Size.Width - RegisterLab.Size.Width - (bits.Length * BitSizeX)) / (bits.Length / BitsInGroup);
            int w =
                  RegisterLab.Size.Width
                + spacing
                + Size.Width - RegisterLab.Size.Width - (bits.Length * BitSizeX) - (spacing * (bits.Length / BitsInGroup));

            for (int i = 0; i < (bits.Length / BitsInGroup); i++)
            {
                for (int j = 0; j < BitsInGroup; j++)
                {
                    bits[i * BitsInGroup + j].Size = new Size(BitSizeX, BitSizeY);
                    bits[i * BitsInGroup + j].Location = new Point(w, 0);
                    w += BitSizeX;
                }
                w += spacing;
            }
            Size = new Size(Size.Width, BitSizeY);
				// Only the control with Index 0 reports the bit x positions, listed from bit 31
				// back to bit 0, through EventBitsLocationChanged.
				if (fIndex == 0)
				{
					List<int> LocationList = new List<int>();

						for (int i = (bits.Length )-1; i >= 0; i--)
					{
						LocationList.Add(bits[i].Location.X);
					}
					this.EventBitsLocationChangedFire(LocationList);

				}
        }
        /// <summary>
        /// Uses the position stored by OnMouseDown. Parent must be an IOTestCtrl or the cast
        /// throws. The bounds are strict, so a click exactly on a bit's edge selects no bit.
        /// </summary>
        protected override void OnClick(System.EventArgs e)
        {
            ((IOTestCtrl)Parent).SetSelectedLineIndex(fIndex);
            for (int i = 0; i < bits.Length; i++)
            {
                if (bits[i].Location.X < MouseDownArg.X && MouseDownArg.X < bits[i].Location.X + BitSizeX)
                {
                    ((IOTestCtrl)Parent).SelectedBitIndex = i;
                }
            }
            base.OnClick(e);
        }
        protected override void OnDoubleClick(System.EventArgs e)
        {
            // Any exception, including a failed cast of Parent, falls back to the base handler. On
            // success the base handler is not called.
            try
            {
                ((IOTestCtrl)(Parent)).SetSelectedLineIndex(fIndex);
                for (int i = 0; i < bits.Length; i++)
                {
                    if (bits[i].Location.X < MouseDownArg.X && MouseDownArg.X < bits[i].Location.X + BitSizeX)
                    {
                        ((IOTestCtrl)Parent).SelectedBitIndex = i;
                        this.LineCtrl_DoubleClick(bits[i], e);
                        break;
                    }
                }
            }
            catch { base.OnDoubleClick(e); }
        }
        /// <summary>
        /// Moves the cursor to the clicked bit and writes the opposite of its current state in
        /// RegisterValue. For index 3 the mask is 0x10000000.
        /// </summary>
        private void LineCtrl_DoubleClick(System.Object sender, EventArgs e)
        {
            Cursor = (sender as BitLabel).Index;
            uint sbe = RegisterValue & ((uint)0x80000000u >> Cursor);
            SetBit(sbe == 0);
        }
        /// <summary>
        /// Out-of-range values wrap: -1 becomes 31 and 32 becomes 0. The old cursor bit is painted
        /// blue and the new one in Display.ColorError.
        /// </summary>
        public int Cursor
        {
            get
            {
                return fCursor;
            }
            set
            {
                if (value < 0)
                    value = NumberOfBits - 1;
                if (value > NumberOfBits - 1)
                    value = 0;
                if (value >= 0 && value < NumberOfBits)
                {
                    bits[fCursor].BackColor = Color.Blue;
                    fCursor = value;
                    bits[value].BackColor = Display.ColorError;
                }
            }
        }

        /// <summary>
        /// Updates the label and the local value first, then reports the register number and mask
        /// through PlcSetBit, and finally raises ValueChanged. The int cast turns the mask for
        /// cursor 0, 0x80000000, into int.MinValue.
        /// </summary>
        public void SetBit(bool val)
        {
            if (Cursor >= 0)
            {
                BitLabel bl = bits[Cursor];
                uint bin = ((uint)0x80000000u >> Cursor);
                if (val == true)
                {
                    bl.Text = "1";
                    fRegisterValue |= bin;
                    if (fPlcSetBit != null)
                        fPlcSetBit(RegisterName, (int)bin, (int)1);
                }
                else
                {
                    bl.Text = "0";
                    fRegisterValue &= ~bin;
                    if (fPlcSetBit != null)
                        fPlcSetBit(RegisterName, (int)bin, (int)0);
                }
                bl.Refresh();
                if (fValueChanged != null)
                    fValueChanged(fRegisterValue);
            }
        }
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            RegisterLab.Paint(e);
            foreach (BitLabel bl in bits)
                bl.Paint(e);
            base.OnPaint(e);
        }

        private MouseEventArgs MouseDownArg;
        protected override void OnMouseDown(MouseEventArgs e)
        {
            MouseDownArg = e;
            base.OnMouseDown(e);
        }

        public delegate void ValueChangedDelegate(uint val);
        private ValueChangedDelegate fValueChanged;
        /// <summary>
        /// The add and remove accessors are synchronized on the instance, as they are for PlcSetBit
        /// and PlcSetReg.
        /// </summary>
        public event ValueChangedDelegate ValueChanged
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { fValueChanged += value; }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { fValueChanged -= value; }
        }

        /// <summary>
        /// The getter parses the label text back into a number. The setter only accepts 0 up to
        /// Config.NumberPlcMemSize - 1 and ignores other values. It zero-pads to four digits, so 7
        /// shows as 0007.
        /// </summary>
        public int RegisterName
        {
            get
            {
                return Convert.ToInt32(RegisterLab.Text);
            }
            set
            {
                if (value >= 0 && value < Config.NumberPlcMemSize)
                {
                    string str = value.ToString();
                    while (str.Length < 4)
                        str = "0" + str;
                    RegisterLab.Text = str;
                    RegisterLab.Refresh();
                }
            }
        }
        public delegate int PlcSetBitDelegate(int addr, int mask, int value);
        PlcSetBitDelegate fPlcSetBit;
        public event PlcSetBitDelegate PlcSetBit
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { fPlcSetBit += value; }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { fPlcSetBit -= value; }
        }

        public delegate int PlcSetRegDelegate(int addr, int value);
        PlcSetRegDelegate fPlcSetReg;
        public event PlcSetRegDelegate PlcSetReg
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { fPlcSetReg += value; }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { fPlcSetReg -= value; }
        }
        private uint fRegisterValue = 0x00000000;
        /// <summary>
        /// Setting the same value does nothing. Otherwise each label, from index 0 (mask
        /// 0x80000000) down to index 31 (mask 1), is updated, only changed labels are invalidated,
        /// and Update repaints. Unlike SetBit, this raises neither ValueChanged nor PlcSetBit.
        /// </summary>
        public uint RegisterValue
        {
            get
            {
                return fRegisterValue;
            }
            set
            {
                if (fRegisterValue == value)
                    return;
                fRegisterValue = value;
                uint bin = 0x80000000u;
                for (int i = 0; i < 32; i++)
                {
                    BitLabel bl = bits[i];
                    string s = bl.Text;
                    if ((value & bin) == 0)
                        bl.Text = "0";
                    else
                        bl.Text = "1";
                    if (s != bl.Text)
                        bl.Invalidate();
                    bin >>= 1;
                }
                Update();
            }
        }

        /// <summary>
        /// Leaves the display unchanged and only asks PlcSetReg to write the value. It is skipped
        /// when the value already matches fRegisterValue.
        /// </summary>
        public void HexaSet(uint val)
        {
            if (fRegisterValue == val)
                return;

            if (fPlcSetReg != null)
                fPlcSetReg(RegisterName,(int)val);
        }
        private void SetBackColor(Color c, Color t)
        {
            foreach (BitLabel bl in bits)
            {
                bl.BackColor = c;
                bl.ForeColor = t;
            }
            BackColor = c;
        }
        private bool fIsActive;
        public bool IsActive
        {
            get
            {
                return fIsActive;
            }
            // An active line is blue with yellow text, and its cursor bit is shown in the error
            // color. An inactive line goes back to the OriginalBackColor chosen by Index with
            // black text, which also clears the cursor highlight.
            set
            {
                fIsActive = value;
                if (value == true)
                {

                    SetBackColor(Color.Blue, Color.Yellow);
                    if (fCursor > -1)
                    {
                        bits[fCursor].BackColor = Display.ColorError;
                        bits[fCursor].ForeColor = Color.Yellow;
                    }
                }
                else
                {
                    SetBackColor(OriginalBackColor, Color.Black);
                }
                this.Refresh();
            }
        }
        /// <summary>
        /// False until the first font change, so fonts the control did not create are never
        /// disposed. After that, every replaced font is one made here.
        /// </summary>
        private bool fOwnFonts;
        protected override void OnResize(System.EventArgs e)
        {
            if (Width != LastSize.Width)
            {
                // The font size is the width divided by 46 cells (4 register, 32 bits, 8 group
                // gaps, 2 spare); for example, 460 pixels gives size 10.
                float cf = (float)(Width * 1.0) / (RegDigits + NumberOfBits + NumberOfBits / BitsInGroup + 2);
                System.Drawing.Font f = new System.Drawing.Font(Font.Name, cf, Font.Style);
                // The layout is redone only when the font size actually changes; otherwise the new
                // font is disposed.
                if (f.Size != Font.Size)
                {
                    System.Drawing.Font oldFont = Font;
                    Font = f;
                    if (fOwnFonts)
                        oldFont.Dispose();
                    for (int i = 0; i < bits.Length; i++)
                    {
                        oldFont = bits[i].Font;
                        bits[i].Font = new System.Drawing.Font(Font.Name, Font.Size, Font.Style);
                        if (fOwnFonts)
                            oldFont.Dispose();
                    }
                    oldFont = RegisterLab.Font;
                    RegisterLab.Font = new System.Drawing.Font(Font.Name, Font.Size, Font.Style);
                    if (fOwnFonts)
                        oldFont.Dispose();
                    fOwnFonts = true;
                    // Only the control with Index 0 measures the register text; the others copy
                    // its width through the parent's Lines, so Lines[0] must already have been
                    // resized.
                    if (fIndex == 0)
                    {
                        Graphics g = CreateGraphics();
                        RegisterLabSizeWidth = (int)g.MeasureString("0000", RegisterLab.Font).Width;
                        g.Dispose();
                    }
                    else
                    {
                        RegisterLabSizeWidth = ((IOTestCtrl)Parent).Lines[0].RegisterLabSizeWidth;
                    }
                    SetBitsLocations();
                    Invalidate();
                }
                else
                    f.Dispose();
                // The width is stored even when the font size stays the same.
                LastSize.Width = Width;
            }
            base.OnResize(e);
        }



      private EventBitsLocationChangedDelegate _rBitsLocationChanged;

      public delegate void EventBitsLocationChangedDelegate(System.Collections.Generic.List<int> LocationList, System.EventArgs e);
      public event EventBitsLocationChangedDelegate EventBitsLocationChanged
      {
         add
         {
            _rBitsLocationChanged += value;
         }
         remove
         {
            _rBitsLocationChanged -= value;
         }
      }

      /// <summary>
      /// Called only from SetBitsLocations. Handlers receive the positions and a new empty
      /// EventArgs.
      /// </summary>
      private void EventBitsLocationChangedFire( System.Collections.Generic.List<int> LocationList)
      {
         if (_rBitsLocationChanged != null)
            _rBitsLocationChanged.Invoke(LocationList, new System.EventArgs());
      }




    }
}
