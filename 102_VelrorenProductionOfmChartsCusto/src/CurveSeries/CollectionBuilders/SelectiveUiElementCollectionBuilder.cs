/*
 * Replaces the children of a UIElementCollection with the elements passed to Update, in call
 * order. Nothing changes until Dispose, which clears the collection and adds the gathered
 * elements.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.CollectionBuilders
{
  public class SelectiveUiElementCollectionBuilder : IDisposable
  {
    #region Constructors

    public SelectiveUiElementCollectionBuilder(UIElementCollection list)
    {
      this.Collection = list;
      this.NewCollection = new List<UIElement>();
    }

    #endregion

    #region Properties

    private UIElementCollection Collection { get; }

    private List<UIElement> NewCollection { get; set; }

    #endregion

    #region Public Methods and Operators

    public void Update(UIElement item)
    {
      if (item == null) return;
      this.NewCollection.Add(item);
    }

    public void Dispose()
    {
      // Clearing first detaches every old child, including ones that are added back, so all
      // surviving elements are re-added.
      this.Collection.Clear();
      // The Contains check keeps an element passed to Update twice from being added a second time.
      foreach (UIElement c in this.NewCollection)
        if (!this.Collection.Contains(c))
          this.Collection.Add(c);
      
      this.NewCollection = null;
    }

    #endregion
  }
}
