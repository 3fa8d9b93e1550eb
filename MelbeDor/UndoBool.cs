/*
 * Mutable holder for a single bool, set at construction.
 */
namespace MelbeDor
{
    public class UndoBool
    {
        public bool B;
        public UndoBool(bool iB)
        {
            B = iB;
        }
    }
}
