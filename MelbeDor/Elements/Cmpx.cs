/*
 * Ladder element for CMPX with a register-only name argument and two operands that may each be a
 * register or a constant. It offers a differentiated form and compiles to one CmpxCmd.
 */
using System;
using System.Collections.Generic;

using NCTlib;
using MelbeDor.Commands;

namespace MelbeDor.Elements
  {
  public sealed class Cmpx : AddBase 
    {
    public Cmpx(LadderDiagramCtrl par) : base(par){
      arg1.TypeEnable.Register = true;
      arg2.TypeEnable.Register = true;
      fName.TypeEnable.Register = true;
      arg1.TypeEnable.Constant = true;
      arg2.TypeEnable.Constant = true;
      ArgumentNames.Clear();
      ArgumentNames.Add("1st operand");
      ArgumentNames.Add("2nd operand");
      fHasDifferentiatedForm=true;
      }
    /// <summary>
    /// Expects null: this sealed class builds the new instance on the same diagram and hands it to
    /// base.CloneImpl.
    /// </summary>
    protected override object CloneImpl(object clone)
      {
      if (clone != null)
        throw new ApplicationException("clone != null");
      clone = new Cmpx(ParentDiagram); 
      return base.CloneImpl(clone);
      }

    public override List<MelbeDor.Commands.PlcCommand> CommandList 
      {
      get {
        List<MelbeDor.Commands.PlcCommand> l=new List<MelbeDor.Commands.PlcCommand>();
        l.Add(new CmpxCmd(Tail.Value, fName, arg1, arg2, LineNumber, RightHandDifu));
        return l;
        }
      }
    }
  }
