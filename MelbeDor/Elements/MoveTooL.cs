/*
 * Defines the MoveTooL ladder element, which has two register arguments labelled as source and
 * destination pocket structures. It emits one MoveToolCmd from them.
 */
using System;
using System.Collections.Generic;
using MelbeDor.Commands;

namespace MelbeDor.Elements
{
	public sealed class MoveTooL : OneArgBase
	{
		public MoveTooL(LadderDiagramCtrl par) : base(par)
		{
            // Both arguments additionally accept plain registers.
            fName.TypeEnable.Register = true;
            arg1.TypeEnable.Register = true;
			ArgumentNames.Clear();
			ArgumentNames.Add("Src. pocket struct");
			ArgumentNames.Add("Dest. pocket struct");
		} 

        protected override object CloneImpl(object clone)
        {
            if (clone != null)
                throw new ApplicationException("clone != null");
            clone = new MoveTooL(ParentDiagram);
            return base.CloneImpl(clone);
        }


        public override List<PlcCommand> CommandList
        {
            get
            {
                List<PlcCommand> lst = new List<PlcCommand>();
                // fName goes to the command's addr parameter and arg1 to its operand, following
                // the label order above.
                lst.Add(new MoveToolCmd(Tail.Value, fName, arg1, LineNumber));
                return lst;
            }
        }
	}
}
