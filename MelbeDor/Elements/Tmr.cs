/*
 * Timer element on Feet1Arg3 whose three arguments are the timer address, set value and time
 * basis. It compiles to one TmrCmd that emits TOND.
 */
using System;
using System.Collections.Generic;

using MelbeDor.PlcInterpreter;
using MelbeDor.Undo;

namespace MelbeDor.Elements
  {
  class Tmr : Feet1Arg3
    {
    public override  List<MelbeDor.Commands.PlcCommand> CommandList {
      get {
        List<MelbeDor.Commands.PlcCommand> l=new List<MelbeDor.Commands.PlcCommand>();
        l.Add(new MelbeDor.Commands.TmrCmd(Tail.Value, fName, SV, SV2, LineNumber));
        return l;
        }
       }
    public Tmr(LadderDiagramCtrl par) : base(par) {
      // The timer address must be a register or a register plus offset, never a constant. The set
      // value and time basis also accept constants.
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
      }
    /// <summary>
    /// Expects null: a fresh Tmr on the same diagram is passed on to base.CloneImpl.
    /// </summary>
    protected override object CloneImpl(object clone)
      {
      if (clone != null)
        throw new ApplicationException("clone != null");
      clone = new Tmr(ParentDiagram);
      return base.CloneImpl(clone);
      }
    }
  }
