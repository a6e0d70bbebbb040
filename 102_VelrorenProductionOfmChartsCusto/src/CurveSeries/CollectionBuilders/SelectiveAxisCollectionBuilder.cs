/*
 * Brings an AxisCollection in line with a new ordered set of axes of type T. The constructor
 * snapshots the current T axes, and Update is then called once per wanted axis. Dispose removes
 * every snapshot axis that Update never received. Axes of other types are left alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Controls.Charts;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.CollectionBuilders
{
  public class SelectiveAxisCollectionBuilder<T> : IDisposable where T : Axis
  {
    #region Properties

    private int index;

    private AxisCollection Collection { get; }

    private List<T> DeletableList { get; set; }

    #endregion

    #region Public Methods and Operators

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="list"></param>
    public SelectiveAxisCollectionBuilder(AxisCollection list)
    {
      this.Collection = list;
      // Only axes of type T are candidates for deletion.
      this.DeletableList = list.OfType<T>().ToList();
      this.index = 0;
    }

    /// <summary>
    /// update
    /// </summary>
    /// <param name="item"></param>
    public void Update(T item)
    {
      if (item == null) return;
      if (!this.Collection.Contains(item))
      {
        // New axes go in at the running position; axes already present stay where they are and
        // only advance that position.
        this.Collection.Insert(this.index, item);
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
      foreach (T c in this.DeletableList)
        this.Collection.Remove(c);
      this.DeletableList = null;
    }

    #endregion
  }
}
