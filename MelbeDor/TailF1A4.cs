/*
 * Tail flag for a ladder element that keeps the parent's right-side neighbour enable in step with
 * its value. It saves and loads as one boolean and records changes on an undo stack.
 */
using System.IO;
using NCTlib;
using MelbeDor.Elements;
using MelbeDor.Undo;

namespace MelbeDor
  {
  public class TailF1A4 : TailBase
    {
    protected LadderElement Parent;
    UndoStack<UndoBool> TailStack = new UndoStack<UndoBool>();
    protected bool fValue;
    public TailF1A4(LadderElement iParent) {Parent=iParent; }
    public TailF1A4(LadderElement iParent, bool iValue) { Parent = iParent; fValue = iValue; }
    public bool Compare(TailBase tb)  { return fValue == tb.Value; }

    public override void Open(BinaryReader br)
      {
      // Files before version 17 hold no flag, so the tail defaults to true.
      if (Parent.FileVersion >= 17)
        fValue = br.ReadBoolean();
      else  fValue = true;
      if (fValue)
        Parent.NeighBourEnabled[(int)LadderElement.Direction.Right] = true;
      else
        Parent.NeighBourEnabled[(int)LadderElement.Direction.Right] = false;       
      }
    public override void Save(BinaryWriter bw)
      {
      bw.Write(fValue);
      }

    public override bool Value 
      { 
      get { return fValue; }
      // The old value goes in through PushFirst and the new one through Push. Then the diagram is
      // marked modified and the right side is enabled to match the new value.
      set { 
        TailStack.PushFirst(new UndoBool(fValue));
        fValue = value; 
        TailStack.Push(new UndoBool(value));
        Parent.ParentDiagram.Modified=true;
        if(value)
          Parent.NeighBourEnabled[(int)LadderElement.Direction.Right] = true;
        else
          Parent.NeighBourEnabled[(int)LadderElement.Direction.Right] = false;       
        }
      }
    public override void Undo() 
      { 
      // Rollback may return null, in which case the value stays as it is. Only fValue is restored
      // here.
      UndoBool ub = TailStack.Rollback();
      if (ub != null)
        fValue = ub.B;
      }
    public virtual TailF1A4 Clone(LadderElement iCloneParent)
      {
      return (TailF1A4)new TailF1A4(iCloneParent,fValue);
      }

    }
  }
