/*
 * Floating equality compare relay: Active is true only when both arguments read as doubles and are
 * exactly equal. Compiling yields one FleqCmd.
 */
using System;
using System.Collections.Generic;

using MelbeDor.PlcInterpreter;
using MelbeDor.Undo;

namespace MelbeDor.Elements
  {
  class Fleq : CompareRelayBase
    {

    /// <summary>
    /// If ActiveArgumentsDouble fails, the contact is off. Otherwise it uses plain == with no
    /// tolerance, so 1.0 against 1.0000001 gives false.
    /// </summary>
    public override bool Active 
      {
      get 
        {
        double argv1 = 0;
        double argv2 = 0;
        if(!ActiveArgumentsDouble(out argv1, out argv2))
          return false;
        return argv1 == argv2;
        }
      }

    public Fleq(LadderDiagramCtrl par) : base(par)
      {
      // The address must be a register or a register plus offset. Only the data argument may also
      // be a double constant.
      fName.TypeEnable.Register = true;
      fName.TypeEnable.DoubleConstant = false;
      fName.TypeEnable.RegisterAndOffset = true;
      SV.TypeEnable.Register = true;
      SV.TypeEnable.DoubleConstant = true;
      SV.TypeEnable.RegisterAndOffset = true;
      ArgumentNames.Clear();
      ArgumentNames.Add("Address of value");
      ArgumentNames.Add("Data");
      }
    protected override object CloneImpl(object clone)
      {
      if (clone != null)
        throw new ApplicationException("clone != null");
      clone = new Fleq(ParentDiagram);
      return base.CloneImpl(clone);
      }

    public override List<MelbeDor.Commands.PlcCommand> CommandList {
      get {
        List<MelbeDor.Commands.PlcCommand> l=new List<MelbeDor.Commands.PlcCommand>();
        l.Add(new MelbeDor.Commands.FleqCmd(Tail.Value, fName, SV, LineNumber));
        return l;
        }
       }
    }
  }
