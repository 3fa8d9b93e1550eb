/*
 * Undo stack that, after each Push or Pop, reports the Remark of the entry now on top to
 * ShowMessage subscribers, or "-" when the top slot is empty. Push and Pop hide rather than
 * override the base methods, so calls through an UndoStack<T> reference, including the base
 * Rollback, raise no message.
 */
using System;

namespace MelbeDor.Undo
{
    public class UndoStackWithEvents<T> : UndoStack<T> where T:Action
	{
        public delegate void ShowMessageDelegate(string msg);
        public event ShowMessageDelegate ShowMessage;

        public new void Push(T pushData)
        {
            base.Push(pushData);
            if (ShowMessage != null)
            {
                if (Peep() != null)
                {
                    ShowMessage(Peep().Remark);
                }
                else
                {
                    ShowMessage("-");
                }
            }
        }
        public new T Pop()
        {
            T action = base.Pop();
            if (ShowMessage != null)
            {
                if (Peep() != null)
                {
                    ShowMessage(Peep().Remark);
                }
                else
                {
                    ShowMessage("-");
                }
            }
            return action;
        }
	}
}
