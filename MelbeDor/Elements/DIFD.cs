/*
 * Difd is the ladder element for DIFD. FlipFlop gives it its address types and its drawing, and
 * its PLC output is one DifdCmd built from the tail flag, the address and the line number.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelbeDor.Commands;

namespace MelbeDor.Elements
  {
  public sealed class Difd : FlipFlop
    {
    /// <summary>Cons</summary>
    public Difd(LadderDiagramCtrl par)
      : base(par)
      {
      NeighBourEnabled = new bool[] { false, false, false, true };
      } // Difd
    #region implementation of LadderElement
    /// <summary>Difd</summary>
    protected override object CloneImpl(object clone)
      {
      // The caller must pass null, because this sealed class creates the copy and the base classes
      // fill it in. A non-null clone throws.
      if (clone != null) throw new ApplicationException("clone != null");
      clone = new Difd(ParentDiagram);
      return base.CloneImpl(clone);
      } // CloneImpl
    #endregion
    #region implementation of PlcElement
    /// <summary>One element returned.</summary>
    public override List<PlcCommand> CommandList
      {
      get
        {
        // A new list on every get, so callers may change it without touching the element.
        List<PlcCommand> llc = new List<PlcCommand>();
        // bit and posssibly bit offset
        llc.Add(new DifdCmd(Tail.Value, fName, LineNumber));
        return llc;
        }
      } // CmdList
    #endregion
    } // class Difd
  }
