/*
 * Divide element with a result address and two operands, each of which may also be a register plus
 * offset. It has a differentiated form and compiles to one DivideCmd, whose opcode depends on the
 * operand kinds allowed here.
 */
using System;
using System.Collections.Generic;

using MelbeDor.PlcInterpreter;
using MelbeDor.Undo;

namespace MelbeDor.Elements
  {
  public sealed class Divide : InsertDrainF1A3 {
    public Divide(LadderDiagramCtrl par) : base(par){
      fName.TypeEnable.RegisterAndOffset = true;
      SV.TypeEnable.RegisterAndOffset = true;
      SV2.TypeEnable.RegisterAndOffset = true;
      fHasDifferentiatedForm=true;
      ArgumentNames.Clear();
      ArgumentNames.Add("Address of result");
      ArgumentNames.Add("1st operand");
      ArgumentNames.Add("2nd operand");
      }
    protected override object CloneImpl(object clone)
      {
      if (clone != null)
        throw new ApplicationException("clone != null");
      clone = new Divide(ParentDiagram); 
      return base.CloneImpl(clone);
      }
    public override List<MelbeDor.Commands.PlcCommand> CommandList {
      get {
        List<MelbeDor.Commands.PlcCommand> l=new List<MelbeDor.Commands.PlcCommand>();
        // SV and SV2 become DivideCmd's Arg1 and Arg2, and RightHandDifu becomes its
        // differentiated flag.
        l.Add(new MelbeDor.Commands.DivideCmd(Tail.Value, fName, SV, SV2, LineNumber, RightHandDifu));
        return l;
        }
      }
    }
  }
