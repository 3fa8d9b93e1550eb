/*
 * Fixed ring of 20 slots used as an undo stack. index marks the next slot to fill, and Push writes
 * there and advances, wrapping to 0, so a 21st push overwrites the oldest entry. Pop steps back
 * and clears the slot, and Rollback drops the top entry to return the one beneath it.
 */
namespace MelbeDor.Undo
{
    public class UndoStack<T> where T : class
    {
        public const int SizeOfUndoStack = 20;

        private int index;
        private bool pushed;
        private T[] data = new T[SizeOfUndoStack];

        public UndoStack()
        {
            Empty();
        }

        public void Empty()
        {
            for (int i = 0; i < SizeOfUndoStack; ++i)
            {
                data[i] = null;
            }
            index = 0;
            pushed = false;
        }

        // Rollback goes back to the value pushed before the current one: the value held before the
        // first change must lie under it, or undoing the first change finds nothing (null).
        public void PushFirst(T firstData)
        {
            if (!pushed) Push(firstData);
        }

        public void Push(T pushData)
        {
            pushed = true;
            data[index] = pushData;
            IncIndex();
        }
        private void IncIndex()
        {
            ++index;
            if (index == SizeOfUndoStack)
            {
                index = 0;
            }
        }
        private void DecIndex()
        {
            --index;
            if (index == -1)
            {
                index = SizeOfUndoStack - 1;
            }
        }
        /// <summary>
        /// An empty slot yields null and restores index, so popping an empty stack leaves it
        /// unchanged. After 21 pushes, 20 pops return the 21st down to the 2nd, and the next pop
        /// returns null.
        /// </summary>
        public T Pop()
        {
            DecIndex();
            T action = data[index];
            data[index] = null;

            if (action ==null)
            {
                IncIndex();
            }
            return action;
        }

        protected T Peep()
        {
            int i = index -1;
            if (i == -1)
            {
                i = SizeOfUndoStack - 1;
            }
            return data[i];
        }

        /// <summary>
        /// With A, B and C pushed, this returns B and removes both C and B, leaving A on top.
        /// </summary>
        public T Rollback()
        {
            Pop();
            return Pop();
        }
        
	}
}
