/*
 * Defines ladder-diagram elements. InsertDrainF1A2 adds a tail and a right-hand comment to the
 * Feet1Arg2 base, and saves, loads, compares and clones them together with the base state. FPFix
 * configures two named arguments, disables double constants for its operand, and turns itself into
 * one FPFixCmd built from the tail value, name, operand and line number.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using MelbeDor;
using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;
using System.Windows.Forms;
using NCTlib;

namespace MelbeDor.Elements
{
    public class InsertDrainF1A2 : Feet1Arg2, InsertDrainIfNoTail, IComment
    {
        public InsertDrainF1A2(LadderDiagramCtrl par) : base(par) { fmyTail = new TailForF1A3(this); }
        public override void Open(BinaryReader br)
        {
            // The read order must match Save: base, tail, comment. Files with FileVersion below 20
            // have no comment block, so fComment keeps its default.
            base.Open(br);
            fmyTail.Open(br);
            if (FileVersion < 20) return;
            fComment.Open(br);
        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            fmyTail.Save(bw);
            fComment.Save(bw);
        }
        public override bool Compare(LadderElement le)
        {
            // Base state, comment and tail must all match for the elements to be equal.
            return (base.Compare(le) && fComment.Compare(((InsertDrainF1A2)le).fComment) &&
                fmyTail.Compare(((InsertDrainF1A2)le).fmyTail));
        }
        protected RightComment fComment = new RightComment();
        private TailForF1A3 fmyTail;
        public override MelbeDor.TailBase Tail
        {
            get { return fmyTail; }
        }
        #region IComment Members
        public override string Comment
        {
            get
            {
                return fComment.Comment;
            }
            set
            {
                fComment.Comment = value;
                ParentDiagram.Modified = true;
            }
        }
        protected override void DrawComment(Graphics g, Point current)
        {
            Point paintPos = PaintLocation(current);
            // The comment is drawn only while the tail value is false; the base comment drawing
            // runs in every case.
            if (Tail.Value == false)
                fComment.Draw(g, paintPos, CommentBrush, ldc.bmpSize, ldc.LittleFont);
            base.DrawComment(g, current);
        }
        public override void UndoComment()
        {
            fComment.Undo();
        }

        #endregion


        protected override object CloneImpl(object clone)
        {
            // Expects the derived class to have created the clone already. This level copies base
            // state, then gives the clone its own tail bound to the clone as owner and its own
            // comment copy.
            if (clone == null) throw new ApplicationException("clone == null");

            base.CloneImpl(clone);
            ((InsertDrainF1A2)clone).fmyTail = (TailForF1A3)fmyTail.Clone((InsertDrainF1A2)clone);
            ((InsertDrainF1A2)clone).fComment = fComment.Clone();
            return clone;
        }
    }

    public sealed class FPFix : InsertDrainF1A2
    {
        public FPFix(LadderDiagramCtrl par)
            : base(par)
        {
            ArgumentNames.Clear();
            ArgumentNames.Add("Address of result");
            ArgumentNames.Add("Operand");
            // The operand SV rejects double constants.
            SV.TypeEnable.DoubleConstant = false;
        }
        protected override object CloneImpl(object clone)
        {
            // The leaf class requires a null clone and creates the instance itself, so ancestor
            // CloneImpl calls only fill it in.
            if (clone != null) throw new ApplicationException("clone != null");
            clone = new FPFix(ParentDiagram);
            return base.CloneImpl(clone);
        }
        public override List<PlcCommand> CommandList
        {
            get
            {
                // A new one-element list is built on every read.
                List<PlcCommand> cmds = new List<PlcCommand>();
                cmds.Add(new FPFixCmd(Tail.Value, fName, SV, LineNumber));
                return cmds;
            }
        }
    }
}
