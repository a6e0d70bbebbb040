/*
 * Brings an observable Series collection in line with a new ordered set of series. The constructor
 * snapshots the current series, and Add is called per wanted series in order. Dispose removes
 * every snapshot series that Add never received. Matching uses the collection's Contains, not an
 * Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Controls.Charts;
using SeriesCollection = System.Collections.ObjectModel.ObservableCollection<Infragistics.Controls.Charts.Series>;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.CollectionBuilders
{
  public class SelectiveSeriesCollectionBuilder : IDisposable
  {
    #region Properties

    private int index;

    private SeriesCollection Collection { get; }

    private List<Series> DeletableList { get; set; }

    #endregion

    #region Public Methods and Operators

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="list"></param>
    public SelectiveSeriesCollectionBuilder(SeriesCollection list)
    {
      this.Collection = list;
      this.DeletableList = list.ToList();
      this.index = 0;
    }

    /// <summary>
    /// add
    /// </summary>
    /// <param name="item"></param>
    public void Add(Series item)
    {
      if (this.Collection == null) return;
      if (item == null) return;
      if (!this.Collection.Contains(item))
      {
        // The position counts kept series as well as inserted ones, so it can run past Count. If
        // the collection holds only S and Add(S) is called twice, the position reaches 2 while
        // Count is 1. The clamp then inserts the next new series at index 1, where an unclamped
        // Insert would throw.
        this.Collection.Insert(Math.Max(0, Math.Min(this.Collection.Count, this.index)), item);
      }
      else
      {
        this.DeletableList.Remove(item);
      }
      this.index++;
    }


    /// <summary>
    /// dispose
    /// </summary>
    public void Dispose()
    {
      if (this.Collection == null) return;
      foreach (Series c in this.DeletableList)
        this.Collection.Remove(c);
      this.DeletableList = null;
    }

    #endregion
  }
}
