/*
 * Adds a third element argument, SV2, with the same pattern as AbstractArg2: an undo stack of
 * accepted addresses, a validating setter, and connections to the symbol table and I/O ports. Each
 * override calls the base version first and then handles SV2. So the popup fills and applies
 * Index2Box after the base fields, saving and loading put SV2 after SV, and drawing puts SV2 at
 * StringPoint[4] after SV.
 */
using System;
using MelbeDor.Undo;
using System.Windows.Forms;
using MelbeDor.PlcInterpreter;
using System.Drawing;
using System.IO;
using NCTlib;

namespace MelbeDor.Elements
{
    internal class AbstractArg3 : AbstractArg2, IArg3
    {
        //attributes
        private PlcArg fSV2 = new PlcArg();
        private UndoStack<string> fIndex2Stack = new UndoStack<string>();

        //properties
        public PlcArg SV2
        {
            get { return fSV2; }
            set { fSV2 = value; }
        }
        public UndoStack<string> Index2Stack
        {
            get { return fIndex2Stack; }
            set { fIndex2Stack = value; }
        }
        public string ElemIndex2nd
        {
            get
            {
                return SV2.SymbolicName;
            }
            set
            {
                // A refused address shows error 38 with the element's row and column, then throws
                // "ABORT". The popup's Closing handler does not cancel the close for that message.
                if (SV2.SetAddress(ref value))
                {
                    Index2Stack.Push(value);
                }
                else
                {
                    VELRETORForm ParentForm = MyElement.ParentDiagram.PlcProgram.ParentForm;
                    VELRETORMessageBox.Show(ParentForm, "(38) " + PLC_Language.Err38 + MyElement.myIndex.Y.ToString() + PLC_Language.ErrCol + MyElement.myIndex.X.ToString());
                    throw new ApplicationException("ABORT");
                }
            }
        }
        public void UndoElemIndex2nd()
        {
            // The rolled-back value is checked again by the setter and pushed again when it is
            // accepted.
            ElemIndex2nd = Index2Stack.Rollback();
        }

        public AbstractArg3(LadderElementNamed iMyElement): base(iMyElement)
        {
            LadderDiagramCtrl ldc = MyElement.ParentDiagram;
            SV2.FindPhysicalName += new PlcArg.FindPhysicalNameDelegate(ldc.PlcProgram.SymbolicView.PlcSymbTable.FindPhysicalName);
            SV2.FindSymbolComment += new PlcArg.FindPhysicalNameDelegate(ldc.PlcProgram.SymbolicView.PlcSymbTable.FindSymbolComment);
            SV2.evIoport += new PlcArg.IoportDelegate(ldc.GetIoPorts);
            SV2.TypeEnable.Constant = true;
            SV2.TypeEnable.Register = true;
        }
        public bool IsThisElemIndex2Ok(string s)
        {
            return SV2.IsNewAddressOk(s);
        }

        public string PhysicalIndex2
        {
            get { return SV2.PhysicalName; }
        }
        /// <summary>
        /// This Compare hides the base method instead of overriding it. A call through an
        /// AbstractArg2 reference compares only SV. The cast to IArg3 throws if le does not
        /// implement it.
        /// </summary>
        public bool Compare(LadderElement le)
        {
            return (base.Compare(le) && SV2 == ((IArg3)le).SV2);
        }
        protected override void BeforeShowEpu(ElementPopUp epu)
        {
            base.BeforeShowEpu(epu);
            epu.Index2Box.Enabled = true;
            epu.Index2Box.Text = SV2.SymbolicName;
        }
        protected override void AfterShowEpu(ElementPopUp epu)
        {
            base.AfterShowEpu(epu);
            pf.SetIndex2(MyElement, epu.Index2Box.Text);
        }
        /// <summary>
        /// Save and Open hide the base versions. Through an AbstractArg2 reference, only SV is
        /// written or read, so calls must use a reference of this class's type to keep the file
        /// layout SV then SV2.
        /// </summary>
        new public void Save(System.IO.BinaryWriter bw)
        {
            base.Save(bw);
            SV2.Save(bw);
        }
        new public void Open(System.IO.BinaryReader br)
        {
            base.Open(br);
            SV2.Open(br, MyElement.FileVersion);
        }
        public override void DrawIndex(Graphics g, Point current)
        {
            base.DrawIndex(g, current);
            Point p = MyElement.PaintLocation(current);
            // SV2 uses the same 5/4-cell downward shift as SV. It is truncated to fit to the right
            // of StringPoint[4].X.
            if (MyElement.GetNumberOfPins() > 1) p = new Point(p.X, p.Y + 5 * ldc.bmpSize / 4);
            string txt = SV2.SymbolicName;
            while (g.MeasureString(txt, ldc.LittleFont).Width > ldc.bmpSize - ldc.StringPoint[4].X)
            {
                txt = txt.Substring(0, txt.Length - 1);
            }        g.DrawString(txt, ldc.LittleFont, MyElement.TextBrush, (float)(p.X + ldc.StringPoint[4].X), (float)(p.Y + ldc.StringPoint[4].Y));
        }
    }
}
