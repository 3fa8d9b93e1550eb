using System;
using System.Collections.Generic;
using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Elements
{
    class Fllt : CompareRelayBase 
    {
        // ActiveRelay
        public override bool Active
        {
            get
            {
                double bca;
                double index;
                if (ActiveArgumentsDouble(out bca, out index) == false) return false;
                return (bca < index);
            }
        }
        // CommandList
        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> result = new List<PlcCommand>();
                result.Add((PlcCommand)(new FlltCmd(Tail.Value, fName, SV, LineNumber)));
                return result;
            }
        }

        public Fllt(LadderDiagramCtrl par)
            : base(par)
        {
            fName.TypeEnable.Register = true;
            fName.TypeEnable.DoubleConstant = false;
            fName.TypeEnable.RegisterAndOffset = true;
            SV.TypeEnable.Register = true;
            SV.TypeEnable.DoubleConstant = true;
            SV.TypeEnable.RegisterAndOffset = true;
            ArgumentNames.Clear();
            ArgumentNames.Add("Address of value");
            ArgumentNames.Add("Data");
        }

        protected override object CloneImpl(object clone)
        {
            if (clone != null) throw new ApplicationException("clone != null");
            clone = new Fllt(ParentDiagram);
            return base.CloneImpl(clone);
        }
    }
}
