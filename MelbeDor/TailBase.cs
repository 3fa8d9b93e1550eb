/*
 * No-op tail: Value reads false and ignores writes, and Undo, Open and Save do nothing unless
 * overridden.
 */
using System.IO;

namespace MelbeDor
  {
  public class TailBase
    {
    public TailBase() { }
    public virtual void Undo() { }
    public virtual bool Value 
      { 
      get { return false; }
      set { }
      }
    public virtual void Open(BinaryReader br) { }
    public virtual void Save(BinaryWriter bw) { }
    }
  }
