/*
 * Defines the ASL shift ladder element. ShiftBase limits the result name to registers and the
 * operand to a register or constant, optionally indirect. ShASL labels both arguments, clones
 * itself and emits a single ShASLCmd.
 */
using System;
using System.Collections.Generic;

namespace MelbeDor.Elements
    {
    public abstract class ShiftBase : OneArgBase
        {
        public ShiftBase(LadderDiagramCtrl par)
            : base(par)
            {
            fName.TypeEnable.Register = true;
            arg1.TypeEnable.Register = true;
            arg1.TypeEnable.Constant = true;
            arg1.ModifierEnable.Indirect = true;
            }

        }


    public sealed class ShASL : ShiftBase
        {
        public ShASL(LadderDiagramCtrl par)
            : base(par)
            {
            ArgumentNames.Clear();            
            ArgumentNames.Add("Address of result");
            ArgumentNames.Add("Operand");
            fHasDifferentiatedForm = true;
            }

        protected override object CloneImpl(object clone)
            {
            // The most-derived override must be called with null; it creates the instance that the
            // base overrides then fill.
            if (clone != null) throw (new ApplicationException("clone != null"));
            clone = new ShASL(ParentDiagram);
            return base.CloneImpl(clone);
            }
        
        public override List<Commands.PlcCommand> CommandList
            {
            get
                {
                var tmp = new List<Commands.PlcCommand>();
                tmp.Add(new Commands.ShASLCmd(
                          Tail.Value, fName, arg1, LineNumber, RightHandDifu));
                return tmp;
                }
            } 
        }
    
    }
