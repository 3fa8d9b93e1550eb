/*
 * Wraps a ListView's item collection. Reads such as Count and the indexer go straight to the
 * underlying items, while Add, Clear and RemoveAt are passed to the owning SymbolicListView.
 * Compare marks rows that differ from another collection.
 */
using System.Windows.Forms;

using MelbeDor;

namespace MelbeDor
{
    public class SymbolicListViewItemCollection
    {
        ListView.ListViewItemCollection BaseItems;
        SymbolicListView Parent;

        /// <summary>
        /// Compares each row here with the row at the same index in slic, checking each subitem's
        /// text. If slic lacks that row or subitem, the lookup throws and the row counts as
        /// different.
        /// </summary>
        public void Compare(SymbolicListViewItemCollection slic)
        {
            for (int i = 0; i < BaseItems.Count; ++i)
            {
                ListViewItem lvi = BaseItems[i];
                bool differs = false;
                for (int j = 0; j < lvi.SubItems.Count; ++j)
                {
                    try
                    {
                        if (lvi.SubItems[j].Text != slic.BaseItems[i].SubItems[j].Text)
                        {
                            differs = true;
                        }
                    }
                    catch
                    {
                        differs = true;
                    }
                }
                // Checking for the existing prefix means calling this again never stacks a second
                // ">>".
                if (differs && !BaseItems[i].Text.StartsWith(">>"))
                {
                    BaseItems[i].Text = ">>" + BaseItems[i].Text;
                }
            }
        }
        public SymbolicListViewItemCollection(ListView.ListViewItemCollection iBaseItems, SymbolicListView iParent)
        {
            BaseItems = iBaseItems;
            Parent = iParent;
        }
        public int Count { get { return BaseItems.Count; } }
        /// <summary>
        /// Goes through Parent rather than BaseItems, so the parent builds the row itself.
        /// </summary>
        public void Add(string iSymbolicName, string iPhysAddr, string iRemark,
            string iBase, string iOffset, string iBit)
        {
            Parent.AddItems(iSymbolicName, iPhysAddr, iRemark, iBase, iOffset, iBit);
        }
        public void Add(PlcSymb.tPlcSymb newSymb)
        {
            Parent.AddItems(newSymb);
        }
        public void Clear() { Parent.ClearItems(); }

        public ListViewItem this[int i]
        {
            get { return BaseItems[i]; }
        }

        public void RemoveAt(int i)
        {
            Parent.RemoveAtItems(i);
        }
    }
}
