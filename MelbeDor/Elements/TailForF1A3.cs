/*
 * Tail variant that reads its stored flag only from file version 19 on, rather than from 17; older
 * files default to true. Either way, the parent's right-side neighbour enable is set to match.
 */
namespace MelbeDor.Elements
{
  public class TailForF1A3 : TailF1A4
    {
    public TailForF1A3(LadderElement iParent) : base(iParent) { }
    public TailForF1A3(LadderElement iParent,bool iValue) : base(iParent,iValue) { }
    public override void  Open(System.IO.BinaryReader br) {
      if (Parent.FileVersion > 18)
        fValue = br.ReadBoolean();
      else  fValue = true;
      if (fValue)
        Parent.NeighBourEnabled[(int)LadderElement.Direction.Right] = true;
      else
          Parent.NeighBourEnabled[(int)LadderElement.Direction.Right] = false;       
      }

    /// <summary>
    /// Returns this subclass so that a cloned element keeps the later version rule when loading.
    /// </summary>
    public override TailF1A4 Clone(LadderElement iCloneParent)
      {
      return (TailF1A4)new TailForF1A3(iCloneParent,fValue);
      }
    }
  }
