/*
 * A Windows Forms user control whose virtual Open only stores the given file version in protected
 * FileVer for subclasses.
 */
using System.Windows.Forms;
using System.IO;

namespace RaldeRex
{
    public class PlcAddins : UserControl
    {
 
        //** File version (for file saving and loading)
        protected int FileVer;

        #region "File handling"
        //------------------------------------------------------------------------
        //   Open   file
        //------------------------------------------------------------------------
        public virtual void Open(BinaryReader br, int fileVersion)
        {
            // The reader is left untouched, and FileVer holds this version until Open is called
            // again.
            FileVer = fileVersion;
        }        
        #endregion

    }
}
