/*
 * Adds a fourth element argument, SV3, with the same pattern as the classes above it: an undo
 * stack, a validating setter that reports error 39, and connections to the symbol table and I/O
 * ports. The overrides call the base first, so the popup handles Index3Box after the earlier
 * boxes, files hold SV, SV2, SV3 in that order, and SV3 is drawn after the other arguments.
 * Compare, Save and Open hide the base members rather than override them, so the static type of
 * the reference decides how many arguments they cover.
 */
using System;
using MelbeDor.Undo;
using MelbeDor.PlcInterpreter;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using NCTlib;

namespace MelbeDor.Elements
{
    internal class AbstractArg4 : AbstractArg3,IArg4
    {
        //attributes
        private PlcArg fSV3 = new PlcArg();
        private UndoStack<string> fIndex3Stack = new UndoStack<string>();

        //properties
        public PlcArg SV3
        {
            get { return fSV3; }
            set { fSV3 = value; }
        }
        public UndoStack<string> Index3Stack
        {
            get { return fIndex3Stack; }
            set { fIndex3Stack = value; }
        }
        public string ElemIndex3rd
        {
            get
            {
                return SV3.SymbolicName;
            }
            set
            {
                if (SV3.SetAddress(ref value))
                {
                    Index3Stack.Push(value);
                }
                else
                {
                    // A refused address shows error 39 with the element's row and column, then
                    // throws "ABORT".
                    VELRETORForm ParentForm = MyElement.ParentDiagram.PlcProgram.ParentForm;
                    VELRETORMessageBox.Show(ParentForm, "(39) " + PLC_Language.Err39 + MyElement.myIndex.Y.ToString() + PLC_Language.ErrCol + MyElement.myIndex.X.ToString());
                    throw new ApplicationException("ABORT");
                }
            }
        }
        public void UndoElemIndex3rd()
        {
            // The rolled-back address goes through the setter again, which checks it and, if it is
            // accepted, pushes it again.
            ElemIndex3rd = Index3Stack.Rollback();
        }

        public AbstractArg4(LadderElementNamed iMyElement) : base(iMyElement)
        {
            LadderDiagramCtrl ldc = MyElement.ParentDiagram;
            SV3.FindPhysicalName += new PlcArg.FindPhysicalNameDelegate(ldc.PlcProgram.SymbolicView.PlcSymbTable.FindPhysicalName);
            SV3.FindSymbolComment += new PlcArg.FindPhysicalNameDelegate(ldc.PlcProgram.SymbolicView.PlcSymbTable.FindSymbolComment);
            SV3.evIoport += new PlcArg.IoportDelegate(ldc.GetIoPorts);
            SV3.TypeEnable.Constant = true;
            SV3.TypeEnable.Register = true;
        }
        public bool IsThisElemIndex3Ok(string s)
        {
            return SV3.IsNewAddressOk(s);
        }

        public string PhysicalIndex3
        {
            get { return SV3.PhysicalName; }
        }
        public bool Compare(LadderElement le)
        {
            // This needs le to implement IArg4, or the cast throws. Calling it through a
            // base-typed reference skips the SV3 check.
            return (base.Compare(le) && SV3 == ((IArg4)le).SV3);
        }
        protected override void BeforeShowEpu(ElementPopUp epu)
        {
            base.BeforeShowEpu(epu);
            epu.Index3Box.Enabled = true;
            epu.Index3Box.Text = SV3.SymbolicName;
        }
        protected override void AfterShowEpu(ElementPopUp epu)
        {
            base.AfterShowEpu(epu);
            pf.SetIndex3(MyElement, epu.Index3Box.Text);
        }
        /// <summary>
        /// The file layout written here is SV, SV2, SV3, and Open reads them back in that same
        /// order.
        /// </summary>
        new public void Save(System.IO.BinaryWriter bw)
        {
            base.Save(bw);
            SV3.Save(bw);
        }
        new public void Open(System.IO.BinaryReader br)
        {
            base.Open(br);
            SV3.Open(br, MyElement.FileVersion);
        }
        public override void DrawIndex(Graphics g, Point current)
        {
            base.DrawIndex(g, current);
            // SV3 is drawn only for elements with more than one pin, so the inner pin check always
            // takes the shift. It uses StringPoint[4].X, the same column as SV2, and
            // StringPoint[5].Y for its row. For example, with bmpSize 40, the text sits 50 pixels
            // below PaintLocation, offset by StringPoint[5].Y.
            if (MyElement.GetNumberOfPins() > 1)
            {
                Point p = MyElement.PaintLocation(current);
                if (MyElement.GetNumberOfPins() > 1) p = new Point(p.X, p.Y + 5 * ldc.bmpSize / 4);
                string txt = SV3.SymbolicName;
                while (g.MeasureString(txt, ldc.LittleFont).Width > ldc.bmpSize - ldc.StringPoint[4].X)
                {
                    txt = txt.Substring(0, txt.Length - 1);
                }            g.DrawString(txt, ldc.LittleFont, MyElement.TextBrush, (float)(p.X + ldc.StringPoint[4].X), (float)(p.Y + ldc.StringPoint[5].Y));
            }
        }
    }
}
