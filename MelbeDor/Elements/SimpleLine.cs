/*
 * Horizontal wire cell of a ladder diagram that can also carry a downward link to the cell below.
 * The DownLink flag drives drawing, which neighbour directions count as connected, edge-value
 * refresh, saving, loading and cloning. A bottom click while Vertical is chosen for insert toggles
 * the link as an undoable action. The toggle also updates the up-link of the cell below or adds a
 * Vertical there.
 */
using System;
using System.Drawing;
using System.IO;

using MelbeDor.Commands;
using MelbeDor.Undo;

namespace MelbeDor.Elements
{
  public sealed class SimpleLine : PassiveElement
  {
    /// <summary>
    /// True when a vertical stub runs from the cell's middle down to its bottom edge to join the
    /// cell below.
    /// </summary>
    bool DownLink;
    public override void RefreshEdgeValues() {
      if (DownLink) {
        LadderElement down = GetNeighbour(Direction.Down);
        if (down != null) down.SetEdgeValues(0);
        }
      base.RefreshEdgeValues();
      }
    public override void Open(BinaryReader br) {
      // DownLink is stored after the base data. Files older than version 30 lack it, so the field
      // stays false.
      base.Open(br);
      if (FileVersion >= 30)
        DownLink = br.ReadBoolean();
      }
    public override void Save(BinaryWriter bw) {
      base.Save(bw);
      bw.Write(DownLink);
      }
    public override bool[] NeighBourEnabled {
      get {
        // Down mirrors DownLink. Left is enabled whenever the left neighbour enables its right
        // side; otherwise a linked line turns Left off and an unlinked one keeps the base value.
        // For example, DownLink true with no left neighbour gives Left false and Down true.
        bool[] ret = base.NeighBourEnabled;
        if(DownLink) ret[(int)Direction.Down] = true;
        else ret[(int)Direction.Down] = false;
        LadderElement left = GetNeighbourUnsafe(Direction.Left);
        if(left != null) {
          if(left.NeighBourEnabled[(int)Direction.Right]) ret[(int)Direction.Left] = true;
          else if(DownLink) ret[(int)Direction.Left] = false;
          }
        else if (DownLink) ret[(int)Direction.Left] = false;
        return ret;
        }
      set {
        base.NeighBourEnabled = value;
        }
      }

    public void PerformInvertDownLink() {
      // Toggles, so the same method serves as both do and undo. The cell below, if any, gets its
      // up-link set to match. With no cell below, a new Vertical is added only when the line is
      // now linked and the left neighbour has a cell under it.
      PerformDoInvertDownLink(!DownLink);
      LadderElement down = GetNeighbourUnsafe(Direction.Down);
      if (down != null) 
        down.PerformDoInvertUpLink(DownLink);
      else {
        //dangling line
        LadderElement left = GetNeighbourUnsafe(Direction.Left);
        LadderElement leftDown = null;
        if (left != null) leftDown = left.GetNeighbourUnsafe(Direction.Down);
        if (leftDown != null && DownLink) {
          LadderElement newDown = new Vertical(ParentDiagram);
          newDown.PerformDoInvertUpLink(DownLink);
          ParentDiagramElements[myIndex.X, myIndex.Y].AddNewElem(Direction.Down, newDown);
          }
        }
      }
    public override void PerformDoInvertDownLink(bool newValue) {
      DownLink = newValue;
      ParentDiagram.Modified = true;
      ParentDiagram.Refresh();
      }

    public override void OnClickBottom() {
      // Acts only when editing is enabled, Vertical is chosen for insert, selection mode is off
      // and the column index exceeds 1. Base handling runs in every case.
      if (ldc.LadderEnabled && ldc.SelectedForInsert != null && ldc.SelectedForInsert.Elem == typeof(Vertical)) {
        if(!ldc.SelectionMode && myIndex.X > 1) {
          MelbeDor.Undo.Action a = new MelbeDor.Undo.Action("Invert DownLink", myIndex.Y);
          a.DoAction += PerformInvertDownLink;
          a.UndoAction += PerformInvertDownLink;
          ((PlcForm)ldc.PlcProgram.ParentForm).theUndoEngine.DoAction(a);
          }
        }
      base.OnClickBottom();
      }
    public SimpleLine(LadderDiagramCtrl par) : base(par){
      NeighBourEnabled=new bool[] {false, true, false, true}; 
      }
    protected override object CloneImpl(object clone) {
      if (clone != null)
        throw new ApplicationException("clone != null");
      clone = new SimpleLine(ParentDiagram);
      ((SimpleLine)clone).DownLink = DownLink;
      return base.CloneImpl(clone);
      }

    protected override void PerformDrawImage(Graphics g, Pen mainPen, Point current) 
    {
      Point p=PaintLocation(current);
      int y1=p.Y;
      int x1=p.X;
      
      Pen vertPen =LadderElement.BlackPen;
      if(CurrentImage==LadderElement.CurrentImageEnum.GreenImage ||
        CurrentImage==LadderElement.CurrentImageEnum.GreenYellowImage ||
        CurrentImage==LadderElement.CurrentImageEnum.SemiGreenImage ||
        CurrentImage==LadderElement.CurrentImageEnum.SemiGreenYellowImage)
      {
        vertPen=LadderElement.GreenPen;
      }
      if (DownLink) {
        // With bmpSize 32 the stub runs from y1+16 to y1+31, and the wire spans x1 to x1+31 at
        // y1+16.
        DrawLine(vertPen,x1,y1+ldc.bmpSize/2,x1,y1+ldc.bmpSize-1, g, true);
        }
      DrawLine(mainPen,x1,y1+ldc.bmpSize/2,x1+ldc.bmpSize-1,y1+ldc.bmpSize/2, g, true);
     }
   }
}
