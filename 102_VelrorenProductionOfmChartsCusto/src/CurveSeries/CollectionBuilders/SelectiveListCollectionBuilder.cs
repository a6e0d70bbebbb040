/*
 * Brings an IList of identifiable items in line with a new set, matching items by Id. The
 * constructor snapshots the list, Add is called per wanted item, and Dispose removes snapshot
 * items whose Id was never added. With a null list every call does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.CollectionBuilders
{
  public class SelectiveListCollectionBuilder<T> : IDisposable where T : IIdentifiable
  {
    #region Properties

    private int index;

    private IList<T> Collection { get; }

    private List<T> DeletableList { get; set; }

    #endregion

    #region Public Methods and Operators

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="list"></param>
    public SelectiveListCollectionBuilder(IList<T> list)
    {
      this.Collection = list;
      if (this.Collection == null) return;
      this.DeletableList = list.ToList();
      this.index = 0;
    }

    /// <summary>
    /// add
    /// </summary>
    /// <param name="item"></param>
    public void Add(T item)
    {
      if (this.Collection == null) return;
      if (item == null) return;
      // An item counts as present when any element has the same Id, even if it is a different
      // instance.
      if (this.Collection.All(c => c.Id != item.Id))
      {
        this.Collection.Insert(this.index, item);
        // The position advances only on insertion, so new items gather at the front of the list in
        // the order they were added.
        this.index++;
      }
      else
      {
        // Removal from the deletable list matches by Id, like the existence check above.
        this.DeletableList.RemoveAll(d => d.Id == item.Id);
      }
    }

    /// <summary>
    /// dispose
    /// </summary>
    public void Dispose()
    {
      if (this.Collection == null) return;

      // Remove matches by the list's equality, not by Id, using the instances captured in the
      // snapshot.
      foreach (T c in this.DeletableList)
        this.Collection.Remove(c);
      this.DeletableList = null;
    }

    #endregion
  }
}
