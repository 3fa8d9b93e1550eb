/*
 * Tracks which of width slots have been hit at least once; AddPoint returns true once every slot
 * has been hit. With width 3, AddPoint(0) twice and then AddPoint(2) give false, and AddPoint(1)
 * gives true. An index outside 0..width-1 throws.
 */
namespace ServiceApps
{
    class IndexReady
    {
        bool[] arr;
        int counter;

        public IndexReady(int width)
        {
            Resize(width);
        }

        public void Resize(int width)
        {
            // Resize discards all earlier hits, because it allocates a new array and then calls
            // Reset.
            arr = new bool[width];
            Reset();
        }

        public void Reset()
        {
            for (int i = 0; i < arr.Length; ++i)
            {
                arr[i] = false;
            }
            counter = 0;
        }
        public bool AddPoint(int index)
        {
            // A repeated index is counted only once, so counter equals the number of distinct
            // indexes seen.
            if (arr[index] == false)
            {
                arr[index] = true;
                counter++;
            }
            return (counter == arr.Length);
        }
    }
}
