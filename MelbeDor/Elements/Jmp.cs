using System.Collections.Generic;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
  public sealed class Jmp : JmpAndSbsBase
  {
    public Jmp(LadderDiagramCtrl par) : base(par)
    {
      fHasDifferentiatedForm = true;
      ArgumentNames.Clear();
      ArgumentNames.Add("Jump number");
      NeighBourEnabled = new bool[] { false, false, false, true };
    }

    protected override object CloneImpl(object clone)
    {
      if (clone != null)
        throw new System.ApplicationException("clone != null");
      clone = new Jmp(this.ParentDiagram);
      return base.CloneImpl(clone);
    }

    public override List<PlcCommand> CommandList 
    {
      get
      {
        List<PlcCommand> li = new List<PlcCommand>();
        li.Add(new JmpCmd(Tail.Value, fName, LineNumber, RightHandDifu));
        return li;
      }
    }
  } // end Jmp
} // namespace MelbeDor.Elements 
