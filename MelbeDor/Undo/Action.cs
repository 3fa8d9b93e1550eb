using System;

namespace MelbeDor.Undo
{
    public class Action
    {
        public delegate void ActionDelegate();
        public event ActionDelegate DoAction;
        public event ActionDelegate UndoAction;

        private string remark;
        private int line;

        public Action(string remark, int line)
        {
            this.remark = remark;
            this.line = line;
        }

        public string Remark
        {
            get { return remark; }
        }

        public int Line
        {
            get { return line; }
        }

        public virtual void FireDoAction()
        {
            if (DoAction != null)
            {
                DoAction();
            }
        }

        public virtual void FireUndoAction()
        {
            if (UndoAction != null)
            {
                UndoAction();
            }
        }
    }
}
