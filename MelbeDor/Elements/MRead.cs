using System;
using System.Collections.Generic;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
    public sealed class MRead : InsertDrainF1A2
    {
        #region Constructor

        public MRead(LadderDiagramCtrl par)
            : base(par)
        {
            fName.TypeEnable.Bit = false;
            fName.TypeEnable.BitAndOffset = false;
            fName.TypeEnable.BitFromRegister = false;
            fName.TypeEnable.DoubleConstant = false;
            fName.TypeEnable.Register = true;
            fName.TypeEnable.RegisterAndOffset = true;
            fName.ModifierEnable.Indirect = true;

            SV.TypeEnable.Bit = false;
            SV.TypeEnable.BitAndOffset = false;
            SV.TypeEnable.BitFromRegister = false;
            SV.TypeEnable.DoubleConstant = false;
            SV.TypeEnable.Constant = true;
            SV.TypeEnable.Register = true;
            SV.TypeEnable.RegisterAndOffset = true;
            fHasDifferentiatedForm = true;

            ArgumentNames.Clear();
            ArgumentNames.Add("Data Address");
            ArgumentNames.Add("Function Code");

            fIsFlowSource = false;
        }
        #endregion

        #region Clone

        protected override object CloneImpl(object clone)
        {
            if (clone != null)
                throw new System.ApplicationException("clone != null");
            clone = new MRead(ParentDiagram);

            return base.CloneImpl(clone);
        }
        #endregion

        #region LadderElement Overrides

        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> Commands = new List<PlcCommand>();
                Commands.Add(new MReadCmd(Tail.Value, fName, SV, LineNumber, RightHandDifu));
                return Commands;
            }
        }
        #endregion
    }
}
