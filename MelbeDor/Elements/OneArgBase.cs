/*
 * Base for ladder elements that have a name plus one index operand, arg1, covering editing,
 * cloning, comparison, drawing, persistence and undo. A double-click opens a modeless popup filled
 * from fName and arg1. On OK the closing handler pushes the name, index, remark and tail through
 * the parent form, and a failed entry can keep the popup open. Index changes go through the
 * ElemIndex setter, which validates them via arg1, records accepted text in IndexStack for undo
 * and redraws. Save and Open handle arg1 right after the base state.
 */
using System;
using System.Drawing;
using MelbeDor.PlcInterpreter;
using MelbeDor.Undo;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

namespace MelbeDor.Elements
    {
    public abstract class OneArgBase : RightHandElement
        {

        public OneArgBase(LadderDiagramCtrl par)
            : base(par)
            {
            NeighBourEnabled = new bool[] { false, false, false, true };
            
            // arg1 already exists here because field initializers run before the base constructor,
            // so its symbol and IO-port lookups can be wired to this diagram at once.
            arg1.FindPhysicalName += new PlcArg.FindPhysicalNameDelegate(ParentDiagram.PlcProgram.SymbolicView.PlcSymbTable.FindPhysicalName);
            arg1.evIoport += new PlcArg.IoportDelegate(this.ParentDiagram.GetIoPorts);
            }

        protected override object CloneImpl(object clone)
            {
            // Derived overrides create the new instance and pass it down, so a null here means the
            // chain was entered without one.
            if (clone == null) throw (new ApplicationException("clone == null"));
            base.CloneImpl(clone);
            var it = (OneArgBase)clone; 
            // The clone gets its own operand from arg1.Clone, given this diagram's GetIoPorts,
            // instead of whatever base.CloneImpl left in the field.
            it.arg1 = (PlcArg)(arg1.Clone(this.ParentDiagram.GetIoPorts));
            return clone;
            }

        public override bool Compare(LadderElement le)
            {
            // The cast runs only when base.Compare succeeds, because && short-circuits; the
            // operand check uses PlcArg's == operator.
            return base.Compare(le) && arg1 == ((OneArgBase)le).arg1;
            }



        public override void OnDoubleClick()
            {
            // The double-click is ignored while the form has mouse events turned off.
            if (!((PlcForm)ParentDiagram.PlcProgram.ParentForm).MouseEventsEnable) return;
            ParentDiagram.YellowFocused = this;
            ElementPopUp epu = new ElementPopUp(ParentDiagram, this);
            epu.NameBox.Text = fName.SymbolicName;
            epu.IndexBox.Enabled = true;
            epu.IndexBox.Text = arg1.SymbolicName;
            EnableRemarkBox(epu);
            epu.PhNameLab.Text = fName.PhysicalName;
            epu.PhIndexLab.Text = arg1.PhysicalName;
            // ArgumentNames may hold fewer than two entries; the empty catch then leaves the
            // labels with their default text.
            try
                {
                epu.NameLabel.Text = this.ArgumentNames[0] + ":";
                epu.IndexLabel.Text = this.ArgumentNames[1] + ":";
                }
            catch
                {
                }
            epu.Closing += new CancelEventHandler(epu_Closing);
            epu.Closed += new EventHandler(epu_Closed);
			((PlcForm)ParentDiagram.PlcProgram.ParentForm).mainMenu1.MenuItems[1].Enabled = false;
			((PlcForm) ParentDiagram.PlcProgram.ParentForm).EditDisabled = true;
            // Show is modeless, so the result is handled later in epu_Closing; the form's second
            // main menu item and editing are disabled beforehand.
            epu.Show();
            }

        private void epu_Closed(object sender, EventArgs e)
            {
            }


        private void epu_Closing(object sender, CancelEventArgs e)
            {
            // Only an OK result applies changes; any other result lets the popup close untouched.
            if (((ElementPopUp)(sender)).DialogResult == DialogResult.OK)
                {
                try
                    {
                    ((ElementPopUp)(sender)).TopMost = false;
					((PlcForm)ParentDiagram.PlcProgram.ParentForm).SetElemName(this, ((ElementPopUp)(sender)).NameBox.Text);
					((PlcForm)ParentDiagram.PlcProgram.ParentForm).SetIndex(this, ((ElementPopUp)(sender)).IndexBox.Text);
                    string Remark = ((ElementPopUp)(sender)).RemarkBox.Text;
                    // An empty remark falls back to the symbol table comment for the first
                    // comma-separated part of the name, e.g. "X1,Y2" looks up "X1".
                    if (Remark == "")
                        Remark = ParentDiagram.PlcProgram.SymbolicView.PlcSymbTable.FindSymbolComment(((ElementPopUp)(sender)).NameBox.Text.Split(',')[0]);
					((PlcForm) ParentDiagram.PlcProgram.ParentForm).SetRemark(Remark);
					((PlcForm) ParentDiagram.PlcProgram.ParentForm).SetTail(((ElementPopUp) (sender)).Tail);
					Update();
                    }
                catch (ApplicationException ex)
                    {
                    // "ABORT2" cancels the close and restores TopMost so the user can correct the
                    // entry; any other ApplicationException is swallowed and the popup closes.
                    if (ex.Message == "ABORT2")
                        {
                        ((ElementPopUp)(sender)).TopMost = true;
                        e.Cancel = true;
                        return;
                        }
                    }
                }
            }


        /// <summary>
        /// Virtual so derived elements can treat the remark box differently; a null Comment leaves
        /// the box text as created.
        /// </summary>
        protected virtual void EnableRemarkBox(ElementPopUp epu)
            {
            epu.RemarkBox.Enabled = true;
            if (Comment != null)
                epu.RemarkBox.Text = Comment;
            }


        public override void Save(BinaryWriter bw)
            {
            base.Save(bw);
            // Open must read arg1 after the base data, mirroring this write order.
            arg1.Save(bw);
            }


        public override void Open(BinaryReader br)
            {
            base.Open(br);
            // FileVersion is passed so arg1 can match its reading to the version the file was
            // written with.
            arg1.Open(br, FileVersion);
            }


        public override void DrawIndex(Graphics g, Point current)
            {
            Point p = PaintLocation(current);
            // The operand's symbolic name is drawn in the small font at offset StringPoint[3] from
            // the element's paint location, before the base draws its own part.
            g.DrawString(arg1.SymbolicName, this.ldc.LittleFont, TextBrush, p.X + this.ldc.StringPoint[3].X, p.Y + this.ldc.StringPoint[3].Y);
            base.DrawIndex(g, current);
            }


        public override bool IsThisElemIndexOk(string s)
            {
            return this.arg1.IsNewAddressOk(s);
            }

        public override PlcArg IndexArg { get { return this.arg1; } }

        public override string ElemIndex
            {
            get
                {
                return this.arg1.SymbolicName;
                }

            set
                {
                // SetAddress takes value by ref, so the text pushed for undo is the text as
                // SetAddress left it.
                if (arg1.SetAddress(ref value))
                    {
                    IndexStack.Push(value);
                    Update();
                    }
                else
                    {
                    var p =(PlcForm) ParentDiagram.PlcProgram.ParentForm;
                    // myIndex.Y and myIndex.X locate the offending element in the message.
                    NCTlib.VELRETORMessageBox.Show(p, "(35) " + PLC_Language.Err35 + myIndex.Y + PLC_Language.ErrCol + myIndex.X);

                    // Throwing ends the assignment, so nothing is pushed to IndexStack and Update
                    // is skipped.
                    throw new ApplicationException("ABORT");
                    }
                }
            }


        public override void UndoElemIndex()
            {
            // The rolled-back text goes through the ElemIndex setter, so it is validated again and
            // a rejected value throws "ABORT".
            ElemIndex = IndexStack.Rollback();
            Update();
            }


        /// <summary>
        /// Holds the accepted index texts; the ElemIndex setter fills it and UndoElemIndex reads it
        /// back.
        /// </summary>
        UndoStack<string> IndexStack = new UndoStack<string>();
        protected PlcArg arg1 = new PlcArg();
        }
    }
