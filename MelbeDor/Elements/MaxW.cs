/*
 * Three word-block elements share one shape on InsertDrainF1A3. Each constructor limits which
 * kinds of value its result address and two data arguments accept and relabels them. CloneImpl
 * builds a fresh instance on the same diagram, and CommandList compiles to one matching command.
 */
using System;
using System.Collections.Generic;

using MelbeDor.PlcInterpreter;
using MelbeDor.Undo;

namespace MelbeDor.Elements
  {
  public sealed class MaxW : InsertDrainF1A3
    {
    /// <summary>
    /// The result must be a register; the start and the count may each be a register or a constant.
    /// </summary>
    public MaxW(LadderDiagramCtrl par) : base(par){
      fName.TypeEnable.Register = true;
      SV.TypeEnable.Register = true;
      SV2.TypeEnable.Register = true;
      SV.TypeEnable.Constant = true;
      SV2.TypeEnable.Constant = true;
      ArgumentNames.Clear();
      ArgumentNames.Add("Address of result");
      ArgumentNames.Add("Start of Data");
      ArgumentNames.Add("Number of Data");
      }
    /// <summary>
    /// Throws if a clone is passed in; the new MaxW is built on the same diagram before
    /// base.CloneImpl runs.
    /// </summary>
    protected override object CloneImpl(object clone)
      {
      if (clone != null)
        throw new ApplicationException("clone != null");
      clone = new MaxW(ParentDiagram); 
      return base.CloneImpl(clone);
      }
    public override List<MelbeDor.Commands.PlcCommand> CommandList {
      get {
        List<MelbeDor.Commands.PlcCommand> l=new List<MelbeDor.Commands.PlcCommand>();
        // Tail.Value, the three arguments and the line number go straight into MaxWCmd.
        l.Add(new MelbeDor.Commands.MaxWCmd(Tail.Value, fName, SV, SV2, LineNumber));
        return l;
        }
      }
    }
    /// <summary>
    /// Accepts the same argument kinds as MaxW and differs only in emitting RegWCmd.
    /// </summary>
    public sealed class RegW : InsertDrainF1A3
    {
    public RegW(LadderDiagramCtrl par) : base(par){
      fName.TypeEnable.Register = true;
      SV.TypeEnable.Register = true;
      SV2.TypeEnable.Register = true;
      SV.TypeEnable.Constant = true;
      SV2.TypeEnable.Constant = true;
      ArgumentNames.Clear();
      ArgumentNames.Add("Address of result");
      ArgumentNames.Add("Start of Data");
      ArgumentNames.Add("Number of Data");
      }
    protected override object CloneImpl(object clone)
      {
      if (clone != null)
        throw new ApplicationException("clone != null");
      clone = new RegW(ParentDiagram); 
      return base.CloneImpl(clone);
      }
    public override List<MelbeDor.Commands.PlcCommand> CommandList {
      get {
        List<MelbeDor.Commands.PlcCommand> l=new List<MelbeDor.Commands.PlcCommand>();
        l.Add(new MelbeDor.Commands.RegWCmd(Tail.Value, fName, SV, SV2, LineNumber));
        return l;
        }
      }
    }
    public sealed class SchW : InsertDrainF1A3
    {
    public SchW(LadderDiagramCtrl par) : base(par){
      fName.TypeEnable.Register = true;
      SV.TypeEnable.Register = true;
      SV2.TypeEnable.Register = true;
      SV.TypeEnable.Constant = true;
      // The third argument is a limit that may be a double constant. It gets no integer-constant
      // enable, unlike the count in MaxW and RegW.
      SV2.TypeEnable.DoubleConstant = true;
      ArgumentNames.Clear();
      ArgumentNames.Add("Address of result");
      ArgumentNames.Add("Start of Data");
      ArgumentNames.Add("Limit");
      }
    protected override object CloneImpl(object clone)
      {
      if (clone != null)
        throw new ApplicationException("clone != null");
      clone = new SchW(ParentDiagram); 
      return base.CloneImpl(clone);
      }
    public override List<MelbeDor.Commands.PlcCommand> CommandList {
      get {
        List<MelbeDor.Commands.PlcCommand> l=new List<MelbeDor.Commands.PlcCommand>();
        l.Add(new MelbeDor.Commands.SchWCmd(Tail.Value, fName, SV, SV2, LineNumber));
        return l;
        }
      }
    }
  }
