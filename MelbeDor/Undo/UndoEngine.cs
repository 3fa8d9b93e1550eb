/*
 * Keeps an undo stack and a redo stack of Action objects. DoAction clears the redo stack, pushes
 * the action and runs it. PerformUndo moves the top action from the undo stack to the redo stack
 * and runs its undo part, while PerformRedo does the reverse. Both return the action's Line, or -1
 * when their stack is empty. The message events of both stacks are forwarded as ShowUndoMessage
 * and ShowRedoMessage.
 */
using System;

namespace MelbeDor.Undo
{
    public class UndoEngine
    {
        UndoStackWithEvents<Action> theUndoStack = new UndoStackWithEvents<Action>();
        UndoStackWithEvents<Action> theRedoStack = new UndoStackWithEvents<Action>();

        public event UndoStackWithEvents<Action>.ShowMessageDelegate ShowUndoMessage;
        public event UndoStackWithEvents<Action>.ShowMessageDelegate ShowRedoMessage;

        public UndoEngine()
        {
            // The two stacks' messages are routed through separate handlers so listeners can tell
            // undo messages from redo messages.
            theUndoStack.ShowMessage += new UndoStackWithEvents<Action>.ShowMessageDelegate(theUndoStack_ShowMessage);
            theRedoStack.ShowMessage += new UndoStackWithEvents<Action>.ShowMessageDelegate(theRedoStack_ShowMessage);
        }

        void theRedoStack_ShowMessage(string msg)
        {
            if (ShowRedoMessage != null)
            {
                ShowRedoMessage(msg);
            }
        }

        void theUndoStack_ShowMessage(string msg)
        {
            if (ShowUndoMessage != null)
            {
                ShowUndoMessage(msg);
            }
        }

        public void Reset()
        {
            theUndoStack.Empty();
            theRedoStack.Empty();
        }

        public int PerformUndo()
        {
            Action a = theUndoStack.Pop();
            // A null from Pop means the undo stack was empty; -1 tells the caller nothing was
            // undone.
            if (a == null)
            {
                return -1;
            }
            else
            {
                // The action moves to the redo stack before its undo part runs, so a later
                // PerformRedo can replay it.
                theRedoStack.Push(a);
                a.FireUndoAction();     // perform actions contained in Action
                return a.Line;
            }
        }

        public int PerformRedo()
        {
            Action a = theRedoStack.Pop();
            if (a == null)
            {
                return -1;
            }
            else
            {
                theUndoStack.Push(a);
                a.FireDoAction();     // perform actions contained in Action
                return a.Line;
            }
        }

        public void DoAction(Action a)
        {
            theRedoStack.Empty();   // a new edit ends the redo chain
            // The action is pushed before it runs, so on failure the catch block pops it off
            // again.
            theUndoStack.Push(a);
            try
            {
                a.FireDoAction();
            }
            catch (ApplicationException Ex)
            {
                // The message "ABORT" is rethrown as a new ApplicationException "ABORT2", while
                // other ApplicationExceptions are rethrown unchanged. Only ApplicationException is
                // caught here.
                if (Ex.Message == "ABORT")
                {
                    theUndoStack.Pop();
                    throw new ApplicationException("ABORT2");
                }
                theUndoStack.Pop();
                throw;
            }
        }
    }
}
