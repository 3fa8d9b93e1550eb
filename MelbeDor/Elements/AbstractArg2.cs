/*
 * Holds the second argument (SV) of a named ladder element and its undo history, and gives the
 * element an edit popup, binary save and load, and index drawing for that argument. The
 * constructor connects SV to the program's symbol table for name and comment lookups and to the
 * diagram's I/O port source. A double-click opens a non-modal ElementPopUp that BeforeShowEpu
 * fills. An OK close runs AfterShowEpu, which writes the edits back through the PlcForm, and then
 * the element is updated and checked. The virtual popup hooks and DrawIndex let AbstractArg3 to
 * AbstractArg5 add their own argument after this one.
 */
using System;
using MelbeDor.Commands;
using MelbeDor.Undo;
using System.Drawing;
using System.Windows.Forms;
using MelbeDor.PlcInterpreter;
using System.IO;
using NCTlib;


namespace MelbeDor.Elements
{
    internal class AbstractArg2 : IArg2
    {
        //elements
        public LadderDiagramCtrl ldc;

        //attributes
        private PlcArg fSV = new PlcArg();
        /// <summary>
        /// Every address the ElemIndex setter accepts is pushed here, and UndoElemIndex reads from
        /// it.
        /// </summary>
        private UndoStack<string> fIndexStack = new UndoStack<string>();

        //properties
        public PlcArg SV
        {
            get { return fSV; }
            set { fSV = value; }
        }
        public UndoStack<string> IndexStack
        {
            get { return fIndexStack; }
            set { fIndexStack = value; }
        }
        public string ElemIndex
        {
            get
            {
                return SV.SymbolicName;
            }
            set
            {
                // SetAddress takes the value by reference, so the string pushed is whatever
                // SetAddress leaves in it. A refused address shows error 36 with the element's row
                // (myIndex.Y) and column (myIndex.X). It then throws ApplicationException "ABORT",
                // so the caller does not go on with the edit.
                if (SV.SetAddress(ref value))
                {
                    IndexStack.Push(value);
                }
                else
                {
                    VELRETORForm ParentForm = MyElement.ParentDiagram.PlcProgram.ParentForm;
                    VELRETORMessageBox.Show(ParentForm, "(36) " + PLC_Language.Err36 + MyElement.myIndex.Y.ToString() + PLC_Language.ErrCol + MyElement.myIndex.X.ToString());
                    throw new ApplicationException("ABORT");
                }
            }
        }
        public void UndoElemIndex()
        {
            // The value from Rollback goes back through the setter, so it is checked again and, if
            // accepted, pushed onto the stack again.
            ElemIndex = IndexStack.Rollback();
        }
        private LadderElementNamed fMyElement;
        

        //protects
        protected int IndexPaintOffset;

        //constructors
        public AbstractArg2(LadderElementNamed iMyElement)
        {
            //constructor: standard
            fMyElement = iMyElement;

            //construct elements
            ldc = MyElement.ParentDiagram;

            //construct PlcSV className=PlcArg
            SV.FindPhysicalName += new PlcArg.FindPhysicalNameDelegate(ldc.PlcProgram.SymbolicView.PlcSymbTable.FindPhysicalName);
            // Physical names and symbol comments for SV come from the program's symbol table, and
            // I/O ports come from the diagram.
            SV.FindSymbolComment += new PlcArg.FindPhysicalNameDelegate(ldc.PlcProgram.SymbolicView.PlcSymbTable.FindSymbolComment);
            SV.evIoport += new PlcArg.IoportDelegate(ldc.GetIoPorts);
            // The argument starts out accepting constants and registers, and derived elements
            // change these flags in their own constructors.
            SV.TypeEnable.Constant = true;
            SV.TypeEnable.Register = true;

            //Optimise for real time drawing
            IndexPaintOffset = ldc.bmpSize - 10;
        }

        //methodes
        
        public bool IsThisElemIndexOk(string s)
        {
            return SV.IsNewAddressOk(s);
        }

        public string PhysicalIndex
        {
            get { return SV.PhysicalName; }
        }
        public bool Compare(LadderElement le)
        {
            // The == operator here compares references unless PlcArg overloads it. The cast throws
            // InvalidCastException if le does not implement IArg2.
            return SV == ((IArg2)le).SV;
        }
        protected virtual void BeforeShowEpu(ElementPopUp epu)
        {
            MyElement.ParentDiagram.YellowFocused = MyElement;
            epu.NameBox.Text = MyElement.fName.SymbolicName;
            epu.IndexBox.Enabled = true;
            epu.IndexBox.Text = SV.SymbolicName;
            epu.RemarkBox.Enabled = true;
            if (MyElement.Comment != null)
            {
                epu.RemarkBox.Text = MyElement.Comment;
            }
            epu.PhNameLab.Text = MyElement.fName.PhysicalName;
            epu.PhIndexLab.Text = SV.PhysicalName;
            // ArgumentNames can have fewer than five entries. FPMov has two, for example, so the
            // Name and Index labels are set, the Index2 access throws, and the catch leaves the
            // rest of the labels unchanged.
            try
            {
                epu.NameLabel.Text = MyElement.ArgumentNames[0] + ":";
                epu.IndexLabel.Text = MyElement.ArgumentNames[1] + ":";
                epu.Index2Label.Text = MyElement.ArgumentNames[2] + ":";
                epu.Index3Label.Text = MyElement.ArgumentNames[3] + ":";
                epu.Index4Label.Text = MyElement.ArgumentNames[4] + ":";
            }
            catch { }
        }

        protected virtual void AfterShowEpu(ElementPopUp epu)
        {
            pf.SetElemName(MyElement, epu.NameBox.Text);
            pf.SetIndex(MyElement, epu.IndexBox.Text);
            string rem = epu.RemarkBox.Text;
            // An empty remark falls back to the symbol-table comment for the name up to its first
            // comma. For example, "R10,5" looks up "R10".
            if (rem == "")
            {
                PlcSymb.tPlcSymbTable SymTable = MyElement.ParentDiagram.PlcProgram.SymbolicView.PlcSymbTable;
                rem = SymTable.FindSymbolComment(epu.NameBox.Text.Split(',')[0]);
            }
            pf.SetRemark(rem);
            pf.SetTail(epu.Tail);
        }

        /// <summary>
        /// The cast throws if the parent form is not a PlcForm.
        /// </summary>
        protected PlcForm pf
        {
            get
            {
                LadderDiagramCtrl ldc = MyElement.ParentDiagram;
                VELRETORForm ParentForm = ldc.PlcProgram.ParentForm;
                return (PlcForm)ParentForm;
            }
        }

        public virtual void OnDoubleClick()
        {
            // If reading pf or its flag throws, the double-click is ignored.
            try
            {
                if (pf.MouseEventsEnable == false) return;
            }
            catch (Exception)
            {
                return;
            }
            ElementPopUp epu = new ElementPopUp(MyElement.ParentDiagram, MyElement);
            BeforeShowEpu(epu);

            // The popup is opened with Show, not ShowDialog, so its result is handled in the
            // Closing and Closed handlers. Edit menu item 1 and editing stay disabled until Closed
            // turns them back on. Modified is set when the popup opens, even if the popup is later
            // cancelled.
            epu.Closed += new EventHandler(epu_Closed);
            epu.Closing += new System.ComponentModel.CancelEventHandler(epu_Closing);
            pf.mainMenu1.MenuItems[1].Enabled = false;
            pf.EditDisabled = true;
            MyElement.ParentDiagram.Modified = true;
            epu.Show();
        }

        private void epu_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ElementPopUp epu = sender as ElementPopUp;
            // Values are applied only on OK. An ApplicationException with the message "ABORT2"
            // cancels the close and brings the popup back to the top, so the user can correct the
            // entry. Any other ApplicationException, including "ABORT" from an index setter, lets
            // the popup close. Other exception types are not caught here.
            if (epu.DialogResult == DialogResult.OK)
            {
                try
                {
                    epu.TopMost = false;
                    AfterShowEpu(epu);
                    MyElement.Update();
                    MyElement.CheckMsg(pf);
                }
                catch (ApplicationException er)
                {
                    if (er.Message == "ABORT2")
                    {
                        epu.TopMost = true;
                        e.Cancel = true;
                    }
                }
            }
        }
        private void epu_Closed(object sender, EventArgs e)
        {
            // This runs however the popup was closed, OK or not, so editing is always turned back
            // on.
            pf.mainMenu1.MenuItems[1].Enabled = true;
            pf.EditDisabled = false;
        }

        //IArg2 Members

        public void Save(System.IO.BinaryWriter bw)
        {
            // Only SV is written here. The derived classes write their own arguments after calling
            // base, and Open must read them in the same order.
            SV.Save(bw);
        }

        public void Open(System.IO.BinaryReader br)
        {
            SV.Open(br, MyElement.FileVersion);
        }

        public virtual void DrawIndex(Graphics g, Point current)
        {
            Point p = MyElement.PaintLocation(current);
            // For elements with more than one pin, the text moves down by 5/4 of the cell size.
            // For example, with bmpSize 40 it moves down 50 pixels.
            if (MyElement.GetNumberOfPins() > 1) p = new Point(p.X, p.Y + 5 * ldc.bmpSize / 4);
            string txt = SV.SymbolicName;
            // Characters are cut from the end until the text fits between StringPoint[3].X and the
            // right edge of the cell.
            while (g.MeasureString(txt, ldc.LittleFont).Width > ldc.bmpSize - ldc.StringPoint[3].X)
            {
                txt = txt.Substring(0, txt.Length - 1);
            }
            g.DrawString(txt, ldc.LittleFont, MyElement.TextBrush, (float)(p.X + ldc.StringPoint[3].X), (float)(p.Y + ldc.StringPoint[3].Y));
        }

        //properties
        public LadderElementNamed MyElement
        {
            get { return fMyElement; }
        }
    }
}
