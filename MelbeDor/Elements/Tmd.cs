/*
 * Ladder element whose CommandList builds a new list on each get, holding one TmdCmd made from the
 * tail value, the name, SV and SV2 operands, and the line number.
 */
using System;
using System.Collections.Generic;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
  class Tmd : Feet1Arg3
  {
    public override List<PlcCommand> CommandList
    {
      get
      {
        List<PlcCommand> ret = new List<PlcCommand>();
        ret.Add(new TmdCmd(Tail.Value, fName, SV, SV2, LineNumber)); 
        return ret;
      }
    }

    /// <summary>
    /// The timer address must be a register, with or without offset, while set value and time basis
    /// may also be constants; the three labels replace the inherited argument names.
    /// </summary>
    public Tmd(LadderDiagramCtrl par) : base(par)
    {
      fName.TypeEnable.Constant = false;
      fName.TypeEnable.Register = true;
      fName.TypeEnable.RegisterAndOffset = true;

      SV.TypeEnable.Constant = true;
      SV.TypeEnable.Register = true;
      SV.TypeEnable.RegisterAndOffset = true;

      SV2.TypeEnable.Constant = true;
      SV2.TypeEnable.Register = true;
      SV2.TypeEnable.RegisterAndOffset = true; 

      ArgumentNames.Clear();
      ArgumentNames.Add("Address of Timer");
      ArgumentNames.Add("Set Value");
      ArgumentNames.Add("Time Basis");
      fIsFlowSource = true;
    }
    protected override object CloneImpl(object clone)
    {
      // Callers must pass null; a fresh Tmd with the same parent goes to the base implementation,
      // whose result is returned.
      if (clone != null)
        throw new ApplicationException("clone != null");
      clone = new Tmd(ParentDiagram);
      return base.CloneImpl(clone);
    }
  }
}
