/*
 * Base ladder element for compare relays. It draws a box that holds the command's mnemonic, with a
 * lead on each side, shows the name and index text, and fills the box green while the comparison
 * is currently true in PLC memory. Of the edge values it updates only index 3, and refreshes go
 * through RelayRefreshEdgeValues. Derived relays decide Active by calling ActiveArguments, which
 * reads integer words, or ActiveArgumentsDouble, which reads a double from two consecutive words
 * at the argument addresses.
 */
using System;
using MelbeDor.Commands;
using System.Drawing;
using MelbeDor.PlcInterpreter;
using AlnoTo.PLC;

namespace MelbeDor.Elements
{
    public class CompareRelayBase : Feet1Arg2
    {
        public override void RefreshEdgeValues()
        {
            RelayRefreshEdgeValues();
        }
        public override void SetEdgeValues(int index)
        {
            // Every index other than 3 is ignored, so edge 3 is the only edge value the base logic
            // keeps up to date for these relays.
            if (index == 3) { base.SetEdgeValues(index); }
        }

        public CompareRelayBase(LadderDiagramCtrl par)
            : base(par)
        {
            ldc = par;
            // Only neighbour positions 1 and 3 are enabled.
            NeighBourEnabled = new bool[] { false, true, false, true };
            fName.TypeEnable.Register = true;
            fName.TypeEnable.RegisterAndOffset = true;
            SV.TypeEnable.Register = true;
            SV.TypeEnable.Constant = true;
            SV.TypeEnable.RegisterAndOffset = true;
            fIsFlowSource = false;
        }

        protected override void DrawBackground(Graphics g, Point current)
        {
            Point p = PaintLocation(current);
            int x = p.X;
            int y = p.Y;
            // The whole cell is painted white, or yellow when selected, before the base background
            // is drawn on top.
            SolidBrush ActualBackgroundBrush = WhiteBrush;
            if (GetIsSelected())
            {
                ActualBackgroundBrush = YellowBrush;
            }
            g.FillRectangle(ActualBackgroundBrush, new Rectangle(x, y, ldc.bmpSize, ldc.bmpSize));
            base.DrawBackground(g, current);
        }
        protected override void DrawImage(Graphics g, Point current)
        {
            base.DrawImage(g, current);
            Point p = PaintLocation(current);
            int x = p.X;
            int y = p.Y;
            Pen LP = BlackPen;
            Pen RP = BlackPen;
            // The lead from the cell's left side to the box uses RP, which turns green when edge 3
            // is set. The box and the lead to the right side use LP, which turns green only when
            // edge 3 is set and the comparison is also Active.
            if (fEdgeValues[3]) RP = GreenPen;
            if (fEdgeValues[3] && Active) LP = GreenPen;
            DrawRectangle(LP, x + ldc.left, y + ldc.top, ldc.right - ldc.left, ldc.bottom - ldc.top, g, true, false);
            DrawLine(RP, x, y + ldc.mid, x + ldc.left - 1, y + ldc.mid, g, true);
            DrawLine(LP, x + ldc.right+1, y + ldc.mid, x + ldc.bmpSize-1, y + ldc.mid, g, true);
            // CommandList is a property that the derived classes shown build afresh, so each paint
            // creates a new command list to read the mnemonic from.
            g.DrawString(CommandList[0].MnemonicCommandName, ldc.BigFont, BlackBrush, (float)(x + ldc.StringPoint[2].X), (float)(y + ldc.StringPoint[2].Y));
        }
        protected override void DrawActiveState(Graphics g, Point current)
        {
            Point p = PaintLocation(current);
            int x = p.X;
            int y = p.Y;
            // The fill is skipped when the relay is inactive or the green brush is transparent.
            if (Active)
                if (GreenBrush.Color != Color.Transparent)
                {
                    g.FillRectangle(GreenBrush, x + ldc.left, y + ldc.top, ldc.right - ldc.left, ldc.bottom - ldc.top);
                }
        }

        protected override void DrawName(Graphics g, Point current)
        {
            Point p = PaintLocation(current);
            SolidBrush b = TextBrush;

            string NamePart = "";
            string ValuePart = "";
            string[] result;
            // The name is split at the first separator, and the separator stays in ValuePart. For
            // example, "R10:5" gives "R10" and ":5", and "a:b:c" gives "a" and ":b:c". A comma is
            // tried only when there is no colon, so "R10,2" gives "R10" and ",2". A name with
            // neither separator is kept whole.
            result = fName.SymbolicName.Split(':');
            if (result.Length > 1)
            {
                NamePart = result[0];
                for (int i = 1; i < result.Length; i++) ValuePart = ValuePart + ":" + result[i];
            }
            else
            {
                result = fName.SymbolicName.Split(',');
                if (result.Length > 1)
                {
                    NamePart = result[0];
                    for (int i = 1; i < result.Length; i++) ValuePart = ValuePart + "," + result[i];
                }
                else NamePart = fName.SymbolicName;
            }
            if (NamePart != "")
            {
                // NamePart is trimmed to the full cell width, while ValuePart is trimmed to the
                // space right of StringPoint[1].X.
                while (g.MeasureString(NamePart, ldc.LittleFont).Width > ldc.bmpSize)
                {
                    NamePart = NamePart.Substring(0, NamePart.Length - 1);
                }
                g.DrawString(NamePart, ldc.LittleFont, b, (float)(p.X + ldc.StringPoint[0].X), (float)(p.Y + ldc.StringPoint[0].Y));       
            }
            if (ValuePart != "")
            {
                while (g.MeasureString(ValuePart, ldc.LittleFont).Width > ldc.bmpSize - ldc.StringPoint[1].X)
                {
                    ValuePart = ValuePart.Substring(0, ValuePart.Length - 1);
                }
                g.DrawString(ValuePart, ldc.LittleFont, b, (float)(p.X + ldc.StringPoint[1].X), (float)(p.Y + ldc.StringPoint[1].Y));
            }
            PreviousTextBrush = b;
        }

        /// <summary>
        /// Empty overrides, so compare relays draw no comment or value text.
        /// </summary>
        protected override void DrawComment(Graphics g, Point current)
        {
        }

        protected override void DrawValue(Graphics g, Point current)
        {
        }

        public override void DrawIndex(Graphics g, Point current)
        {
            Point p = PaintLocation(current);
            SolidBrush b = TextBrush;
            // Unlike AbstractArg2.DrawIndex, this draws the full SV name without truncating it.
            g.DrawString(SV.SymbolicName, ldc.LittleFont, b, (float)(p.X + ldc.StringPoint[3].X), (float)(p.Y + ldc.StringPoint[3].Y));
            PreviousTextBrush = b;
        }
        
        /// <summary>
        /// bca becomes the memory word at fName's address plus offset. index is SV's
        /// address-plus-offset value, read from memory only when SV is a Register. For example, if
        /// fName resolves to 100, memory[100] is 7 and SV is the constant 5, the result is bca 7
        /// and index 5. A negative fName address returns false with the raw values. Any exception,
        /// such as an out-of-range address, returns false with both values set to 0.
        /// </summary>
        protected bool ActiveArguments(out int bca, out int index)
        {
            try
            {
                bca = fName.BinaryCodedAddressPlusOffset;
                index = SV.BinaryCodedAddressPlusOffset;
                if (bca < 0) return false;
                bca = PLCStates.PlcMemory[bca];
                if (SV.PlcArgType == PlcArg.PlcArgTypeEnum.Register) { index = PLCStates.PlcMemory[index]; }
                return true;
            }
            catch { bca = 0; index = 0; return false; }
        }
        /// <summary>
        /// index starts as SV's double constant and is replaced by a double read from memory when
        /// SV is a Register. Any other SV type returns false after bca has been read. A negative
        /// fName address returns false with bca 0.
        /// </summary>
        protected bool ActiveArgumentsDouble(out double bca, out double index)
        {
            try
            {
                int bca0 = fName.BinaryCodedAddressPlusOffset;
                index = SV.DoubleConstant;

                bca = 0;
                if (bca0 < 0) return false;
                // The double is built from the words at bca0 and bca0 + 1, so an address at the
                // last memory word throws, and the catch returns false with both values 0.
                NCTlib.FloatConverter fc = new NCTlib.FloatConverter(PLCStates.PlcMemory[bca0], PLCStates.PlcMemory[bca0 + 1]);
                bca = fc.dVal;
                if (SV.PlcArgType == PlcArg.PlcArgTypeEnum.Register)
                {
                    int i1 = SV.BinaryCodedAddressPlusOffset;
                    NCTlib.FloatConverter fc1= new NCTlib.FloatConverter(PLCStates.PlcMemory[i1], PLCStates.PlcMemory[i1 +1]);
                    index= fc1.dVal;
                }
                else if (SV.PlcArgType != PlcArg.PlcArgTypeEnum.DoubleConstant)
                {
                    return false;
                }
                return true;
            }
            catch { bca = 0; index = 0; return false; }
        }
    }
}
