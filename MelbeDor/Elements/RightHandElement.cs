using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace MelbeDor.Elements
  {
  /// <summary>Common elements for right hand circuit.
  /// <para>For each right hand circuit elements, the circuit is represented as</para>
  /// <para>---[command1(byteArg1, wordArg1)]---[command2(byteArg2, wordArg2)---</para>
  /// </summary>
  public class RightHandElement : ActiveElements, IComment
    {
    /// <summary>comment</summary>
    protected RightComment fComment = new RightComment();
    /// <summary>For items commented with [Conf], this is width in matrix units.</summary>
    public static int widthInMatrix = 10;
    /// <summary>constructor</summary>
    public RightHandElement(LadderDiagramCtrl par)
      : base(par)
      {
      realSize = 5;
      } // RightHandElement
    #region implementations of LadderElement
    /// <summary>used in LadderCount.Add to create a string for inheriting classes</summary>
    public override string IconName { get { return CommandList[0].MnemonicCommandName; } }
    /// <summary>see LadderElement.IsRightHand</summary>
    public override bool IsRightHand { get { return true; } }
    /// <summary>see LadderElement.Compare</summary>
    public override bool Compare(LadderElement le) { return base.Compare(le) && fComment.Compare(((RightHandElement)le).fComment); }
    /// <summary>worker</summary>
    /// <remarks>this is the point where we decide which Image to use: normal, red, or green</remarks>
    protected override LadderElement.CurrentImageEnum CurrentImage
      {
      get
        {
        return (fEdgeValues[3] || (fEdgeValues[0] && UpLink) || (fEdgeValues[2] && DownLink)) ? LadderElement.CurrentImageEnum.GreenImage : LadderElement.CurrentImageEnum.Image;
        }
      }
    #endregion
    #region IComment Members
    /// <summary>see IComment</summary>
    public override string Comment
      {
      get { return fComment.Comment; }
      set
        {
        fComment.Comment = value;
        ParentDiagram.Modified = true;
        }
      }
    /// <summary>When something goes wrong in LoadComments, this is the QuickFix</summary>
    public override void UndoComment()
      {
      fComment.Undo();
      }
    #endregion
    #region implementation of ActiveElements
    /// <summary>draw the basic figure</summary>
    protected override void PerformDrawing(Graphics g, Point current, Pen mainPen, Brush backBrush)
      {
      base.PerformDrawing(g, current, mainPen, backBrush);
      Point loc = PaintLocation(current);
      int x = loc.X;
      int y = loc.Y;
      DrawRectangle(mainPen, x + ldc.left, y + ldc.top, ldc.right - ldc.left, ldc.bottom - ldc.top, g, true, false);
      DrawLine(mainPen, x, y + ldc.mid, x + ldc.left - 1, y + ldc.mid, g, true);
      string str = IconName;
      Brush br = LadderElement.BlackBrush;
      if (2 * ldc.bmpSize / 15 > 0) g.DrawString(str, ldc.BigFont, br, x + ldc.StringPoint[2].X, y + ldc.StringPoint[2].Y);
      } // PerformDrawing
    /// <summary>green drawing</summary>
    protected override void DrawActiveState(Graphics g, Point current)
      {
      Point loc = PaintLocation(current);
      int x = loc.X;
      int y = loc.Y;
      if (CurrentImage == LadderElement.CurrentImageEnum.GreenImage && LadderElement.GreenBrush.Color != Color.Transparent)
        g.FillRectangle(LadderElement.GreenBrush, x + ldc.left, y + ldc.top, ldc.right - ldc.left, ldc.bottom - ldc.top);
      } // DrawActiveState
    /// <summary>Description of a right hand element is replaced by its comment.</summary>
    protected override void DrawComment(Graphics g, Point current)
      {
      Point loc = PaintLocation(current);
      fComment.Draw(g, loc, LadderElement.CommentBrush, ldc.bmpSize, ldc.LittleFont);
      base.DrawComment(g, current);
      } // DrawComment
    #endregion
    #region implementation of LadderElement
    /// <summary>called from undo (works well), and LadderCount.DeleteFromLC</summary>
    public override void RefreshEdgeValues()
      {
      ParentDiagram.BludChanged.Remove(this);
      LadderElement left = GetNeighbour(LadderElement.Direction.Left);
      if (left != null)
        left.SetEdgeValues(1);
      UpLinkRefreshEdgeValues();
      } // RefreshEdgeValues

    /// <summary>this implementation checks only the PLC states</summary>
    /// <remarks>do not call base, Invalidate is always called</remarks>
    public override bool InvalidateValue()
      {
      if (AlnoTo.PLC.PLCStates.PlcMemory[fName.BinaryCodedAddress].ToString() != Value)
        {
        Invalidate();
        return true;
        }
      return false;
      } // InvalidateValue

    /// <summary>draws the integer value</summary>
    protected override void DrawValue(Graphics g, Point current) { DrawIntegerValue(g, current); }
    /// <summary>clone</summary>
    protected override object CloneImpl(object clone)
      {
      if (clone == null) throw new ApplicationException("clone == null");
      base.CloneImpl(clone);
      RightHandElement re = (RightHandElement)clone;
      re.fComment = fComment.Clone();
      return clone;
      } // CloneImpl
    /// <summary>↑</summary>
    public override void Save(BinaryWriter bw)
      {
      base.Save(bw);
      fComment.Save(bw);
      } // Save

    /// <summary>opening probes for each element, some elements are without comments</summary>
    public override void Open(BinaryReader br)
      {
      base.Open(br);
      fComment.Open(br);
      if (FileVersion > 1 && FileVersion < 15) fRightHandDifu = br.ReadBoolean();
      }
    #endregion
    } // class RightHandElement
  }
