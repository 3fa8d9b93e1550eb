using System;
using MelbeDor.Commands;
using System.IO;

namespace MelbeDor.Elements
  {
  /// <summary>
  /// superclass for elements with optional tail:
  /// elements with tail are not in right hand circuit and act normally
  /// without a tail, they are in right hand circuit and only modify plc_memory
  /// </summary>
  public abstract class OptionalTailRelay : Relay
    {
    private TailForOptTailRel fmyTail;
    public OptionalTailRelay(LadderDiagramCtrl par)
      : base(par)
      {
      fmyTail = new TailForOptTailRel(this);
      }
    public override TailBase Tail
      {
      get
        {
        return fmyTail;
        }
      }
    /// <summary>Used in LadderCount to select images.</summary>
    public override bool Active
      {
      get
        {
        if (fmyTail.Value) return DirectActive; else return base.Active;
        }
      }

    public override void Open(BinaryReader br)
      {
      base.Open(br);
      fmyTail.Open(br);
      }

    public override void Save(BinaryWriter bw)
      {
      base.Save(bw);
      fmyTail.Save(bw);
      }

    public override bool IsRightHand { get { return !fmyTail.Value; } }

    protected override object CloneImpl(object clone)
      {
      if (clone == null) throw new ApplicationException("clone == null");
      base.CloneImpl(clone);
      ((OptionalTailRelay)clone).fmyTail = (TailForOptTailRel)fmyTail.Clone((LadderElement)((OptionalTailRelay)clone));
      return clone;
      }
    }
  }
