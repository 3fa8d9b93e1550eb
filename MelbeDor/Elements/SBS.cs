/*
 * Ladder element with one argument, a subroutine number. SBS enables a differentiated form and a
 * single neighbour slot, and compiles to one SBSCmd. That command is built from the tail flag, the
 * number, the line number and RightHandDifu.
 */
using System.Collections.Generic;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
  /// <summary>
  /// Adds nothing to JmpBase and serves as SBS's parent.
  /// </summary>
  public abstract class JmpAndSbsBase : JmpBase
  {
    public JmpAndSbsBase(LadderDiagramCtrl par): base(par)
    {
    }
  }
  public sealed class SBS : JmpAndSbsBase
  {
    public SBS(LadderDiagramCtrl par) : base(par)
    {
      fHasDifferentiatedForm = true;
      ArgumentNames.Clear();
      ArgumentNames.Add("Subroutine number");
      NeighBourEnabled = new bool[] { false, false, false, true };
    }

    protected override object CloneImpl(object clone)
    {
      // Must receive null, because the new instance is created here.
      if (clone != null)
        throw new System.ApplicationException("clone != null");
      clone = new SBS(this.ParentDiagram);
      return base.CloneImpl(clone);
    }

    public override List<PlcCommand> CommandList 
    {
      get
      {
        List<PlcCommand> li = new List<PlcCommand>();
        li.Add(new SBSCmd(Tail.Value, fName, LineNumber,RightHandDifu));
        return li;
      }
    }
  } // end SBS
} // namespace MelbeDor.Elements 
