/*
 * A ListView subclass that owns a tPlcSymbTable and shows its entries ordered either by symbolic
 * or by physical name, walking the table with its Init/Next pair and adding each entry's
 * ListViewItem. ChangeItem edits one table entry through the key in the row's first column, then
 * replaces that row. Writing fModified raises Eventmodify to its subscribers.
 */
namespace MelbeDor
{
  using System;
  using System.Windows.Forms;
  using PlcSymb;

  public class SortedListView : System.Windows.Forms.ListView
  {
    public tPlcSymbTable PlcSymbTable = new tPlcSymbTable();

    public SortedListView()
    {
    }
    #region Moditication management

    public delegate void EventmodifyDelegate(System.EventArgs e);
    private EventmodifyDelegate _rmodify;
    /// <summary>
    /// Explicit accessors keep the handlers in _rmodify, so EventmodifyFire can invoke them
    /// directly.
    /// </summary>
    public event SortedListView.EventmodifyDelegate Eventmodify
    {
      add
      {
        this._rmodify = (SortedListView.EventmodifyDelegate)Delegate.Combine(this._rmodify, value);
      }
      remove
      {
        this._rmodify = (SortedListView.EventmodifyDelegate)Delegate.Remove(this._rmodify, value);
      }
    }
    private void EventmodifyFire()
    {
      if (this._rmodify != null)
      {
        this._rmodify(new System.EventArgs());
      }
    }
    protected bool fModified
    {
      // The assigned value is ignored; any assignment, true or false, fires the event.
      set
      {
        this.EventmodifyFire();
      }
    }
    #endregion

    #region Public useful method

    public bool ContainsSym(String key)
    {
      return this.PlcSymbTable.ContainsSym(key);
    }

    public bool ContainsPhys(String key)
    {
      return this.PlcSymbTable.ContainsPhys(key);
    }
    
    /// <summary>
    /// Create the add variable pickform showing unused peripherical variabiles
    /// </summary>
    /// <param name="slw">The variabile pickform</param>
    public void FillPickformList(SymbolicListView slw)
    {
      // Nothing is cleared here, so entries go to AddItems on top of whatever slw already holds.
      tPlcSymb lvi = new tPlcSymb(this.PlcSymbTable);
      this.PlcSymbTable.GetBySymbInit();
      while (this.PlcSymbTable.GetBySymbNext(ref lvi))
      {
        slw.AddItems(lvi);
      }
    }

    /// <summary>
    /// Fill the extenal ListView referenced by tyhe parameter lwic with this.PlcSymbTable ordered by Sym
    /// </summary>
    /// <param name="lwic">the ListView to be filled</param>
    public void FillExternalListViewBySymb(ListView.ListViewItemCollection lwic)
    {
      tPlcSymb lvi = new tPlcSymb(this.PlcSymbTable);
      lwic.Clear();
      this.PlcSymbTable.GetBySymbInit();
      // The loop ends when GetBySymbNext returns false; for an empty table the collection is left
      // cleared.
      while (this.PlcSymbTable.GetBySymbNext(ref lvi))
      {
        lwic.Add(lvi.ListViewItem);
      }
    }
    
    /// <summary>
    /// fill <code>This ListView</code> whit <code>this.PlcSymbTable</code>
    /// the containg and the view are destroyed and recreated
    /// </summary>
    public void ShowBySymb()
    {
      this.FillExternalListViewBySymb(this.Items);
    }

    /// <summary>
    /// Differenza list is ordered by physical
    /// </summary>
    public void ShowByPhys()
    {
      tPlcSymb lvi = new tPlcSymb(this.PlcSymbTable);
      Items.Clear();
      this.PlcSymbTable.GetByPhysInit();
      while (this.PlcSymbTable.GetByPhysNext(ref lvi))
      {
        Items.Add(lvi.ListViewItem);
      }
    }

    public void ChangeItem(int index, String newSymbolicName, String newPhysicalName, String newComment, 
      String newBase, String newOffset, String newBit)
    {
      // The key is the text of the row's first column; an index outside Items throws before the
      // table is touched.
      String oldKey = Items[index].SubItems[0].Text;
      tPlcSymb newTPlcSymb = null;
      this.PlcSymbTable.ChangeItem(oldKey, newSymbolicName, newPhysicalName, newComment, 
        newBase, newOffset, newBit, ref newTPlcSymb);
      // The table call must set newTPlcSymb; if it stays null, this line throws a
      // NullReferenceException.
      Items[index] = newTPlcSymb.ListViewItem;
      Items[index].Focused = true;
    }
    #endregion

    /// <summary>
    /// Empty hooks here; subclasses may override SortBySym and SortByPhys.
    /// </summary>
    public virtual void SortBySym()
    {
    }

    public virtual void SortByPhys()
    {
    }
  }
}
