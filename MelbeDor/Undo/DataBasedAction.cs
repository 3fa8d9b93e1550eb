using System;

namespace MelbeDor.Undo
{
    public class DataBasedAction<T> : Action
    {
        public delegate void DataBasedDelegate(T data);
        public event DataBasedDelegate DataBasedEvent;
        public event DataBasedDelegate DataBasedUndoEvent;

        private T data;

        public DataBasedAction(T data, string remark, int line)
            : base(remark, line)
        {
            this.data = data;
        }

        public override void FireDoAction()
        {
            base.FireDoAction();
            if (DataBasedEvent != null)
            {
                DataBasedEvent(data);
            }
        }

        public override void FireUndoAction()
        {
            base.FireUndoAction();
            if (DataBasedUndoEvent != null)
            {
                DataBasedUndoEvent(data);
            }
        }
    }
}
