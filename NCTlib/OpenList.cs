/*
 * One program level of the program viewer (VELRETORViewer.GetOpenListItems): the file of the
 * calling program and where its call stands. A value type: a changed entry is written back into
 * its list as a whole, as VELRETORSeekForm does.
 */
namespace NCTlib
{
    public struct OpenList
    {
        /// <summary>
        /// Path and name of the program file
        /// </summary>
        public string fileName;
        /// <summary>
        /// Line of the call, counted from 0
        /// </summary>
        public int rowNumber;
        /// <summary>
        /// Repeat count (L) of the level
        /// </summary>
        public int repeatNumber;
        /// <summary>
        /// Position of the first character of that line in the file
        /// </summary>
        public int charNumber;
        /// <summary>
        /// Number of characters of that line
        /// </summary>
        public int charNumberCall;
    }
}
