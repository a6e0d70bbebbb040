// Written for this build: the first commit uses this class of the chart legend but no part holds
// it. It stands in the legend's namespace, beside LegendSubTitle, and over the chart library's
// OfmLegend. Only the members that its callers use.
using System.Collections.ObjectModel;
using System.ComponentModel;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    /// <summary>
    /// The items of a chart legend (legend items and titled groups) over the legend's stored
    /// settings.
    /// </summary>
    public class LegendTree : INotifyPropertyChanged
    {
        public LegendTree(OfmLegend model)
        {
            Model = model;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public OfmLegend Model { get; }

        public ObservableCollection<object> LegendItems { get; } = new ObservableCollection<object>();

        /// <summary>
        /// Adds a top-level legend item or group.
        /// </summary>
        public void AddItem(object item)
        {
            LegendItems.Add(item);
        }

        /// <summary>
        /// Removes every item; their parents are cleared.
        /// </summary>
        public void Clear()
        {
            foreach (var item in LegendItems)
            {
                var legendItem = item as ILegendItem;
                if (legendItem != null)
                {
                    legendItem.ParentLegendItem = null;
                }
            }

            LegendItems.Clear();
        }

        /// <summary>
        /// Tells the views to read the items again after they changed in place.
        /// </summary>
        public void TriggerLegendItemsPropertyChangedEvent()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(LegendItems)));
        }
    }
}
