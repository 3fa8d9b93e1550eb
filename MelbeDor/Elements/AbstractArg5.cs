/*
 * Adds a fifth element argument, SV4, with the same pattern: an undo stack, a validating setter
 * that reports error 40, and connections to the symbol table and I/O ports. Each override extends
 * the AbstractArg4 version. The popup fills and applies Index4Box last, files hold SV through SV4
 * in order, and SV4 is drawn under SV3. Because Compare, Save and Open hide the base members, a
 * caller must use a reference of this class's type to include SV4.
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
    internal class AbstractArg5 : AbstractArg4, IArg5
    {
        //attributes
        private PlcArg fSV4 = new PlcArg();
        private UndoStack<string> fIndex4Stack = new UndoStack<string>();

        //properties
        public PlcArg SV4
        {
            get { return fSV4; }
            set { fSV4 = value; }
        }
        public UndoStack<string> Index4Stack
        {
            get { return fIndex4Stack; }
            set { fIndex4Stack = value; }
        }
        public string ElemIndex4th
        {
            get
            {
                return SV4.SymbolicName;
            }
            set
            {
                if (SV4.SetAddress(ref value))
                {
                    Index4Stack.Push(value);
                }
                else
                {
                    // A refused address shows error 40 with the element's row and column, then
                    // throws "ABORT".
                    VELRETORForm ParentForm = MyElement.ParentDiagram.PlcProgram.ParentForm;
                    VELRETORMessageBox.Show(ParentForm, "(40) " + PLC_Language.Err40 + MyElement.myIndex.Y.ToString() + PLC_Language.ErrCol + MyElement.myIndex.X.ToString());
                    throw new ApplicationException("ABORT");
                }
            }
        }
        public void UndoElemIndex4th()
        {
            // The rolled-back value goes through the setter, so it is checked and pushed again.
            ElemIndex4th = Index4Stack.Rollback();
        }

        public AbstractArg5(LadderElementNamed iMyElement): base(iMyElement)
        {
            // This uses the inherited ldc field that the AbstractArg2 constructor already set, not
            // a local lookup.
            SV4.FindPhysicalName += new PlcArg.FindPhysicalNameDelegate(ldc.PlcProgram.SymbolicView.PlcSymbTable.FindPhysicalName);
            SV4.FindSymbolComment += new PlcArg.FindPhysicalNameDelegate(ldc.PlcProgram.SymbolicView.PlcSymbTable.FindSymbolComment);
            SV4.evIoport += new PlcArg.IoportDelegate(ldc.GetIoPorts);
            SV4.TypeEnable.Constant = true;
            SV4.TypeEnable.Register = true;
        }
        public bool IsThisElemIndex4Ok(string s)
        {
            return SV4.IsNewAddressOk(s);
        }

        public string PhysicalIndex4
        {
            get { return SV4.PhysicalName; }
        }
        public bool Compare(LadderElement le)
        {
            // The cast to IArg5 throws if le does not implement it.
            return (base.Compare(le) && SV4 == ((IArg5)le).SV4);
        }

        protected override void BeforeShowEpu(ElementPopUp epu)
        {
            base.BeforeShowEpu(epu);
            epu.Index4Box.Enabled = true;
            epu.Index4Box.Text = SV4.SymbolicName;
        }
        protected override void AfterShowEpu(ElementPopUp epu)
        {
            base.AfterShowEpu(epu);
            pf.SetIndex4(MyElement, epu.Index4Box.Text);
        }
        /// <summary>
        /// Writes SV, SV2, SV3 and then SV4. Open must read them in the same order, or later fields
        /// shift.
        /// </summary>
        new public void Save(System.IO.BinaryWriter bw)
        {
            base.Save(bw);
            SV4.Save(bw);
        }
        new public void Open(System.IO.BinaryReader br)
        {
            base.Open(br);
            SV4.Open(br, MyElement.FileVersion);
        }
        public override void DrawIndex(Graphics g, Point current)
        {
            base.DrawIndex(g, current);
            // As with SV3, SV4 is drawn only for elements with more than one pin. It shares column
            // StringPoint[4].X and uses row StringPoint[6].Y.
            if (MyElement.GetNumberOfPins() > 1)
            {
                Point p = MyElement.PaintLocation(current); if (MyElement.GetNumberOfPins() > 1) p = new Point(p.X, p.Y + 5 * ldc.bmpSize / 4);
                string txt = SV4.SymbolicName;
                while (g.MeasureString(txt, ldc.LittleFont).Width > ldc.bmpSize - ldc.StringPoint[4].X)
                {
                    txt = txt.Substring(0, txt.Length - 1);
                }            g.DrawString(txt, ldc.LittleFont, MyElement.TextBrush, (float)(p.X + ldc.StringPoint[4].X), (float)(p.Y + ldc.StringPoint[6].Y));
            
            }
        }

    }
}
