/*
 * Abstract base for ladder elements that carry a second address argument, arg2, alongside what the
 * single-argument base provides. It extends comparison, cloning, saving, loading and drawing so
 * each also covers arg2. A double-click opens a modal popup for the name, both indexes and the
 * remark, and the edits are applied through the parent PlcForm when the popup closes. Every
 * address accepted by ElemIndex2nd is pushed onto Index2Stack, which UndoElemIndex2nd rolls back.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

using NCTlib;
using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;
using MelbeDor.Undo;

namespace MelbeDor.Elements
  {
  public abstract class AddBase : OneArgBase
    {
    /// <summary>
    /// Two elements match only when the base comparison succeeds and their second arguments are
    /// equal.
    /// </summary>
    public override bool Compare(LadderElement le) {
      if (base.Compare(le))
        return arg2 == ((AddBase)le).arg2;
      arg2.FindPhysicalName -= new PlcArg.FindPhysicalNameDelegate(ParentDiagram.PlcProgram.SymbolicView.PlcSymbTable.FindPhysicalName);
      arg2.FindPhysicalName += new PlcArg.FindPhysicalNameDelegate(ParentDiagram.PlcProgram.SymbolicView.PlcSymbTable.FindPhysicalName);
      return false;
      }
    protected MelbeDor.PlcInterpreter.PlcArg arg2 = new MelbeDor.PlcInterpreter.PlcArg();
    /// <summary>
    /// Holds only the addresses that SetAddress accepted; rejected input is never pushed.
    /// </summary>
    UndoStack<string> Index2Stack = new UndoStack<string>();

		public AddBase(LadderDiagramCtrl par) : base(par){
      // Hooks arg2 to the diagram's IO-port lookup so its addresses can be resolved against that
      // diagram.
      arg2.evIoport += new PlcArg.IoportDelegate(ParentDiagram.GetIoPorts);
      NeighBourEnabled = new bool[] { false, false, false, true }; 
      }
    protected override object CloneImpl(object clone)
      {
      // The base fills in the inherited fields first; arg2 then gets its own clone bound to this
      // diagram's port lookup.
      if (clone == null)
        throw new ApplicationException("clone == null");
      base.CloneImpl(clone);
      ((AddBase)clone).arg2 = arg2.Clone(ParentDiagram.GetIoPorts);
      return clone;
      }
    public override void OnDoubleClick() {
      // Does nothing while the form has mouse events disabled.
      if (!((PlcForm)ParentDiagram.PlcProgram.ParentForm).MouseEventsEnable) return;
      ParentDiagram.YellowFocused = this;
      ElementPopUp epu = new ElementPopUp(ParentDiagram, this);
      epu.Closing += new CancelEventHandler(epu_Closing);
      epu.Closed += new EventHandler(epu_Closed);
      epu.NameBox.Text = fName.SymbolicName;
      epu.IndexBox.Enabled = true;
      epu.IndexBox.Text = arg1.SymbolicName;
      epu.Index2Box.Enabled = true;
      epu.Index2Box.Text = arg2.SymbolicName;
      epu.RemarkBox.Enabled = true;
      if(Comment!= null)
        epu.RemarkBox.Text = Comment;
      epu.PhNameLab.Text = fName.PhysicalName;
      epu.PhIndexLab.Text = arg1.PhysicalName;
      epu.PhIndex2Lab.Text = arg2.PhysicalName;

      // A short ArgumentNames array throws here and is swallowed, leaving the popup's default
      // labels in place.
      try{
        epu.NameLabel.Text  = ArgumentNames[0]+":";
        epu.IndexLabel.Text = ArgumentNames[1]+":";
        epu.Index2Label.Text =ArgumentNames[2]+":";
        }
      catch{}
      try{
        epu.NameLabel.Text  = ArgumentNames[0]+":";
        epu.IndexLabel.Text = ArgumentNames[1]+":";
        epu.Index2Label.Text =ArgumentNames[2]+":";
        }
      catch{}
      ((PlcForm)ParentDiagram.PlcProgram.ParentForm).mainMenu1.MenuItems[1].Enabled = false;
      ((PlcForm)ParentDiagram.PlcProgram.ParentForm).EditDisabled = true;
      epu.ShowDialog();
      }

    void epu_Closed(object sender, EventArgs e) {
      ((PlcForm)ParentDiagram.PlcProgram.ParentForm).mainMenu1.MenuItems[1].Enabled = true;
      ((PlcForm)ParentDiagram.PlcProgram.ParentForm).EditDisabled = false;
      }

    void epu_Closing(object sender, CancelEventArgs e) {
      // Cancel or any other result closes the popup without applying anything.
      if ( ((ElementPopUp)sender).DialogResult != DialogResult.OK) return;
      try {
        ((Form)sender).TopMost = false;
        ((PlcForm)ParentDiagram.PlcProgram.ParentForm).SetElemName(this, ((ElementPopUp)sender).NameBox.Text);
        ((PlcForm)ParentDiagram.PlcProgram.ParentForm).SetIndex(this, ((ElementPopUp)sender).IndexBox.Text);
        ((PlcForm)ParentDiagram.PlcProgram.ParentForm).SetIndex2(this, ((ElementPopUp)sender).Index2Box.Text);
        string curComment = ((ElementPopUp)sender).RemarkBox.Text;
        // An empty remark falls back to the symbol-table comment for the first comma-separated
        // part of the name.
        if (curComment == "")
          curComment = ParentDiagram.PlcProgram.SymbolicView.PlcSymbTable.FindSymbolComment(((ElementPopUp)sender).NameBox.Text.Split(',')[0]);
        ((PlcForm)ParentDiagram.PlcProgram.ParentForm).SetRemark(curComment);
        ((PlcForm)ParentDiagram.PlcProgram.ParentForm).SetTail(((ElementPopUp)sender).Tail);
        Update();
        }
      catch (ApplicationException ex){
        // Only "ABORT2" keeps the popup open: it comes back to the front and closing is cancelled
        // so the user can correct the fields.
        if (ex.Message == "ABORT2"){
          // someone did not fill out all the text boxes
          // notification is given from data check class
          ((Form)sender).TopMost = true;
          e.Cancel = true;
          }
        }
      }

    public override void Save(BinaryWriter bw) {
      base.Save(bw);
      // arg2 is written after the base fields, and Open reads it back in the same order.
      arg2.Save(bw);
      }
    public override void Open(BinaryReader br) {
      base.Open(br);
      // The file version is passed on to arg2 when reading it.
      arg2.Open(br, FileVersion);
      }

    public override void DrawIndex(Graphics g, Point current) {
      Point loc = PaintLocation(current);
      // arg2's symbolic name is drawn at the StringPoint[4] offset, before the base draws its own
      // index text.
      g.DrawString(arg2.SymbolicName, ldc.LittleFont, TextBrush, loc.X + ldc.StringPoint[4].X, loc.Y + ldc.StringPoint[4].Y);
      base.DrawIndex(g, current);
      }

    public override bool IsThisElemIndex2Ok(string s) {
      return arg2.IsNewAddressOk(s);
      }
    public override PlcArg IndexArg2nd { get { return arg2; } }
    public override string ElemIndex2nd {
      get { return arg2.SymbolicName; }
      set {
        // SetAddress takes the value by ref, so whatever it leaves in value is what gets pushed.
        if (arg2.SetAddress(ref value))
          Index2Stack.Push(value);
        else {
          PlcForm pf2 = (PlcForm)ParentDiagram.PlcProgram.ParentForm;
          // The error text includes myIndex.Y and myIndex.X; throwing "ABORT" stops the caller
          // from going on.
          NCTlib.VELRETORMessageBox.Show(pf2, "(01) " + PLC_Language.Err01 + myIndex.Y + PLC_Language.ErrCol + myIndex.X);
          throw new ApplicationException("ABORT");
          }
        }
      }
    /// <summary>
    /// The rolled-back address goes through the setter, so it is validated and pushed like any new
    /// address.
    /// </summary>
    public override void UndoElemIndex2nd() { ElemIndex2nd = Index2Stack.Rollback(); }
    }
  }
