/*
 * END is a jump-type ladder element that emits one ENDCmd. That command's interpreter code saves
 * an all-zero argument record that keeps only the differentiated and tail flags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelbeDor.Commands;

namespace MelbeDor.Elements
  {
  /// <summary>green square, no image</summary>
  public sealed class END : JmpBase
    {
    /// <summary>cons</summary>
    public END(LadderDiagramCtrl par)
      : base(par)
      {
      // The inherited argument names are replaced by one placeholder entry. The element keeps a
      // single argument slot, but ENDCmd does not put the address into its saved record.
      ArgumentNames.Clear();
      ArgumentNames.Add("Not used"); // placeholder argument
      NeighBourEnabled = new bool[] { false, false, false, true };
      } // END
    #region implementation of LadderElement
    /// <summary>END</summary>
    protected override object CloneImpl(object clone)
      {
      // The caller must pass null. This class creates the copy and the base classes fill it in,
      // and a non-null clone throws.
      if (clone != null) throw new ApplicationException("clone != null");
      clone = new END(ParentDiagram);
      return base.CloneImpl(clone);
      } // CloneImpl
    #endregion
    #region implementation of PlcElement
    /// <summary>One element returned.</summary>
    public override List<PlcCommand> CommandList
      {
      get
        {
        List<PlcCommand> llc = new List<PlcCommand>();
        llc.Add(new ENDCmd(Tail.Value, fName, LineNumber));
        return llc;
        }
      } // CmdList
    #endregion
    } // class END
  }
