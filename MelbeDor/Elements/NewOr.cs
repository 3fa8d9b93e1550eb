/*
 * Defines the OR ladder element. The constructor sets which operand kinds the result address and
 * the two operands accept and gives them labels. CommandList turns the element into a single
 * NewOrCmd that carries the tail flag, the three arguments and the line number.
 */
using System.Collections.Generic;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
  /// <summary>
  /// Реализует OR.
  /// </summary>
  class NewOr : InsertDrainF1A3
  {
    public override List<PlcCommand> CommandList
    {
      get
      {
        var res = new List<PlcCommand>();
        res.Add(new NewOrCmd(Tail.Value, fName, SV, SV2, LineNumber));
        return res;
      }
    }

    public NewOr(MelbeDor.LadderDiagramCtrl par): base(par)
    {
      fName.TypeEnable.Register = true;
      fName.TypeEnable.RegisterAndOffset = true;
      // The first operand cannot be a constant, while the second one may be.
      SV.TypeEnable.Constant = false;
      SV.TypeEnable.Register = true;
      SV.TypeEnable.RegisterAndOffset = true;
      SV2.TypeEnable.Constant = true;
      SV2.TypeEnable.Register = true;
      SV2.TypeEnable.RegisterAndOffset = true;
      ArgumentNames.Clear();
      ArgumentNames.Add("Address of result");
      ArgumentNames.Add("1st operand");
      ArgumentNames.Add("2nd operand");
    }

    protected override object CloneImpl(object clone)
    {
      // It must be called with null; a fresh NewOr is created here and then filled by the base
      // copy.
      if(clone != null) throw new System.ApplicationException("clone != null");
      clone = new MelbeDor.Elements.NewOr(ParentDiagram);
      return base.CloneImpl(clone);
    }
  }
}
